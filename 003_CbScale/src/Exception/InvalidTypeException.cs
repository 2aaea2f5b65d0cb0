/*
 * Exception with a fixed message saying the scale type is not compatible.
 */
using System;

namespace CbScale.Exception
{
    public class InvalidTypeException : SystemException
    {
        public InvalidTypeException()
            : base("Scale type not compatible")
        {
        }
    }
}
