using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using ManagedFramework.Device.Printer;
using ManagedFramework;
using ManagedFramework.Utility;
using ManagedFramework.Device.Printer.Field;
using ManagedFramework.Device.Printer.Command;

namespace SyneRia.HppclPrinter
{
    internal sealed class HppclPrinterParser
    {
        public enum CommandType { InitPrinter, StopPrinter, Check, StartPrint, StopPrint, NewPrint };

        public enum BarcodeModel { CODE128, INDICOD_EAN13, EAN13, EAN8, CODE39, ITF2of5 };

        /// <summary>
        /// Entries are indexed by the numeric value of CommandType, so this array must keep the
        /// same order and count as the enum. Reordering either one changes the command names
        /// written to the printer.
        /// </summary>
        private static string[] commandList = new string[] { "INIT_PRINTER", "STOP_PRINTER", "CHECK", "START_PRINT", "STOP_PRINT", "NEWPRINT" };
        public static string GetCommand(CommandType type)
        {
            return commandList[(int)type];
        }

        #region DLL
        /// <summary>
        /// DLL importata
        /// </summary>
        [System.Runtime.InteropServices.DllImport("NativeCore.dll")]
        public static extern int CB_ChecksumIndicod(StringBuilder buffer);
        #endregion

        #region Funzioni private
        /// <summary>
        /// Ritorna il colore 
        /// </summary>
        /// <param name="fontColor">Colore del carattere (Mono o Red)</param>
        private string getFontColor(FontColor fontColor)
        {
            return ((FontColor)fontColor).ToString();
        }
        /// <summary>
        /// Ritorna il formato del carattere
        /// </summary>
        /// <param name="fontFormat">Formato del carattere</param>
        /// <returns>Una stringa indicante il formato scelto</returns>
        private string getFontFormat(FontFormat fontFormat)
        {
            switch ((FontFormat)fontFormat)
            {
                case FontFormat.Normal:
                    return "Normal";
                case FontFormat.Bold:
                    return "Bold";
                case FontFormat.Italic:
                    return "Italic";
                case FontFormat.Underline:
                    return "Underline";
                default:
                    return "Normal";
            }

        }
        /// <summary>
        /// Ritorna il tipo di carattere
        /// </summary>
        /// <param name="fontName">Nome del carattere</param>
        /// <returns>Una stringa contenente il nome del carattere</returns>
        private string getFontName(FontName fontName)
        {
            switch ((FontName)fontName)
            {
                case FontName.Arial:
                    return "Arial";
                case FontName.Tahoma:
                    return "Tahoma";
                case FontName.Wingdings:
                    return "Wingdings";
                case FontName.Times:
                    // Times is sent under its full font name, "Times New Roman".
                    return "Times New Roman";
                default:
                    return "Arial";
            }
        }
        /// <summary>
        /// Ritorna l'orientamento della stampante
        /// </summary>
        /// <param name="orientation">Orientamento della stampante</param>
        /// <returns>Una stringa indicante il tipo di orientamento scelto</returns>
        private string getOrientation(Orientation orientation)
        {
            switch ((Orientation)orientation)
            {
                case Orientation.Landscape:
                    return "Landscape";
                case Orientation.Portrait:
                    return "Portrait";
                default: // Portrait
                    return "Portrait";
            }
        }
        /// <summary>
        /// Ritorna il tipo di colore
        /// </summary>
        /// <param name="colorType">Enumeratore per i colori</param>
        private string getColorType(ColorType colorType)
        {
            switch ((ColorType)colorType)
            {
                case ColorType.Cmy:
                    return "Cmy";
                case ColorType.Cmyk:
                    return "Cmyk";
                case ColorType.Mono:
                    return "Mono";
                case ColorType.None:
                    // None maps to an empty attribute value rather than a colour name.
                    return "";
                default:
                    return "";
            }
        }
        /// <summary>
        /// Ritorna il tipo di Font scelto
        /// </summary>
        /// <param name="font">Enumeratore che contiene la lista es. FontA FontB FontC</param>
        /// <returns>Ritorna una stringa contenente il tipo di font (es FontA)</returns>
        private string getFont(Font font)
        {
            switch ((Font)font)
            {
                case Font.A:
                    return "FontA";
                case Font.B:
                    return "FontB";
                case Font.C:
                    return "FontC";
                default:
                    return "FontA";
            }
        }
        /// <summary>
        /// Ritorna il tipo di Carattere (Sottolineato,corsivo,ecc)
        /// </summary>
        /// <param name="typeFont">Enumeratore per il tipo di carattere (Sottolineato,Compresso,Corsivo,ecc)</param>
        /// <returns>Una stringa contenente il tipo di carattere scelto dall'enumeratore</returns>
        private string getTypeFont(TypeFont typeFont)
        {
            switch ((TypeFont)typeFont)
            {
                case TypeFont.Normal:
                    return "Normal";
                case TypeFont.Compress:
                    return "Compress";
                case TypeFont.DoubleBeat:
                    return "DoubleBeat";
                case TypeFont.Cursive:
                    return "Cursive";
                case TypeFont.Underline:
                    return "Underline";
                case TypeFont.DoubleBeatCursive:
                    // Combined styles are joined with an underscore, matching the names the
                    // printer expects.
                    return "DoubleBeat_Cursive";
                case TypeFont.DoubleBeatUnderline:
                    return "DoubleBeat_Underline";
                case TypeFont.CursiveUnderline:
                    return "Cursive_Underline";
                default:
                    return "Normal";
            }
        }
        /// <summary>
        /// Ritorna la rotazione
        /// </summary>
        /// <param name="rotation">Enumeratore che contiene le rotazioni (0°,90°,180°)</param>
        /// <returns>Una stringa contenente la rotazione scelta</returns>
        private string getRotation(Rotation rotation)
        {
            // Only 0, 90 and 180 degrees are sent. Any other value prints unrotated.
            switch ((Rotation)rotation)
            {
                case Rotation.R0:
                    return "0";
                case Rotation.R90:
                    return "90";
                case Rotation.R180:
                    return "180";
                default:
                    return "0";
            }
        }
        /// <summary>
        /// Ritorna il giustificativo 
        /// </summary>
        /// <param name="justify">Enumeratore dove selezionare il giustificativo</param>
        /// <returns>Una stringa contenente il tipo di giustificazione</returns>
        private string getJustify(JustifyType justify)
        {
            switch ((JustifyType)justify)
            {
                case JustifyType.Left:
                    return "Left";
                case JustifyType.Right:
                    return "Right";
                case JustifyType.Center:
                    return "Center";
                default:
                    return "Left";
            }
        }
        /// <summary>
        /// Ritorna il giustificativo
        /// </summary>
        /// <param name="justify">Enumeratore del giustificativo limitato a singolo campo di stampa</param>
        /// <returns>Una stringa contenente il tipo del giustificativo scelto</returns>
        private string getJustifySingleField(JustifySingleFieldType justify)
        {
            switch ((JustifySingleFieldType)justify)
            {
                // The *Printer variants are sent with a "_Printer" suffix, separate from plain
                // Left, Right and Center.
                case JustifySingleFieldType.LeftPrinter:
                    return "Left_Printer";
                case JustifySingleFieldType.RightPrinter:
                    return "Right_Printer";
                case JustifySingleFieldType.CenterPrinter:
                    return "Center_Printer";
                case JustifySingleFieldType.Left:
                    return "Left";
                case JustifySingleFieldType.Right:
                    return "Right";
                case JustifySingleFieldType.Center:
                    return "Center";
                default:
                    return "Left";
            }
        }
        /// <summary>
        /// Ritorna il tipo di codice a barre
        /// </summary>
        /// <param name="type">Il tipo di barcode da stampare</param>
        /// <returns>Il nome del barcode in stringa</returns>
        private string getBarcodeType(BarcodeType type)
        {
            // Unknown types are sent as ean13. INDICOD maps to the indicod_ean13 name expected by
            // the printer.
            switch ((BarcodeType)type)
            {
                case BarcodeType.EAN8:
                    return "ean8";
                case BarcodeType.EAN13:
                    return "ean13";
                case BarcodeType.INDICOD:
                    return "indicod_ean13";
                case BarcodeType.EAN128:
                    return "ean128";
                case BarcodeType.CODE128:
                    return "code128";
                case BarcodeType.CODE39:
                    return "code39";
                case BarcodeType.ITF2of5:
                    return "itf2of5";
                default:
                    return "ean13";
            }
        }
        /// <summary>
        /// Ritorna la modalita' HRI
        /// </summary>
        /// <param name="type">Enumeratore per posizionare l'HRI</param>
        /// <returns>La posizione dell'HRI</returns>
        private string getBarcodeHRI(HRIType type)
        {
            // The HRI values are the printer's own keywords, and an unknown setting places the
            // text below the bars.
            switch ((HRIType)type)
            {
                case HRIType.None:
                    return "no";
                case HRIType.Down:
                    return "sotto";
                case HRIType.Up:
                    return "sopra";
                case HRIType.Down_Up:
                    return "sotto_sopra";
                default:
                    return "sotto";
            }
        }
        /// <summary>
        /// Esegue l'append su un campo speciale
        /// </summary>
        /// <param name="value">l'oggetto sorgente</param>
        /// <param name="row">il record selezionato</param>
        /// <param name="bufferMain">il buffer generale del campo</param>
        /// <returns>Ritorna il buffer del campo modificato con il valore dell'append</returns>
        private string appendLoad(AField value, DataRow row, string bufferMain)
        {
            string outValue = bufferMain;
            string valueBuffer = string.Empty;
            PositionType position;
            bool appDone = false;
            // Appends are applied in list order, and null entries are skipped. A Before append is
            // inserted at the very front, so with main "X" and two Before appends "A" then "B"
            // (separator "-"), the result is "B-A-X". After appends accumulate left to right,
            // giving "X-A-B".
            for (int i = 0; i <= value.Append.Count - 1; i++)
            {
                if (value.Append[i] != null)
                {
                    appDone = true;
                    string separatore = value.Append[i].Separator;
                    // The type is compared exactly, so a subclass of AppendResource falls through
                    // to the other overload. That overload casts to AppendString.
                    if (value.Append[i].GetType() == typeof(AppendResource))
                    {
                        AppendResource app = (AppendResource)value.Append[i];
                        // The row column is converted with ToString, so a DBNull column gives an
                        // empty string. A missing column still throws here. valueLoad and the other
                        // row-based loaders catch that and return an empty field, but textLoad does
                        // not catch it.
                        valueBuffer = row[app.Value].ToString();
                        valueBuffer = adjustField(valueBuffer, app.Justify, app.Len, app.Character);
                        position = app.Position;
                    }
                    else
                    {
                        position = appendLoad(value, ref valueBuffer, i);
                    }
                    if (position == PositionType.After)
                    {
                        outValue += separatore + valueBuffer;
                    }
                    else
                    {
                        // Insert at index 0 puts this append before everything already built,
                        // including earlier Before appends.
                        outValue = outValue.Insert(0, valueBuffer + separatore);
                    }
                }
            }
            // If every append entry is null, the main buffer is returned as it came in.
            if (!appDone)
            {
                return bufferMain;
            }
            else
            {
                return outValue;
            }


        }
        /// <summary>
        /// Esegue il caricamento dell'append generale
        /// </summary>
        /// <param name="value">l'oggetto sorgente</param>
        /// <param name="valueBuffer">il buffer in cui aggiungere</param>
        /// <param name="index">il numero dell'append su cui agire</param>
        /// <returns>Ritorna la stringa contenente la posizione del valore restituito</returns>
        private PositionType appendLoad(AField value, ref string valueBuffer, int index)
        {
            // Any non-null append that is not an AppendResource is assumed to be an AppendString.
            // Another type fails the cast with an exception.
            AppendString app = (AppendString)value.Append[index];
            valueBuffer = RetrieveResource.Instance.ValidRetriveObject(app.Value).ToString();
            valueBuffer = adjustField(valueBuffer, app.Justify, app.Len, app.Character);
            return app.Position;
        }
        /// <summary>
        /// Permette di allineare il valore per il campo per la stampa
        /// </summary>
        /// <param name="buffer">Valore da allineare nel campo</param>
        /// <param name="justify">Tipo di allineamento</param>
        /// <param name="len">Lunghezza del campo</param>
        /// <param name="character">Il carattere di Padding</param>
        /// <returns>Il valore allineato e tagliato nel giusto modo</returns>
        private string adjustField(string buffer, JustifySimpleType justify, int len, char character)
        {
            // A length of zero means no fixed width, and the value passes through untouched.
            if (len != 0)
            {
                // Trimming keeps the side the value is aligned to. With "123456" and len 4, Right
                // keeps "3456" and any other justification keeps "1234".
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
                    // A padding character of '\0' means "not set" and falls back to a space. With
                    // "42", len 5 and Right, the result is "   42".
                    char charToPut = ' ';
                    if (character != (char)0)
                    {
                        charToPut = character;
                    }
                    if (justify == JustifySimpleType.Right)
                    {
                        buffer = buffer.PadLeft(len, charToPut);
                    }
                    else
                    {
                        buffer = buffer.PadRight(len, charToPut);
                    }
                }
            }
            return buffer;
        }
        /// <summary>
        /// Esegue il caricamento del campo testo
        /// </summary>
        /// <param name="txt">l'oggetto sorgente</param>
        /// <param name="row">l'handler del dataset</param>
        /// <returns>Ritorna la stringa corrente per il campo di testo</returns>
        private string textLoad(AField txt, DataRow row)
        {
            string finalBuffer = string.Empty;
            ManagedFramework.Device.Printer.Field.Text text = (ManagedFramework.Device.Printer.Field.Text)txt;
            if (text.Name != null)
            {
                // Text fields read a public resource by Name; the data row is used only by the
                // appends.
                finalBuffer = RetrieveResource.Instance.ValidRetrivePublicObject(text.Name).ToString();
                finalBuffer = adjustField(finalBuffer, text.Justify, text.Len, text.Character);
                // eseguo l'append
                finalBuffer = appendLoad(txt, row, finalBuffer);
            }
            return finalBuffer;
        }
        /// <summary>
        /// Esegue il caricamento del campo di valore
        /// </summary>
        /// <param name="val">l'oggetto sorgente</param>
        /// <param name="row">l'handler del dataset</param>
        private string valueLoad(AField val, DataRow row)
        {
            // Any failure while reading the column, trimming or appending yields an empty field.
            // That in turn suppresses the printed item unless the layout's Empty flag is set.
            string finalBuffer = string.Empty;
            ManagedFramework.Device.Printer.Field.Value value = (ManagedFramework.Device.Printer.Field.Value)val;
            if (value.Name != null)
            {
                try
                {
                    // The column is read by the field's Name. A missing column throws, which is
                    // caught below.
                    finalBuffer = adjustField(row[value.Name].ToString(), value.Justify, value.Len, value.Character);
                    // eseguo l'append
                    finalBuffer = appendLoad(val, row, finalBuffer);
                }
                catch
                {
                    finalBuffer = string.Empty;
                }
            }
            return finalBuffer;
        }
        /// <summary>
        /// Permette di eseguire il caricamento del valore con la copia diretta (senza query)
        /// </summary>
        /// <param name="val">oggetto di input sorgente</param>
        /// <param name="row">record del dataset</param>
        /// <returns>Ritorna il campo modificato con il valore desiderato</returns>
        private string valueLoadDirect(AField val, DataRow row)
        {
            string finalBuffer = string.Empty;
            DirectValue value = (DirectValue)val;
            if (value.Value != null)
            {
                try
                {
                    // The stored resource is looked up by the field's Value, not by its Name. A
                    // failed lookup leaves the field empty.
                    finalBuffer = RetrieveResource.Instance.ValidRetriveObject(value.Value).ToString();
                    finalBuffer = adjustField(finalBuffer, value.Justify, value.Len, value.Character);
                    // eseguo l'append
                    finalBuffer = appendLoad(val, row, finalBuffer);
                }
                catch
                {
                    finalBuffer = string.Empty;
                }
            }
            return finalBuffer;
        }
        /// <summary>
        /// These are the symbologies that carry only digits. AdjustBarcodeField uses this to force
        /// separator removal.
        /// </summary>
        private bool isNumericBarcode(BarcodeType type)
        {
            if (type == BarcodeType.INDICOD || type == BarcodeType.EAN13 || type == BarcodeType.EAN8 || type == BarcodeType.ITF2of5)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Permette di allineare il valore per il campo per la stampa
        /// </summary>
        /// <param name="buffer">Valore da allineare nel campo</param>
        /// <param name="justify">Tipo di allineamento</param>
        /// <param name="len">Lunghezza del campo</param>
        /// <param name="character">Il carattere di Padding</param>
        /// <returns>Il valore allineato e tagliato nel giusto modo</returns>
        private string AdjustBarcodeField(string buffer, JustifySimpleType justify, int len, char character,DecimalSeparatorType separator,BarcodeType type)
        {
            // Numeric symbologies (INDICOD, EAN13, EAN8, ITF2of5) always take the BarCode path,
            // whatever separator the field asks for. Their content therefore never carries a
            // decimal point or comma.
            if (isNumericBarcode(type))
            {
                separator = DecimalSeparatorType.BarCode;
            }
            if (separator == DecimalSeparatorType.BarCode)
            {
                // The value goes through MathStr.GetWeight and then has its separator stripped.
                // Only one kind is removed: dots if any are present, otherwise commas. A result
                // such as "1.250" becomes "1250".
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
            else if(separator == DecimalSeparatorType.Point)
            {
                if (buffer.IndexOf(',') != -1)
                {
                    buffer=buffer.Replace(",", ".");
                }
            }
            else if(separator == DecimalSeparatorType.Comma)
            {
                if (buffer.IndexOf('.') != -1)
                {
                    buffer = buffer.Replace(".", ",");
                }
            }
            // Trimming and padding follow the same rules as adjustField. The difference is that
            // there is no fallback to a space: with no fill character the value is not padded.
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
        /// Esegue il caricamento del campo testo
        /// </summary>
        /// <param name="txt">l'oggetto sorgente</param>
        /// <param name="row">l'handler del dataset</param>
        /// <returns>Ritorna la stringa corrente per il campo di testo</returns>
        private string textLoadBarcode(AField txt, DataRow row,BarcodeType type)
        {
            string finalBuffer = string.Empty;
            TextBarcode text = (TextBarcode)txt;
            if (text.Name != null)
            {
                finalBuffer = RetrieveResource.Instance.ValidRetrivePublicObject(text.Name).ToString();
                // Falls back to the literal Name as the content when the resource lookup yields
                // null.
                if (finalBuffer == null)
                {
                    finalBuffer = text.Name;
                }
                finalBuffer = AdjustBarcodeField(finalBuffer, text.Justify, text.Len, text.Character,text.DecimalSeparator,type);
                // eseguo l'append
                finalBuffer = appendLoad(txt, row, finalBuffer);
            }
            return finalBuffer;
        }
        /// <summary>
        /// Esegue il caricamento del campo di valore
        /// </summary>
        /// <param name="val">l'oggetto sorgente</param>
        /// <param name="row">l'handler del dataset</param>
        private string valueLoadBarcode(AField val, DataRow row, BarcodeType type)
        {
            string finalBuffer = string.Empty;
            ManagedFramework.Device.Printer.Field.ValueBarcode value = (ManagedFramework.Device.Printer.Field.ValueBarcode)val;
            if (value.Name != null)
            {
                try
                {
                    finalBuffer = AdjustBarcodeField(row[value.Name].ToString(), value.Justify, value.Len, value.Character, value.DecimalSeparator,type);
                    // eseguo l'append
                    finalBuffer = appendLoad(val, row, finalBuffer);
                }
                catch
                {
                    finalBuffer = string.Empty;
                }
            }
            return finalBuffer;
        }
        /// <summary>
        /// Permette di eseguire il caricamento del valore con la copia diretta (senza query)
        /// </summary>
        /// <param name="val">oggetto di input sorgente</param>
        /// <param name="row">record del dataset</param>
        /// <returns>Ritorna il campo modificato con il valore desiderato</returns>
        private string valueLoadBarcodeDirect(AField val, DataRow row, BarcodeType type)
        {
            string finalBuffer = string.Empty;
            DirectValueBarcode value = (DirectValueBarcode)val;
            if (value.Value != null)
            {
                try
                {
                    finalBuffer = RetrieveResource.Instance.ValidRetriveObject(value.Value).ToString();
                    finalBuffer = AdjustBarcodeField(finalBuffer, value.Justify, value.Len, value.Character, value.DecimalSeparator,type);
                    // eseguo l'append
                    finalBuffer = appendLoad(val, row, finalBuffer);
                }
                catch
                {
                    finalBuffer = string.Empty;
                }
            }
            return finalBuffer;
        }

        #endregion

        #region Metodi privati di Stampa
        /// <summary>
        /// Ritorna il buffer del campo
        /// </summary>
        /// <param name="type">Tipo di campo</param>
        /// <param name="field">oggetto field</param>
        private string getField(Type type, AField field, DataRow row)
        {
            // Dispatch uses the exact runtime type, so derived field types, LookUpValue and
            // anything unknown all produce an empty string.
            if (type == typeof(Text))
            {
                return textLoad(field, row);
            }
            else if (type == typeof(Value))
            {
                return valueLoad(field, row);
            }
            else if (type == typeof(DirectValue))
            {
                return valueLoadDirect(field, row);
            }
            else if (type == typeof(LookUpValue))
            {
                //LookUp not implemented
                return string.Empty;
            }
            else
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Ricava il contenuto del barcode
        /// </summary>
        /// <param name="listField">Lista di campi contenuti nel barcode</param>
        /// <param name="row">il record corrente</param>
        /// <param name="type">Il tipo del barcode</param>
        /// <returns>Ritorna il barcode come stringa</returns>
        private string getBarcode(List<AField> listField, DataRow row,BarcodeType type)
        {
            string barcode = string.Empty;
            // Barcode content is the concatenation of its parts in list order. LookUpValueBarcode
            // entries and unrecognised types contribute nothing.
            for (int i = 0; i <= listField.Count - 1; i++)
            {
                if (listField[i].GetType() == typeof(TextBarcode))
                {
                    barcode += textLoadBarcode(listField[i], row, type);
                }
                else if (listField[i].GetType() == typeof(ValueBarcode))
                {
                    barcode += valueLoadBarcode(listField[i], row, type);
                }
                else if (listField[i].GetType() == typeof(DirectValueBarcode))
                {
                    barcode += valueLoadBarcodeDirect(listField[i], row, type);
                }
                else if (listField[i].GetType() == typeof(LookUpValueBarcode))
                {
                    //nothing
                }
            }
            // The check digit step runs after all parts are joined, so it covers the whole barcode
            // rather than each part.
            return getBarcode(type, barcode);
        }
        /// <summary>
        /// Only INDICOD barcodes get extra processing. The native routine receives the assembled
        /// digits in a StringBuilder, and the text read back from that builder becomes the barcode
        /// content. The routine's integer return value is ignored. Every other type returns the
        /// buffer unchanged.
        /// </summary>
        private static string getBarcode(BarcodeType type, string buffer)
        {
            if (type == BarcodeType.INDICOD)
            {
                StringBuilder indicod = new StringBuilder(buffer);
                // The check digit is whatever the native call leaves in the builder. Any padding
                // or trimming applied earlier by AdjustBarcodeField therefore determines exactly
                // which digits it works on.
                HppclPrinterParser.CB_ChecksumIndicod(indicod);
                buffer = indicod.ToString();
            }
            return buffer;
        }
        /// <summary>
        /// Ritorna la stringa del campo doppio
        /// </summary>
        private string PrintDoubleField(DoubleField field, string leftField, string rightField)
        {
            string returnValue = string.Empty;
            // A double field is written when the layout marks it Empty, or when both sides have
            // text. If only one side is filled, the whole item is dropped and an empty string is
            // returned.
            if (((Attributes)field).Empty | ((!string.IsNullOrEmpty(leftField)) & (!string.IsNullOrEmpty(rightField))))
            {
                string xml = "<Item CommandName=\"{0}\"><DoubleField FontName=\"{1}\" FontColor=\"{2}\" FontSize=\"{3}\" FontFormat=\"{4}\" PositionXLeft=\"{5}\" PositionXRight=\"{6}\" PositionY=\"{7}\" Rotation=\"{8}\" Margin=\"{9}\" Font=\"{10}\" TypeFont=\"{11}\" Char=\"{12}\"><LeftField>{13}</LeftField><RightField>{14}</RightField></DoubleField></Item>";
                returnValue = string.Format(xml
                                            , GetCommand(CommandType.NewPrint)
                                            , getFontName(((AttributesFontField)field).FontName)
                                            , getFontColor(((AttributesFontField)field).FontColor)
                                            , field.FontSize
                                            , getFontFormat(((AttributesFontField)field).FontFormat)
                                            , field.PositionXLeft
                                            , field.PositionXRight
                                            , field.PositionY
                                            , getRotation(field.Rotaz)
                                            , field.Margin
                                            , getFont(((AttributesFontField)field).Font)
                                            , getTypeFont(((AttributesFontField)field).TypeFont)
                                            , field.Separator
                                            , Xml.ConvertSpecialXmlChar(leftField)
                                            , Xml.ConvertSpecialXmlChar(rightField));
            }
            return returnValue;
        }
        /// <summary>
        /// Ritorna la stringa del campo singolo 
        /// </summary>
        private string PrintSingleField(SingleField field, string buffer)
        {
            string returnValue = string.Empty;
            // A single field is skipped when its text is empty, unless the layout's Empty flag
            // forces it to print.
            if (((Attributes)field).Empty | (!string.IsNullOrEmpty(buffer)))
            {
                string xml = "<Item CommandName=\"{0}\"><SingleField FontName=\"{1}\" FontColor=\"{2}\" FontSize=\"{3}\" FontFormat=\"{4}\" PositionX=\"{5}\" PositionY=\"{6}\" Justify=\"{7}\" Font=\"{8}\" TypeFont=\"{9}\" Margin=\"{10}\" Rotation=\"{11}\"><Field>{12}</Field></SingleField></Item>";

                returnValue = string.Format(xml, GetCommand(CommandType.NewPrint)
                                            , getFontName(((AttributesFontField)field).FontName)
                                            , getFontColor(((AttributesFontField)field).FontColor)
                                            , field.FontSize
                                            , getFontFormat(((AttributesFontField)field).FontFormat)
                                            , field.PositionX
                                            , field.PositionY
                                            , getJustifySingleField(field.Justify)
                                            , getFont(((AttributesFontField)field).Font)
                                            , getTypeFont(((AttributesFontField)field).TypeFont)
                                            , field.Margin
                                            , getRotation(field.Rotaz)
                                            , Xml.ConvertSpecialXmlChar(buffer));
            }
            return returnValue;
        }
        /// <summary>
        /// Ritorna la stringa del campo summary
        /// </summary>
        private string PrintMobileField(Mobile field, string buffer)
        {
            string returnValue = string.Empty;
            // Same rule as the single field: empty text prints only when Empty is set.
            if (((Attributes)field).Empty | (!string.IsNullOrEmpty(buffer)))
            {
                int pos = 0;
                // Padding is applied only when the text is shorter than Len. Longer text is passed
                // through without trimming.
                if (buffer.Length < field.Len)
                {
                    if (field.Justify == JustifyType.Center)
                    {
                        // Centre alignment splits the gap, placing the smaller half on the left by
                        // integer division.
                        pos = (field.Len - buffer.Length) / 2;
                        for (int i = 0; i <= pos - 1; i++)
                        {
                            buffer = buffer.Insert(0, " ");
                        }
                        pos = field.Len - buffer.Length;
                        for (int i = 0; i <= pos - 1; i++)
                        {
                            buffer += " ";
                        }
                    }
                    else
                    {
                        for (int i = 0; i <= field.Len - 1; i++)
                        {
                            if (field.Justify == JustifyType.Left)
                            {
                                buffer += " ";
                            }
                            else if (field.Justify == JustifyType.Right)
                            {
                                buffer = buffer.PadLeft(field.Len);
                            }
                        }
                    }
                }
                // As with the single and double fields, the mobile field text is escaped with
                // ConvertSpecialXmlChar before it is placed into the XML.
                string xml = "<Item CommandName=\"{0}\"><MobileField Font=\"{1}\" TypeFont=\"{2}\" Height=\"{3}\" Width=\"{4}\" Rotation=\"{5}\" Margin=\"{6}\" OffsetX=\"{7}\" OffsetY=\"{8}\"><Field>{9}</Field></MobileField></Item>";
                returnValue = string.Format(xml, GetCommand(CommandType.NewPrint)
                                            , getFont(((AttributesFontField)field).Font)
                                            , getTypeFont(((AttributesFontField)field).TypeFont)
                                            , ((AttributesFontField)field).ExpY
                                            , ((AttributesFontField)field).ExpX
                                            , getRotation(field.Rotaz)
                                            , field.Margin
                                            , field.PositionX
                                            , field.PositionY
                                            , Xml.ConvertSpecialXmlChar(buffer));
            }
            return returnValue;
        }
        /// <summary>
        /// Ritorna la stringa del barcode
        /// </summary>
        private string PrintBarcode(Barcode field, string buffer)
        {
            // The barcode content is not XML-escaped, so it is written into the element as built.
            string xml = "<Item CommandName=\"{0}\"><Barcode Type=\"{1}\" PositionX=\"{2}\" PositionY=\"{3}\" Rotation=\"{4}\">{5}</Barcode></Item>";
            return string.Format(xml
                                , GetCommand(CommandType.NewPrint)
                                , getBarcodeType(field.Type)
                                , field.PositionX
                                , field.PositionY
                                , getRotation(field.Rotaz)
                                , buffer);
        }
        /// <summary>
        /// Ritorna la stringa del barcode summary
        /// </summary>
        private string PrintMobileBarcode(MobileBarcode field, string buffer)
        {
            string xml = "<Item CommandName=\"{0}\"><MobileBarcode Type=\"{1}\" HRI=\"{2}\" Height=\"{3}\" Width=\"{4}\" Rotation=\"{5}\" Justify=\"{6}\" OffsetY=\"{7}\">{8}</MobileBarcode></Item>";
            return string.Format(xml
                                , GetCommand(CommandType.NewPrint)
                                , getBarcodeType(field.Type)
                                , getBarcodeHRI(field.HRI)
                                , field.Height
                                , field.Width
                                , getRotation(field.Rotaz)
                                , getJustify(field.Justify)
                                , field.PositionY
                                , buffer);
        }

        /// <summary>
        /// Ritorna la stringa del singolo campo
        /// </summary>
        public string printSingleField(ICommand item, DataRow row)
        {
            // The single field's inner Field decides which loader runs, through its runtime type.
            return PrintSingleField((SingleField)item, getField(((SingleField)item).Field.GetType(), ((SingleField)item).Field, row));
        }
        /// <summary>
        /// Ritorna la stringa della linea
        /// </summary>
        public string printLine(ICommand item)
        {
            Line field = (Line)item;
            string tempString = string.Empty;
            // A pattern shorter than Len is repeated Len times rather than filled to Len
            // characters. "-" with Len 5 gives "-----", but "ab" with Len 3 gives "ababab". A
            // pattern already at least Len long is used as it is.
            if (field.Character.Length < field.Len)
            {
                for (int i = 0; i <= field.Len - 1; i++)
                {
                    tempString += field.Character;
                }
            }
            else
            {
                tempString = field.Character;
            }
            string xml = "<Item CommandName=\"{0}\"><Line FontColor=\"{1}\" FontSize=\"{2}\" FontFormat=\"{3}\" PositionX=\"{4}\" PositionY=\"{5}\" Font=\"{6}\" TypeFont=\"{7}\" Margin=\"{8}\" Char=\"{9}\" /></Item>";
            return string.Format(xml
                                , GetCommand(CommandType.NewPrint)
                                , getFontColor(((AttributesFontField)field).FontColor)
                                , field.FontSize
                                , getFontFormat(((AttributesFontField)field).FontFormat)
                                , field.PositionX
                                , field.PositionY
                                , getFont(((AttributesFontField)field).Font)
                                , getTypeFont(((AttributesFontField)field).TypeFont)
                                , field.Margin
                                , Xml.ConvertSpecialXmlChar(tempString));
        }
        /// <summary>
        /// Ritorna la stringa del campo summary
        /// </summary>
        public string printMobileField(ICommand item, DataRow row)
        {
            return PrintMobileField((Mobile)item, getField(((Mobile)item).Field.GetType(), ((Mobile)item).Field, row));
        }
        /// <summary>
        /// Ritorna la stringa del doppio campo
        /// </summary>
        public string printDoubleField(ICommand item, DataRow row)
        {
            // Both sides are always loaded, even though PrintDoubleField may then discard the
            // item.
            return PrintDoubleField((DoubleField)item, getField(((DoubleField)item).Left.GetType(), ((DoubleField)item).Left, row), getField(((DoubleField)item).Right.GetType(), ((DoubleField)item).Right, row));
        }
        /// <summary>
        /// Ritorna la stringa del logo
        /// </summary>
        public string printLogo(ICommand item)
        {
            Logo field = (Logo)item;
            // The file name and ratios are inserted as they are, with no XML escaping.
            string xml = "<Item CommandName=\"{0}\"><Logo FileName=\"{1}\" RatioX=\"{2}\" RatioY=\"{3}\" PositionX=\"{4}\" PositionY=\"{5}\" /></Item>";
            return string.Format(xml
                                , GetCommand(CommandType.NewPrint)
                                , field.File
                                , field.RatioX
                                , field.RatioY
                                , field.PositionX
                                , field.PositionY);

        }
        /// <summary>
        /// Ritorna la stringa del feed
        /// </summary>
        public string printFeed(ICommand item)
        {
            Feed field = (Feed)item;
            // Every item, including feeds and cuts, is wrapped under the NEWPRINT command name.
            return string.Format("<Item CommandName=\"{0}\"><Linefeed Value=\"{1}\" /></Item>"
                                , GetCommand(CommandType.NewPrint)
                                , field.Value);
        }
        /// <summary>
        /// Ritorna la stringa del taglio
        /// </summary>
        public string printCut(ICommand item)
        {
            Cut field = (Cut)item;
            string cut = string.Empty;
            // Any cut type other than Full is sent as a partial cut.
            if (field.Type == CutType.Full)
            {
                cut = "CUT_FULL";
            }
            else
            {
                cut = "CUT_PARTIAL";
            }
            return string.Format("<Item CommandName=\"{0}\"><Cut Type=\"{1}\" /></Item>"
                                , GetCommand(CommandType.NewPrint)
                                , cut);
        }
        /// <summary>
        /// Ritorna la stringa del Barcode summary
        /// </summary>
        public string printMobileBarcode(ICommand item, DataRow row)
        {
            // The same Type drives both content building (check digit and numeric rules) and the
            // symbology name written in the XML.
            return PrintMobileBarcode((MobileBarcode)item, this.getBarcode(((MobileBarcode)item).FieldsList, row,((MobileBarcode)item).Type));
        }
        /// <summary>
        /// Ritorna la stringa del barcode
        /// </summary>
        public string printBarcode(ICommand item, DataRow row)
        {
            return PrintBarcode((Barcode)item, this.getBarcode(((Barcode)item).FieldsList, row, ((Barcode)item).Type));
        }
        #endregion
    }

}
