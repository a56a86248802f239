/*
 * Holds the fields of one hex file line (length, offset, type, data, checksum and address) behind
 * plain get and set properties. It does no parsing or checking itself, so every value is kept
 * exactly as a caller assigns it.
 */
namespace Soldevan.StickWriter.HexFileManagement.HexFileConverter
{
    /// <summary>
    /// Hexファイルの行要素クラス
    /// </summary>
    class Record
    {
        /// <summary>
        /// データレングス。オブジェクト型はbyte型にしてある。
        /// </summary>
        private byte dataLength;
        /// <summary>
        /// Offsetアドレス。オブジェクト型はuint型にしてある。
        /// </summary>
        private uint offset;
        /// <summary>
        /// レコードタイプ。オブジェクト型はbyte型にしてある。
        /// </summary>
        private byte recordType;
        /// <summary>
        /// データ。オブジェクト型はbyte配列型にしてある。
        /// </summary>
        private byte[] data;
        /// <summary>
        /// チェックサム。オブジェクト型はbyte型にしてある。
        /// </summary>
        private byte checksum;
        /// <summary>
        /// データのアドレス。オブジェクト型はuint型にしてある。
        /// </summary>
        private uint address;
        /// <summary>
        /// データレングス。
        /// </summary>
        public byte DataLength
        {
            get
            {
                return this.dataLength;
            }
            set
            {
                this.dataLength = value;
            }
        }
        /// <summary>
        /// Offsetアドレス。
        /// </summary>
        public uint Offset
        {
            get
            {
                return this.offset;
            }
            set
            {
                this.offset = value;
            }
        }
        /// <summary>
        /// レコードタイプ。
        /// </summary>
        public byte RecordType
        {
            get
            {
                return this.recordType;
            }
            set
            {
                this.recordType = value;
            }
        }
        /// <summary>
        /// データ。
        /// </summary>
        public byte[] Data
        {
            get
            {
                return this.data;
            }
            set
            {
                // Keeps the reference it is given; nothing here checks the array's length against
                // DataLength.
                this.data = value;
            }
        }
        /// <summary>
        /// チェックサム。
        /// </summary>
        public byte Checksum
        {
            get
            {
                return this.checksum;
            }
            set
            {
                this.checksum = value;
            }
        }
        /// <summary>
        /// データのアドレス。
        /// </summary>
        public uint Address
        {
            get
            {
                return this.address;
            }
            set
            {
                // Stored separately from Offset, and neither setter changes the other.
                this.address = value;
            }
        }
    }
}
