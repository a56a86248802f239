using System;

namespace Soldevan.StickWriter.HexFileManagement.HexFileConverter
{
    /// <summary>
    /// One address range (inclusive end) and its bytes, read out in chunks from Position.
    /// </summary>
    internal class BinaryData
    {
        /// <summary>
        /// Creates an empty range with a buffer of size bytes.
        /// </summary>
        public BinaryData(uint size)
        {
            this.BinaryDatas = new byte[size];
            this.Position = 0;
        }

        /// <summary>
        /// First address of the range; null until set.
        /// </summary>
        public uint? StartAddress { get; set; }

        /// <summary>
        /// Last address of the range (inclusive); null until set.
        /// </summary>
        public uint? EndAddress { get; set; }

        /// <summary>
        /// The bytes of the range; index 0 is StartAddress.
        /// </summary>
        public byte[] BinaryDatas { get; set; }

        /// <summary>
        /// Index in BinaryDatas of the next byte GetData returns.
        /// </summary>
        public uint Position { get; set; }

        /// <summary>
        /// Returns the next size bytes from Position and moves Position past them.
        /// </summary>
        public byte[] GetData(uint size)
        {
            byte[] result = new byte[size];
            Array.Copy(this.BinaryDatas, (int)this.Position, result, 0, (int)size);
            this.Position += size;
            return result;
        }

        /// <summary>
        /// Puts the read position back on the first byte of the range, so that reading starts
        /// at StartAddress.
        /// </summary>
        public void Aline()
        {
            this.Position = 0;
        }
    }
}
