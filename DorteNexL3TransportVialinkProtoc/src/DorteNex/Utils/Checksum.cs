/*
 * Returns the byte that makes all data bytes plus itself sum to zero modulo 256; for example, 01
 * 02 gives FD.
 */
namespace DorteNex.Utils
{
    static class Checksum
    {
        public static byte OneByteBinaryCrc(byte[] data)
        {
            int sum = 0;
            foreach (var b in data)
            {
                sum += b;
            }
            return (byte)(0x100 - (sum & 0xff));
        }
    }
}
