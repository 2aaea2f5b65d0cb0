/*
 * Exception with a fixed message, derived from SystemException like the others here.
 */
using System;

namespace CbScale.Exception
{
    public class MPPException : SystemException
    {
        public MPPException()
            : base("MPP error")
        {
        }
    }
}
