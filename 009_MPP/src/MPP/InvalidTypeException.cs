/*
 * Exception type with a fixed message reporting an incompatible scale type.
 */
using System;

namespace MPP
{
    public class InvalidTypeException : SystemException
    {
        public InvalidTypeException() : base("Scale type not compatible") { }
    }
}
