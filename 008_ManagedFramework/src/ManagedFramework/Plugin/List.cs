using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace ManagedFramework.Plugin
{
    /// <summary>
    /// One loaded plugin: its assembly, keyed by assembly name.
    /// </summary>
    public class PluginItem
    {
        private Assembly pAssembly;

        public PluginItem(Assembly assembly)
        {
            pAssembly = assembly;
        }

        public Assembly Assembly
        {
            get { return pAssembly; }
        }
    }

    /// <summary>
    /// The loaded plugins. A plugin is PluginFolder\Name\Name.dll; the framework itself is listed
    /// too, so configuration classes of its own ("ManagedFramework.Cls") resolve the same way.
    /// </summary>
    public class List
    {
        private static List pInstance;
        private Dictionary<string, PluginItem> pPlugins = new Dictionary<string, PluginItem>();

        private List()
        {
            Add(Assembly.GetExecutingAssembly());
            // Plugins that reference each other are found among the loaded ones.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
        }

        public static List Instance
        {
            get
            {
                if (pInstance == null)
                    pInstance = new List();
                return pInstance;
            }
        }

        /// <summary>
        /// The plugin of that assembly name, or null when it is not deployed.
        /// </summary>
        public PluginItem this[string name]
        {
            get
            {
                PluginItem item;
                pPlugins.TryGetValue(name, out item);
                return item;
            }
        }

        public ICollection<string> Names
        {
            get { return pPlugins.Keys; }
        }

        /// <summary>
        /// Loads every plugin of the folder. An assembly the framework already references is taken
        /// from the framework's own folder, so it is not loaded twice.
        /// </summary>
        public void Load(string pluginFolder)
        {
            if (!Directory.Exists(pluginFolder))
                return;
            foreach (string folder in Directory.GetDirectories(pluginFolder))
            {
                string file = System.IO.Path.Combine(folder, System.IO.Path.GetFileName(folder) + ".dll");
                if (!File.Exists(file))
                    continue;
                try
                {
                    AssemblyName name = AssemblyName.GetAssemblyName(file);
                    Assembly assembly;
                    try
                    {
                        assembly = Assembly.Load(name.FullName);
                    }
                    catch (FileNotFoundException)
                    {
                        assembly = Assembly.LoadFrom(file);
                    }
                    Add(assembly);
                }
                catch (System.Exception e)
                {
                    Log.LogFile.ReportError(e);
                }
            }
        }

        private void Add(Assembly assembly)
        {
            pPlugins[assembly.GetName().Name] = new PluginItem(assembly);
        }

        private Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            PluginItem item = this[new AssemblyName(args.Name).Name];
            return item == null ? null : item.Assembly;
        }
    }
}
