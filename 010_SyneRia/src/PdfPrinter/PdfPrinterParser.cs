/*
 * Turns layout command objects (single, double and mobile text fields, lines, logos, line feeds,
 * cuts and barcodes) into XML Item strings whose CommandName is always the NEWPRINT entry of the
 * command table. Each public print method casts the ICommand it gets to its concrete type and
 * builds the field text through getField or getBarcode. That text comes from a DataRow column, a
 * resource looked up through RetrieveResource.Instance, and the field's append list, and is fitted
 * to length by adjustField or AdjustBarcodeField. The private Print methods then fill a
 * string.Format template, mapping enums to attribute text through the get helpers and escaping
 * most text with Xml.ConvertSpecialXmlChar. The class keeps no per-instance state, so its calls
 * need no particular order.
 */
using ManagedFramework.Device.Printer;
using ManagedFramework.Device.Printer.Command;
using ManagedFramework.Device.Printer.Field;
using ManagedFramework.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;
using System.Text;

namespace SyneRia.PdfPrinter
{
    /// <summary>
    /// Every instance method works only from its arguments, the static command table and the
    /// resource singleton, so one instance can serve any number of rows and commands.
    /// </summary>
    internal sealed class PdfPrinterParser
    {
        #region Enums

        #region BarcodeModel

        public enum BarcodeModel
        {
            CODE128 = 0,
            INDICOD_EAN13,
            EAN13,
            EAN8,
            CODE39,
            ITF2of5
        };

        #endregion BarcodeModel

        #region CommandType

        /// <summary>
        /// Each value is used as an index into commandList, so the order and count of these members
        /// must stay aligned with that array.
        /// </summary>
        public enum CommandType
        {
            InitPrinter = 0,
            StopPrinter,
            Check,
            StartPrint,
            StopPrint,
            NewPrint
        }

        #endregion CommandType

        #endregion Enums

        #region Members

        /// <summary>
        /// Entry n is the text for CommandType value n; adding a command means adding to both lists
        /// at the same position.
        /// </summary>
        private static string[] commandList = new string[] 
		{ 
			"INIT_PRINTER", 
			"STOP_PRINTER", 
			"CHECK", 
			"START_PRINT", 
			"STOP_PRINT",
			"NEWPRINT"
		};

        #endregion Members

        #region interop

        /// <summary>
        /// Calcola il numero di checksum EAN13 da un barcode
        /// </summary>
        /// <param name="buffer">StringBuilder da cui verrà letto il barcode</param>
        [DllImport("NativeCore.dll")]
        public static extern int CB_ChecksumIndicod(System.Text.StringBuilder buffer);

        #endregion interop

        #region Methods

        /// <summary>
        /// Indexes the array directly, so a CommandType value cast from an integer outside 0 to 5
        /// throws IndexOutOfRangeException.
        /// </summary>
        public static string GetCommand(CommandType type)
        {
            return commandList[(int)type];
        }


        private string getFontColor(FontColor fontColor)
        {
            // Uses the enum member name as the attribute text; a numeric value with no named
            // member yields its digits instead.
            return fontColor.ToString();
        }

        private string getFontFormat(FontFormat fontFormat)
        {
            // Unknown formats fall back to "Normal", so the XML never carries an empty FontFormat.
            switch (fontFormat)
            {
                case FontFormat.Normal: return "Normal";
                case FontFormat.Bold: return "Bold";
                case FontFormat.Italic: return "Italic";
                case FontFormat.Underline: return "Underline";
                default: return "Normal";
            }
        }

        private string getFontName(FontName fontName)
        {
            // Times is the only member whose text differs from its name; any value not listed
            // falls back to "Arial".
            switch (fontName)
            {
                case FontName.Arial: return "Arial";
                case FontName.Tahoma: return "Tahoma";
                case FontName.Wingdings: return "Wingdings";
                case FontName.Times: return "Times New Roman";
                default: return "Arial";
            }
        }

        private string getOrientation(Orientation orientation)
        {
            // Anything other than Landscape is written as "Portrait".
            switch (orientation)
            {
                case Orientation.Landscape: return "Landscape";
                case Orientation.Portrait: return "Portrait";
                default: return "Portrait";
            }
        }

