// Stand-in for the Renvaren toolkit (outside code, no package serves it): two-way element bindings of Renvaren.UIElements.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

namespace Renvaren.UIElements
{
    /// <summary>
    /// Binds a property of an element to a property (dataMember) of the DataContext the element
    /// inherits from its parent chain; dataMember "" is the whole object. The element takes the
    /// value when the binding is added, when the DataContext is set and when it joins a parent;
    /// its own changes are written back before its change event fires.
    /// </summary>
    public class ElementBinding
    {
        private string pPropertyName;
        private string pDataMember;
        private DataSourceUpdateMode pUpdateMode;
        private UIElement pElement;

        public ElementBinding(string propertyName, string dataMember, DataSourceUpdateMode updateMode)
            : this(propertyName, dataMember, updateMode, false)
        {
        }

        public ElementBinding(string propertyName, string dataMember, DataSourceUpdateMode updateMode, bool formattingEnabled)
        {
            pPropertyName = propertyName;
            pDataMember = dataMember ?? string.Empty;
            pUpdateMode = updateMode;
        }

        internal string PropertyName { get { return pPropertyName; } }

        internal void Attach(UIElement element)
        {
            pElement = element;
        }

        /// <summary>
        /// Data source to element.
        /// </summary>
        internal void Read()
        {
            object source = pElement.DataContext;
            if (source == null) return;
            object value = source;
            if (pDataMember.Length > 0)
            {
                PropertyInfo sourceProperty = FindProperty(source.GetType(), pDataMember);
                if (sourceProperty == null) return;
                value = sourceProperty.GetValue(source, null);
            }
            PropertyInfo target = FindProperty(pElement.GetType(), pPropertyName);
            if (target == null || !target.CanWrite) return;
            try
            {
                target.SetValue(pElement, Convert(value, target.PropertyType), null);
            }
            catch (Exception e)
            {
                if (!IsConversionError(e)) throw;
            }
        }

        /// <summary>
        /// Element to data source; a value that does not convert leaves the source as it is.
        /// </summary>
        internal void Write()
        {
            if (pUpdateMode == DataSourceUpdateMode.Never || pDataMember.Length == 0) return;
            object source = pElement.DataContext;
            if (source == null) return;
            PropertyInfo sourceProperty = FindProperty(source.GetType(), pDataMember);
            PropertyInfo target = FindProperty(pElement.GetType(), pPropertyName);
            if (sourceProperty == null || !sourceProperty.CanWrite || target == null) return;
            object value = target.GetValue(pElement, null);
            Type type = sourceProperty.PropertyType;
            if ((value == null || "".Equals(value)) && type.IsValueType && Nullable.GetUnderlyingType(type) == null) return;
            try
            {
                sourceProperty.SetValue(source, Convert(value, type), null);
            }
            catch (Exception e)
            {
                if (!IsConversionError(e)) throw;
            }
        }

        private static bool IsConversionError(Exception e)
        {
            return e is FormatException || e is InvalidCastException || e is OverflowException || e is ArgumentException;
        }

        private static object Convert(object value, Type type)
        {
            if (type == typeof(object)) return value;
            Type plain = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || ("".Equals(value) && plain != typeof(string)))
                return plain == type && plain.IsValueType ? Activator.CreateInstance(plain) : null;
            if (plain.IsInstanceOfType(value)) return value;
            if (plain == typeof(string)) return System.Convert.ToString(value, CultureInfo.CurrentCulture);
            if (plain.IsEnum) return Enum.Parse(plain, value.ToString(), true);
            return System.Convert.ChangeType(value, plain, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// The most derived public property of that name (elements hide some WinForms ones).
        /// </summary>
        internal static PropertyInfo FindProperty(Type type, string name)
        {
            for (; type != null; type = type.BaseType)
            {
                PropertyInfo property = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (property != null) return property;
            }
            return null;
        }
    }

    public class ElementBindingCollection
    {
        private UIElement pOwner;
        private List<ElementBinding> pBindings = new List<ElementBinding>();

        internal ElementBindingCollection(UIElement owner)
        {
            pOwner = owner;
        }

        public void Add(ElementBinding binding)
        {
            binding.Attach(pOwner);
            pBindings.Add(binding);
            pOwner.ReadBinding(binding);
        }

        internal List<ElementBinding> Items { get { return pBindings; } }
    }
}
