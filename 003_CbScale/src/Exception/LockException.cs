/*
 * Exception carrying the caller's message; Print throws it when locking or unlocking fails.
 */
using System;

namespace CbScale.Exception
{
    public class LockException : SystemException
    {
        public LockException(string Message)
            : base(Message)
        {
        }
    }
}
