/*
 * Exception type whose message text is supplied entirely by the caller.
 */
using System;

namespace MPP
{
    public class LockException : SystemException
    {
        public LockException(string Message) : base(Message) { }
    }
}
