/*
 * Reflection-based binary serializer. ToBytes writes a subclass's public properties and FromBytes
 * reads them back in the same order, base-class properties first, with multi-byte integers in
 * big-endian order. Nested BinarySerializable values recurse, enums go through their underlying
 * integer type, and lists take their element count from a property marked with CountAttribute.
 * When reading, strings and byte arrays take their width from the value already held. Reading
 * therefore needs an instance whose nested objects, lists, strings and sized arrays already exist,
 * and the count property must come before its list so it is filled first.
 */
using System.Collections;
using System.Reflection;
using System.Text;

namespace DorteNex.Utils
{
    /// <summary>
    /// Marks the property whose value gives list lengths. ParseCount uses the first such property
    /// it finds on the runtime type, so one count governs every list of an object.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    class CountAttribute : Attribute
    {
        public CountAttribute() { }
    }

    public abstract class BinarySerializable
    {
        /// <summary>
        /// Set on every RecursiveFromBytes call to a copy of all bytes from the start index to the
        /// end of the input. The optional length limit does not shorten it.
        /// </summary>
        internal byte[] RawData { get; set; }

        /// <summary>
        /// On little-endian hosts the bytes are reversed, so a UInt16 0x1234 becomes 34 12 from
        /// BitConverter and then 12 34. Because a reversal is its own inverse, the same call turns
        /// wire bytes back into host order when reading.
        /// </summary>
        static public byte[] CopyToListRespectingEndianness(byte[] data)
        {
            if (BitConverter.IsLittleEndian)
                return data.Reverse().ToArray();
            return data;
        }

        /// <summary>
        /// Base-class properties come first, and recursion stops at the class that derives directly
        /// from BinarySerializable. RawData is not public, so it is never serialized. Distinct
        /// drops any property listed twice.
        /// </summary>
        protected List<PropertyInfo> RecursiveGetOrderedProperties(Type type)
        {
            List<PropertyInfo> l = new();
            if (type.BaseType!.IsSubclassOf(typeof(BinarySerializable)))
            {
                l = RecursiveGetOrderedProperties(type.BaseType);
            }
            l.AddRange(type.GetProperties(BindingFlags.Public | BindingFlags.DeclaredOnly | BindingFlags.Instance).ToList());
            return l.Distinct().ToList();
        }

        /// <summary>
        /// Byte arrays are copied as they are. A null byte array, or any type not listed here such
        /// as bool, yields an empty list, so that property adds no bytes to the output.
        /// </summary>
        protected List<byte> ConvertBaseTypesToByteArray(Type type, object? value)
        {
            List<byte> byteValue = new();
            if (type == typeof(byte))
                byteValue.Add((byte)value!);
            else if (type == typeof(UInt16))
                byteValue.AddRange(CopyToListRespectingEndianness(BitConverter.GetBytes((UInt16)value!)));
            else if (type == typeof(Int16))
                byteValue.AddRange(CopyToListRespectingEndianness(BitConverter.GetBytes((Int16)value!)));
            else if (type == typeof(UInt32))
                byteValue.AddRange(CopyToListRespectingEndianness(BitConverter.GetBytes((UInt32)value!)));
            else if (type == typeof(Int32))
                byteValue.AddRange(CopyToListRespectingEndianness(BitConverter.GetBytes((Int32)value!)));
            else if (type == typeof(UInt64))
                byteValue.AddRange(CopyToListRespectingEndianness(BitConverter.GetBytes((UInt64)value!)));
            else if (type == typeof(Int64))
                byteValue.AddRange(CopyToListRespectingEndianness(BitConverter.GetBytes((Int64)value!)));
            else if ((type == typeof(byte[])) && (value != null))
                byteValue.AddRange((byte[])value);
            return byteValue;
        }