        private string getColorType(ColorType colorType)
        {
            // MonoGray and any unlisted value both give an empty attribute value.
            switch (colorType)
            {
                case ColorType.Cmy: return "Cmy";
                case ColorType.Cmyk: return "Cmyk";
                case ColorType.Mono: return "Mono";
                case ColorType.MonoGray: return "";
                default: return "";
            }
        }

        private string getFont(Font font)
        {
            // Values outside FontA to FontC fall back to "FontA".
            switch (font)
            {
                case Font.FontA: return "FontA";
                case Font.FontB: return "FontB";
                case Font.FontC: return "FontC";
                default: return "FontA";
            }
        }

        private string getTypeFont(TypeFont typeFont)
        {
            // Each listed member maps to its own name; unknown values fall back to "Normal".
            switch (typeFont)
            {
                case TypeFont.Normal: return "Normal";
                case TypeFont.Compress: return "Compress";
                case TypeFont.DoubleBeat: return "DoubleBeat";
                case TypeFont.Cursive: return "Cursive";
                case TypeFont.Underline: return "Underline";
                case TypeFont.DoubleBeat_Cursive: return "DoubleBeat_Cursive";
                case TypeFont.DoubleBeat_Underline: return "DoubleBeat_Underline";
                case TypeFont.Cursive_Underline: return "Cursive_Underline";
                default: return "Normal";
            }
        }

        private string getRotation(Rotation rotation)
        {
            // Rotation is written in degrees as text; only 0, 90 and 180 exist here, and anything
            // else is written as "0".
            switch (rotation)
            {
                case Rotation.Rot0: return "0";
                case Rotation.Rot90: return "90";
                case Rotation.Rot180: return "180";
                default: return "0";
            }
        }

        private string getJustify(JustifyType justify)
        {
            // Unknown justification values fall back to "Left".
            switch (justify)
            {
                case JustifyType.Left: return "Left";
                case JustifyType.Right: return "Right";
                case JustifyType.Center: return "Center";
                default: return "Left";
            }
        }

        private string getJustifySingleField(JustifySingleFieldType justify)
        {
            // The _Printer variants and the plain variants keep distinct texts; unknown values
            // fall back to "Left".
            switch (justify)
            {
                case JustifySingleFieldType.Left_Printer: return "Left_Printer";
                case JustifySingleFieldType.Right_Printer: return "Right_Printer";
                case JustifySingleFieldType.Center_Printer: return "Center_Printer";
                case JustifySingleFieldType.Left: return "Left";
                case JustifySingleFieldType.Right: return "Right";
                case JustifySingleFieldType.Center: return "Center";
                default: return "Left";
            }
        }

        private string getBarcodeType(BarcodeType type)
        {
            // Names are written in lower case; Ean128 has its own text, and any unlisted type is
            // written as "ean13".
            switch (type)
            {
                case BarcodeType.Ean8: return "ean8";
                case BarcodeType.Ean13: return "ean13";
                case BarcodeType.IndicodEan13: return "indicod_ean13";
                case BarcodeType.Ean128: return "ean128";
                case BarcodeType.Code128:
                    {
                        return "code128";
                    }
                case BarcodeType.Code39:
                    {
                        return "code39";
                    }
                case BarcodeType.Itf2of5:
                    {
                        return "itf2of5";
                    }
                default: return "ean13";
            }
        }

        private string getBarcodeHRI(HRIType type)
        {
            // The down value and any unknown value both map to "sotto"; no maps to "no", top to
            // "sopra", topdown to "sotto_sopra".
            switch (type)
            {
                case HRIType.no: return "no";
                case HRIType.down: return "sotto";
                case HRIType.top: return "sopra";
                case HRIType.topdown: return "sotto_sopra";
                default: return "sotto";
            }
        }

