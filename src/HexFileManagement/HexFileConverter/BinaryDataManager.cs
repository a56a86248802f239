using System;

namespace Soldevan.StickWriter.HexFileManagement.HexFileConverter
{
    /// <summary>
    /// Helpers for binary data buffers.
    /// </summary>
    internal static class BinaryDataManager
    {
        /// <summary>
        /// Sets every byte of data to value.
        /// </summary>
        public static void Fill(byte[] data, byte value)
        {
            Fill(data, data.Length, value);
        }

        /// <summary>
        /// Sets the last count bytes of data to value; a count past the length sets them all.
        /// </summary>
        public static void Fill(byte[] data, int count, byte value)
        {
            for (int i = Math.Max(0, data.Length - count); i < data.Length; i++)
            {
                data[i] = value;
            }
        }
    }
}
