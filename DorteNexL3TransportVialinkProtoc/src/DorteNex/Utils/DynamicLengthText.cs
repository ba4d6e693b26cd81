/*
 * FixedText whose width follows its text. Setting Value or reading bytes resizes the buffer to fit
 * the text, optionally cutting it at the last delimiter character. Delimiter 0xffff, the default,
 * means no cut, and the width then becomes the encoded byte count.
 */
using System.Text;

namespace DorteNex.Utils
{
    internal class DynamicLengthText : FixedText
    {
        /// <summary>
        /// With delimiter '|', "AB|CD|" gives width 5 and text "AB|CD". For "|AB" the delimiter
        /// sits at index 0, so the whole text and length 3 are kept; a missing delimiter also keeps
        /// the whole text.
        /// </summary>
        private void SetLengthOfTextToLastZeroEscape(string text)
        {
            if (Delimiter < 0xffff)
            {
                int index = text.LastIndexOf(Delimiter);
                if (index <= 0)
                    index = text.Length;
                SetLength(index);
                SetText(new string(text.Take(index).ToArray()));
            }
            else
            {
                SetLength(Encoding.Default.GetBytes(text).Length);
                SetText(text);
            }

        }

        private char Delimiter { get; set; } = (char)0xffff;

        public DynamicLengthText() : base(0) { }

        public DynamicLengthText(char delimiter, int length) : base(length)
        {
            Delimiter = delimiter;
        }

        public DynamicLengthText(string text, char delimiter) : this(delimiter, text.Length)
        {
            SetLengthOfTextToLastZeroEscape(text);
        }

        public override string Value
        {
            get { return base.Value; }
            set
            {
                SetLengthOfTextToLastZeroEscape(value);
            }
        }

        public override bool FromBytes(byte[] data)
        {
            var currentIndex = 0;
            return FromBytes(data, ref currentIndex);
        }

        /// <summary>
        /// Decodes the whole array, skips currentIndex characters, and then takes everything left.
        /// The index therefore moves to the end of the input, and the method always returns true.
        /// </summary>
        public override bool FromBytes(byte[] data, ref int currentIndex)
        {
            string s = new string(Encoding.Default.GetString(data).Skip(currentIndex).ToArray());
            SetLengthOfTextToLastZeroEscape(s);
            currentIndex += s.Length;
            return true;
        }
    }
}
