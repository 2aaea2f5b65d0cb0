namespace ManagedFramework.Device.Printer
{
    // The PDF and the HP-PCL parsers spell several members differently; each enum carries both
    // spellings, the second as an alias of the first.

    public enum FontColor
    {
        Mono,
        Red
    }

    public enum FontFormat
    {
        Normal,
        Bold,
        Italic,
        Underline
    }

    public enum FontName
    {
        Arial,
        Tahoma,
        Wingdings,
        Times
    }

    public enum Orientation
    {
        Portrait,
        Landscape
    }

    public enum ColorType
    {
        Mono,
        Cmy,
        Cmyk,
        MonoGray,
        None = MonoGray
    }

    public enum Font
    {
        FontA,
        FontB,
        FontC,
        A = FontA,
        B = FontB,
        C = FontC
    }

    public enum TypeFont
    {
        Normal,
        Compress,
        DoubleBeat,
        Cursive,
        Underline,
        DoubleBeat_Cursive,
        DoubleBeat_Underline,
        Cursive_Underline,
        DoubleBeatCursive = DoubleBeat_Cursive,
        DoubleBeatUnderline = DoubleBeat_Underline,
        CursiveUnderline = Cursive_Underline
    }

    public enum Rotation
    {
        Rot0,
        Rot90,
        Rot180,
        R0 = Rot0,
        R90 = Rot90,
        R180 = Rot180
    }

    public enum JustifyType
    {
        Left,
        Right,
        Center
    }

    public enum JustifySimpleType
    {
        Left,
        Right
    }

    public enum JustifySingleFieldType
    {
        Left,
        Right,
        Center,
        Left_Printer,
        Right_Printer,
        Center_Printer,
        LeftPrinter = Left_Printer,
        RightPrinter = Right_Printer,
        CenterPrinter = Center_Printer
    }

    public enum BarcodeType
    {
        Ean13,
        Ean8,
        IndicodEan13,
        Ean128,
        Code128,
        Code39,
        Itf2of5,
        EAN13 = Ean13,
        EAN8 = Ean8,
        INDICOD = IndicodEan13,
        EAN128 = Ean128,
        CODE128 = Code128,
        CODE39 = Code39,
        ITF2of5 = Itf2of5
    }

    public enum HRIType
    {
        down,
        no,
        top,
        topdown,
        Down = down,
        None = no,
        Up = top,
        Down_Up = topdown
    }

    /// <summary>
    /// Where an append goes: after the main value (Right / After) or before it.
    /// </summary>
    public enum PositionType
    {
        Left,
        Right,
        Before = Left,
        After = Right
    }

    public enum DecimalSeparatorType
    {
        Point,
        Comma,
        InvertedWeight,
        BarCode = InvertedWeight
    }

    public enum CutType
    {
        Full,
        Partial
    }
}