        /// <summary>
        /// Each property is checked in turn: nested serializable object, then enum, then counted
        /// list, then string, then base integer types.
        /// </summary>
        public virtual byte[] ToBytes()
        {
            List<byte> l = new();
            foreach (var p in RecursiveGetOrderedProperties(GetType()))
            {
                object? val = p.GetValue(this);
                if (val is BinarySerializable binarySerializable)
                {
                    l.AddRange(binarySerializable.ToBytes());
                    continue;
                }
                else if (p.PropertyType.IsEnum)
                {
                    Type? underlyingType = Enum.GetUnderlyingType(p.PropertyType);
                    l.AddRange(ConvertBaseTypesToByteArray(underlyingType, val));
                    continue;
                }

                // A list is written only when a count property exists and equals list.Count.
                // Otherwise it falls through to the later branches, which write nothing for a list
                // type. Items that are neither BinarySerializable nor enum are skipped.
                if (val is IList list)
                {
                    if (ParseCount(GetType(), this, out ushort count))
                    {
                        if (list.Count == count)
                        {
                            foreach (var item in list)
                            {
                                if (item is BinarySerializable b)
                                    l.AddRange(b.ToBytes());
                                else if (item is Enum)
                                    l.AddRange(ConvertBaseTypesToByteArray(Enum.GetUnderlyingType(item.GetType()), item));
                            }
                            continue;
                        }
                    }
                }

                // The string is written with Encoding.Default, with no length prefix and no
                // terminator, so the reader must already know its width.
                if (p.PropertyType == typeof(string))
                {
                    l.AddRange(Encoding.Default.GetBytes((string)val!));
                    continue;
                }
                l.AddRange(ConvertBaseTypesToByteArray(p.PropertyType, val));
            }
            return l.ToArray();
        }

        /// <summary>
        /// Reads one value at currentIndex and moves the index past it. For bytes 01 02 03 at index
        /// 1, UInt16 takes 02 03 and gives 0x0203 = 515, leaving the index at 3. An unsupported
        /// type returns null without moving the index, and reading past the end throws.
        /// </summary>
        internal static object? ConvertArrayToInstanceValue(Type type, byte[] data, ref int currentIndex)
        {
            if (type == typeof(byte))
            {
                return data[currentIndex++];
            }
            else if (type == typeof(UInt16))
            {
                UInt16 b = BitConverter.ToUInt16(CopyToListRespectingEndianness(data.Skip(currentIndex).Take(2).ToArray()));
                currentIndex += 2;
                return b;
            }
            else if (type == typeof(Int16))
            {
                Int16 b = BitConverter.ToInt16(CopyToListRespectingEndianness(data.Skip(currentIndex).Take(2).ToArray()));
                currentIndex += 2;
                return b;
            }
            else if (type == typeof(UInt32))
            {
                UInt32 b = BitConverter.ToUInt32(CopyToListRespectingEndianness(data.Skip(currentIndex).Take(4).ToArray()));
                currentIndex += 4;
                return b;
            }
            else if (type == typeof(Int32))
            {
                Int32 b = BitConverter.ToInt32(CopyToListRespectingEndianness(data.Skip(currentIndex).Take(4).ToArray()));
                currentIndex += 4;
                return b;
            }
            else if (type == typeof(UInt64))
            {
                UInt64 b = BitConverter.ToUInt64(CopyToListRespectingEndianness(data.Skip(currentIndex).Take(8).ToArray()));
                currentIndex += 8;
                return b;
            }
            else if (type == typeof(Int64))
            {
                Int64 b = BitConverter.ToInt64(CopyToListRespectingEndianness(data.Skip(currentIndex).Take(8).ToArray()));
                currentIndex += 8;
                return b;
            }
            return null;
        }

        /// <summary>
        /// Returns false when the type was unsupported and null was stored.
        /// </summary>
        protected bool ConvertArrayToInstanceValue(PropertyInfo property, Type type, byte[] data, ref int currentIndex)
        {
            property.SetValue(this, ConvertArrayToInstanceValue(type, data, ref currentIndex));
            return property.GetValue(this) != null;
        }

        /// <summary>
        /// Reads the value of the first [Count] property and converts it to UInt16. Values above
        /// 65535 make Convert.ToUInt16 throw. Returns false with count 0 when no property has the
        /// attribute.
        /// </summary>
        private bool ParseCount(Type type, object? instance, out UInt16 count)
        {
            count = 0;
            foreach (var p in type.GetProperties().Where(p => p.GetCustomAttributes(typeof(CountAttribute), false).Length != 0))
            {
                var value = p.GetValue(instance);
                count = Convert.ToUInt16(Convert.ChangeType(value, p.PropertyType));
                return true;
            }
            return false;
        }

