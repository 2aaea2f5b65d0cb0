/*
 * Exception with a fixed message, thrown by Print when name validation fails.
 */
using System;

namespace CbScale.Exception
{
    public class InvalidNameException : SystemException
    {
        public InvalidNameException()
            : base("Invalid scale name")
        {
        }
    }
}
