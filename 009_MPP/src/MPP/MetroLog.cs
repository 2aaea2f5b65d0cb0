namespace MPP.MetroLog
{
    /// <summary>
    /// Lets the code in namespace MPP reach PluginCbMpp.MetroLog.ConfigurationLogger by its short name.
    /// </summary>
    internal static class ConfigurationLogger
    {
        public static void WriteLog(string eventString, bool metro)
        {
            PluginCbMpp.MetroLog.ConfigurationLogger.WriteLog(eventString, metro);
        }
    }
}
