namespace ManagedFramework
{
    /// <summary>
    /// The framework state the MPP commands need. Kept internal and inside this plugin: the plugin may
    /// not reference managedframework.exe (its public ManagedFramework.Exception clashes with System's).
    /// </summary>
    internal static class EnvironmentInfo
    {
        /// <summary>
        /// The MPP (alibi memory) runs on a legal instrument only.
        /// </summary>
        internal static bool MPPisActive
        {
            get { return CbScale.Info.IsLegal; }
        }
    }
}
