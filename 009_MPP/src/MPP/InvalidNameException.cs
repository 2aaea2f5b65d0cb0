/*
 * Exception type thrown when a scale name fails validation, with a fixed message.
 */
using System;

namespace MPP
{
    public class InvalidNameException : SystemException
    {
        public InvalidNameException() : base("Invalid scale name") {}
    }
}
