using System;
using System.Reflection;

namespace ManagedFramework.Utility
{
    /// <summary>
    /// Creates objects of a plugin's classes by name: the full name, or the short name searched in
    /// the assembly. Internal classes and constructors are accepted.
    /// </summary>
    public class Reflection
    {
        private static Reflection pInstance;

        public static Reflection Instance
        {
            get
            {
                if (pInstance == null)
                    pInstance = new Reflection();
                return pInstance;
            }
        }

        public object CreateObject(Assembly assembly, string className, object[] args, Type[] argTypes)
        {
            Type type = assembly.GetType(className);
            if (type == null)
                foreach (Type candidate in assembly.GetTypes())
                    if (candidate.Name == className)
                    {
                        type = candidate;
                        break;
                    }
            if (type == null)
                throw new TypeLoadException(assembly.GetName().Name + "." + className);

            ConstructorInfo constructor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, argTypes, null);
            return constructor.Invoke(args);
        }
    }
}
