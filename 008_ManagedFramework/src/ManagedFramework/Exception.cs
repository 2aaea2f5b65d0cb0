/*
 * Framework exceptions whose message starts with the category name, then an optional detail
 * number, then the text. The ExceptionDetail overload passes the enum's integer value as that
 * number.
 */
namespace ManagedFramework
{
    public enum ExceptionCategory
    {
        GENERIC,
        PARSER,
        Device
    }

    public enum ExceptionDetail
    {
        DeviceInstanceError
    }

    /// <summary>
    /// Framework error: a category plus a detail code (e.g. 10032 for a value a column rejects).
    /// </summary>
    public class Exception : System.Exception
    {
        private int pDetailsIndex;

        /// <summary>
        /// DetailsIndex stays 0 here, and the message reads like "PARSER: bad value".
        /// </summary>
        public Exception(ExceptionCategory category, string message)
            : base(category + ": " + message)
        {
        }

        public Exception(ExceptionCategory category, int detailsIndex, string message)
            : base(category + " " + detailsIndex + ": " + message)
        {
            pDetailsIndex = detailsIndex;
        }

        /// <summary>
        /// DeviceInstanceError is the enum's first member, so it becomes 0, giving "Device 0:
        /// text".
        /// </summary>
        public Exception(ExceptionCategory category, ExceptionDetail detail, string message)
            : this(category, (int)detail, message)
        {
        }

        public int DetailsIndex
        {
            get { return pDetailsIndex; }
        }
    }
}
