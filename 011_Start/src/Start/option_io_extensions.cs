namespace Start
{
    /// <summary>
    /// OptManager switches the I2C slot enables with true/false; option_io takes the level as a byte.
    /// </summary>
    internal static class option_io_extensions
    {
        public static void set_output_cpld(this option_io io, option_io.cpld_out line, bool cond)
        {
            io.set_output_cpld(line, (byte)(cond ? 1 : 0));
        }
    }
}
