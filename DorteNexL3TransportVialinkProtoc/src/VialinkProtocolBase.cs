/*
 * Framing helpers for the Vialink byte protocol. A frame carries its total length as a big-endian
 * 16-bit value in bytes 0 and 1 and a checksum in byte 2, which UpdateLengthAndCrc fills. Outgoing
 * data must be escaped with AddEscapeSequences before AddEnvelope adds STX and ETX, or the
 * envelope bytes would be escaped too. Incoming streams are split and unescaped in one pass by
 * SeparateMessages, or handled with CheckAndRemoveEnvelope followed by RemoveEscapeSequences.
 * CheckCrc then recomputes byte 2.
 */
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.Frames;
using DorteNex.Utils;
using System.Reflection.Metadata;
using UTILS;

namespace DorteNex.L3_Transport.VialinkProtocol
{
    internal class VialinkProtocolBase : Loggable
    {
        public const byte STX = 0x02;
        public const byte ETX = 0x03;
        public const byte ESC = 0x1B;

        /// <summary>
        /// Strips only the first and last byte and leaves escapes in place. On failure the output
        /// is null, and empty input throws from First().
        /// </summary>
        protected bool CheckAndRemoveEnvelope(byte[] input, out byte[] output)
        {
            output = null;
            if (input.First() == STX && input.Last() == ETX)
            {
                output = input.Skip(1).SkipLast(1).ToArray();
                return true;
            }
            return false;
        }

        protected List<byte[]> SeparateMessages(byte[] input)
        {
            List<byte[]> separatedMessages = new List<byte[]>();
            List<byte> currentMessage = new List<byte>();

            bool insideMessage = false;
            bool echoEscapeChar = false;

            // Bytes outside an STX…ETX pair are dropped, and an unfinished message at the end is
            // discarded. For example, 02 41 1B 03 42 03 yields one message, 41 03 42.
            for (int i = 0; i < input.Length; i++)
            {
                if (echoEscapeChar)
                {
                    currentMessage.Add(input[i]);
                    echoEscapeChar = false;
                    continue;
                }

                if (insideMessage)
                {
                    if (input[i] == ETX)
                    {
                        separatedMessages.Add(currentMessage.ToArray());
                        currentMessage.Clear();
                        insideMessage = false;
                    }
                    else if (input[i] == ESC)
                    {
                        // An ESC before STX, ETX or ESC is dropped and the next byte is kept
                        // literally. An ESC before any other byte is dropped and that byte is
                        // processed normally. A trailing ESC is dropped.
                        if (i + 1 >= input.Length)
                            continue;
                        var next = input[i + 1];
                        if (next == STX || next == ETX || next == ESC)
                            echoEscapeChar = true;
                    }
                    else
                        currentMessage.Add(input[i]);
                }
                else
                {
                    if (input[i] == STX)
                    {
                        insideMessage = true;
                    }
                }
            }

            return separatedMessages;
        }

        /// <summary>
        /// Does no escaping, so the input must already be escaped.
        /// </summary>
        protected byte[] AddEnvelope(byte[] input)
        {
            var messageWithEnvelope = input.ToList();
            messageWithEnvelope.Insert(0, STX);
            messageWithEnvelope = messageWithEnvelope.Append<byte>(ETX).ToArray().ToList();
            return messageWithEnvelope.ToArray();
        }

        protected byte[] AddEscapeSequences(byte[] data)
        {
            var newData = new List<byte>();
            foreach (byte b in data)
            {
                if (b == STX || b == ETX || b == ESC)
                    newData.Add(ESC);
                newData.Add(b);
            }
            return newData.ToArray();
        }

        /// <summary>
        /// Unlike SeparateMessages, an ESC not followed by a special byte is kept.
        /// </summary>
        protected byte[] RemoveEscapeSequences(byte[] data)
        {
            var newData = new List<byte>();
            for (int i = 0; i < data.Length; i++)
            {
                if (i < (data.Length - 1))
                {
                    if (data[i] == ESC)
                    {
                        if (data[i + 1] == STX || data[i + 1] == ETX || data[i + 1] == ESC)
                        {
                            newData.Add(data[i + 1]);
                            i++;
                            continue;
                        }
                    }
                }
                newData.Add(data[i]);
            }
            return newData.ToArray();
        }

        /// <summary>
        /// Sets byte 2 of the caller's array to zero, so the received checksum is lost after the
        /// call. The array needs at least three bytes.
        /// </summary>
        protected bool CheckCrc(byte[] data, out byte expected)
        {
            byte received = data[2];
            data[2] = 0;
            expected = Checksum.OneByteBinaryCrc(data);
            return expected == received;
        }

        protected bool CheckCrc(byte[] data)
        {
            return CheckCrc(data, out _);
        }

        /// <summary>
        /// A 300-byte frame gives 0x012C, so byte 0 becomes 01 and byte 1 becomes 2C. Lengths above
        /// 65535 are truncated by the cast. The checksum covers byte 2 as it stands, so it matches
        /// CheckCrc only when that byte is zero beforehand.
        /// </summary>
        protected bool UpdateLengthAndCrc(ref byte[] data)
        {
            byte[] array;
            if (BitConverter.IsLittleEndian)
                array = BitConverter.GetBytes((UInt16)data.Length).Reverse().ToArray();
            else
                array = BitConverter.GetBytes((UInt16)data.Length);

            data[0] = array[0];
            data[1] = array[1];
            data[2] = Checksum.OneByteBinaryCrc(data);
            return true;
        }
    }
}
