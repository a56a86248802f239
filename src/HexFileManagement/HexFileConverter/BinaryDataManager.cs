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
            Fill(data, 0, value);
        }

        /// <summary>
        /// Sets the bytes of data from startIndex to the end to value.
        /// </summary>
        public static void Fill(byte[] data, int startIndex, byte value)
        {
            for (int i = startIndex; i < data.Length; i++)
            {
                data[i] = value;
            }
        }
    }
}
