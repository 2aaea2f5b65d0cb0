using System.Collections.Generic;
using ManagedFramework.Device.Printer.Field;

namespace ManagedFramework.Device.Printer.Command
{
    public enum CommandName
    {
        Barcode,
        Cut,
        DoubleField,
        Feed,
        Line,
        Logo,
        Mobil_barcode,
        Mobil_field,
        SingleField,
        Value
    }

    /// <summary>
    /// One command of a print layout. Enabled, when set, names a resource whose value decides
    /// whether the command prints.
    /// </summary>
    public interface ICommand
    {
        string Enabled { get; }
        CommandName Name { get; }
    }

    public abstract class Attributes : ICommand
    {
        private CommandName pName;

        protected Attributes(CommandName name)
        {
            pName = name;
        }

        public CommandName Name
        {
            get { return pName; }
        }

        public string Enabled { get; set; }
        /// <summary>
        /// Print the command even when its text is empty.
        /// </summary>
        public bool Empty { get; set; }
        public int PositionX { get; set; }
        public int PositionY { get; set; }
        public int Margin { get; set; }
    }

    public abstract class AttributesFontField : Attributes
    {
        protected AttributesFontField(CommandName name)
            : base(name)
        {
        }

        public FontName FontName { get; set; }
        public FontColor FontColor { get; set; }
        public int FontSize { get; set; }
        public FontFormat FontFormat { get; set; }
        public Font Font { get; set; }
        public TypeFont TypeFont { get; set; }
        public int ExpX { get; set; }
        public int ExpY { get; set; }
    }

    public class SingleField : AttributesFontField
    {
        public SingleField() : base(CommandName.SingleField) { }

        public AField Field { get; set; }
        public JustifySingleFieldType Justify { get; set; }
        public Rotation Rotaz { get; set; }
    }

    public class DoubleField : AttributesFontField
    {
        public DoubleField() : base(CommandName.DoubleField) { }

        public AField Left { get; set; }
        public AField Right { get; set; }
        public int PositionXLeft { get; set; }
        public int PositionXRight { get; set; }
        public string Separator { get; set; }
        public Rotation Rotaz { get; set; }
    }

    public class Mobile : AttributesFontField
    {
        public Mobile() : base(CommandName.Mobil_field) { }

        public AField Field { get; set; }
        public int Len { get; set; }
        public JustifyType Justify { get; set; }
        public Rotation Rotaz { get; set; }
    }

    public class Line : AttributesFontField
    {
        public Line() : base(CommandName.Line) { }

        public string Character { get; set; }
        public int Len { get; set; }
    }

    public class Barcode : Attributes
    {
        private List<AField> pFieldsList = new List<AField>();

        public Barcode() : base(CommandName.Barcode) { }

        public List<AField> FieldsList
        {
            get { return pFieldsList; }
        }

        public BarcodeType Type { get; set; }
        public Rotation Rotaz { get; set; }
    }

    public class MobileBarcode : Attributes
    {
        private List<AField> pFieldsList = new List<AField>();

        public MobileBarcode() : base(CommandName.Mobil_barcode) { }

        public List<AField> FieldsList
        {
            get { return pFieldsList; }
        }

        public BarcodeType Type { get; set; }
        public HRIType HRI { get; set; }
        public int Height { get; set; }
        public int Width { get; set; }
        public Rotation Rotaz { get; set; }
        public JustifyType Justify { get; set; }
    }

    public class Logo : Attributes
    {
        public Logo() : base(CommandName.Logo) { }

        public string File { get; set; }
        public int RatioX { get; set; }
        public int RatioY { get; set; }
    }

    public class Feed : Attributes
    {
        public Feed() : base(CommandName.Feed) { }

        public int Value { get; set; }
    }

    public class Cut : Attributes
    {
        public Cut() : base(CommandName.Cut) { }

        public CutType Type { get; set; }
    }
}
