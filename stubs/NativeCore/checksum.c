/* Stand-in for NativeCore.dll (Windows CE): CB_ChecksumIndicod, the EAN-13 (INDICOD) check digit.
 * The buffer holds the 12 data digits (a 13th, if present, is replaced); the check digit is
 * written after them in place. Returns the check digit, or -1 when the data is not all digits. */
#include <string.h>

int CB_ChecksumIndicod(char *buffer)
{
    size_t len = strlen(buffer);
    size_t i;
    int sum = 0;
    int check;

    if (len > 12)
        len = 12;
    for (i = 0; i < len; i++) {
        if (buffer[i] < '0' || buffer[i] > '9')
            return -1;
        /* Weights 3,1,3,... counted from the rightmost data digit. */
        sum += (buffer[i] - '0') * (((len - i) % 2) ? 3 : 1);
    }
    check = (10 - sum % 10) % 10;
    buffer[len] = (char)('0' + check);
    buffer[len + 1] = '\0';
    return check;
}
