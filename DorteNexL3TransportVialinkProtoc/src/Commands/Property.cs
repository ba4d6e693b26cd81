/*
 * One status property as received: an identifier, a declared DataType and its raw bytes. Size
 * reports the byte width implied by the type. Casted turns RawValue into a usable value and leaves
 * the numeric decoding to BinarySerializable.ConvertArrayToInstanceValue through
 * CastIntoBaseTypes.
 */
using System.Runtime.CompilerServices;
using System.Text;

namespace DorteNex.L3_Transport.VialinkProtocol.Commands
{
    public class Property
    {
        public PropertyIdentifier Identifier { get; set; }
        public string Name => Identifier.ToString();
        public DataType DataType { get; set; }
        public byte[] RawValue { get; set; }
        /// <summary>
        /// Fixed widths come from the DataType. Array and String use RawValue.Length cast to byte,
        /// so the result wraps above 255; for example, 300 bytes reports 44. Any other type reports
        /// 0.
        /// </summary>
        public byte Size
        {
            get
            {
                switch (DataType)
                {
                    case DataType.Byte: return 1;
                    case DataType.UInt16: return 2;
                    case DataType.Int16: return 2;
                    case DataType.UInt32: return 4;
                    case DataType.Int32: return 4;
                    case DataType.Temp_10th: return 2;
                    case DataType.Position_10th: return 2;
                    case DataType.Speed_rpm: return 2;
                    case DataType.Time_s: return 2;
                    case DataType.Array: return (byte) RawValue.Length;
                    case DataType.String: return (byte) RawValue.Length;
                    default: return 0;
                }
            }
        }

        /// <summary>
        /// Decodes values from offset c, which starts at 0, and discards the advanced offset. Byte
        /// reads values[0] directly, and any non-base type returns null.
        /// </summary>
        private object? CastIntoBaseTypes(DataType type, byte[] values)
        {
            int c = 0;
            switch (type)
            {
                case DataType.Byte: return values[0];
                case DataType.UInt16: return Utils.BinarySerializable.ConvertArrayToInstanceValue(typeof(ushort), values, ref c);
                case DataType.Int16: return Utils.BinarySerializable.ConvertArrayToInstanceValue(typeof(short), values, ref c);
                case DataType.UInt32: return Utils.BinarySerializable.ConvertArrayToInstanceValue(typeof(uint), values, ref c);
                case DataType.Int32: return Utils.BinarySerializable.ConvertArrayToInstanceValue(typeof(int), values, ref c);

                default: return null;
            }
        }

        public object? Casted
        {
            get
            {
                switch (DataType)
                {
                    case DataType.String: return Encoding.UTF8.GetString(RawValue);
                    // Tenths scaling: a raw UInt16 of 245 becomes 24.5 as a double. The (ushort)
                    // cast unboxes the decoded object, so it works only if that object is a boxed
                    // ushort; a null result would throw here.
                    case DataType.Temp_10th: return (ushort)CastIntoBaseTypes(DataType.UInt16, RawValue) /10.0;
                    case DataType.Position_10th: return (ushort)CastIntoBaseTypes(DataType.UInt16, RawValue) / 10.0;
                    // Speed and time are returned unscaled as ushort values. Array has no decoding
                    // and yields null.
                    case DataType.Speed_rpm: return (ushort)CastIntoBaseTypes(DataType.UInt16, RawValue);
                    case DataType.Time_s: return (ushort)CastIntoBaseTypes(DataType.UInt16, RawValue);
                    case DataType.Array: return null;
                    default: return CastIntoBaseTypes(DataType, RawValue);
                }
            }
        }
    }
}
