using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Xml;
using ManagedFramework.ConfigurationSystem;

namespace ManagedFramework.Sys.DataTypes
{
    /// <summary>
    /// The type of a configuration field, read from the element inside the field's wrapper:
    /// &lt;String/&gt;, &lt;Int Min Max/&gt;, &lt;Float Min Max/&gt;, &lt;Bool/&gt; or &lt;Enum&gt; (each with an optional Default).
    /// </summary>
    public abstract class CommonType
    {
        protected string pDefault;

        /// <summary>
        /// Called on the wrapper element (Field or Enumeration). Reads the one type element inside
        /// it and leaves the reader on that element's end, so the next Read() lands on the
        /// wrapper's end tag. Returns null for an unknown type.
        /// </summary>
        public static CommonType InitData(XmlReader reader)
        {
            if (reader.IsEmptyElement)
                return null;
            reader.Read();
            CommonType type = null;
            switch (reader.LocalName)
            {
                case "String":
                    type = new StringType();
                    break;
                case "Int":
                    type = new IntType();
                    break;
                case "Float":
                    type = new FloatType();
                    break;
                case "Bool":
                    type = new BoolType();
                    break;
                case "Enum":
                    type = new EnumType();
                    break;
            }
            int depth = reader.Depth;
            if (type != null)
                type.Load(reader);
            if (!reader.IsEmptyElement)
                while (!(reader.NodeType == XmlNodeType.EndElement && reader.Depth == depth))
                    reader.Read();
            return type;
        }

        /// <summary>
        /// Reads the type element's attributes (and content), the reader on its start tag.
        /// </summary>
        protected virtual void Load(XmlReader reader)
        {
            pDefault = reader.GetAttribute("Default");
        }

        public abstract Type DataType { get; }

        /// <summary>
        /// Converts a text to the column's value; throws when the text is no valid value.
        /// </summary>
        public virtual object Parse(string value)
        {
            if (value == null)
                return DBNull.Value;
            return Convert.ChangeType(value, DataType, CultureInfo.InvariantCulture);
        }

        public virtual CbDataColumn AddConfigType(ConfigComponent component, string name, AccessLevelEnum accessLevel,
            DisplayLevelEnum displayLevel, string category, string caption, DataSet dataSet, List<DataRelation> relations)
        {
            CbDataColumn column = new CbDataColumn(name, DataType, this, accessLevel, displayLevel);
            if (!string.IsNullOrEmpty(caption))
                column.Caption = caption;
            if (pDefault != null)
                column.DefaultValue = Parse(pDefault);
            component.Columns.Add(column);
            return column;
        }
    }

    public class StringType : CommonType
    {
        public override Type DataType
        {
            get { return typeof(string); }
        }
    }

    /// <summary>
    /// A whole number, optionally within Min..Max.
    /// </summary>
    public class IntType : CommonType
    {
        private string pMin;
        private string pMax;

        protected override void Load(XmlReader reader)
        {
            base.Load(reader);
            pMin = reader.GetAttribute("Min");
            pMax = reader.GetAttribute("Max");
        }

        public override Type DataType
        {
            get { return typeof(int); }
        }

        public override object Parse(string value)
        {
            int number = int.Parse(value, CultureInfo.InvariantCulture);
            if ((pMin != null && number < int.Parse(pMin, CultureInfo.InvariantCulture)) ||
                (pMax != null && number > int.Parse(pMax, CultureInfo.InvariantCulture)))
                throw new ArgumentOutOfRangeException(value);
            return number;
        }
    }

    /// <summary>
    /// A decimal number (invariant notation), optionally within Min..Max.
    /// </summary>
    public class FloatType : CommonType
    {
        private string pMin;
        private string pMax;

        protected override void Load(XmlReader reader)
        {
            base.Load(reader);
            pMin = reader.GetAttribute("Min");
            pMax = reader.GetAttribute("Max");
        }

        public override Type DataType
        {
            get { return typeof(double); }
        }

        public override object Parse(string value)
        {
            double number = double.Parse(value, CultureInfo.InvariantCulture);
            if ((pMin != null && number < double.Parse(pMin, CultureInfo.InvariantCulture)) ||
                (pMax != null && number > double.Parse(pMax, CultureInfo.InvariantCulture)))
                throw new ArgumentOutOfRangeException(value);
            return number;
        }
    }

    public class BoolType : CommonType
    {
        public static string FalseString = bool.FalseString;

        public override Type DataType
        {
            get { return typeof(bool); }
        }

        public override object Parse(string value)
        {
            return bool.Parse(value);
        }
    }
}
