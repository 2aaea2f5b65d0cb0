/*
 * Exception with a fixed message reporting that there is no secondary unit.
 */
using System;

namespace CbScale.Exception
{
    public class NoSecondaryUnitException : SystemException
    {
        public NoSecondaryUnitException()
            : base("No secondary unit")
        {
        }
    }
}
