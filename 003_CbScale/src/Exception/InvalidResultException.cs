/*
 * Exception with a fixed message; Print throws it when scale data is null.
 */
using System;

namespace CbScale.Exception
{
    public class InvalidResultException : SystemException
    {
        public InvalidResultException()
            : base("Invalid result")
        {
        }
    }
}