        /// <summary>
        /// Adds the field's append items around an already fitted main text, in list order,
        /// skipping null slots.
        /// </summary>
        private string appendLoad(AField value, DataRow row, string bufferMain)
        {
            string buffer = bufferMain;
            string bufferToAppend = string.Empty;
            PositionType pos;
            bool appendAdded = false;
            // Left-positioned items are inserted at the front one after another, so a later left
            // item ends up outermost; e.g. main "A", then left "x" with separator "-", then right
            // "y" with separator "/", gives "x-A/y".
            for (int i = 0; i <= value.Append.Count - 1; i++)
            {
                if (value.Append[i] != null)
                {
                    appendAdded = true;
                    string separator = value.Append[i].Separator;
                    // The test is on the exact runtime type; every non-null item that is not
                    // exactly AppendResource is cast to AppendString by the overload below, which
                    // throws for any other type.
                    if (value.Append[i].GetType() == typeof(AppendResource))
                    {
                        AppendResource append = (AppendResource)value.Append[i];
                        // The row value is converted to string. A DBNull column gives an empty
                        // string.
                        bufferToAppend = Convert.ToString(row[append.Value]);
                        // Each append item is fitted with its own Justify, Len and Character,
                        // independently of the main field.
                        bufferToAppend = adjustField(bufferToAppend, append.Justify, append.Len, append.Character);
                        pos = append.Position;
                    }
                    else
                    {
                        pos = appendLoad(value, ref bufferToAppend, i);
                    }
                    // Only Right puts the text after the main buffer; every other position puts it
                    // in front, with the separator between the two in both cases.
                    if (pos == PositionType.Right)
                    {
                        buffer = buffer + separator + bufferToAppend;
                    }
                    else
                    {
                        buffer = buffer.Insert(0, bufferToAppend + separator);
                    }
                }
            }
            // When the list has no non-null items the caller's string is returned untouched.
            if (!appendAdded) return bufferMain;
            return buffer;
        }

        /// <summary>
        /// Resolves an AppendString's Value through the resource lookup, fits it, and passes the
        /// text back through the ref argument while the return value gives the side to place it on.
        /// </summary>
        private PositionType appendLoad(AField value, ref string valueBuffer, int index)
        {
            AppendString append = (AppendString)value.Append[index];
            valueBuffer = RetrieveResource.Instance.ValidRetriveObject(append.Value).ToString();
            valueBuffer = this.adjustField(valueBuffer, append.Justify, append.Len, append.Character);
            return append.Position;
        }

        /// <summary>
        /// Fits buffer to exactly len characters; len 0 leaves it unchanged.
        /// </summary>
        private string adjustField(string buffer, JustifySimpleType justify, int len, char character)
        {
            if (len != 0)
            {
                // Too long: Right keeps the last len characters and any other justification keeps
                // the first, e.g. "12345" with len 3 gives "345" or "123".
                if (len < buffer.Length)
                {
                    if (justify == JustifySimpleType.Right)
                    {
                        buffer = buffer.Remove(0, buffer.Length - len);
                    }
                    else
                    {
                        buffer = buffer.Remove(len, buffer.Length - len);
                    }
                }
                else
                {
                    // Too short or exact: pads with Character, or a space when Character is '\0';
                    // Right pads on the left, e.g. "7" with len 3 and '0' gives "007". When the
                    // length already equals len the padding adds nothing.
                    char c = ' ';
                    if (character != '\0')
                    {
                        c = character;
                    }
                    if (justify == JustifySimpleType.Right)
                    {
                        buffer = buffer.PadLeft(len, c);
                    }
                    else
                    {
                        buffer = buffer.PadRight(len, c);
                    }
                }
            }
            return buffer;
        }

        /// <summary>
        /// A Text field's Name is used as a resource key, not as a column name; the row is only
        /// passed on for AppendResource items.
        /// </summary>
        private string textLoad(AField txt, DataRow row)
        {
            string str = string.Empty;
            Text text = (Text)txt;
            // A null Name yields an empty string and skips the append list entirely.
            if (text.Name != null)
            {
                // No try block here, so a failing lookup or append propagates to the caller,
                // unlike the value loaders below.
                str = RetrieveResource.Instance.ValidRetrivePublicObject(text.Name).ToString();
                str = this.adjustField(str, text.Justify, text.Len, text.Character);
                str = this.appendLoad(txt, row, str);
            }
            return str;
        }

