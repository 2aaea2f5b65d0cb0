/*
 * Exception type with the fixed message "No secondary unit" and no other data.
 */
using System;

namespace MPP
{
    public class NoSecondaryUnitException : SystemException
    {
        public NoSecondaryUnitException() : base("No secondary unit") {}
    }
}
