using System.Collections.Generic;

namespace Soldevan.StickWriter.IO
{
    /// <summary>
    /// Holds the Hex file after it's been read.
    /// </summary>
    
    public class HexData
    {
        /// <summary>
        /// Start address
        /// </summary>
        public uint StartAddress { get; set; }
        
        /// <summary>
        /// Keeps the last address in the Hex file. 
        /// </summary>
        public uint EndAddress { get; set; }
        /// <summary>
        /// Holds the Hex data in array format.
        /// </summary>
        
        public byte[]   Data { get; set; } // hex-file's binaly data



        /// <summary>
        /// Constructor. It is initialized based on the input SortedList. It is used inside the HexFile class.
        /// </summary>
        public HexData(SortedList<uint, byte> data)
        {
            // Builds a flat image covering address 0 to the highest address in data. Addresses
            // with no entry are filled with 0xFF.
            List<byte> buf = new List<byte>();

            // Uses the last address of the SortedList
            StartAddress = 0;
            // SortedList keys are in ascending order, so the last key is the highest address. An
            // empty list makes this index -1 and throws.
            EndAddress = data.Keys[data.Count - 1];

            // Reserves the first array
            Data = new byte[EndAddress + 1];

            for (int index = 0; index < Data.Length; ++index)
            {
                // The fill must run before the copy below. Otherwise unused addresses would stay
                // 0x00 instead of 0xFF.
                Data[index] = 0xff;
            }

            // Copies SortedList's binary data
            foreach (KeyValuePair<uint, byte> keyValue in data)
            {
                // Every key is at most EndAddress, so each write lands inside the array. Keys in a
                // SortedList are unique, so no byte is written twice.
                Data[keyValue.Key] = keyValue.Value;
            }
        }
    }
}
