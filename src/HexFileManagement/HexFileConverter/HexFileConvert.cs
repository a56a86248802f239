/*
 * Turns the text of an Intel HEX or Motorola S-record file into one flat byte array.
 * ConvertHexFileToBinaryData reads the file and chooses a parser from the first character of the
 * first line. That parser checks each record's length, hex characters and checksum, then stores
 * every data byte in a SortedList keyed by absolute address. getConvertData walks that list in
 * address order, fills gaps with 0xFF and pads each block to 512-byte boundaries. It also records
 * each block's address range in memoryBlockList and widens MinimumAddress and MaximumAddress,
 * which is why each conversion starts with Initilize.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.IO;
using System.Globalization;
using Soldevan.StickWriter.Messaging;

/*  ファイル変換クラス  */
namespace Soldevan.StickWriter.HexFileManagement.HexFileConverter
{
    /*  HEX⇒バイナリー変換クラス  */
    internal class HexFileConvert
    {
        // モトローラ形式レコードタイプ
        private const byte MOTOROLA_RECORD_TYPE_START = 0;
        private const byte MOTOROLA_RECORD_TYPE_DATA_16 = 1;
        private const byte MOTOROLA_RECORD_TYPE_DATA_24 = 2;
        private const byte MOTOROLA_RECORD_TYPE_DATA_32 = 3;
        private const byte MOTOROLA_RECORD_TYPE_END_16 = 7;
        private const byte MOTOROLA_RECORD_TYPE_END_24 = 8;
        private const byte MOTOROLA_RECORD_TYPE_END_32 = 9;
        // 正規表現グループ名
        private const string LENGTH_STRING = "length";
        private const string OFFSET_STRING = "offset";
        private const string TYPE_STRING = "type";
        private const string DATA_STRING = "dataAndChecksum";
        // インテル形式レコードタイプ
        private const string INTEL_TYPE_GROUPS_DATA = "00";
        private const string INTEL_TYPE_GROUPS_END = "01";
        private const string INTEL_TYPE_GROUPS_SEGMENT = "02";
        private const string INTEL_TYPE_GROUPS_START_SEGMENT = "03";
        private const string INTEL_TYPE_GROUPS_LINER = "04";
        private const string INTEL_TYPE_GROUPS_START_LINER = "05";
        // モトローラ形式レコードタイプ（文字列）
        private const string MOTOROLA_TYPE_GROUPS_START = "0";
        private const string MOTOROLA_TYPE_GROUPS_DATA_16 = "1";
        private const string MOTOROLA_TYPE_GROUPS_DATA_24 = "2";
        private const string MOTOROLA_TYPE_GROUPS_DATA_32 = "3";
        private const string MOTOROLA_TYPE_GROUPS_END_DATA_32 = "7";
        private const string MOTOROLA_TYPE_GROUPS_END_DATA_24 = "8";
        private const string MOTOROLA_TYPE_GROUPS_END_DATA_16 = "9";

        // 最大ファイルサイズ
        internal static readonly uint HEX_FILE_MAX_SIZE = 0x800000;
        // Intel Hexファイルレコードヘッダ
        static readonly char INTEL_HEX_RECORD_HEADER = ':';
        // Mototola Hexファイルヘッダ
        static readonly char MOTOTOLA_HEX_FILE_HEADER = 'S';
        // Intel Hexフォーマット
        static readonly string INTEL_HEX_REGX_FORMAT = @"(:)(?<length>[0-9A-Fa-f]{2})(?<offset>[0-9A-Fa-f]{4})(?<type>0[0-5])(?<dataAndChecksum>[0-9A-Fa-f]+)";
        // Motoroal Hexフォーマット
        static readonly string MOTOROLA_HEX_REGX_FORMAT = @"([" + MOTOTOLA_HEX_FILE_HEADER + @"])(?<type>\d)(?<length>[0-9A-Fa-f]{2})(?<dataAndChecksum>[0-9A-Fa-f]+)";
        // ゼロ
        static readonly char NUMBER_ZERO = '0';
        // 数字の最大値
        static readonly char NUMBER_NINE = '9';
        // 大文字の最小値
        static readonly char RAJE_CHARACTER_A = 'A';
        // へキスの最大値
        static readonly char RAGE_CHARACTER_F = 'F';
        // 小文字の最小値
        static readonly char SMALL_CHARACTER_A = 'a';
        // へキスの最大値
        static readonly char SMALL_CHARACTER_F = 'f';
        // 計算値１
        static readonly int NUMBER_CALCULATION_VALUE = 48;
        // 計算値２
        static readonly int RAJE_CALCULATION_VALUE = 55;
        // 計算値３
        static readonly int SMALL_CALCULATION_VALUE = 87;
        // 桁位置
        static readonly int BIT_SIZE = 4;
        // データーブロックサイズ
        static readonly uint BINARY_DATA_ALINE_SIZE = 512;
        // メモリーブロックの補正サイズ
        static readonly uint MEMORY_BLOCK_INTELVAL = 0x100000;
        // ファイルサイズの最大値
        static readonly long FILE_SIZE_MAX = 100000000;