        /// <summary>
        /// The length argument is an absolute end index compared with currentIndex, not a byte
        /// count from the start. Once the index reaches it, the method returns and later properties
        /// keep their current values.
        /// </summary>
        protected bool RecursiveFromBytes(byte[] data, ref int currentIndex, int? length)
        {
            RawData = new byte[data.Length - currentIndex];
            Array.Copy(data, currentIndex, RawData, 0, RawData.Length);


            // Because of the && short-circuit, once success is false later nested and base-type
            // properties are not read at all and the index does not move for them. Arrays, lists
            // and strings are still read.
            bool success = true;
            foreach (var p in RecursiveGetOrderedProperties(GetType()))
            {
                if (currentIndex >= (length ?? data.Length))
                    return success;
                var val = p.GetValue(this);
                if (val is BinarySerializable binarySerializable)
                {
                    // The nested object must already be created. Its virtual FromBytes runs, so
                    // FixedText and similar types apply their own width rules.
                    success = success && binarySerializable.FromBytes(data, ref currentIndex);
                    continue;
                }
                else if (p.PropertyType.IsArray)
                {
                    // Array properties are handled as byte arrays. A preset array such as new
                    // byte[4] fixes the width at four bytes, while null consumes all remaining
                    // input.
                    var array = (byte[]?)p.GetValue(this);
                    // last value is a byte array
                    if (array == null)
                    {
                        var newArray = data.Skip(currentIndex).ToArray();
                        p.SetValue(this, newArray);
                        currentIndex += newArray.Length;
                    }
                    else
                    {
                        p.SetValue(this, data.Skip(currentIndex).Take(array.Length).ToArray());
                        currentIndex += array.Length;
                    }
                    continue;
                }

                // The count comes from the count property already read earlier in this pass. Enum
                // elements are read through their underlying type. Serializable elements are
                // created with a parameterless constructor, and an element whose FromBytes fails
                // is not added, although the index still moves past what it consumed. Lists of
                // other element types read nothing.
                if (val is System.Collections.IList list && ParseCount(GetType(), this, out ushort count))
                {
                    if (p.PropertyType.GenericTypeArguments.ElementAtOrDefault(0)?.IsEnum ?? false)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            var underlyingType = Enum.GetUnderlyingType(p.PropertyType.GenericTypeArguments.ElementAtOrDefault(0)!);
                            list.Add(ConvertArrayToInstanceValue(underlyingType, data, ref currentIndex));
                        }
                    }
                    else if (p.PropertyType.GenericTypeArguments.ElementAtOrDefault(0)?.IsAssignableTo(typeof(BinarySerializable)) ?? false)
                    {
                        var instantiableType = p.PropertyType.GenericTypeArguments.ElementAtOrDefault(0)!;
                        for (int i = 0; i < count; i++)
                        {
                            BinarySerializable objectInstance = (BinarySerializable)Activator.CreateInstance(instantiableType)!;
                            if (objectInstance.FromBytes(data, ref currentIndex))
                                list.Add(objectInstance);
                        }
                    }
                }
                else if (p.PropertyType == typeof(string))
                {
                    // The width is the character length of the string already held, used as a byte
                    // count. A null string throws here.
                    string? str = (string?)p.GetValue(this);
                    p.SetValue(this, Encoding.Default.GetString(data, currentIndex, str!.Length));
                    currentIndex += str.Length;
                }
                else if (p.PropertyType.IsEnum)
                {
                    Type? underlyingType = Enum.GetUnderlyingType(p.PropertyType);
                    ConvertArrayToInstanceValue(p, underlyingType, data, ref currentIndex);
                }
                else
                {
                    success = success && ConvertArrayToInstanceValue(p, p.PropertyType, data, ref currentIndex);
                }
            }
            return success;
        }

        /// <summary>
        /// This overload continues from the caller's index and is the one nested objects use. The
        /// overloads below start at zero, one with an end limit and one without.
        /// </summary>
        public virtual bool FromBytes(byte[] data, ref int currentIndex)
        {
            return RecursiveFromBytes(data, ref currentIndex, null);
        }

        public virtual bool FromBytes(byte[] data, int? length)
        {
            int currentIndex = 0;
            return RecursiveFromBytes(data, ref currentIndex, length);
        }

        public virtual bool FromBytes(byte[] data)
        {
            int currentIndex = 0;
            return RecursiveFromBytes(data, ref currentIndex, null);
        }
    }
}
