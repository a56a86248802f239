/*
 * Holds one signature record as plain settable values: memory sizes, addresses, checksums and
 * block numbers for the P, D and U regions, plus DevCode and a few further fields. CN1 and CN2
 * store nothing themselves: they read and write parts of DevCode, so changing either one changes
 * DevCode and the other way round. Copy moves every stored property from another instance, and
 * that carries CN1 and CN2 along through DevCode.
 */
namespace Soldevan.StickWriter.Setup.Renesas
{
    /// <summary>
    /// Renesas用の署名情報を保つクラス
    /// </summary>
    internal class SignatureRenesas
    {
        /// <summary>
        /// プロパティデバイス名の取得、設定を行います。
        /// </summary>
        /// <value>デバイス名</value>
        public string DeviceName { get; set; }

        /// <summary>
        /// プロパティPMEMSIZEの取得、設定を行います。
        /// </summary>
        /// <value>P領域サイズPMEMSIZE</value>
        public uint PMEMSIZE { get; set; }

        /// <summary>
        /// プロパティPSADDの取得、設定を行います。
        /// </summary>
        /// <value>P領域開始アドレスPSADD</value>
        public uint PSADD { get; set; }

        /// <summary>
        /// プロパティPEADDの取得、設定を行います。
        /// </summary>
        /// <value>P領域終了アドレスPEADD</value>
        public uint PEADD { get; set; }

        /// <summary>
        /// プロパティPSUMの取得、設定を行います。
        /// </summary>
        /// <value>P領域サムコードPSUM</value>
        public uint PSUM { get; set; }

        /// <summary>
        /// プロパティDMEMSIZEの取得、設定を行います。
        /// </summary>
        /// <value>D領域サイズDMEMSIZE</value>
        public uint DMEMSIZE { get; set; }

        /// <summary>
        /// プロパティDSADDの取得、設定を行います。
        /// </summary>
        /// <value>D領域開始アドレスDSADD</value>
        public uint DSADD { get; set; }

        /// <summary>
        /// プロパティDEADDの取得、設定を行います。
        /// </summary>
        /// <value>D領域終了アドレスDEADD</value>
        public uint DEADD { get; set; }

        /// <summary>
        /// プロパティDSUMの取得、設定を行います。
        /// </summary>
        /// <value>D領域サムコードDSUM</value>
        public uint DSUM { get; set; }

        /// <summary>
        /// プロパティIDADDの取得、設定を行います。
        /// </summary>
        /// <value>ID領域開始アドレスIDADD</value>
        public uint IDADD { get; set; }

        /// <summary>
        /// プロパティPSBの取得、設定を行います。
        /// </summary>
        /// <value>P領域開始ブロック番号PSB</value>
        public ushort PSB { get; set; }

        /// <summary>
        /// プロパティPEBの取得、設定を行います。
        /// </summary>
        /// <value>P領域終了ブロック番号PEB</value>
        public ushort PEB { get; set; }

        /// <summary>
        /// プロパティDSBの取得、設定を行います。
        /// </summary>
        /// <value>D領域開始ブロック番号DSB</value>
        public ushort DSB { get; set; }

        /// <summary>
        /// プロパティDEBの取得、設定を行います。
        /// </summary>
        /// <value>D領域終了ブロック番号DEB</value>
        public ushort DEB { get; set; }

        /// <summary>
        /// プロパティUSBの取得、設定を行います。
        /// </summary>
        /// <value>U領域開始ブロック番号USB</value>
        public ushort USB { get; set; }

        /// <summary>
        /// プロパティUEBの取得、設定を行います。
        /// </summary>
        /// <value>U領域終了ブロック番号UEB</value>
        public ushort UEB { get; set; }

        /// <summary>
        /// プロパティBATNの取得、設定を行います。
        /// </summary>
        /// <value>パラメータブロック数BATN</value>
        public byte BATN { get; set; }

        /// <summary>
        /// プロパティMODの取得、設定を行います。
        /// </summary>
        /// <value>署名動作領域MOD</value>
        public OperationAreaType MOD { get; set; }

        /// <summary>
        /// プロパティUMEMSIZEの取得、設定を行います。
        /// </summary>
        /// <value>U領域サイズUMEMSIZE</value>
        public uint UMEMSIZE { get; set; }

