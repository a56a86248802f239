using System;
using Soldevan.StickWriter.Setup.Renesas.GenericBoot;

namespace Soldevan.StickWriter.Setup.Renesas
{
	/// <summary>
	/// Setting-file model for generic-boot mode 2 devices. Same image as SETFileGenericBoot, plus
	/// the option setting memory flags (OFSM); no RX24U layout.
	/// </summary>
	internal class SETFileGenericBootMode2 : SETFileGenericBoot
	{
        private OptionSettingMemoryOptions ofsm;           // オプション設定メモリ

        public OptionSettingMemoryOptions OFSM
        {
            get { return ofsm; }
            set { ofsm = value; }
        }

        /// <summary>
        /// Mode 2 has no RX24U layout, so no all-erase ID selects it.
        /// </summary>
        protected override int ALL_ERASE_ID_RX24U
        {
            get { return -1; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="paramData">パラメータ型ファイルデータ</param>
        /// <param name="settingData">設定型バイナリデータ</param>
        internal SETFileGenericBootMode2(PRMFileGenericBootMode2 paramData, Byte[] settingData)
            : base(paramData, settingData)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="paramData">パラメータ型ファイルデータ</param>
        /// <param name="settingName">設定情報ファイル名</param>
        internal SETFileGenericBootMode2(AbstractParameterFile paramData, string settingName)
            : base(paramData, settingName)
        {
        }

        /// <summary>
        /// セキュリティに対応したデバイスか
        /// true asks about the per-block lock bits (LockB = Support), false about any security
        /// setting (LockB = Support or Mode2).
        /// </summary>
        /// <param name="lockBitBlock">ブロック単位のロックビットを問う場合true</param>
        /// <returns>対応デバイス：true　非対応デバイス：false</returns>
        public bool IsSecurableDevice(bool lockBitBlock)
        {
            if (lockBitBlock)
            {
                return LockBit == FunctionSupportState.Support;
            }

            return IsSecurableDevice();
        }

        /// <summary>
        /// 設定情報ファイルをデータクラスへ展開
        /// </summary>
        /// <param name="settingData">設定情報ファイルの内容</param>
        public override void AnalyzedData(byte[] settingData)
        {
            base.AnalyzedData(settingData);

            if (settingData == null)
            {
                return;
            }

            // オプション設定メモリ
            this.ofsm = (OptionSettingMemoryOptions)BitConverter.ToUInt16(settingData, INDEX_OFSM);
        }

        /// <summary>
        /// オプション設定メモリ; written before the CRC is taken.
        /// </summary>
        protected override void writeFamilyFields(byte[] image)
        {
            image[INDEX_OFSM] = (byte)(this.ofsm);
            image[INDEX_OFSM + 1] = (byte)((ushort)this.ofsm >> 8);
        }
	}
}
