/*
 * Wraps a file path and reads a program name and integer version from its file name.
 */
using System.Threading.Channels;

namespace DorteNex.Utils
{
    public class BinaryFileInfo
    {
        public FileInfo FileInfo { get; set; }
        public Int32 BinFileVersion { get; set; }
        public string ProgramName { get; set; }

        public BinaryFileInfo(string fileName)
        {
            FileInfo = new FileInfo(fileName);
            var parts = FileInfo.Name.Split('.');
            if (parts.Length == 3)
            {
                ProgramName = parts[0];
                // For "app.12.bin" this gives ProgramName "app" and version 12. A non-numeric
                // middle part makes Int32.Parse throw, and names without exactly three parts leave
                // both properties unset.
                BinFileVersion = Int32.Parse(parts[1]);
            }
        }
    }
}
