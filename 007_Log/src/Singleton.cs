using System;

namespace DesignPatterns
{
    /// <summary>
    /// One shared instance of T, created on first access (the constructor may be non-public).
    /// </summary>
    public static class Singleton<T> where T : class
    {
        private static readonly T instance = (T)Activator.CreateInstance(typeof(T), true);

        public static T Instance { get { return instance; } }
    }
}
