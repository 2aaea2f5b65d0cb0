using System.Collections.Generic;

namespace ManagedFramework.Device.Printer.Field
{
    /// <summary>
    /// Text added before or after a field's value, fitted to Len with Character like the value.
    /// </summary>
    public abstract class AAppend
    {
        public string Separator { get; set; }
        public string Value { get; set; }
        public JustifySimpleType Justify { get; set; }
        public int Len { get; set; }
        public char Character { get; set; }
        public PositionType Position { get; set; }
    }

    /// <summary>
    /// Append whose Value names a column of the printed row.
    /// </summary>
    public class AppendResource : AAppend
    {
    }

    /// <summary>
    /// Append whose Value names a resource.
    /// </summary>
    public class AppendString : AAppend
    {
    }

    /// <summary>
    /// A printed field: Name is its source, fitted to Len with Character (Justify decides the side
    /// kept or padded), then the appends in list order.
    /// </summary>
    public abstract class AField
    {
        private List<AAppend> pAppend = new List<AAppend>();

        public string Name { get; set; }
        public JustifySimpleType Justify { get; set; }
        public int Len { get; set; }
        public char Character { get; set; }

        public List<AAppend> Append
        {
            get { return pAppend; }
        }
    }

    /// <summary>
    /// Name is a resource name.
    /// </summary>
    public class Text : AField
    {
    }

    /// <summary>
    /// Name is a column of the printed row.
    /// </summary>
    public class Value : AField
    {
    }

    /// <summary>
    /// Value is a resource key read at print time.
    /// </summary>
    public class DirectValue : AField
    {
        public string Value { get; set; }
    }

    public class LookUpValue : AField
    {
    }

    public class TextBarcode : AField
    {
        public DecimalSeparatorType DecimalSeparator { get; set; }
    }

    public class ValueBarcode : AField
    {
        public DecimalSeparatorType DecimalSeparator { get; set; }
    }

    public class DirectValueBarcode : DirectValue
    {
        public DecimalSeparatorType DecimalSeparator { get; set; }
    }

    public class LookUpValueBarcode : AField
    {
    }
}
