/*
 * Exception type with the fixed message "Set failure", carrying no data.
 */
using System;

namespace MPP
{
    public class SetFailureException : SystemException
    {
        public SetFailureException() : base("Set failure") {}
    }
}
