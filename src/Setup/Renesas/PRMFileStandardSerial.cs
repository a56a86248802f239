namespace Soldevan.StickWriter.Setup.Renesas
{
    using Soldevan.StickWriter.Setup.EnumType;

    /// <summary>
    /// 機種構成情報の解析クラス（R8C標準シリアル）
    /// Same layout as the R32C file; this family also reads the VST flag.
    /// </summary>
    internal class PRMFileStandardSerial : PRMFileStandardSerialR32
    {
        /// <summary>
        /// VST値の取得、設定を行います。
        /// </summary>
        /// <value>VST値</value>
        public override FunctionSupportState VST
        {
            set
            {
                this.vst = value;
            }

            get
            {
                return this.vst;
            }
        }

        /// <summary>
        /// 解析クラスのコンストラクタ
        /// </summary>
        /// <param name="parameterData">setting.dat、paramsr.bin、または詳細機種対応PRMファイルからのデータ配列（256Byte未満の場合、ArgumentException）</param>
        public PRMFileStandardSerial(byte[] parameterData)
            : base(parameterData)
        {
        }

        /// <summary>
        /// パラメータデータの解析を行います。
        /// </summary>
        /// <param name="parameterData">setting.dat、paramsr.bin、または詳細機種対応PRMファイルからのデータ配列</param>
        public override void AnalyzedData(byte[] parameterData)
        {
            base.AnalyzedData(parameterData);

            // VST対象デバイス
            this.vst = (FunctionSupportState)parameterData[PRMFileRenesas.INDEX_VST];
        }

        /// <summary>
        /// 製造メーカーの取得を行います。
        /// </summary>
        /// <returns>製造メーカー</returns>
        public override ManufactureType GetManufactureType()
        {
            return ManufactureType.RenesasR8C;
        }
    }
}
