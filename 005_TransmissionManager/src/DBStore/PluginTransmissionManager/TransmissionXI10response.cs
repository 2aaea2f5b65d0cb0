/*
 * Holds only two stored key strings for the XI10 response, with no instance data.
 */
using System;

namespace TransmissionManager.DBStore.PluginTransmissionManager
{
    internal class TransmissionXI10response
    {
        internal static readonly String SUM_SCALE = "val_XI10_SumScale";
        internal static readonly String SCALE_COMPONENTS = "val_XI10_Components";
    }
}
