/*
 * Holds two independent sets of option values, a plain set and a Gang_ set, each with an
 * end-message flag and serial number, address, size and algorithm. Every property reads and writes
 * its backing field directly without validation. Only the end-message flags (true) and serial
 * sizes (1) default to non-zero values.
 */
using System.Windows.Forms;

namespace Soldevan.StickWriter
{
    public class OptionObject
    {
        private bool endMessage = true;

        public bool EndMessage
        {
            get { return endMessage; }
            set { endMessage = value; }
        }
        private uint serialNo;

        public uint SerialNo
        {
            get { return serialNo; }
            set { serialNo = value; }
        }
        private uint serialAddress;

        public uint SerialAddress
        {
            get { return serialAddress; }
            set { serialAddress = value; }
        }
        /// <summary>
        /// Starts at 1 rather than 0, although the setter accepts 0.
        /// </summary>
        private uint serialSize = 1;

        public uint SerialSize
        {
            get { return serialSize; }
            set { serialSize = value; }
        }
        /// <summary>
        /// Signed int with no range check, so negative values are stored as given.
        /// </summary>
        private int serialAlgorithm;

        public int SerialAlgorithm
        {
            get { return serialAlgorithm; }
            set { serialAlgorithm = value; }
        }
        /// <summary>
        /// Gang_ fields mirror the plain ones with the same defaults, but setting one set never
        /// changes the other.
        /// </summary>
        private bool gang_endMessage = true;

        public bool Gang_EndMessage
        {
            get { return gang_endMessage; }
            set { gang_endMessage = value; }
        }
        private uint gang_serialNo;

        public uint Gang_SerialNo
        {
            get { return gang_serialNo; }
            set { gang_serialNo = value; }
        }
        private uint gang_serialAddress;

        public uint Gang_SerialAddress
        {
            get { return gang_serialAddress; }
            set { gang_serialAddress = value; }
        }
        private uint gang_serialSize = 1;

        public uint Gang_SerialSize
        {
            get { return gang_serialSize; }
            set { gang_serialSize = value; }
        }
        private int gang_serialAlgorithm;

        public int Gang_SerialAlgorithm
        {
            get { return gang_serialAlgorithm; }
            set { gang_serialAlgorithm = value; }
        }

    }
}