        /// <summary>
        /// A Value field's Name is a column of the row; the cell is converted with ToString, so a
        /// DBNull cell gives an empty string before fitting.
        /// </summary>
        private string valueLoad(AField val, DataRow row)
        {
            string str = string.Empty;
            Value value = (Value)val;
            if (value.Name != null)
            {
                // A missing column, or any failure while fitting or appending, turns the whole
                // field into an empty string instead of an exception.
                try
                {
                    str = row[value.Name].ToString();
                    str = this.adjustField(str, value.Justify, value.Len, value.Character);
                    str = this.appendLoad(val, row, str);
                }
                catch
                {
                    str = string.Empty;
                }
            }
            return str;
        }

        /// <summary>
        /// A DirectValue takes its text from a resource key held in Value rather than from the row;
        /// any exception also yields an empty string.
        /// </summary>
        private string valueLoadDirect(AField val, DataRow row)
        {
            string str = string.Empty;
            DirectValue value = (DirectValue)val;
            if (value.Value != null)
            {
                try
                {
                    str = RetrieveResource.Instance.ValidRetriveObject(value.Value).ToString();
                    str = this.adjustField(str, value.Justify, value.Len, value.Character);
                    str = this.appendLoad(val, row, str);
                }
                catch
                {
                    str = string.Empty;
                }
            }
            return str;
        }


