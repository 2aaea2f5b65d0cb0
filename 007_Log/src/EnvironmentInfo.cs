namespace Path
{
    /// <summary>
    /// Fixed folders of the device flash. Folders end without a separator, except ExternFolder
    /// and MppFolder, which callers concatenate with a bare file name.
    /// </summary>
    public class EnvironmentInfo
    {
        private static readonly EnvironmentInfo instance = new EnvironmentInfo();

        public static EnvironmentInfo Instance { get { return instance; } }

        /// <summary>
        /// The internal flash: logs inside it are kept small, other devices fill up to their free space.
        /// </summary>
        public string RootFolder { get { return "\\NAND_Flash"; } }

        public string ExternFolder { get { return "\\NAND_Flash\\Extern\\"; } }

        public string MppFolder { get { return "\\NAND_Flash\\MPP\\"; } }

        /// <summary>
        /// Parent of each application's folder (PluginFolder\ManagedFramework).
        /// </summary>
        public string PluginFolder { get { return "\\NAND_Flash\\Public"; } }

        public string ConfigFolder { get { return PluginFolder + "\\ManagedFramework\\Config"; } }

        public string DBStoreDir { get { return PluginFolder + "\\ManagedFramework\\DBStore"; } }

        public string ConfigSchemaXSD { get { return ConfigFolder + "\\ConfigSchema.xsd"; } }
    }
}
