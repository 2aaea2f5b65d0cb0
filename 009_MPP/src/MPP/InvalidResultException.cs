/*
 * Exception type with the fixed message "Invalid result" and no other data.
 */
using System;

namespace MPP
{
    public class InvalidResultException : SystemException
    {
        public InvalidResultException() : base("Invalid result") {}
    }
}
