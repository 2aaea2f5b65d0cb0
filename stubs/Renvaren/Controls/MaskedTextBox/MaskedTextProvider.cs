// Stand-in for the Renvaren toolkit (outside code): the mask engine and events that the toolkit's own
// MaskedTextBox (011_Start/src/Renvaren) uses. Declared in its namespace so that they win over the
// System.ComponentModel / System.Windows.Forms types of the same names.
using System;
using System.Text;

namespace Renvaren.Controls.MaskedTextBox
{
    public delegate void MaskInputRejectedEventHandler(object sender, MaskInputRejectedEventArgs e);

    public class MaskInputRejectedEventArgs : EventArgs
    {
        private int pPosition;

        public MaskInputRejectedEventArgs(int position)
        {
            pPosition = position;
        }

        public int Position
        {
            get { return pPosition; }
        }
    }

    internal static class Imports
    {
        public enum BeepAlert
        {
            Default = 0,
            Exclamation = 0x30
        }

        /// <summary>
        /// The device's system beep; the desktop stand-in has no speaker to drive.
        /// </summary>
        public static void MessageBeep(BeepAlert alert)
        {
        }
    }

    /// <summary>
    /// Holds the text of a MaskedTextBox. Mask characters: 0 digit, 9 digit or space, # digit or
    /// sign, L letter, ? letter or space, A/a letter or digit, &amp;/C any character; \ escapes a
    /// literal, every other character is a literal. Without a mask it is a plain text buffer.
    /// </summary>
    public class MaskedTextProvider
    {
        private string pMask = string.Empty;
        private bool[] pEditable = new bool[0];
        private char[] pMaskChars = new char[0];
        private StringBuilder pText = new StringBuilder();
        private char pPromptChar = '_';

        public event EventHandler TextChanged;

        public bool IncludeLiterals { get; set; }
        public bool IncludePrompt { get; set; }
        public bool ResetOnPrompt { get; set; }
        public bool ResetOnSpace { get; set; }

        public MaskedTextProvider()
        {
            IncludeLiterals = true;
            ResetOnPrompt = true;
            ResetOnSpace = true;
        }

        public string Mask
        {
            get { return pMask; }
            set
            {
                string old = Text;
                pMask = value ?? string.Empty;
                StringBuilder chars = new StringBuilder();
                StringBuilder editable = new StringBuilder();
                for (int i = 0; i < pMask.Length; i++)
                {
                    char c = pMask[i];
                    bool escaped = c == '\\' && i + 1 < pMask.Length;
                    if (escaped) c = pMask[++i];
                    chars.Append(c);
                    editable.Append(!escaped && "09#L?Aa&C".IndexOf(c) >= 0 ? '1' : '0');
                }
                pMaskChars = chars.ToString().ToCharArray();
                pEditable = new bool[pMaskChars.Length];
                for (int i = 0; i < pEditable.Length; i++) pEditable[i] = editable[i] == '1';
                pText = new StringBuilder(Format);
                SetCore(old);
            }
        }

        public char PromptChar
        {
            get { return pPromptChar; }
            set
            {
                for (int i = 0; i < pText.Length && pMask.Length > 0; i++)
                    if (pEditable[i] && pText[i] == pPromptChar) pText[i] = value;
                pPromptChar = value;
            }
        }

        /// <summary>
        /// The empty mask: literals, and PromptChar at each edit position ("" without a mask).
        /// </summary>
        public string Format
        {
            get
            {
                char[] chars = new char[pMaskChars.Length];
                for (int i = 0; i < chars.Length; i++) chars[i] = pEditable[i] ? pPromptChar : pMaskChars[i];
                return new string(chars);
            }
        }

        public string Text
        {
            get { return ToString(IncludePrompt, IncludeLiterals); }
            set { Set(value); }
        }

        public bool MaskCompleted
        {
            get
            {
                for (int i = 0; i < pMaskChars.Length; i++)
                    if (pEditable[i] && "0L&A".IndexOf(pMaskChars[i]) >= 0 && pText[i] == pPromptChar) return false;
                return true;
            }
        }

        public bool Set(string text)
        {
            SetCore(text);
            OnTextChanged();
            return true;
        }

        /// <summary>
        /// Inserts text at pos and returns how many characters were taken. With a mask each
        /// character fills the next free edit position.
        /// </summary>
        public int InsertAt(string text, int pos)
        {
            int count = 0;
            if (pMask.Length == 0)
            {
                pos = Math.Max(0, Math.Min(pos, pText.Length));
                pText.Insert(pos, text);
                count = text.Length;
            }
            else
            {
                foreach (char c in text)
                {
                    while (pos < pText.Length && !pEditable[pos]) pos++;
                    if (pos >= pText.Length || !Accepts(pMaskChars[pos], c)) break;
                    pText[pos++] = c;
                    count++;
                }
            }
            if (count > 0) OnTextChanged();
            return count;
        }