        /// <summary>
        /// Only these four types are treated as digit-only; Code128, Code39 and Ean128 keep
        /// whatever decimal separator the field asks for.
        /// </summary>
        private bool isNumericBarcode(BarcodeType type)
        {
            if ((((type == BarcodeType.Ean13) || (type == BarcodeType.IndicodEan13)) || (type == BarcodeType.Ean8)) || (type == BarcodeType.Itf2of5))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Normalises the decimal separator of a barcode value, then truncates or pads it like
        /// adjustField, except that padding happens only when Character is not '\0'.
        /// </summary>
        private string AdjustBarcodeField(string buffer, JustifySimpleType justify, int len, char character, DecimalSeparatorType separator, BarcodeType type)
        {
            // Digit-only barcode types always take the InvertedWeight path, whatever separator the
            // field carries.
            if (this.isNumericBarcode(type))
            {
                separator = DecimalSeparatorType.InvertedWeight;
            }
            if (separator == DecimalSeparatorType.InvertedWeight)
            {
                // After MathStr.GetWeight, all points are removed, or, if there are none, all
                // commas, so the value becomes a run of digits.
                buffer = MathStr.GetWeight(buffer);
                if (buffer.IndexOf('.') != -1)
                {
                    buffer = buffer.Replace(".", "");
                }
                else if (buffer.IndexOf(',') != -1)
                {
                    buffer = buffer.Replace(",", "");
                }
                buffer.Insert(0, character.ToString());
            }
            else if (separator == DecimalSeparatorType.Point)
            {
                if (buffer.IndexOf(',') != -1)
                {
                    buffer = buffer.Replace(",", ".");
                }
            }
            else if ((separator == DecimalSeparatorType.Comma) && (buffer.IndexOf('.') != -1))
            {
                buffer = buffer.Replace(".", ",");
            }
            // len 0 skips fitting; too long keeps the last len characters for Right and the first
            // len otherwise.
            if (len != 0)
            {
                if (len < buffer.Length)
                {
                    if (justify == JustifySimpleType.Right)
                    {
                        buffer = buffer.Remove(0, buffer.Length - len);
                    }
                    else
                    {
                        buffer = buffer.Remove(len, buffer.Length - len);
                    }
                }
                else if (character != '\0')
                {
                    if (justify == JustifySimpleType.Right)
                    {
                        buffer = buffer.PadLeft(len, character);
                    }
                    else
                    {
                        buffer = buffer.PadRight(len, character);
                    }
                }
            }
            return buffer;
        }

        /// <summary>
        /// Like textLoad, Name is a resource key, and there is no try block, so errors reach the
        /// caller.
        /// </summary>
        private string textLoadBarcode(AField txt, DataRow row, BarcodeType type)
        {
            string str = string.Empty;
            TextBarcode barcode = (TextBarcode)txt;
            if (barcode.Name != null)
            {
                str = RetrieveResource.Instance.ValidRetrivePublicObject(barcode.Name).ToString();
                if (str == null)
                {
                    str = barcode.Name;
                }
                // The barcode type is passed down so that digit-only symbologies get their
                // separators stripped.
                str = this.AdjustBarcodeField(str, barcode.Justify, barcode.Len, barcode.Character, barcode.DecimalSeparator, type);
                str = this.appendLoad(txt, row, str);
            }
            return str;
        }

        /// <summary>
        /// Reads the column named by Name; a missing column or any failure yields an empty string.
        /// </summary>
        private string valueLoadBarcode(AField val, DataRow row, BarcodeType type)
        {
            string str = string.Empty;
            ValueBarcode barcode = (ValueBarcode)val;
            if (barcode.Name != null)
            {
                try
                {
                    str = this.AdjustBarcodeField(row[barcode.Name].ToString(), barcode.Justify, barcode.Len, barcode.Character, barcode.DecimalSeparator, type);
                    str = this.appendLoad(val, row, str);
                }
                catch
                {
                    str = string.Empty;
                }
            }
            return str;
        }

        /// <summary>
        /// The value comes from the DirectValue's Value resource key, and the guard tests that key.
        /// </summary>
        private string valueLoadBarcodeDirect(AField val, DataRow row, BarcodeType type)
        {
            string str = string.Empty;
            DirectValueBarcode barcode = (DirectValueBarcode)val;
            if (barcode.Value != null)
            {
                try
                {
                    str = RetrieveResource.Instance.ValidRetriveObject(barcode.Value).ToString();
                    str = this.AdjustBarcodeField(str, barcode.Justify, barcode.Len, barcode.Character, barcode.DecimalSeparator, type);
                    str = this.appendLoad(val, row, str);
                }
                catch
                {
                    str = string.Empty;
                }
            }
            return str;
        }

        /// <summary>
        /// Dispatches on the exact runtime type of the field, so a subclass of Text, Value or
        /// DirectValue, or any other field type, produces an empty string.
        /// </summary>
        private string getField(Type type, AField field, DataRow row)
        {
            if (type == typeof(Text))
            {
                return textLoad(field, row);
            }
            if (type == typeof(Value))
            {
                return valueLoad(field, row);
            }
            if (type == typeof(DirectValue))
            {
                return valueLoadDirect(field, row);
            }
            return string.Empty;
        }


        /// <summary>
        /// Concatenates the text of every barcode field in list order; entries whose exact type is
        /// not one of the three barcode field types add nothing.
        /// </summary>
        private string getBarcode(List<AField> listField, DataRow row, BarcodeType type)
        {
            string buffer = string.Empty;
            for (int i = 0; i <= listField.Count - 1; i++)
            {
                if (listField[i].GetType() == typeof(TextBarcode))
                {
                    buffer = buffer + textLoadBarcode(listField[i], row, type);
                }
                else if (listField[i].GetType() == typeof(ValueBarcode))
                {
                    buffer = buffer + valueLoadBarcode(listField[i], row, type);
                }
                else if (listField[i].GetType() == typeof(DirectValueBarcode))
                {
                    buffer = buffer + valueLoadBarcodeDirect(listField[i], row, type);
                }
            }
            // The joined text is post-processed as a whole, so the Indicod routine sees the
            // complete barcode.
            return getBarcode(type, buffer);
        }

        /// <summary>
        /// Only IndicodEan13 is changed here; the StringBuilder gives the native routine a writable
        /// buffer, and its contents after the call become the result.
        /// </summary>
        private static string getBarcode(BarcodeType type, string buffer)
        {
            if (type == BarcodeType.IndicodEan13)
            {
                StringBuilder buff = new StringBuilder(buffer);
                //interop
                CB_ChecksumIndicod(buff);
                buffer = buff.ToString();
            }
            return buffer;
        }

        #endregion Methods


        #region PrintField
        /// <summary>
        /// Emits a DoubleField item only when the Empty flag is set or both sides have text; since
        /// &amp;&amp; binds tighter than ||, one empty side with Empty false returns an empty
        /// string.
        /// </summary>
        private string PrintDoubleField(DoubleField field, string leftField, string rightField)
        {
            string command = string.Empty;
            if (field.Empty || !string.IsNullOrEmpty(leftField) && !string.IsNullOrEmpty(rightField))
            {
                // The Char attribute takes the field's Separator; both sides are escaped for XML
                // before being placed in their elements.
                string msg = @"<Item CommandName=""{0}""><DoubleField FontName=""{1}"" FontColor=""{2}"" FontSize=""{3}"" FontFormat=""{4}"" PositionXLeft=""{5}"" PositionXRight=""{6}"" PositionY=""{7}"" Rotation=""{8}"" Margin=""{9}"" Font=""{10}"" TypeFont=""{11}"" Char=""{12}""><LeftField>{13}</LeftField><RightField>{14}</RightField></DoubleField></Item>";
                command = string.Format(msg, new object[] 
			    { 
				    PdfPrinterParser.GetCommand(PdfPrinterParser.CommandType.NewPrint), 
				    getFontName(field.FontName), 
				    getFontColor(field.FontColor), 
				    field.FontSize, 
				    getFontFormat(field.FontFormat), 
				    field.PositionXLeft, 
				    field.PositionXRight, 
				    field.PositionY, 
				    getRotation(field.Rotaz), 
				    field.Margin, 
				    getFont(field.Font), 
				    getTypeFont(field.TypeFont),
                    field.Separator,
                    Xml.ConvertSpecialXmlChar(leftField),
				    Xml.ConvertSpecialXmlChar(rightField)
				    }); 
            }
            return command;
        }

        /// <summary>
        /// Emits the item when Empty is set or the text is non-empty; otherwise returns an empty
        /// string, which the caller receives as no command.
        /// </summary>
        private string PrintSingleField(SingleField field, string buffer)
        {
            string command = string.Empty;

            if (field.Empty || !string.IsNullOrEmpty(buffer))
            {
                // Justify uses the single-field mapping, so the _Printer variants can reach the
                // XML.
                string msg = @"<Item CommandName=""{0}""><SingleField FontName=""{1}"" FontColor=""{2}"" FontSize=""{3}"" FontFormat=""{4}"" PositionX=""{5}"" PositionY=""{6}"" Justify=""{7}"" Font=""{8}"" TypeFont=""{9}"" Margin=""{10}"" Rotation=""{11}""><Field>{12}</Field></SingleField></Item>";
                command = string.Format(msg, new object[] 
                {
                    PdfPrinterParser.GetCommand(PdfPrinterParser.CommandType.NewPrint),
                    getFontName(field.FontName),
                    getFontColor(field.FontColor),
                    field.FontSize,
                    getFontFormat(field.FontFormat),
                    field.PositionX,
                    field.PositionY,
                    getJustifySingleField(field.Justify),
                    getFont(field.Font),
                    getTypeFont(field.TypeFont),
                    field.Margin,
                    getRotation(field.Rotaz),
                    Xml.ConvertSpecialXmlChar(buffer)
                });
            }
            return command;
        }
        /// <summary>
        /// Pads text shorter than Len with spaces before building a MobileField item; text at or
        /// above Len is never truncated here.
        /// </summary>
        private string PrintMobileField(Mobile field, string buffer)
        {
            string command = string.Empty;
            if (field.Empty || !string.IsNullOrEmpty(buffer))
            {
                int num = 0;
                if (buffer.Length < field.Len)
                {
                    int num3;
                    int num4;
                    int num5;
                    // Center puts half the gap, rounded down, in front and the rest behind; e.g.
                    // "AB" with Len 7 gives 2 spaces before and 3 after, "  AB   ".
                    if (field.Justify == JustifyType.Center)
                    {
                        num = (field.Len - buffer.Length) / 2;
                        for (num3 = 0; num3 <= (num - 1); num3++)
                        {
                            buffer = buffer.Insert(0, " ");
                        }
                        num = field.Len - buffer.Length;
                        for (num4 = 0; num4 <= (num - 1); num4++)
                        {
                            buffer = buffer + " ";
                        }
                    }
                    else
                    {
                        for (num5 = 0; num5 <= (field.Len - 1); num5++)
                        {
                            if (field.Justify == JustifyType.Left)
                            {
                                buffer = buffer + " ";
                            }
                            else if (field.Justify == JustifyType.Right)
                            {
                                // Right justification pads on the left up to Len; further passes
                                // of the loop leave the text unchanged because it is already Len
                                // long.
                                buffer = buffer.PadLeft(field.Len);
                            }
                        }
                    }
                }
                // Height and Width take ExpY and ExpX, and the offsets take PositionX and
                // PositionY.
                string msg = @"<Item CommandName=""{0}""><MobileField Font=""{1}"" TypeFont=""{2}"" Height=""{3}"" Width=""{4}"" Rotation=""{5}"" Margin=""{6}"" OffsetX=""{7}"" OffsetY=""{8}""><Field>{9}</Field></MobileField></Item>";
                command = string.Format(msg, new object[] 
                {
                    PdfPrinterParser.GetCommand(PdfPrinterParser.CommandType.NewPrint),
                    getFont(field.Font),
                    getTypeFont(field.TypeFont),
                    field.ExpY,
                    field.ExpX,
                    getRotation(field.Rotaz),
                    field.Margin,
                    field.PositionX,
                    field.PositionY,
                    Xml.ConvertSpecialXmlChar(buffer)
                }); 
            }
            return command;
        }

        /// <summary>
        /// Unlike the text fields, a barcode item is emitted even when the barcode text is empty.
        /// </summary>
        private string PrintBarcode(Barcode field, string buffer)
        {
            string msg = @"<Item CommandName=""{0}""><Barcode Type=""{1}"" PositionX=""{2}"" PositionY=""{3}"" Rotation=""{4}"">{5}</Barcode></Item>";
            object[] param = new object[]{ 
				PdfPrinterParser.GetCommand(PdfPrinterParser.CommandType.NewPrint),  		
				getBarcodeType(field.Type), 		
				field.PositionX, 						
				field.PositionY,  						
				getRotation(field.Rotaz),
				Xml.ConvertSpecialXmlChar(buffer)
			};
            string command =string.Format(msg, param); 
			return command;
        }


        private string PrintMobileBarcode(MobileBarcode field, string buffer)
        {
            // The barcode text goes into the element as it is, and only a vertical offset is
            // written.
            string msg = @"<Item CommandName=""{0}""><MobileBarcode Type=""{1}"" HRI=""{2}"" Height=""{3}"" Width=""{4}"" Rotation=""{5}"" Justify=""{6}"" OffsetY=""{7}"">{8}</MobileBarcode></Item>";
            object[] param = new object[]{
                PdfPrinterParser.GetCommand(PdfPrinterParser.CommandType.NewPrint), 
                getBarcodeType(field.Type), 
                getBarcodeHRI(field.HRI), 
                field.Height, 
                field.Width, 
                getRotation(field.Rotaz), 
                getJustify(field.Justify), 
                field.PositionY,
                buffer
            };
            string command = string.Format(msg, param);
            return command;
        }

        #endregion PrintField


        #region Public interface

        /// <summary>
        /// The nested Field decides where the text comes from, through getField.
        /// </summary>
        public string printSingleField(ICommand item, DataRow row)
        {
            SingleField command = (SingleField)item;
            return PrintSingleField(command, getField(command.Field.GetType(), command.Field, row));
        }

        /// <summary>
        /// A Character shorter than Len is repeated Len times, so "-" with Len 4 gives "----" and
        /// "-=" with Len 3 gives "-=-=-="; otherwise Character is used as is.
        /// </summary>
        public string printLine(ICommand item)
        {
            Line command = (Line)item;
            string buffer = string.Empty;
            if (command.Character.Length < command.Len)
            {
                for (int i = 0; i <= command.Len - 1; i++)
                {
                    buffer += command.Character;
                }
            }
            else
            {
                buffer = command.Character;
            }
            // The built run of characters is written in the Char attribute of a self-closing Line
            // element, escaped for XML.
            string msg = @"<Item CommandName=""{0}""><Line FontColor=""{1}"" FontSize=""{2}"" FontFormat=""{3}"" PositionX=""{4}"" PositionY=""{5}"" Font=""{6}"" TypeFont=""{7}"" Margin=""{8}"" Char=""{9}"" /></Item>";
            string result = string.Format(msg, new object[] 
            {
                PdfPrinterParser.GetCommand(PdfPrinterParser.CommandType.NewPrint),  
                getFontColor(command.FontColor),  
                command.FontSize,       
                getFontFormat(command.FontFormat),    
                command.PositionX,  
                command.PositionY,      
                getFont(command.Font),  
                getTypeFont(command.TypeFont), 
                command.Margin,
                Xml.ConvertSpecialXmlChar(buffer)
            }); 
            return result;
        }

        /// <summary>
        /// The nested Field supplies the text, which PrintMobileField then pads to Len.
        /// </summary>
        public string printMobileField(ICommand item, DataRow row)
        {
            Mobile field = (Mobile)item;
            return this.PrintMobileField(field, getField(field.Field.GetType(), field.Field, row));
        }

        /// <summary>
        /// Both sides are resolved before the emptiness test, so a resource or row read happens for
        /// each side even when the item ends up empty.
        /// </summary>
        public string printDoubleField(ICommand item, DataRow row)
        {
            DoubleField field = (DoubleField)item;
            return this.PrintDoubleField(field,
                getField(field.Left.GetType(), field.Left, row),
                getField(field.Right.GetType(), field.Right, row)
                ); 
        }

        /// <summary>
        /// File, ratios and positions are written straight into the Logo attributes.
        /// </summary>
        public string printLogo(ICommand item)
        {
            Logo command = (Logo)item;
			 string msg = @"<Item CommandName=""{0}""><Logo FileName=""{1}"" RatioX=""{2}"" RatioY=""{3}"" PositionX=""{4}"" PositionY=""{5}"" /></Item>";
				string result = string.Format(msg, new object[] 
				{
					PdfPrinterParser.GetCommand(PdfPrinterParser.CommandType.NewPrint),
					command.File,
					command.RatioX,
					command.RatioY,
					command.PositionX,
					command.PositionY
					}); 
            return result;
        }

        /// <summary>
        /// The Value of the feed is written as the Linefeed attribute.
        /// </summary>
        public string printFeed(ICommand item)
        {
			Feed command = (Feed)item;

            string msg = @"<Item CommandName=""{0}""><Linefeed Value=""{1}"" /></Item>";
            string str = string.Format(msg, new object[] 
			{
				PdfPrinterParser.GetCommand(PdfPrinterParser.CommandType.NewPrint),
				command.Value
			}); 
			return str;
        }

        public string printCut(ICommand item)
        {
			Cut command = (Cut)item;
			string tipo = string.Empty;
			// Only Full gives CUT_FULL; every other cut type is written as CUT_PARTIAL.
			if (command.Type == CutType.Full)
			{
				tipo = @"CUT_FULL";
			}
			else
			{
				tipo = @"CUT_PARTIAL";
			}
			string msg = @"<Item CommandName=""{0}""><Cut Type=""{1}"" /></Item>";
			string str = string.Format(msg, new object[] 
			{
				PdfPrinterParser.GetCommand(PdfPrinterParser.CommandType.NewPrint),
				tipo
				}); 
			return str;
        }

        /// <summary>
        /// The barcode text is built from FieldsList for the field's own type, including the
        /// Indicod post-processing.
        /// </summary>
        public string printMobileBarcode(ICommand item, DataRow row)
        {
            MobileBarcode field = (MobileBarcode)item;
            return this.PrintMobileBarcode(field, this.getBarcode(field.FieldsList, row, field.Type));
        }

        /// <summary>
        /// Same text building as the mobile variant, but placed at a fixed position through
        /// PrintBarcode.
        /// </summary>
        public string printBarcode(ICommand item, DataRow row)
        {
            Barcode field = (Barcode)item;
            return this.PrintBarcode(field, this.getBarcode(field.FieldsList, row, field.Type));
        }

        #endregion Public interface

    }
}
