/*
 * Base for setting files: keeps the SC mode flag and a private 32-byte SC byte copy, and offers a
 * static check of the version and product bytes. It declares the abstract members every file
 * family implements. These are AnalyzedData to parse an image (null meaning a new file),
 * AnalyzedDataFromParam to build from a parameter file, and ToByteArray to produce the 0x4000-byte
 * image, plus the display and target-command queries. The SC state is set through SetScByte and
 * scMode and read back through GetScByte and CheckScByte.
 */
using System;
using Soldevan.StickWriter.HexFileManagement;
using Soldevan.StickWriter.Setup.EnumType;

namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// 設定ファイル(SET)を表す抽象基底クラス
	/// </summary>
	internal abstract class SETFile
	{
		/// <summary>現在の設定ファイルフォーマットバージョン(バイト0)</summary>
		public const byte SFVer = 0x02;

		/// <summary>バイト2～5にファイル自身のCRCを持つ最初のフォーマットバージョン</summary>
		public const byte CHG_SFVer = 0x02;

		/// <summary>SC(セキュア)モードフラグの位置(SCバイトはその直後の32バイト)</summary>
		protected const int SC_MODE_INDEX = 0x3E00;

		/// <summary>SCバイト数</summary>
		private const int SC_BYTE_LENGTH = 32;

		/// <summary>SC(セキュア)モード</summary>
		internal bool scMode;

		/// <summary>SCバイト</summary>
		private byte[] scByte = new byte[SC_BYTE_LENGTH];

		/// <summary>コンストラクタ</summary>
		protected SETFile()
		{
		}

		/// <summary>
		/// 設定ファイルのバージョンとメーカーが扱えるものか調べます。
		/// </summary>
		/// <param name="version">バージョン(バイト0)</param>
		/// <param name="manufacture">製品タイプ(バイト1)</param>
		/// <returns>扱えるならtrue</returns>
		public static bool IsConfirmVersion(byte version, byte manufacture)
		{
			// Any version above the current format 0x02 is rejected; 0x02 and older go on to the
			// product check.
			if (version > SFVer)
			{
				return false;
			}
			// The product byte is accepted only when it equals a value defined in ManufactureType.
			return Enum.IsDefined(typeof(ManufactureType), manufacture);
		}

		#region SCモード

		/// <summary>SCバイト取得</summary>
		/// <returns>SCバイト(32バイト)</returns>
		internal byte[] GetScByte()
		{
			// Returns a copy, so a caller changing the returned array cannot alter the stored SC
			// bytes.
			return (byte[])this.scByte.Clone();
		}

		/// <summary>SCバイト設定</summary>
		/// <param name="data">SCバイト(32バイト)</param>
		internal void SetScByte(byte[] data)
		{
			// A new array is allocated each time, so the caller's array is never kept. Input
			// shorter than 32 bytes leaves the tail zero and longer input is cut to 32; data must
			// not be null.
			this.scByte = new byte[SC_BYTE_LENGTH];
			Array.Copy(data, this.scByte, Math.Min(data.Length, SC_BYTE_LENGTH));
		}

		/// <summary>SCバイト照合</summary>
		/// <param name="secureByte">照合するSCバイト</param>
		/// <returns>一致すればtrue</returns>
		internal bool CheckScByte(byte[] secureByte)
		{
			// Only exactly 32 bytes can match; null or any other length fails without comparing.
			if (secureByte == null || secureByte.Length != SC_BYTE_LENGTH)
			{
				return false;
			}
			// Stops at the first differing byte.
			for (int i = 0; i < SC_BYTE_LENGTH; i++)
			{
				if (secureByte[i] != this.scByte[i])
				{
					return false;
				}
			}
			// All 32 bytes are equal.
			return true;
		}

		#endregion

		#region 設定値

		/// <summary>設定ファイルバージョン(下位:フォーマット, 上位:製品タイプ)</summary>
		public abstract ushort SettingFileVersion { get; set; }

		/// <summary>パラメータファイル名</summary>
		public abstract string PfName { get; set; }

		/// <summary>設定ファイル名</summary>
		public abstract string SfName { get; set; }

		/// <summary>電源の電圧の出力</summary>
		public abstract VolTageType Vdd { get; set; }

		/// <summary>シグネチャ番号</summary>
		public abstract byte SigNo { get; set; }

		#endregion

		#region 表示・ターゲットコマンド用

		/// <summary>対応フロータイプ取得</summary>
		internal abstract FlowType GetFlowType();

		/// <summary>通信モード文字列</summary>
		public abstract string GetModeString();

		/// <summary>供給クロック文字列</summary>
		public abstract string GetSupplyOscillatorString();

		/// <summary>動作モード文字列</summary>
		public abstract string GetOperationModeString();

		/// <summary>通信速度文字列</summary>
		public abstract string GetCommunicationSpeed();

		/// <summary>プログラムフラッシュが使うHEXファイルスロット</summary>
		public abstract HexFileSaveSlotNo GetProgramFlashUseHexFileSlotNo();

		/// <summary>データフラッシュが使うHEXファイルスロット</summary>
		public abstract HexFileSaveSlotNo GetDataFlashUseHexFileSlotNo();

		/// <summary>ユーザーブートフラッシュが使うHEXファイルスロット</summary>
		public abstract HexFileSaveSlotNo GetUserBootFlashUseHexFileSlotNo();

		/// <summary>プログラムフラッシュが使うHEXファイルスロット文字列</summary>
		public abstract string GetProgramFlashUseHexFileSlotString();

		/// <summary>データフラッシュが使うHEXファイルスロット文字列</summary>
		public abstract string GetDataFlashUseHexFileSlotString();

		/// <summary>ユーザーフラッシュが使うHEXファイルスロット文字列</summary>
		public abstract string GetUserFlashUseHexFileSlotString();

		/// <summary>プログラムメモリサイズ</summary>
		internal abstract uint GetPMemSize();

		/// <summary>データメモリサイズ</summary>
		internal abstract uint GetDMemSize();

		/// <summary>ユーザーメモリサイズ</summary>
		internal abstract uint GetUMemSize();

		/// <summary>動作範囲アドレス一覧(開始,終了,開始,終了…)</summary>
		public abstract uint[] GetAddressList();

		/// <summary>リード可能デバイスか</summary>
		public abstract bool IsReadableDevice();

		/// <summary>ログを記録するか</summary>
		public abstract bool IsLog();

		/// <summary>ベリファイ可能デバイスか</summary>
		public abstract bool IsVerifiableDevice();

		/// <summary>ブランクチェック可能デバイスか</summary>
		public abstract bool IsBlankDevice();

		/// <summary>書込み可能デバイスか</summary>
		public abstract bool IsProgramDevice();

		/// <summary>チェックサム可能デバイスか</summary>
		public abstract bool IsCheckSumDevice();

		/// <summary>セキュリティ設定可能デバイスか</summary>
		public abstract bool IsSecurableDevice();

		/// <summary>シグネチャ読出し可能デバイスか</summary>
		public abstract bool IsSignatureDevice();

		/// <summary>スタンドアロンモード取得</summary>
		public abstract StandAloneModeType GetStandAloneMode();

		#endregion

		#region 解析・生成

		/// <summary>設定ファイルの内容を解析します(nullは新規)。</summary>
		/// <param name="settingData">設定ファイルの内容</param>
		public abstract void AnalyzedData(byte[] settingData);

		/// <summary>パラメータファイルから設定ファイルを構築します。</summary>
		/// <param name="paramData">パラメータファイル</param>
		/// <param name="settingName">設定ファイル名</param>
		public abstract void AnalyzedDataFromParam(AbstractParameterFile paramData, string settingName);

		/// <summary>設定ファイルのバイト列(0x4000バイト)を生成します。</summary>
		/// <returns>バイト列</returns>
		public abstract byte[] ToByteArray();

		#endregion
	}
}
