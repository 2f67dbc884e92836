using System.IO;

namespace PELRIMEX.API
{
    /// <summary>
    /// The kinds of Windows' GetBinaryType, and NotExecutable for a file without an MZ header.
    /// </summary>
    public enum BinaryType : byte
    {
        Win32 = 0,
        Dos = 1,
        Win16 = 2,
        Pif = 3,
        Posix = 4,
        Os2 = 5,
        Win64 = 6,
        NotExecutable = 255
    }

    public static class ExeInfo
    {
        /// <summary>
        /// Reads the kind from the file's headers: MZ, then the PE header's optional-header magic
        /// and subsystem, or the NE header's target system.
        /// </summary>
        public static BinaryType GetBinaryType(string file)
        {
            using (BinaryReader r = new BinaryReader(File.OpenRead(file)))
            {
                long length = r.BaseStream.Length;
                if (length < 64 || r.ReadUInt16() != 0x5A4D)
                {
                    return BinaryType.NotExecutable;
                }
                r.BaseStream.Position = 0x3C;
                long header = r.ReadUInt32();
                if (header < 64 || header + 0x5C + 2 > length)
                {
                    return BinaryType.Dos;
                }
                r.BaseStream.Position = header;
                uint signature = r.ReadUInt32();
                if (signature == 0x00004550)
                {
                    r.BaseStream.Position = header + 24;
                    ushort magic = r.ReadUInt16();
                    r.BaseStream.Position = header + 24 + 68;
                    if (r.ReadUInt16() == 7)
                    {
                        return BinaryType.Posix;
                    }
                    return magic == 0x20B ? BinaryType.Win64 : BinaryType.Win32;
                }
                if ((signature & 0xFFFF) == 0x454E)
                {
                    r.BaseStream.Position = header + 0x36;
                    return r.ReadByte() == 1 ? BinaryType.Os2 : BinaryType.Win16;
                }
                return BinaryType.Dos;
            }
        }
    }
}