        /// <summary>
        /// プロパティUSADDの取得、設定を行います。
        /// </summary>
        /// <value>U領域開始アドレスUSADD</value>
        public uint USADD { get; set; }

        /// <summary>
        /// プロパティUEADDの取得、設定を行います。
        /// </summary>
        /// <value>U領域終了アドレスUEADD</value>
        public uint UEADD { get; set; }

        /// <summary>
        /// プロパティDevCodeの取得、設定を行います。
        /// </summary>
        /// <value>デバイスコードDevCode</value>
        public uint DevCode { get; set; }

        /// <summary>
        /// プロパティTMStartの取得、設定を行います。
        /// </summary>
        /// <value>TM合否判定時、TM開始値</value>
        public byte TMStart { get; set; }

        /// <summary>
        /// プロパティTMEndの取得、設定を行います。
        /// </summary>
        /// <value>TM合否判定時、TM終了値</value>
        public byte TMEnd { get; set; }

        /// <summary>
        /// プロパティCN1(コード番号)の取得、設定を行います。
        /// </summary>
        /// <value>CN1(コード番号)を返す、または設定します。</value>
        public ushort CN1
        {
            get
            {
                // Returns only bits 16 to 23 of DevCode. For DevCode 0x12345678 this gives 0x34.
                return (ushort)((this.DevCode >> 16) & 0xFF);
            }

            set
            {
                // Widened to uint before the shift, so the whole 16-bit value moves into bits 16
                // to 31.
                uint ushortValue = (uint)value;
                ushortValue <<= 16;
                // Keeps the low half of DevCode. Setting 0x00AB on 0x12345678 gives 0x00AB5678.
                // Setting 0x1234 puts 0x1234 into the upper half, but the getter then reads back
                // only 0x34.
                this.DevCode = ushortValue | (this.DevCode & 0x0000FFFF);
            }
        }

        /// <summary>
        /// プロパティCN2(コード番号)の取得、設定を行います。
        /// </summary>
        /// <value>CN2(コード番号)を返す、または設定します。</value>
        public ushort CN2
        {
            get
            {
                // Returns only the lowest byte of DevCode. For 0x12345678 this gives 0x78.
                return (ushort)(DevCode & 0xFF);
            }

            set
            {
                // Clears the low 16 bits first, so the OR on the next line replaces them instead
                // of mixing with the old value. For example, 0x12345678 with 0x00CD becomes
                // 0x123400CD.
                this.DevCode &= 0xFFFF0000;
                this.DevCode |= value;
            }
        }

        /// <summary>
        /// プロパティSigNoの取得、設定を行います。
        /// </summary>
        /// <value>署名Noを返す、または設定します。</value>
        public byte SigNo { get; set; }

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public SignatureRenesas()
        {
        }

        /// <summary>
        /// 指定した署名情報の内容をコピーします。
        /// </summary>
        /// <param name="copySignature">コピーされるSignature</param>
        public void Copy(SignatureRenesas copySignature)
        {
            // Copies each value across, including DevCode, which carries CN1 and CN2 with it. A
            // null argument throws NullReferenceException at this first access.
            this.DeviceName = copySignature.DeviceName;
            this.PMEMSIZE = copySignature.PMEMSIZE;
            this.PSADD = copySignature.PSADD;
            this.PEADD = copySignature.PEADD;
            this.PSUM = copySignature.PSUM;
            this.DMEMSIZE = copySignature.DMEMSIZE;
            this.DSADD = copySignature.DSADD;
            this.DEADD = copySignature.DEADD;
            this.DSUM = copySignature.DSUM;
            this.IDADD = copySignature.IDADD;
            this.PSB = copySignature.PSB;
            this.PEB = copySignature.PEB;
            this.DSB = copySignature.DSB;
            this.DEB = copySignature.DEB;
            this.USB = copySignature.USB;
            this.UEB = copySignature.UEB;
            this.BATN = copySignature.BATN;
            this.MOD = copySignature.MOD;
            this.UMEMSIZE = copySignature.UMEMSIZE;
            this.USADD = copySignature.USADD;
            this.UEADD = copySignature.UEADD;
            this.DevCode = copySignature.DevCode;
            this.TMStart = copySignature.TMStart;
            this.TMEnd = copySignature.TMEnd;
            this.SigNo = copySignature.SigNo;
        }
    }
}