        // データーブロック開始アドレス
        private uint minimumAddress;
        // データーブロック終了アドレス
        private uint maximumAddress;
        // バイナリー格納バイト配列
        private byte[] binaryData;
        // 変換データリスト
        private SortedList<uint, byte> convertDataList;
        // メモリーアドレスリスト
        private List<KeyValuePair<uint, uint>> memoryBlockList;

        // パラメーターのないコンストラクタ。
        public HexFileConvert()
        {
            // Puts the address bounds at their extreme start values and creates an empty block
            // list, the same state each conversion starts from.
            this.Initilize();
        }

        // プロパティ
        #region

        // データーブロック開始アドレス 
        public uint MinimumAddress
        {
            get
            {
                return this.minimumAddress;
            }
            set
            {
                // Only lowers the stored value. After Initilize sets uint.MaxValue, the first
                // assignment wins and any later larger value is ignored.
                if (this.minimumAddress > value)
                {
                    this.minimumAddress = value;
                }
            }
        }
        // データーブロック終了アドレス 
        public uint MaximumAddress
        {
            get
            {
                return this.maximumAddress;
            }
            set
            {
                // Only raises the stored value; Initilize resets it to 0 so the first assignment
                // takes effect.
                if (this.maximumAddress < value)
                {
                    this.maximumAddress = value;
                }
            }
        }
        // メモリーブロック情報 
        public List<KeyValuePair<uint, uint>> MemoryAddressList
        {
            get
            {
                // Returns the live list. Each entry is an aligned block start and its inclusive
                // end address, in the order getConvertData closed the blocks.
                return this.memoryBlockList;
            }
        }

        #endregion

        // パブリックメソッド
        #region

        // 初期化 
        public void Initilize()
        {
            // Extreme start values so the one-way MinimumAddress and MaximumAddress setters accept
            // the first real value.
            this.minimumAddress = uint.MaxValue;
            this.maximumAddress = 0x0000;
            this.binaryData = new byte[HEX_FILE_MAX_SIZE];
            // A fresh list, so block ranges from an earlier conversion do not carry over into this
            // one.
            this.memoryBlockList = new List<KeyValuePair<uint, uint>>();
        }