        /// <summary>
        /// Removes length characters from start (0: the one at start; negative: before start).
        /// With a mask the edit positions are emptied.
        /// </summary>
        public bool RemoveAt(int start, int length)
        {
            if (length < 0)
            {
                start += length;
                length = -length;
            }
            if (length == 0) length = 1;
            if (start < 0) start = 0;
            length = Math.Min(length, pText.Length - start);
            if (length <= 0) return false;
            if (pMask.Length == 0)
                pText.Remove(start, length);
            else
                for (int i = start; i < start + length; i++)
                    if (pEditable[i]) pText[i] = pPromptChar;
            OnTextChanged();
            return true;
        }

        /// <summary>
        /// Puts c at start in place of length characters; false if the mask refuses it there.
        /// </summary>
        public bool Replace(char c, int start, int length)
        {
            if (pMask.Length == 0)
            {
                if (length > 0) pText.Remove(start, Math.Min(length, pText.Length - start));
                pText.Insert(Math.Min(start, pText.Length), c);
            }
            else
            {
                if (start < 0 || start >= pText.Length || !pEditable[start]) return false;
                bool reset = (ResetOnPrompt && c == pPromptChar) || (ResetOnSpace && c == ' ');
                if (!reset && !Accepts(pMaskChars[start], c)) return false;
                for (int i = start + 1; i < Math.Min(start + length, pText.Length); i++)
                    if (pEditable[i]) pText[i] = pPromptChar;
                pText[start] = reset ? pPromptChar : c;
            }
            OnTextChanged();
            return true;
        }

        /// <summary>
        /// The next edit position after pos (forward) or before it; pos itself if there is none.
        /// </summary>
        public int FindEditPositionFrom(int pos, bool forward)
        {
            for (int i = forward ? pos + 1 : pos - 1; i >= 0 && i < pEditable.Length; i += forward ? 1 : -1)
                if (pEditable[i]) return i;
            return pos;
        }

        public string ToDisplayString(char passwordChar)
        {
            return ToString(true, true, passwordChar);
        }

        public string ToString(bool includePrompt, bool includeLiterals)
        {
            return ToString(includePrompt, includeLiterals, '\0');
        }

        public string ToString(bool includePrompt, bool includeLiterals, char passwordChar)
        {
            if (pMask.Length == 0)
                return passwordChar == '\0' ? pText.ToString() : new string(passwordChar, pText.Length);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < pText.Length; i++)
            {
                char c = pText[i];
                if (!pEditable[i])
                {
                    if (includeLiterals) sb.Append(c);
                }
                else if (c == pPromptChar)
                {
                    if (includePrompt) sb.Append(c);
                    else if (includeLiterals) sb.Append(' ');
                }
                else
                    sb.Append(passwordChar == '\0' ? c : passwordChar);
            }
            return sb.ToString();
        }

        public override string ToString()
        {
            return Text;
        }

        private void SetCore(string text)
        {
            text = text ?? string.Empty;
            if (pMask.Length == 0)
            {
                pText = new StringBuilder(text);
                return;
            }
            pText = new StringBuilder(Format);
            int pos = 0;
            foreach (char c in text)
            {
                if (pos < pText.Length && !pEditable[pos] && pMaskChars[pos] == c)
                {
                    pos++;
                    continue;
                }
                while (pos < pText.Length && !pEditable[pos]) pos++;
                if (pos >= pText.Length) break;
                if (Accepts(pMaskChars[pos], c)) pText[pos] = c;
                pos++;
            }
        }

        private static bool Accepts(char mask, char c)
        {
            switch (mask)
            {
                case '0': return char.IsDigit(c);
                case '9': return char.IsDigit(c) || c == ' ';
                case '#': return char.IsDigit(c) || c == ' ' || c == '+' || c == '-';
                case 'L': return char.IsLetter(c);
                case '?': return char.IsLetter(c) || c == ' ';
                case 'A': return char.IsLetterOrDigit(c);
                case 'a': return char.IsLetterOrDigit(c) || c == ' ';
                default: return true;
            }
        }

        private void OnTextChanged()
        {
            if (TextChanged != null) TextChanged(this, EventArgs.Empty);
        }
    }
}
