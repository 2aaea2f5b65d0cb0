/*
 * Severity levels ranked TRACE 0 to FATAL 5; ONLY_DEBUG and MEDIUM reuse the values of DEBUG and
 * INFO.
 */
namespace Log
{
    public enum DebugLVL
    {
        TRACE = 0,
        DEBUG = 1,
        ONLY_DEBUG = DEBUG,
        INFO = 2,
        MEDIUM = INFO,
        WARNING = 3,
        ERROR = 4,
        FATAL = 5
    }
}
