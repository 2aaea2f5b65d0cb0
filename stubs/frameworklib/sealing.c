/* Stand-in for the native framework's frameworklib.dll: the legal-metrology sealing status.
 * The device stand-in is unsealed unless DEVICE_SEAL_LAW names a law number (non-zero = sealed). */
#include <stdlib.h>

void GetSealingStatus(int *law, int *sealType, int *swCount)
{
    const char *value = getenv("DEVICE_SEAL_LAW");
    *law = value ? atoi(value) : 0;
    *sealType = 0;
    *swCount = 0;
}
