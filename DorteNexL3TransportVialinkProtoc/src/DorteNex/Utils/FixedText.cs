/*
 * Fixed-width text field held as exactly Length bytes, space-padded or truncated to fit, and
 * written out as that buffer. Reading Value trims surrounding whitespace. SetLength replaces the
 * buffer with spaces, so text has to be set after any length change.
 */
using System.Text;

namespace DorteNex.Utils
{
    internal class FixedText : BinarySerializable
    {
        /// <summary>
        /// With length 5, "ABCDEFG" is stored as "ABCDE" and "AB" as "AB" followed by three spaces
        /// (byte 32).
        /// </summary>
        protected void SetText(string text)
        {
            var textArray = Encoding.Default.GetBytes(new string(text.Take(_length).ToArray())).ToList();
            textArray.AddRange(Enumerable.Repeat<byte>(32, Math.Max(0, _length - textArray.Count)).ToArray());
            textArray.Take(_length).ToArray().CopyTo(AsByteArray, 0);
        }

        public virtual string Value
        {
            get { return Encoding.Default.GetString(AsByteArray).Trim(); }
            set { SetText(value); }
        }

        public int Length { get { return _length; } }
        public byte[] AsByteArray { get; set; }

        protected int _length;

        protected void SetLength(int length)
        {
            _length = length;
            AsByteArray = new string(' ', _length).Select(c => Convert.ToByte(c)).ToArray();
        }

        public FixedText(int length)
        {
            SetLength(length);
        }

        public FixedText(string value, int length) : this(length)
        {
            SetText(value);
        }

        /// <summary>
        /// Copies exactly Length bytes and throws if fewer remain. It does no decoding and always
        /// returns true.
        /// </summary>
        public override bool FromBytes(byte[] data, ref int currentIndex)
        {
            Array.Copy(data.Skip(currentIndex).Take(Length).ToArray(), AsByteArray, Length);
            currentIndex += Length;
            return true;
        }

        public override bool FromBytes(byte[] data)
        {
            int currentIndex = 0;
            return FromBytes(data, ref currentIndex);
        }

        /// <summary>
        /// Returns the live buffer rather than a copy, so changes to the result change this field.
        /// </summary>
        public override byte[] ToBytes()
        {
            return AsByteArray;
        }
    }
}
