using System;
using System.Reflection;

namespace Tests
{
    /// <summary>
    /// The controls and state that the program's screens keep in their own (private) fields.
    /// </summary>
    public static class Members
    {
        public static T Field<T>(object owner, string name)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                if (f != null)
                    return (T)f.GetValue(owner);
            }
            throw new MissingFieldException(name);
        }
    }
}