        // HexファイルをBinaryデータに変換
        public byte[] ConvertHexFileToBinaryData(string hexFilePath)
        {
            byte[] result = null;
            string[] fileStrings = null;

            // 初期化
            this.Initilize();
            try
            {
                // ファイル取得
                System.IO.FileInfo fi = new System.IO.FileInfo(hexFilePath);
                // The size is checked before reading, so a file over the limit is never loaded
                // into memory.
                if (fi.Length <= FILE_SIZE_MAX)
                {
                    System.IO.StreamReader sr = new System.IO.StreamReader(hexFilePath);
                    // Splitting on CRLF, CR and LF with empty entries removed drops blank lines.
                    // Every remaining line then has at least one character, which the [0] index
                    // below relies on.
                    fileStrings = sr.ReadToEnd().Split(new String[] { Environment.NewLine, "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                    sr.Close();
                    // 内容チェック
                    if (fileStrings.Length != 0)
                    {
                        // レコードの開始チェック
                        if (fileStrings[0][0] == INTEL_HEX_RECORD_HEADER)
                        {
                            // A file opening with ':' is parsed as Intel HEX and one opening with
                            // 'S' as Motorola. Only the first line decides, so a later line in the
                            // other format fails its parser's regex.
                            result = this.convertIntelHexToBinary(fileStrings);
                        }
                        else if (fileStrings[0][0] == MOTOTOLA_HEX_FILE_HEADER)
                        {
                            result = this.convertSMotorolaHexToBinary(fileStrings);
                        }
                        else
                        {
                            throw new FileConvertException(StickWriterMessageResources.FileConverterRecordTypeUncorrespondenceError);
                        }
                    }
                    else
                    {
                        throw new FileConvertException(StickWriterMessageResources.FileConverterConvertFileIllegalError);
                    }
                }
                else
                {
                    throw new FileConvertException(StickWriterMessageResources.FileConverterSelectFileMaxOverError);
                }
            }
            catch (FileConvertException)
            {
                // Conversion errors already carry their message and pass through unchanged.
                // Anything else, such as an I/O failure, is wrapped as an unknown conversion error
                // below.
                throw;
            }
            catch (Exception e)
            {
                throw new FileConvertException(StickWriterMessageResources.FileConverterUnknowError, e);
            }
            return result;
        }

        #endregion

        // プライベートメソッド
        #region

        // インテル形式HexファイルをBinaryデータに変換
        private byte[] convertIntelHexToBinary(string[] convertValues)
        {
            // Reset per conversion. Keys are absolute addresses, so sorted order is address order
            // whatever order the records appear in.
            this.convertDataList = new SortedList<uint, byte>();
            byte[] binary = new byte[0];
            Regex r = new Regex(INTEL_HEX_REGX_FORMAT);
            // アドレス
            uint address = 0;
            // データ終了レコードを取得フラグ
            bool isGetEndRecord = false;
            // オフセット値 
            uint offset = 0x0000;
            // セグメントアドレスまたは上位アドレス
            uint segment = 0x0000;
            // データーレングス
            byte dataLength = 0;
            // 行数取得
            uint recordLine = 0;

            // 1行を読み込む
            foreach (string convertValue in convertValues)
            {
                // 1-based count used in every error message. Blank lines were removed before this
                // point, so it counts non-empty lines only.
                recordLine++;
                Match m = r.Match(convertValue);
                if (m.Success)
                {
                    // レングスのチェック
                    if (!tryConvertStringToByte((m.Groups["length"].Value), out dataLength))
                    {
                        throw new FileConvertException(string.Format(
                            CultureInfo.CurrentCulture,
                            StickWriterMessageResources.FileConverterRecordIllegalError,
                            recordLine,
                            convertValue));
                    }
                    // A record with n data bytes is 11 + 2n characters: colon, two for length,
                    // four for offset, two for type, 2n for data and two for the checksum. For n =
                    // 16 that is (16 + 5) * 2 + 1 = 43. Comparing against the whole line also
                    // rejects text around the unanchored match.
                    if ((dataLength + 5) * 2 + 1 != convertValue.Length)
                    {
                        throw new FileConvertException(string.Format(
                            CultureInfo.CurrentCulture,
                            StickWriterMessageResources.FileConverterRecordIllegalError,
                            recordLine,
                            convertValue));
                    }
                    // 変換チェック
                    if (!tryConvertCharArrayToByteArray(convertValue.ToCharArray(1, (dataLength + 5) * 2), ref binary))
                    {
                        // The conversion above covers all n + 5 bytes after the colon, from the
                        // length byte through the checksum, and leaves them in binary for the
                        // checksum test.
                        throw new FileConvertException(string.Format(
                            CultureInfo.CurrentCulture,
                            StickWriterMessageResources.FileConverterRecordIllegalCharError,
                            recordLine,
                            convertValue));
                    }
                    // サムチェック
                    if (!checkSumToIntel(binary))
                    {
                        // Intel rule: the low byte of the sum of all n + 5 bytes must be 0. For
                        // :00000001FF the sum is 00 + 00 + 00 + 01 + FF = 0x100, whose low byte is
                        // 0, so it passes.
                        throw new FileConvertException(string.Format(
                            CultureInfo.CurrentCulture,
                            StickWriterMessageResources.FileConverterChecksumError,
                            recordLine,
                            convertValue));
                    }
                    // レコードごとに処理
                    switch (m.Groups["type"].Value)
                    {
                        // データレコード処理
                        //   オフセットアドレス + セグメントアドレスorリニアアドレス が実アドレスとなる。
                        case INTEL_TYPE_GROUPS_DATA:
                            // バイナリーデーターに変換データチェック
                            if (!tryConvertCharArrayToByteArray(m.Groups["dataAndChecksum"].Value.ToCharArray(0, dataLength * 2), ref binary))
                            {
                                throw new FileConvertException(string.Format(
                                    CultureInfo.CurrentCulture,
                                    StickWriterMessageResources.FileConverterRecordIllegalCharError,
                                    recordLine,
                                    convertValue));
                            }
                            // オフセットアドレスの取得チェック
                            if (!tryConvertStringToUInt(m.Groups["offset"].Value, out offset))
                            {
                                throw new FileConvertException(string.Format(
                                    CultureInfo.CurrentCulture,
                                    StickWriterMessageResources.FileConverterRecordIllegalError,
                                    recordLine,
                                    convertValue));
                            }
                            // Only the first 2n characters of dataAndChecksum were converted, so
                            // binary now holds the n data bytes without the checksum. The absolute
                            // address is the offset plus the current base; for example, base
                            // 0x10000 and offset 0x0010 give 0x10010.
                            address = offset + segment;
                            foreach (byte bin in binary)
                            {
                                // A byte for an address already filled by any earlier record stops
                                // the conversion instead of overwriting it.
                                if (!this.convertDataList.ContainsKey(address))
                                {
                                    this.convertDataList.Add(address, bin);
                                }
                                else
                                {
                                    throw new FileConvertException(string.Format(
                                        CultureInfo.CurrentCulture,
                                        StickWriterMessageResources.FileConverterAddressOverrideError,
                                        recordLine,
                                        convertValue));
                                }
                                address++;
                            }
                            break;
                        // データ終了レコード処理
                        case INTEL_TYPE_GROUPS_END:
                            // Set here and tested after the switch, so lines after the end record
                            // are never read.
                            isGetEndRecord = true;
                            break;
                        // セグメントレコード処理
                        // セグメントレコードはセグメントクラスが00000H（フラット・モデル）であるときは使用してはならない。
                        case INTEL_TYPE_GROUPS_SEGMENT:
                            // Type 02: the data field is a segment multiplied by 16, so 1000
                            // becomes 0x10000. Types 02 and 04 share this variable, so whichever
                            // came last sets the base.
                            if (!tryConvertStringToUInt(m.Groups["dataAndChecksum"].Value.Substring(0, dataLength * 2), out segment))
                            {
                                throw new FileConvertException(string.Format(
                                    CultureInfo.CurrentCulture,
                                    StickWriterMessageResources.FileConverterRecordIllegalError,
                                    recordLine,
                                    convertValue));
                            }
                            segment <<= BIT_SIZE;
                            break;
                        // リニアレコード処理
                        // これ以上セグメントレコードを用いずに拡張リニアアドレスを設定する。
                        case INTEL_TYPE_GROUPS_LINER:
                            if (!tryConvertStringToUInt(m.Groups["dataAndChecksum"].Value.Substring(0, dataLength * 2), out segment))
                            {
                                throw new FileConvertException(string.Format(
                                    CultureInfo.CurrentCulture,
                                    StickWriterMessageResources.FileConverterRecordIllegalError,
                                    recordLine,
                                    convertValue));
                            }
                            // Type 04: the data field supplies the upper 16 bits, so 0001 becomes
                            // 0x10000.
                            segment <<= (BIT_SIZE * 4);
                            break;
                        // Types 03 and 05 carry start addresses rather than data and are passed
                        // over.
                        default:
                            break;
                    }
                    if (isGetEndRecord)
                    {
                        // Leaves the foreach, not just the switch.
                        break;
                    }
                }
                else
                {
                    throw new FileConvertException(string.Format(
                        CultureInfo.CurrentCulture,
                        StickWriterMessageResources.FileConverterRecordIllegalError,
                        recordLine,
                        convertValue));
                }
            }
            // An Intel file without an 01 record is rejected even when every data record was
            // valid.
            if (!isGetEndRecord)
            {
                throw new FileConvertException(StickWriterMessageResources.FileConverterEndRecordIllegalError);
            }
            return this.getConvertData();
        }

        // モトローラ形式HexファイルをBinaryデータに変換
        private byte[] convertSMotorolaHexToBinary(string[] convertValues)
        {
            // Same byte store as the Intel path. Here records are applied as they come: no end
            // record is required, and records after a termination record are still processed.
            this.convertDataList = new SortedList<uint, byte>();
            byte[] binary = new byte[0];
            Regex r = new Regex(MOTOROLA_HEX_REGX_FORMAT);
            // アドレス
            uint address = 0;
            // データーレングス
            byte dataLength = 0;
            // 行数取得
            uint recordLine = 0;

            // 1行を読み込む
            foreach (string convertValue in convertValues)
            {
                recordLine++;
                Match m = r.Match(convertValue);
                if (m.Success)
                {
                    // レングスのチェック
                    if (!tryConvertStringToByte((m.Groups["length"].Value), out dataLength))
                    {
                        throw new FileConvertException(string.Format(
                            CultureInfo.CurrentCulture,
                            StickWriterMessageResources.FileConverterRecordIllegalError,
                            recordLine,
                            convertValue));
                    }
                    // The S-record count covers address, data and checksum bytes, so the line is
                    // 'S', the type digit, two count characters and 2n more: (n + 1) * 2 + 2.
                    // S9030000FC has n = 3 and is 10 characters long.
                    if ((dataLength + 1) * 2 + 2 != convertValue.Length)
                    {
                        throw new FileConvertException(string.Format(
                            CultureInfo.CurrentCulture,
                            StickWriterMessageResources.FileConverterRecordIllegalError,
                            recordLine,
                            convertValue));
                    }
                    // Converts the count byte and the n bytes after it, which is everything after
                    // 'S' and the type digit, for the checksum test.
                    if (!tryConvertCharArrayToByteArray(convertValue.ToCharArray(2, (dataLength + 1) * 2), ref binary))
                    {
                        throw new FileConvertException(string.Format(
                            CultureInfo.CurrentCulture,
                            StickWriterMessageResources.FileConverterRecordIllegalCharError,
                            recordLine,
                            convertValue));
                    }
                    // サムチェック
                    if (!checkSumToSMotorora(binary))
                    {
                        // Motorola rule: the low byte of the sum of the count, address, data and
                        // checksum bytes must be 0xFF. For S9030000FC that sum is 03 + 00 + 00 +
                        // FC = 0xFF.
                        throw new FileConvertException(string.Format(
                            CultureInfo.CurrentCulture,
                            StickWriterMessageResources.FileConverterChecksumError,
                            recordLine,
                            convertValue));
                    }

                    // レコードごとに処理
                    switch (m.Groups["type"].Value)
                    {
                        // データーレコード(S1型)処理
                        //    行要素：データーレコード、アドレスは16bit
                        case MOTOROLA_TYPE_GROUPS_DATA_16:
                            // S1: the first 4 characters are a 16-bit address. The data run of n *
                            // 2 - 6 characters leaves out 2 address bytes and 1 checksum byte.
                            // Unlike the Intel path, no base is added, so the record address is
                            // used directly.
                            if (!tryConvertStringToUInt(m.Groups["dataAndChecksum"].Value.Substring(0, 4), out address))
                            {
                                throw new FileConvertException(string.Format(
                                    CultureInfo.CurrentCulture,
                                    StickWriterMessageResources.FileConverterRecordIllegalError,
                                    recordLine,
                                    convertValue));
                            }
                            if (!tryConvertCharArrayToByteArray(m.Groups["dataAndChecksum"].Value.ToCharArray(4, dataLength * 2 - 6), ref binary))
                            {
                                throw new FileConvertException(string.Format(
                                    CultureInfo.CurrentCulture,
                                    StickWriterMessageResources.FileConverterRecordIllegalCharError,
                                    recordLine,
                                    convertValue));
                            }
                            foreach (byte bin in binary)
                            {
                                if (!this.convertDataList.ContainsKey(address))
                                {
                                    this.convertDataList.Add(address, bin);
                                }
                                else
                                {
                                    throw new FileConvertException(string.Format(
                                        CultureInfo.CurrentCulture,
                                        StickWriterMessageResources.FileConverterAddressOverrideError,
                                        recordLine,
                                        convertValue));
                                }
                                address++;
                            }
                            break;
                        // データーレコード(S2型)処理
                        //    行要素：データーレコード、アドレスは24bit
                        case MOTOROLA_TYPE_GROUPS_DATA_24:
                            // S2: a 24-bit address in 6 characters, leaving n - 4 data bytes after
                            // the address and checksum.
                            if (!tryConvertCharArrayToUInt(m.Groups["dataAndChecksum"].Value.ToCharArray(0, 6), out address))
                            {
                                throw new FileConvertException(string.Format(
                                    CultureInfo.CurrentCulture,
                                    StickWriterMessageResources.FileConverterRecordIllegalError,
                                    recordLine,
                                    convertValue));
                            }
                            if (!tryConvertCharArrayToByteArray(m.Groups["dataAndChecksum"].Value.ToCharArray(6, dataLength * 2 - 8), ref binary))
                            {
                                throw new FileConvertException(string.Format(
                                    CultureInfo.CurrentCulture,
                                    StickWriterMessageResources.FileConverterRecordIllegalCharError,
                                    recordLine,
                                    convertValue));
                            }
                            foreach (byte bin in binary)
                            {
                                if (!this.convertDataList.ContainsKey(address))
                                {
                                    this.convertDataList.Add(address, bin);
                                }
                                else
                                {
                                    throw new FileConvertException(string.Format(
                                        CultureInfo.CurrentCulture,
                                        StickWriterMessageResources.FileConverterAddressOverrideError,
                                        recordLine,
                                        convertValue));
                                }
                                address++;
                            }
                            break;
                        // データーレコード(S3型)処理
                        //    行要素：データーレコード、アドレスは32bit
                        case MOTOROLA_TYPE_GROUPS_DATA_32:
                            // S3: a 32-bit address in 8 characters, leaving n - 5 data bytes.
                            if (!tryConvertCharArrayToUInt(m.Groups["dataAndChecksum"].Value.ToCharArray(0, 8), out address))
                            {
                                throw new FileConvertException(string.Format(
                                    CultureInfo.CurrentCulture,
                                    StickWriterMessageResources.FileConverterRecordIllegalError,
                                    recordLine,
                                    convertValue));
                            }
                            if (!tryConvertCharArrayToByteArray(m.Groups["dataAndChecksum"].Value.ToCharArray(8, dataLength * 2 - 10), ref binary))
                            {
                                throw new FileConvertException(string.Format(
                                    CultureInfo.CurrentCulture,
                                    StickWriterMessageResources.FileConverterRecordIllegalCharError,
                                    recordLine,
                                    convertValue));
                            }
                            foreach (byte bin in binary)
                            {
                                if (!this.convertDataList.ContainsKey(address))
                                {
                                    this.convertDataList.Add(address, bin);
                                }
                                else
                                {
                                    throw new FileConvertException(string.Format(
                                        CultureInfo.CurrentCulture,
                                        StickWriterMessageResources.FileConverterAddressOverrideError,
                                        recordLine,
                                        convertValue));
                                }
                                address++;
                            }
                            break;
                        // データ終了レコード処理
                        case MOTOROLA_TYPE_GROUPS_END_DATA_16:
                        case MOTOROLA_TYPE_GROUPS_END_DATA_24:
                        case MOTOROLA_TYPE_GROUPS_END_DATA_32:
                        // 開始レコード処理
                        case MOTOROLA_TYPE_GROUPS_START:
                            // Header (0) and termination (7, 8, 9) records only pass the checks
                            // above; their address and contents are not used.
                            break;
                        default:
                            // Digits 4, 5 and 6 match the regex but are rejected here.
                            throw new FileConvertException(string.Format(
                                CultureInfo.CurrentCulture,
                                StickWriterMessageResources.FileConverterRecordIllegalError,
                                recordLine,
                                convertValue));
                    }
                }
                else
                {
                    throw new FileConvertException(string.Format(
                        CultureInfo.CurrentCulture,
                        StickWriterMessageResources.FileConverterRecordIllegalError,
                        recordLine,
                        convertValue));
                }
            }
            return this.getConvertData();
        }

        #region 変換チェックメソッド

        // サムチェック（インテル）
        private bool checkSumToIntel(byte[] values)
        {
            bool result = false;
            // byte addition wraps around, so after the loop sum holds the low 8 bits of the total.
            byte sum = 0;
            foreach (byte value in values)
            {
                sum += value;
            }
            if ((byte)(sum & 0xFF) == 0x00)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        // サムチェック（モトローラー）
        private bool checkSumToSMotorora(byte[] values)
        {
            bool result = false;
            byte sum = 0;
            foreach (byte value in values)
            {
                sum += value;
            }
            // A correct checksum byte is the one's complement of the low byte of the other bytes'
            // sum, so adding it brings the total to 0xFF.
            if ((byte)(sum & 0xFF) == 0xFF)
            {
                result = true;
            }
            return result;
        }

        // 変換データチェック
        private byte[] getConvertData()
        {
            // startAddr ends up as the next address expected and memoryStartAddress as the aligned
            // start of the block being built. Blocks are appended back to back, so the array
            // position differs from the address after the first block.
            byte[] resultBinary = null;
            byte[] tailBinary = null;
            uint memoryEndAddress = 0;

            // A file whose records are all valid but which holds no data records ends here with an
            // error.
            if (this.convertDataList.Keys.Count != 0)
            {
                uint startAddr = this.convertDataList.Keys[0];
                // Rounds down to a multiple of 512; for example 0x1234 (4660) / 512 = 9, and 9 *
                // 512 = 0x1200.
                uint memoryStartAddress = startAddr / BINARY_DATA_ALINE_SIZE * BINARY_DATA_ALINE_SIZE;

                // 最小アドレスの補正
                this.MinimumAddress = memoryStartAddress;
                List<byte> binaryList = new List<byte>();

                // BIT_SIZE / BIT_SIZE is 1, so this pads only when the first byte is not already
                // aligned. For 0x1234 it adds 0x34 = 52 bytes of 0xFF.
                if (startAddr - memoryStartAddress >= BIT_SIZE / BIT_SIZE)
                {
                    for (int i = 0; i < (startAddr - memoryStartAddress); i++)
                    {
                        binaryList.Add(0xFF);
                    }
                }
                foreach (KeyValuePair<uint, byte> convertData in this.convertDataList)
                {
                    // For the first entry the gap is 0. A gap below 0x100000 is filled with 0xFF
                    // inside the current block, so bytes at 0x10 and 0x20 get 15 filler bytes
                    // between them.
                    if ((convertData.Key - startAddr != 0) && (convertData.Key - startAddr < MEMORY_BLOCK_INTELVAL))
                    {
                        tailBinary = new byte[convertData.Key - startAddr];
                        BinaryDataManager.Fill(tailBinary, 0xFF);
                        this.checkBinaryDataSize((uint)binaryList.Count, (uint)tailBinary.Length);
                        binaryList.AddRange(tailBinary);
                    }
                    // メモリブロック単位
                    else if (convertData.Key - startAddr >= MEMORY_BLOCK_INTELVAL)
                    {
                        // 最終にブロックのデータ調整
                        // 512単位調整
                        memoryEndAddress = ((startAddr - 1) / BINARY_DATA_ALINE_SIZE + 1);
                        // Closes the current block. memoryEndAddress is the count of 512-byte
                        // units up to the one holding startAddr - 1, and the tail pads the output
                        // to that unit's end.
                        tailBinary = new byte[memoryEndAddress * BINARY_DATA_ALINE_SIZE - startAddr];
                        BinaryDataManager.Fill(tailBinary, 0xFF);
                        binaryList.AddRange(tailBinary);

                        // メモリーブロックアドレスを調整
                        this.memoryBlockList.Add(new KeyValuePair<uint, uint>(memoryStartAddress, (uint)(startAddr + tailBinary.Length - 1)));

                        // 二番目以降のブロックデータを調整。
                        // 開始アドレス
                        memoryStartAddress = convertData.Key / BINARY_DATA_ALINE_SIZE * BINARY_DATA_ALINE_SIZE;
                        // 512単位調整
                        tailBinary = new byte[convertData.Key - memoryStartAddress];
                        // The new block starts at the key rounded down to 512 and is padded up to
                        // the key. The gap itself is not stored, so memoryBlockList is the only
                        // record of each block's real addresses.
                        BinaryDataManager.Fill(tailBinary, 0xFF);
                        this.checkBinaryDataSize((uint)binaryList.Count, (uint)tailBinary.Length);
                        binaryList.AddRange(tailBinary);
                    }
                    // Each stored byte is counted against the output cap before it is appended.
                    this.checkBinaryDataSize((uint)binaryList.Count, 1);
                    binaryList.Add(convertData.Value);
                    startAddr = convertData.Key + 1;
                }
                // 最終行のデータ調整
                // 512単位調整
                memoryEndAddress = ((startAddr - 1) / BINARY_DATA_ALINE_SIZE + 1);
                // Pads the last block to the next 512 boundary. Continuing the 0x1234 example with
                // three bytes: startAddr is 0x1237 (4663), (4662 / 512 + 1) * 512 = 5120, and the
                // tail is 457. The block then holds 52 + 3 + 457 = 512 bytes, from 0x1200 to
                // 0x13FF. An aligned startAddr gets no tail.
                tailBinary = new byte[memoryEndAddress * BINARY_DATA_ALINE_SIZE - startAddr];
                BinaryDataManager.Fill(tailBinary, 0xFF);
                binaryList.AddRange(tailBinary);

                // メモリーブロックアドレスを調整
                this.memoryBlockList.Add(new KeyValuePair<uint, uint>(memoryStartAddress, (uint)(startAddr + tailBinary.Length - 1)));

                // 最大アドレスの補正
                this.MaximumAddress = (uint)(startAddr + tailBinary.Length) - 1;

                resultBinary = binaryList.ToArray();
            }
            else
            {
                throw new FileConvertException(StickWriterMessageResources.FileConverterConvertFileIllegalError);
            }
            return resultBinary;
        }

        // 上限チェック
        private void checkBinaryDataSize(uint size, uint addSize)
        {
            // Throws when appending would take the output past HEX_FILE_MAX_SIZE bytes; reaching
            // the limit exactly is allowed.
            if (size + addSize > HEX_FILE_MAX_SIZE)
            {
                throw new FileConvertException(StickWriterMessageResources.FileConverterMaxSizeOverError);
            }
        }

        // 文字⇒バイトへの変換
        private bool tryConvertCharArrayToByteArray(char[] convertArray, ref byte[] result)
        {
            // Two characters per byte with the high nibble first, so an odd trailing character is
            // ignored. If a character is not a hex digit, it returns false and result is left
            // partly filled.
            result = new byte[convertArray.Length / 2];
            for (int i = 0; i < result.Length; i++)
            {
                result[i] = 0;
                int value = convertArray[i * 2];
                if ((NUMBER_ZERO <= value) && (value <= NUMBER_NINE))
                {
                    result[i] = (byte)((value - NUMBER_CALCULATION_VALUE) << BIT_SIZE);
                }
                else if ((SMALL_CHARACTER_A <= value) && (value <= SMALL_CHARACTER_F))
                {
                    result[i] = (byte)((value - SMALL_CALCULATION_VALUE) << BIT_SIZE);
                }
                else if ((RAJE_CHARACTER_A <= value) && (value <= RAGE_CHARACTER_F))
                {
                    // For example "A5": 'A' gives (65 - 55) << 4 = 0xA0, then '5' ORs in 5 to make
                    // 0xA5.
                    result[i] = (byte)((value - RAJE_CALCULATION_VALUE) << BIT_SIZE);
                }
                else
                {
                    // 数字以外
                    return false;
                }
                value = convertArray[i * 2 + 1];
                if ((NUMBER_ZERO <= value) && (value <= NUMBER_NINE))
                {
                    result[i] |= (byte)((value - NUMBER_CALCULATION_VALUE));
                }
                else if ((SMALL_CHARACTER_A <= value) && (value <= SMALL_CHARACTER_F))
                {
                    result[i] |= (byte)((value - SMALL_CALCULATION_VALUE));
                }
                else if ((RAJE_CHARACTER_A <= value) && (value <= RAGE_CHARACTER_F))
                {
                    result[i] |= (byte)((value - RAJE_CALCULATION_VALUE));
                }
                else
                {
                    // 数字以外
                    return false;
                }
            }
            return true;
        }

        // 文字列⇒バイトへの変換
        private bool tryConvertStringToByte(string value, out byte result)
        {
            result = 0;
            // Reads only the first two characters of value; the length group it is given always
            // has exactly two.
            int convertValue = value[0];
            if ((NUMBER_ZERO <= convertValue) && (convertValue <= NUMBER_NINE))
            {
                result = (byte)((convertValue - NUMBER_CALCULATION_VALUE) << BIT_SIZE);
            }
            else if ((SMALL_CHARACTER_A <= convertValue) && (convertValue <= SMALL_CHARACTER_F))
            {
                result = (byte)((convertValue - SMALL_CALCULATION_VALUE) << BIT_SIZE);
            }
            else if ((RAJE_CHARACTER_A <= convertValue) && (convertValue <= RAGE_CHARACTER_F))
            {
                result = (byte)((convertValue - RAJE_CALCULATION_VALUE) << BIT_SIZE);
            }
            else
            {
                // 数字以外
                return false;
            }
            convertValue = value[1];
            if ((NUMBER_ZERO <= convertValue) && (convertValue <= NUMBER_NINE))
            {
                result |= (byte)((convertValue - NUMBER_CALCULATION_VALUE));
            }
            else if ((SMALL_CHARACTER_A <= convertValue) && (convertValue <= SMALL_CHARACTER_F))
            {
                result |= (byte)((convertValue - SMALL_CALCULATION_VALUE));
            }
            else if ((RAJE_CHARACTER_A <= convertValue) && (convertValue <= RAGE_CHARACTER_F))
            {
                result |= (byte)((convertValue - RAJE_CALCULATION_VALUE));
            }
            else
            {
                // 数字以外
                return false;
            }
            return true;
        }

        // 文字⇒整数型への変換
        private bool tryConvertCharArrayToUInt(char[] values, out uint result)
        {
            // データレコードが最大8桁
            result = 0;
            // 変換済みデータの取得
            if (values.Length <= 8)
            {
                // Most significant digit first: index starts at the last position and each digit
                // is shifted left by 4 * index, so "1A2B" gives 0x1A2B.
                int index = values.Length - 1;
                foreach (int value in values)
                {
                    if ((NUMBER_ZERO <= value) && (value <= NUMBER_NINE))
                    {
                        result |= (UInt32)(value - NUMBER_CALCULATION_VALUE) << (BIT_SIZE * index);
                    }
                    else if ((SMALL_CHARACTER_A <= value) && (value <= SMALL_CHARACTER_F))
                    {
                        result |= (UInt32)(value - SMALL_CALCULATION_VALUE) << (BIT_SIZE * index);
                    }
                    else if ((RAJE_CHARACTER_A <= value) && (value <= RAGE_CHARACTER_F))
                    {
                        result |= (UInt32)(value - RAJE_CALCULATION_VALUE) << (BIT_SIZE * index);
                    }
                    else
                    {
                        // 数字以外
                        return false;
                    }
                    index--;
                }
            }
            return true;
        }

        // 文字列⇒整数型への変換
        private bool tryConvertStringToUInt(string value, out uint result)
        {
            // データレコードが最大8桁
            result = 0;
            // 変換済みデータの取得
            if (value.Length <= 8)
            {
                // Same digit handling as the char-array version, applied to a string; it parses
                // Intel offsets, segment and linear values, and S1 addresses.
                int index = value.Length - 1;
                foreach (int convertValue in value)
                {
                    if ((NUMBER_ZERO <= convertValue) && (convertValue <= NUMBER_NINE))
                    {
                        result |= (UInt32)(convertValue - NUMBER_CALCULATION_VALUE) << (BIT_SIZE * index);
                    }
                    else if ((SMALL_CHARACTER_A <= convertValue) && (convertValue <= SMALL_CHARACTER_F))
                    {
                        result |= (UInt32)(convertValue - SMALL_CALCULATION_VALUE) << (BIT_SIZE * index);
                    }
                    else if ((RAJE_CHARACTER_A <= convertValue) && (convertValue <= RAGE_CHARACTER_F))
                    {
                        result |= (UInt32)(convertValue - RAJE_CALCULATION_VALUE) << (BIT_SIZE * index);
                    }
                    else
                    {
                        // 数字以外
                        return false;
                    }
                    index--;
                }
            }
            return true;
        }

        #endregion

        #endregion

    }  // HexFileConvert クラスの終わり。

    // HEXファイル未登録例外
    public class NotHexFileException : Exception
    {
        // パラメーターのないコンストラクタ。
        public NotHexFileException() { }
    }
}
