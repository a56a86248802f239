/*
 * Holds one setting-file record and converts between three forms of it: a raw setting-file byte
 * image, defaults taken from a parameter file, and a rebuilt byte image. AnalyzedData decodes
 * fixed-offset binary fields into fields shared with the base class. These include integers stored
 * low byte first, a Shift_JIS name, a nibble-coded multiplier, and active-low and active-high
 * security bits. AnalyzedDataFromParam fills the same fields from the parameter file's first
 * signature entry that has a nonzero block count. ToByteArray writes the fields back at the same
 * offsets, but it rebuilds the parameter block, K table, retry clock index and wait tables from
 * the parameter file, and then stores a CRC over the result. Parsing, setting DSBLOCK or DEBLOCK,
 * and serializing all read the paramData reference, so a constructor or AnalyzedDataFromParam must
 * set it first.
 */
using System;
using System.Collections.Generic;
using Soldevan.StickWriter.Setup.CalvilorNewFlow.CalvilorFlowF;

namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// 設定ファイルの解析結果を格納するクラスです。
	/// </summary>
	internal class SETFileCalvilorFlowF : SETFileCalvilorNewFlow
	{
		/// <summary>CLKMOD設定値</summary>
		protected byte clkMod;

		/// <summary>データメモリ動作範囲開始アドレス</summary>
		protected uint startDataBlockAddress;

		/// <summary>データメモリ動作範囲終了アドレス</summary>
		protected uint endDataBlockAddress;

		/// <summary>リトライテーブルのクロックテーブル</summary>
		protected byte[] retClkIdx;

		/// <summary>リトライ用ウエイトテーブル</summary>
		protected uint[,] waitTbl;

		/// <summary>パラメータファイル解析結果</summary>
		private PRMFileCalvilorNewFlow paramData;

		/// <summary>新規設定ファイルかどうか</summary>
		private bool isNewSettingFile;

		/// <summary>バージョン</summary>
		/// <value>バージョン</value>
		public override ushort SettingFileVersion { get { return this.settingFileVersion; } set { this.settingFileVersion = value; } }

		/// <summary>CRC</summary>
		/// <value>CRC</value>
		public override uint SCrc { get { return this.sCrc; } set { this.sCrc = value; } }

		/// <summary>P番</summary>
		/// <value>P番</value>
		public override uint PNo { get { return this.pNo; } set { this.pNo = value; } }

		/// <summary>パラメータファイルバージョン</summary>
		/// <value>パラメータファイルバージョン</value>
		public override ushort PVer { get { return this.pVer; } set { this.pVer = value; } }

		/// <summary>パラメータファイル名</summary>
		/// <value>パラメータファイル名</value>
		public override string PfName { get { return this.pfName; } set { this.pfName = value; } }

		/// <summary>設定ファイル名</summary>
		/// <value>設定ファイル名</value>
		public override string SfName { get { return this.sfName; } set { this.sfName = value; } }

		/// <summary>フロー設定値</summary>
		/// <value>フロー設定値</value>
		public override FlowType Flow { get { return this.flow; } set { this.flow = value; } }

		/// <summary>RESET設定値</summary>
		/// <value>RESET設定値</value>
		public override RType TypeR { get { return this.typeR; } set { this.typeR = value; } }

		/// <summary>消去設定値</summary>
		/// <value>消去設定値</value>
		public override SiType TypeSi { get { return this.typeSi; } set { this.typeSi = value; } }

		/// <summary>BLANK設定値</summary>
		/// <value>BLANK設定値</value>
		public override BType TypeB { get { return this.typeB; } set { this.typeB = value; } }

		/// <summary>書込設定値</summary>
		/// <value>書込設定値</value>
		public override EType TypeE { get { return this.typeE; } set { this.typeE = value; } }

		/// <summary>セキュリティ設定値</summary>
		/// <value>セキュリティ設定値</value>
		public override SeType TypeSe { get { return this.typeSe; } set { this.typeSe = value; } }

		/// <summary>リード設定値</summary>
		/// <value>リード設定値</value>
		public override RdType TypeRd { get { return this.typeRd; } set { this.typeRd = value; } }

		/// <summary>RL78プロトコル設定値</summary>
		/// <value>RL78プロトコル設定値</value>
		public virtual CalvilorNewFlow.CalvilorFlowF.TypeRl78ProtocolC TypeC { get; set; }

		/// <summary>MULTI設定値</summary>
		/// <value>MULTI設定値</value>
		public override byte Multi { get { return this.multi; } set { this.multi = value; } }

		/// <summary>VDD設定値</summary>
		/// <value>VDD設定値</value>
		public override VolTageType Vdd { get { return this.vdd; } set { this.vdd = value; } }

		/// <summary>CLKMOD設定値</summary>
		/// <value>CLKMOD設定値</value>
		public byte ClkMod { get { return this.clkMod; } set { this.clkMod = value; } }

		/// <summary>コマンドオプション設定値</summary>
		/// <value>コマンドオプション設定値</value>
		public override CommandOptionsType Co { get { return this.cmdOpt; } set { this.cmdOpt = value; } }

		/// <summary>セキュリティフラグ設定値</summary>
		/// <value>セキュリティフラグ設定値</value>
		public SecurityFlagSettingCalvilorNewFlow Sf { get { return this.securityFlag; } set { this.securityFlag = value; } }

		/// <summary>予約領域</summary>
		/// <value>予約領域</value>
		public override byte[] Rs { get { return this.rs; } set { this.rs = value; } }

		/// <summary>リトライ回数</summary>
		/// <value>リトライ回数</value>
		public override byte Count { get { return this.count; } set { this.count = value; } }

		/// <summary>スタンドアロン設定</summary>
		/// <value>スタンドアロン設定</value>
		public override StandAloneModeType Sa { get { return this.sa; } set { this.sa = value; } }

		/// <summary>ブートブロッククラスタ先頭ブロック番号</summary>
		/// <value>ブートブロッククラスタ先頭ブロック番号</value>
		public override byte BootBlockCluster { get { return this.bootBlockCluster; } set { this.bootBlockCluster = value; } }

		/// <summary>ブートブロック表示方法</summary>
		/// <value>ブートブロック表示方法</value>
		public override ShowAddressType BcType { get { return this.bcType; } set { this.bcType = value; } }

		/// <summary>VDD最小値</summary>
		/// <value>VDD最小値</value>
		public override byte VddMin { get { return this.vddMin; } set { this.vddMin = value; } }

		/// <summary>CPUクロック</summary>
		/// <value>CPUクロック</value>
		public override uint Clkx1 { get { return this.clkx1; } set { this.clkx1 = value; } }

		/// <summary>周波数（SIO/SIO+H/S/SIO-HS）</summary>
		/// <value>周波数（SIO/SIO+H/S/SIO-HS）</value>
		public override uint Sck { get { return this.sck; } set { this.sck = value; } }

		/// <summary>ボーレート</summary>
		/// <value>ボーレート</value>
		public override uint Bps { get { return this.bps; } set { this.bps = value; } }

		/// <summary>RES時間</summary>
		/// <value>RES時間</value>
		public override uint RTime { get { return this.resetTime; } set { this.resetTime = value; } }

		/// <summary>RES時間(T)</summary>
		/// <value>RES時間(T)</value>
		public override uint RTimeT { get { return this.resetTimeT; } set { this.resetTimeT = value; } }

		/// <summary>RES終了から解除までの時間</summary>
		/// <value>RES終了から解除までの時間</value>
		public override uint RdTime { get { return this.resetDelayTime; } set { this.resetDelayTime = value; } }

		/// <summary>RES終了から解除までの時間(T)</summary>
		/// <value>RES終了から解除までの時間(T)</value>
		public override uint RdTimeT { get { return this.resetDelayTimeT; } set { this.resetDelayTimeT = value; } }

		/// <summary>FLASH SHIELDO WINDOW先頭ブロック番号</summary>
		/// <value>FLASH SHIELDO WINDOW先頭ブロック番号</value>
		public override ushort FsStart { get { return this.fsStart; } set { this.fsStart = value; } }

		/// <summary>FLASH SHIELDO WINDOW終了ブロック番号</summary>
		/// <value>FLASH SHIELDO WINDOW終了ブロック番号</value>
		public override ushort FsEnd { get { return this.fsEnd; } set { this.fsEnd = value; } }

		/// <summary>FLMD端子状態</summary>
		/// <value>FLMD端子状態</value>
		public override byte FLMDp { get { return this.flmdp; } set { this.flmdp = value; } }

		/// <summary>通信モード番号</summary>
		/// <value>通信モード番号</value>
		public override CmodType CMOD { get { return this.communicationMode; } set { this.communicationMode = value; } }

		/// <summary>通信方式選択番号</summary>
		/// <value>通信方式選択番号</value>
		public override byte CMMNO { get { return this.cmmNo; } set { this.cmmNo = value; } }

		/// <summary>ユーザー個別設定</summary>
		/// <value>ユーザー個別設定</value>
		public override CustomFlagType CFLG { get { return this.customFlag; } set { this.customFlag = value; } }

		/// <summary>シグネチャ情報</summary>
		/// <value>シグネチャ情報</value>
		public override byte[] SIG { get { return this.signature; } set { this.signature = value; } }

		/// <summary>プログラムメモリサイズ</summary>
		/// <value>プログラムメモリサイズ</value>
		public override uint PMEMSIZE { get { return this.progMemorySize; } set { this.progMemorySize = value; } }

		/// <summary>プログラムメモリ先頭ブロック番号</summary>
		/// <value>プログラムメモリ先頭ブロック番号</value>
		public override ushort PSBLOCK { get { return this.progStartBlock; } set { this.progStartBlock = value; } }

		/// <summary>プログラムメモリ終了ブロック番号</summary>
		/// <value>プログラムメモリ終了ブロック番号</value>
		public override ushort PEBLOCK { get { return this.progEndBlock; } set { this.progEndBlock = value; } }

		/// <summary>プログラムメモリ動作エリア</summary>
		/// <value>プログラムメモリ動作エリア</value>
		public override OperationAreaType MOD { get { return this.programMode; } set { this.programMode = value; } }

		/// <summary>基本情報テーブル番号</summary>
		/// <value>基本情報テーブル番号</value>
		public override byte SigNo { get { return this.sigNo; } set { this.sigNo = value; } }

		/// <summary>アドレス表示方法</summary>
		/// <value>アドレス表示方法</value>
		public override ShowAddressType BType { get { return this.bType; } set { this.bType = value; } }

		/// <summary>保存用番号</summary>
		/// <value>保存用番号</value>
		public override byte SaveNo { get { return this.saveNo; } set { this.saveNo = value; } }

		/// <summary>プログラムメモリ動作範囲開始アドレス</summary>
		/// <value>プログラムメモリ動作範囲開始アドレス</value>
		public override uint SBADD { get { return this.startBlockAddress; } set { this.startBlockAddress = value; } }

		/// <summary>プログラムメモリ動作範囲終了アドレス</summary>
		/// <value>プログラムメモリ動作範囲終了アドレス</value>
		public override uint EBADD { get { return this.endBlockAddress; } set { this.endBlockAddress = value; } }

		/// <summary>プログラムメモリ先頭から書込動作範囲のブロック数</summary>
		/// <value>プログラムメモリ先頭から書込動作範囲のブロック数</value>
		public override ushort PBLOCK { get { return this.progBlock; } set { this.progBlock = value; } }

		/// <summary>プログラムメモリ分割テーブルオフセット</summary>
		/// <value>プログラムメモリ分割テーブルオフセット</value>
		public override ushort MEMBO { get { return this.progMemoryBlockTableOffset; } set { this.progMemoryBlockTableOffset = value; } }

		/// <summary>DFWV1</summary>
		/// <value>DFWV1</value>
		public override uint DFWV1 { get { return this.deviceFirmWareVersion1; } set { this.deviceFirmWareVersion1 = value; } }

		/// <summary>DFWV2</summary>
		/// <value>DFWV2</value>
		public override uint DFWV2 { get { return this.deviceFirmWareVersion2; } set { this.deviceFirmWareVersion2 = value; } }

		/// <summary>DFWV3</summary>
		/// <value>DFWV3</value>
		public override uint DFWV3 { get { return this.deviceFirmWareVersion3; } set { this.deviceFirmWareVersion3 = value; } }

		/// <summary>DFWV4</summary>
		/// <value>DFWV4</value>
		public override uint DFWV4 { get { return this.deviceFirmWareVersion4; } set { this.deviceFirmWareVersion4 = value; } }

		/// <summary>データメモリサイズ</summary>
		/// <value>データメモリサイズ</value>
		public override uint DMEMSIZE { get { return this.dataMemorySize; } set { this.dataMemorySize = value; } }

		/// <summary>データメモリ先頭ブロック番号</summary>
		/// <value>データメモリ先頭ブロック番号</value>
		public override ushort DSBLOCK
		{
			get
			{
				return this.dataStartBlock;
			}
			set
			{
				this.dataStartBlock = value;
				// The start address is the block's table end address (the block number counts
				// from DMEMBO) minus BLOCK_MEMSIZE (1023), which gives the first byte of a 1 KB
				// block. For example, 0x0F13FF gives 0x0F1000. A block number past the table gives
				// 0. This setter requires paramData, so it throws on an instance made by the
				// default constructor alone.
				if (this.paramData.DataMemoryBlock.Length > this.dataMemoryBlockTableOffset + this.dataStartBlock)
				{
					this.startDataBlockAddress = this.paramData.DataMemoryBlock[this.dataMemoryBlockTableOffset + this.dataStartBlock] - BLOCK_MEMSIZE;
				}
				else
				{
					this.startDataBlockAddress = 0;
				}
			}
		}

		/// <summary>データメモリ終了ブロック番号</summary>
		/// <value>データメモリ終了ブロック番号</value>
		public override ushort DEBLOCK
		{
			get
			{
				return this.dataEndBlock;
			}
			set
			{
				this.dataEndBlock = value;
				// The end address is the table value itself, counted from DMEMBO. A block number
				// past the table gives 0.
				if (this.paramData.DataMemoryBlock.Length > this.dataMemoryBlockTableOffset + this.dataEndBlock)
				{
					this.endDataBlockAddress = this.paramData.DataMemoryBlock[this.dataMemoryBlockTableOffset + this.dataEndBlock];
				}
				else
				{
					this.endDataBlockAddress = 0;
				}
			}
		}

		/// <summary>データメモリ動作範囲開始アドレス</summary>
		/// <value>データメモリ動作範囲開始アドレス</value>
		public override uint DSADD { get { return this.dataStartAddress; } set { this.dataStartAddress = value; } }

		/// <summary>データメモリ先頭から書込動作範囲のブロック数</summary>
		/// <value>データメモリ先頭から書込動作範囲のブロック数</value>
		public override ushort DBLOCK { get { return this.dataBlock; } set { this.dataBlock = value; } }

		/// <summary>データメモリ分割テーブルオフセット</summary>
		/// <value>データメモリ分割テーブルオフセット</value>
		public override ushort DMEMBO { get { return this.dataMemoryBlockTableOffset; } set { this.dataMemoryBlockTableOffset = value; } }

		/// <summary>データメモリ動作範囲開始アドレス</summary>
		/// <value>データメモリ動作範囲開始アドレス</value>
		public uint DSBADD { get { return this.startDataBlockAddress; } set { this.startDataBlockAddress = value; } }

		/// <summary>データメモリ動作範囲終了アドレス</summary>
		/// <value>データメモリ動作範囲終了アドレス</value>
		public uint DEBADD { get { return this.endDataBlockAddress; } set { this.endDataBlockAddress = value; } }

		/// <summary>プログラムメモリ分割テーブル</summary>
		/// <value>プログラムメモリ分割テーブル</value>
		public override uint[] ProgMemBlock { get { return this.progMemoryBlock; } }

		/// <summary>基本情報テーブル</summary>
		/// <value>基本情報テーブル</value>
		public override uint[] PrmBlock { get { return this.parameterBlock; } }

		/// <summary>Kテーブル</summary>
		/// <value>Kテーブル</value>
		public override byte[] KTable { get { return this.kTable; } }

		/// <summary>プログラムメモリに使用するHEXファイルの保存スロット番号</summary>
		/// <value>プログラムメモリに使用するHEXファイルの保存スロット番号</value>
		public override Soldevan.StickWriter.HexFileManagement.HexFileSaveSlotNoCALVILOR HexFileProgSlotType { get { return this.hexFileProgSlotType; } set { this.hexFileProgSlotType = value; } }

		/// <summary>データメモリに使用するHEXファイルの保存スロット番号</summary>
		/// <value>データメモリに使用するHEXファイルの保存スロット番号</value>
		public override Soldevan.StickWriter.HexFileManagement.HexFileSaveSlotNo HexFileDataSlotType { get { return this.hexFileDataSlotType; } set { this.hexFileDataSlotType = value; } }

		/// <summary>オプションバイト設定値</summary>
		/// <value>オプションバイト設定値</value>
		public override uint[] OptionByteData { get { return this.optionByteData; } set { this.optionByteData = value; } }
		/// <summary>オプションバイト有無フラグ</summary>
		/// <value>オプションバイト有無フラグ</value>
		public override byte[] OptionByteFlg { get { return this.optionByteFlg; } set { this.optionByteFlg = value; } }

		/// <summary>OCDID</summary>
		/// <value>OCDID</value>
		public override byte[] OcdID { get { return this.ocdId; } set { this.ocdId = value; } }

		/// <summary>データメモリ分割テーブル</summary>
		/// <value>データメモリ分割テーブル</value>
		public override uint[] DataMemBlock { get { return this.dataMemoryBlock; } }

		/// <summary>リトライテーブルのクロックテーブル</summary>
		/// <value>リトライテーブルのクロックテーブル</value>
		public byte[] RetClkIdx { get { return this.retClkIdx; } }

		/// <summary>リトライ用ウエイトテーブル</summary>
		/// <value>リトライ用ウエイトテーブル</value>
		public uint[,] WaitTbl { get { return this.waitTbl; } }

		/// <summary>Flashシールド領域の使用可能フラグ</summary>
		/// <value>Flashシールド領域の使用可能フラグ</value>
		public virtual bool FlashShieldWindowEnable { get; set; }

		/// <summary>Flashシールド領域先頭ブロック</summary>
		/// <value>Flashシールド領域先頭ブロック</value>
		public virtual ushort FlashShieldWindowStartBlock { get; set; }

		/// <summary>Flashシールド領域終了ブロック</summary>
		/// <value>Flashシールド領域終了ブロック</value>
		public virtual ushort FlashShieldWindowEndBlock { get; set; }

		/// <summary>フラッシュ・リードプロテクトの使用可能フラグ</summary>
		/// <value>フラッシュ・リードプロテクトの使用可能フラグ</value>
		public virtual bool FlashReadProtectionEnable { get; set; }

		/// <summary>フラッシュ・リードプロテクト開始ブロック</summary>
		/// <value>フラッシュ・リードプロテクト開始ブロック</value>
		public virtual ushort FlashReadProtectionStartBlock { get; set; }

		/// <summary>フラッシュ・リードプロテクト終了ブロック</summary>
		/// <value>フラッシュ・リードプロテクト終了ブロック</value>
		public virtual ushort FlashReadProtectionEndBlock { get; set; }

		/// <summary>認証IDの使用有フラグ</summary>
		/// <value>認証IDの使用有フラグ</value>
		public virtual bool SecurityIDAuthenticationEnable { get; set; }

		/// <summary>通信禁止設定の使用有フラグ</summary>
		/// <value>通信禁止設定の使用有フラグ</value>
		public virtual bool ConnectionProhibitedEnable { get; set; }

		/// <summary>追加オプション設定のシリアルプログラミング機能の制限設定の使用有フラグ</summary>
		/// <value>追加オプション設定のシリアルプログラミング機能の制限設定の使用有フラグ</value>
		public virtual bool ExtraOptionEnable { get; set; }

		/// <summary>新規設定ファイルかどうか</summary>
		/// <value>新規設定ファイルの場合はtrue、それ以外はfalse</value>
		public override bool IsNewSettingFile { get { return this.isNewSettingFile; } }

		/// <summary>FlashシールドのRANGE外無効設定</summary>
		/// <value>FlashシールドのRANGE外無効設定</value>
		public virtual bool FlashShiedlWindowOutsideRangeDisable { get; set; } = true;

		/// <summary>Flashシールドの書込禁止設定(true : 禁止, false : 解除)</summary>
		/// <value>Flashシールドの書込禁止設定(true : 禁止, false : 解除)</value>
		public virtual bool FlashShieldWindowRewriteProhibited { get; set; } = true;

		/// <summary>フラッシュ・リードプロテクトの書込禁止設定(true : 禁止, false : 解除)</summary>
		/// <value>フラッシュ・リードプロテクトの書込禁止設定(true : 禁止, false : 解除)</value>
		public virtual bool FlashReadProtectionRewriteProhibited { get; set; } = true;

		/// <summary>認証ID</summary>
		/// <value>認証ID</value>
		public virtual byte[] SecurityIDAuthenticationValue { get; set; } = new byte[10];

		/// <summary>追加オプションデータ（13バイト）</summary>
		/// <value>追加オプションデータ（13バイト）</value>
		public virtual byte[] ExtraOptionValue { get; set; } = new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff };

		/// <summary>追加オプションの書き換え有無設定</summary>
		/// <value>追加オプションの書き換え有無設定</value>
		public virtual bool ExtraOptionRewriteProhibited { get; set; } = true;

		/// <summary>リトライテーブルウエイトの1ブロックあたりのバイト数</summary>
		protected static readonly int WAITTBL_BLOCK_BYTE_COUNT = WAIT_TABLE_PAMETER_COUNT * WAIT_TABLE_COUNT * 4;

		/// <summary>プログラムメモリの分割テーブルと、各ブロックごとの終了アドレスの差</summary>
		protected static readonly uint BLOCK_MEMSIZE = 1023;

		/// <summary>
		/// The second global parameter area is laid out relative to INDEX_GLOBAL_PARAMETER2_INDEX.
		/// Offset 0 holds the active-low serial programming flags and offset 1 holds the
		/// active-high security configuration bits. Offsets 8, 10, 12 and 14 hold four 16-bit block
		/// words. The 10-byte ID code sits at offset 16, the 13 extra option bytes at offset 32,
		/// and one rewrite byte at offset 45.
		/// </summary>
		private static readonly int SECURITY_FLAG2_ADDRESS = INDEX_GLOBAL_PARAMETER2_INDEX;                                                              // 1エリア目
		private static readonly int SECURITY_CONFIG_ADDRESS = INDEX_GLOBAL_PARAMETER2_INDEX + 1;                                                         // 2エリア目
		private static readonly int SWS_ADDRESS = INDEX_GLOBAL_PARAMETER2_INDEX + 8;                                                                     // 3エリア目
		private static readonly int SWE_ADDRESS = INDEX_GLOBAL_PARAMETER2_INDEX + 10;                                                                    // 4エリア目
		private static readonly int RDS_ADDRESS = INDEX_GLOBAL_PARAMETER2_INDEX + 12;                                                                    // 5エリア目
		private static readonly int RDE_ADDRESS = INDEX_GLOBAL_PARAMETER2_INDEX + 14;                                                                    // 6エリア目
		private static readonly int ID_AUTHENTICATION_CODE_ADDRESS = INDEX_GLOBAL_PARAMETER2_INDEX + 16;                                                 // 7エリア目
		/// <summary>
		/// The ID code length matches the 10-byte default array of SecurityIDAuthenticationValue.
		/// ToByteArray copies exactly this many bytes, so a shorter array assigned to the property
		/// makes BlockCopy throw.
		/// </summary>
		private static readonly int ID_AUTHENTICATION_CODE_LENGTH = 10;

		/// <summary>
		/// The extra option block is followed directly by its rewrite byte at EXTRA_OPTION_ADDRESS
		/// + 13. That byte therefore sits just past the 13 option bytes and does not overlap them.
		/// </summary>
		private static readonly int EXTRA_OPTION_ADDRESS = INDEX_GLOBAL_PARAMETER2_INDEX + 32;                                                           // 8エリア目
		private static readonly int EXTRA_OPTION_VALUE_LENGTH = 13;

		// シリアルプログラミング設定のビット値
		private static readonly byte ID_AUTHENTICATION_ENABLE = 0x01;					// bit0
		/// <summary>
		/// These bits are active low in the flag byte: a cleared bit means the feature is on. For
		/// example, a byte of 0xFA has bits 0 and 2 cleared, so it decodes with both ID
		/// authentication and connection prohibition enabled.
		/// </summary>
		private static readonly byte CONNECTION_PROHIBITED_ENABLE = 0x04;               // bit2

		// セキュリティ設定のビット値
		private static readonly byte ACCESS_WINDOW_ENABLE = 0x01;						// bit0
		/// <summary>
		/// The security configuration bits are active high: a set bit means the feature is on. For
		/// example, 0x05 decodes as access window and extra option enabled, with read protection
		/// off.
		/// </summary>
		private static readonly byte FLASH_READ_PROTECTION_ENABLE = 0x02;               // bit1
		private static readonly byte EXTRA_OPTION_ENABLE = 0x04;						// bit2

		// 追加オプションのint値
		private static readonly byte EXTRA_OPTION_REWRITE_PROHIBITED = 0xff;
		/// <summary>
		/// The rewrite byte is stored as 0xEF when ExtraOptionRewriteProhibited is true and as 0xFF
		/// when it is false. On parsing, 0xFF reads back as false and any other value reads back as
		/// true, so the round trip is consistent.
		/// </summary>
		private static readonly byte EXTRA_OPTION_REWRITE_ENABLE = 0xef;

		/// <summary>
		/// デフォルトコンストラクタです。
		/// </summary>
		public SETFileCalvilorFlowF()
			: base()
		{
			// Every table is allocated here at its full size, because the parsing and param
			// methods copy into these arrays in place instead of replacing them. Note that
			// paramData stays null after this constructor alone. Setting DSBLOCK or DEBLOCK, or
			// calling ToByteArray, before paramData is assigned will therefore fail on the null
			// reference.
			signature = new byte[30];
			progMemoryBlock = new uint[MEMORYBLOCK_COUNT];
			dataMemoryBlock = new uint[MEMORYBLOCK_COUNT];
			parameterBlock = new uint[100];
			kTable = new byte[KTABLE_PARAMETER_COUNT];
			optionByteData = new uint[OPTION_MAX_LENGTH];
			optionByteFlg = new byte[OPTION_BYTE_NUM];
			ocdId = new byte[OCDID_LENGTH];
			// The retry clock index and wait table are only allocated here and are never filled in
			// this class. ToByteArray writes those sections from paramData's IsTargetClockIndex
			// and IsWaitTable instead of from these fields.
			retClkIdx = new byte[WAITTBL_CLKINDEX_COUNT];
			waitTbl = new uint[WAIT_TABLE_COUNT, WAIT_TABLE_PAMETER_COUNT];
		}

		/// <summary>
		/// パラメータファイルから設定値を算出するコンストラクタです。
		/// </summary>
		/// <param name="paramData">パラメータファイル解析結果</param>
		/// <param name="settingData">設定ファイルのヘッダ結果</param>
		/// <exception cref="System.ArgumentException">
		/// <para>解析に失敗しました</para>
		/// </exception>
		internal SETFileCalvilorFlowF(PRMFileCalvilorNewFlow paramData, byte[] settingData)
			: this()
		{
			// paramData must be assigned before AnalyzedData runs. The header step copies PNo,
			// PVer and PfName from it, the signature step indexes its DataMemoryBlock table, and
			// the option byte step copies its OptionByteSet flags.
			this.paramData = paramData;
			// A null settingData does not throw here. It only marks the record as a new setting
			// file and leaves every field at the values the default constructor gave it.
			this.AnalyzedData(settingData);
		}

		/// <summary>
		/// パラメータファイルから設定値を算出するコンストラクタです。
		/// </summary>
		/// <param name="paramData">パラメータファイル解析結果</param>
		/// <param name="settingName">設定ファイル名</param>
		/// <exception cref="System.ArgumentException">
		/// <para>解析に失敗しました</para>
		/// </exception>
		internal SETFileCalvilorFlowF(AbstractParameterFile paramData, string settingName)
			: this()
		{
			// Unlike the byte-array constructor, this path lets AnalyzedDataFromParam store the
			// parameter file itself, after casting it to PRMFileCalvilorNewFlow.
			AnalyzedDataFromParam(paramData, settingName);
		}

		/// <summary>
		/// 通信モードの文字列を返します。
		/// </summary>
		/// <returns>通信モードの文字列</returns>
		public override string GetModeString()
		{
			// Only four communication modes have display names. Any other CmodType value,
			// including one cast from an unexpected byte in the file, is shown as "Unknown".
			switch (this.communicationMode)
			{
				case CmodType.SinglewireUART:
					return "1Wire UART";

				case CmodType.SIO:
					return "SIO";

				case CmodType.SIOWithHandShake:
					return "SIO+H/S";

				case CmodType.UART:
					return "UART";

				default:
					return "Unknown";
			}
		}

		/// <summary>
		/// 供給発振器の文字列を返します。
		/// </summary>
		/// <returns>供給発振器の文字列</returns>
		public override string GetSupplyOscillatorString()
		{
			// The oscillator text is the same for every record of this class, whatever the stored
			// settings.
			return "Internal";
		}

		/// <summary>
		/// 動作モードの文字列を返します。
		/// </summary>
		/// <returns>動作モードの文字列</returns>
		public override string GetOperationModeString()
		{
			// A whole-chip operation shows just the enum name. Any other area appends the program
			// range in six hex digits. For example, start 0x1000 and end 0x1FFF give the area name
			// followed by " 001000 - 001FFF". An undefined enum value makes GetName return null,
			// which leaves only the range text.
			if (OperationAreaType.Chip == this.programMode)
			{
				return Enum.GetName(typeof(OperationAreaType), this.programMode);
			}
			else
			{
				System.Text.StringBuilder builder = new System.Text.StringBuilder();
				builder.Append(Enum.GetName(typeof(OperationAreaType), this.programMode));
				builder.AppendFormat(" {0} - {1}", this.startBlockAddress.ToString("X6"), this.endBlockAddress.ToString("X6"));
				return builder.ToString();
			}
		}

		/// <summary>
		/// 通信速度の文字列を返します。
		/// </summary>
		/// <returns>通信速度の文字列</returns>
		public override string GetCommunicationSpeed()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			// Both UART variants show the baud rate, and every other mode shows the serial clock
			// frequency. The "#,##0" format inserts group separators of the current culture, so
			// 115200 becomes "115,200 bps" in an English culture.
			if (this.communicationMode == CmodType.UART || this.communicationMode == CmodType.SinglewireUART)
			{
				builder.Append(this.bps.ToString("#,##0"));
				builder.Append(" bps");
			}
			else
			{
				builder.Append(this.sck.ToString("#,##0"));
				builder.Append(" Hz");
			}

			return builder.ToString();
		}

		/// <summary>
		/// プログラムメモリに使用するHEXファイルの保存スロット番号(列挙型)をHexFileSaveSlotNo型にキャストして返します。。
		/// </summary>
		/// <returns>プログラムメモリに使用するHEXファイルの保存スロット番号</returns>
		public override Soldevan.StickWriter.HexFileManagement.HexFileSaveSlotNo GetProgramFlashUseHexFileSlotNo()
		{
			// The CALVILOR slot value is converted by its number, so the two enums must share values.
			return (Soldevan.StickWriter.HexFileManagement.HexFileSaveSlotNo)this.hexFileProgSlotType;
		}

		/// <summary>
		///  データメモリに使用するHEXファイルの保存スロット番号(列挙型)をHexFileSaveSlotNo型で返します。
		/// </summary>
		/// <returns>データメモリに使用するHEXファイルの保存スロット番号</returns>
		public override Soldevan.StickWriter.HexFileManagement.HexFileSaveSlotNo GetDataFlashUseHexFileSlotNo()
		{
			// The data slot is already stored as HexFileSaveSlotNo, so it is returned without the
			// numeric cast the program slot needs.
			return this.hexFileDataSlotType;
		}

		/// <summary>
		///  ユーザブートフラッシュに使用するHEXファイルの保存スロット番号(None)をHexFileSaveSlotNo型で返します。
		/// </summary>
		/// <returns>データメモリに使用するHEXファイルの保存スロット番号</returns>
		public override Soldevan.StickWriter.HexFileManagement.HexFileSaveSlotNo GetUserBootFlashUseHexFileSlotNo()
		{
			// This record has no user boot area, so the slot is always None. This matches
			// GetUMemSize returning zero.
			return Soldevan.StickWriter.HexFileManagement.HexFileSaveSlotNo.None;
		}

		/// <summary>
		/// プログラムメモリに使用するHEXファイルの保存スロット番号の文字列を返します。
		/// </summary>
		/// <returns>プログラムメモリに使用するHEXファイルの保存スロット番号の文字列</returns>
		public override string GetProgramFlashUseHexFileSlotString()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			// Slot values 0 to 3 are shown one-based, so slot 0 prints "Hex File 1" and slot 3
			// prints "Hex File 4". Any larger byte value, such as a none marker, prints "-".
			if (0 <= (byte)this.hexFileProgSlotType && (byte)this.hexFileProgSlotType <= 3)
			{
				int hexNo = (byte)this.hexFileProgSlotType + 1;
				builder.Append("Hex File " + hexNo.ToString());
			}
			else
			{
				builder.Append("-");
			}

			return builder.ToString();
		}

		/// <summary>
		/// データメモリに使用するHEXファイルの保存スロット番号の文字列を返します。
		/// </summary>
		/// <returns>データメモリに使用するHEXファイルの保存スロット番号の文字列</returns>
		public override string GetDataFlashUseHexFileSlotString()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			// The data slot text uses the same one-based mapping as the program slot: values 0 to
			// 3 print "Hex File 1" to "Hex File 4" and anything else prints "-".
			if (0 <= (byte)this.hexFileDataSlotType && (byte)this.hexFileDataSlotType <= 3)
			{
				int hexNo = (byte)this.hexFileDataSlotType + 1;
				builder.Append("Hex File " + hexNo.ToString());
			}
			else
			{
				builder.Append("-");
			}

			return builder.ToString();
		}

		/// <summary>
		/// データメモリに使用するHEXファイルの保存スロット番号の文字列を返します。
		/// </summary>
		/// <returns>データメモリに使用するHEXファイルの保存スロット番号の文字列</returns>
		public override string GetUserFlashUseHexFileSlotString()
		{
			// The user flash text is fixed, consistent with GetUserBootFlashUseHexFileSlotNo
			// returning None.
			return "None";
		}

		/// <summary>
		/// プログラムメモリのメモリサイズを返します。
		/// </summary>
		/// <returns>プログラムメモリのメモリサイズ</returns>
		internal override uint GetPMemSize()
		{
			return this.progMemorySize;
		}

		/// <summary>
		/// データメモリのメモリサイズを返します。
		/// </summary>
		/// <returns>データメモリのメモリサイズ</returns>
		internal override uint GetDMemSize()
		{
			return this.dataMemorySize;
		}

		/// <summary>
		/// ユーザーマットのメモリサイズを返します。
		/// </summary>
		/// <returns>ユーザーマット</returns>
		internal override uint GetUMemSize()
		{
			// No user mat size is kept, so callers that add up memory sizes get zero for this
			// area.
			return 0x0;
		}

		/// <summary>
		/// チップがリード可能かどうかを返します。
		/// </summary>
		/// <returns>リード可能の場合は true,リード不可能の場合は false</returns>
		public override bool IsReadableDevice()
		{
			// Reading is allowed only for the READ_ENABLE flow value. Any other RdType, including
			// an undefined byte cast from the file, reports the device as unreadable.
			if (this.typeRd == RdType.READ_ENABLE)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// LOG項目が記載されているかどうかを返します。
		/// </summary>
		/// <returns>LOG項目が記載されている場合はtrue、それ以外はfalse</returns>
		public override bool IsLog()
		{
			// Both the retry count and the stand-alone mode must be nonzero. The enum sa is
			// compared by its numeric value, so the stand-alone value that equals zero makes this
			// false even when a count is set.
			if (this.count > 0 && sa > 0)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// 対象チップがベリファイ動作可能なことを返します。
		/// </summary>
		/// <returns>ベリファイ動作可能ならtrue、それ以外はfalse</returns>
		public override bool IsVerifiableDevice()
		{
			// Verify, blank check, program, checksum, security and signature support are all
			// reported as available for every record, whatever the flow values read from the file.
			return true;
		}

		/// <summary>
		/// 対象チップがブランクチェック動作可能なことを返します。
		/// </summary>
		/// <returns>ブランクチェック動作可能ならtrue、それ以外はfalse</returns>
		public override bool IsBlankDevice()
		{
			return true;
		}

		/// <summary>
		/// 対象チップが書込動作可能なことを返します。
		/// </summary>
		/// <returns>書込動作可能ならtrue、それ以外はfalse</returns>
		public override bool IsProgramDevice()
		{
			return true;
		}

		/// <summary>
		/// 対象デバイスがチェックサム計算可能かどうか。
		/// </summary>
		/// <returns>チェックサム計算可能...true　チェックサム計算不可...false</returns>
		public override bool IsCheckSumDevice()
		{
			return true;
		}

		/// <summary>
		/// 対象チップがセキュリティ動作可能なことを返します。
		/// </summary>
		/// <returns>セキュリティ動作可能ならtrue、それ以外はfalse</returns>
		public override bool IsSecurableDevice()
		{
			return true;
		}

		/// <summary>
		/// 対象デバイスがシグネチャ参照可能かどうか。
		/// </summary>
		/// <returns>シグネチャ参照可能...true　シグネチャ参照不可...false</returns>
		public override bool IsSignatureDevice()
		{
			return true;
		}

		/// <summary>
		/// スタンドアロン設定値を返却します。
		/// </summary>
		/// <returns>スタンドアロン設定値</returns>
		public override StandAloneModeType GetStandAloneMode()
		{
			return this.sa;
		}

		public virtual bool IsRl78ProtocolCSecurity { get; set; }

		/// <summary>
		/// 設定ファイルのデータから設定値を算出します。
		/// </summary>
		/// <param name="settingData">設定ファイルのデータ</param>
		/// <exception cref="System.ArgumentException">
		/// <para>解析に失敗しました</para>
		/// </exception>
		public override void AnalyzedData(byte[] settingData)
		{
			// A null array is the marker for a brand-new setting file. In that case nothing is
			// parsed and the constructor defaults remain.
			if (settingData == null)
			{
				this.isNewSettingFile = true;
			}
			else
			{
				this.isNewSettingFile = false;
				// Each step reads fixed offsets from the same array and wraps its own failures.
				// The exception is analyzeHexSlotType, analyzeOptionByte and analyzeOcdId, which
				// have no try block, so an array that is too short surfaces there as the raw index
				// or argument exception instead of an ArgumentException.
				this.analyzeSettingFileInformation(settingData);
				this.analyzeFlowParameter(settingData);
				this.analyzeGrobalParameter(settingData);
				this.analyzeCommunicationMode(settingData);
				this.analyzeSignature(settingData);
				this.analyzeMemoryBlockTable(settingData);
				this.analyzeParameterBlockTable(settingData);
				this.analyzeKTable(settingData);
				this.analyzeGrobalParameter2(settingData);
				this.analyzeHexSlotType(settingData);
				this.analyzeOptionByte(settingData);
				this.analyzeOcdId(settingData);

				/* SCモードの解析 */
				this.scMode = (0x1 == settingData[SC_MODE_INDEX]);

				// SC項の解析
				byte[] scData = new byte[32];
				// The 32 SC bytes are read from the same fixed offset that ToByteArray writes
				// GetScByte to. The two offsets must stay in step.
				System.Array.Copy(settingData, 15873, scData, 0, scData.Length);
				this.SetScByte(scData);
			}
		}

		/// <summary>
		/// パラメータファイルから設定値を算出します。
		/// </summary>
		/// <param name="paramData">パラメータファイル解析結果</param>
		/// <param name="settingName">設定ファイル名</param>
		/// <exception cref="System.ArgumentException">
		/// <para>解析に失敗しました</para>
		/// </exception>
		public override void AnalyzedDataFromParam(AbstractParameterFile paramData, string settingName)
		{
			// When paramData is not a PRMFileCalvilorNewFlow, the cast yields null, and the first
			// step that reads it fails.
			this.paramData = paramData as PRMFileCalvilorNewFlow;
			// Records built from the parameter file count as new setting files, just like records
			// built from a null byte array.
			this.isNewSettingFile = true;
			this.setSettingFileInformationFromParam(settingName);
			// The order matters. setSignatureFromParam sets sigNo, progStartBlock and
			// progEndBlock. setParameterBlockTableFromParam then uses sigNo, and
			// setGrobalParameter2FromParam uses the two block numbers to default the shield and
			// protection windows.
			this.setFlowParameterFromParam();
			this.setGrobalParameterFromParam();
			this.setCommunicationModeFromParam();
			this.setSignatureFromParam();
			this.setMemoryBlockTableFromParam();
			this.setParameterBlockTableFromParam();
			this.setKTableFromParam();
			this.setGrobalParameter2FromParam();
			this.setAnalyzeHexSlotType();
			this.setOptionByte();
			this.setOcdId();
			// The SC mode is reset, but the SC bytes themselves are not touched on this path.
			this.scMode = false;
		}

		/// <summary>
		/// アドレスリストを返します。
		/// </summary>
		/// <returns>アドレスリスト</returns>
		public override uint[] GetAddressList()
		{
			// Each memory that has a nonzero size contributes one start/end pair: the program pair
			// from SBADD and EBADD, the data pair from DSBADD and DEBADD. The pairs are ordered
			// with addressPairCompare and then flattened into start, end, start, end.
			List<KeyValuePair<uint, uint>> workList = new List<KeyValuePair<uint, uint>>();

			if (this.PMEMSIZE > 0)
			{
				workList.Add(new KeyValuePair<uint, uint>(this.SBADD, this.EBADD));
			}

			// Data memory is skipped when DMEMSIZE is zero. setSignatureFromParam zeroes the data
			// addresses in that case, so no zero-to-zero range is reported.
			if (this.DMEMSIZE > 0)
			{
				workList.Add(new KeyValuePair<uint, uint>(this.DSBADD, this.DEBADD));
			}

			workList.Sort(addressPairCompare);

			List<uint> retList = new List<uint>();

			foreach (KeyValuePair<uint, uint> w in workList)
			{
				retList.Add(w.Key);
				retList.Add(w.Value);
			}

			// The result has two entries per included memory: zero entries when both sizes are
			// zero, two for one memory, and four for both.
			return retList.ToArray();
		}

		/// <summary>
		/// 設定ファイルのバイナリを返します。
		/// </summary>
		/// <returns>設定ファイルのバイナリ</returns>
		public override byte[] ToByteArray()
		{
			// 設定ファイルを作成
			byte[] setData = new byte[SETTINGFILE_BINARY_SIZE];

			/* 設定ファイルの書き込み */
			setData[INDEX_SFVer] = (byte)this.settingFileVersion;
			// Multi-byte fields are written low byte first by shifting. For example, version
			// 0x0102 is stored as 0x02 then 0x01, and the same pattern with four bytes is used for
			// every uint field below.
			setData[INDEX_SFVer + 1] = (byte)(this.settingFileVersion >> 8);

			setData[INDEX_PNO] = (byte)this.pNo;
			setData[INDEX_PNO + 1] = (byte)(this.pNo >> 8);
			setData[INDEX_PNO + 2] = (byte)(this.pNo >> 16);
			setData[INDEX_PNO + 3] = (byte)(this.pNo >> 24);

			setData[INDEX_PVER] = (byte)this.pVer;
			setData[INDEX_PVER + 1] = (byte)(this.pVer >> 8);

			byte[] pfNameBuffer = System.Text.Encoding.ASCII.GetBytes(this.pfName);
			// The parameter file name is written as ASCII with exactly its encoded length. The
			// rest of the field keeps the zero fill of the new array, and that zero fill is what
			// ends the name.
			Buffer.BlockCopy(pfNameBuffer, 0, setData, INDEX_PFNAME, pfNameBuffer.Length);

			// アプリケーションの実行ディレクトリにある設定ファイルが
			// Shift-JISの文字コードを使っているため、こちらでもShift-JISを利用します
			System.Text.Encoding enc = System.Text.Encoding.GetEncoding("Shift_JIS");
			byte[] sfNameBuffer = enc.GetBytes(this.sfName);
			// The setting name is written with the Shift_JIS code page.
			// analyzeSettingFileInformation reads it back up to the first zero byte or
			// SFNAME_LENGTH bytes.
			Buffer.BlockCopy(sfNameBuffer, 0, setData, INDEX_SFNAME, sfNameBuffer.Length);

			setData[INDEX_FLOW] = (byte)this.flow;
			setData[INDEX_TYPER] = (byte)this.typeR;
			setData[INDEX_TYPESI] = (byte)this.typeSi;
			setData[INDEX_TYPEB] = (byte)this.typeB;
			setData[INDEX_TYPEE] = (byte)this.typeE;
			setData[INDEX_TYPESE] = (byte)this.typeSe;
			setData[INDEX_TYPERD] = (byte)this.typeRd;
			// TypeC is an auto-property. On the parameter-file path nothing assigns it, so it is
			// written as the enum's default value there.
			setData[INDEX_TYPE_C] = (byte)this.TypeC;

			setData[INDEX_MULTI] = this.multi;
			setData[INDEX_VDD] = (byte)this.vdd;
			setData[INDEX_CLKMOD] = this.clkMod;

			setData[INDEX_CO] = (byte)this.cmdOpt;
			setData[INDEX_SF] = (byte)this.securityFlag;
			// Exactly three reserved bytes are written, so rs must hold at least three elements.
			// Both parse paths allocate it with RS_PARAMETER_COUNT.
			setData[INDEX_RS] = this.rs[0];
			setData[INDEX_RS + 1] = this.rs[1];
			setData[INDEX_RS + 2] = this.rs[2];

			setData[INDEX_COUNT] = this.count;
			setData[INDEX_SA] = (byte)this.sa;

			setData[INDEX_BC] = this.bootBlockCluster;
			setData[INDEX_SHOW_ADDRESS] = (byte)this.bcType;

			setData[INDEX_VDDMIN] = this.vddMin;
			setData[INDEX_CLKX1] = (byte)this.clkx1;
			setData[INDEX_CLKX1 + 1] = (byte)(this.clkx1 >> 8);
			setData[INDEX_CLKX1 + 2] = (byte)(this.clkx1 >> 16);
			setData[INDEX_CLKX1 + 3] = (byte)(this.clkx1 >> 24);

			setData[INDEX_SCK] = (byte)this.sck;
			setData[INDEX_SCK + 1] = (byte)(this.sck >> 8);
			setData[INDEX_SCK + 2] = (byte)(this.sck >> 16);
			setData[INDEX_SCK + 3] = (byte)(this.sck >> 24);

			setData[INDEX_BPS] = (byte)this.bps;
			setData[INDEX_BPS + 1] = (byte)(this.bps >> 8);
			setData[INDEX_BPS + 2] = (byte)(this.bps >> 16);
			setData[INDEX_BPS + 3] = (byte)(this.bps >> 24);

			// The reset timings are written through their properties, which return the same
			// backing fields the parse step fills.
			setData[INDEX_RTIME] = (byte)this.RTime;
			setData[INDEX_RTIME + 1] = (byte)(this.RTime >> 8);
			setData[INDEX_RTIME + 2] = (byte)(this.RTime >> 16);
			setData[INDEX_RTIME + 3] = (byte)(this.RTime >> 24);

			setData[INDEX_RTIMET] = (byte)this.RTimeT;
			setData[INDEX_RTIMET + 1] = (byte)(this.RTimeT >> 8);
			setData[INDEX_RTIMET + 2] = (byte)(this.RTimeT >> 16);
			setData[INDEX_RTIMET + 3] = (byte)(this.RTimeT >> 24);

			setData[INDEX_RDTIME] = (byte)this.RdTime;
			setData[INDEX_RDTIME + 1] = (byte)(this.RdTime >> 8);
			setData[INDEX_RDTIME + 2] = (byte)(this.RdTime >> 16);
			setData[INDEX_RDTIME + 3] = (byte)(this.RdTime >> 24);

			setData[INDEX_RDTIMET] = (byte)this.RdTimeT;
			setData[INDEX_RDTIMET + 1] = (byte)(this.RdTimeT >> 8);
			setData[INDEX_RDTIMET + 2] = (byte)(this.RdTimeT >> 16);
			setData[INDEX_RDTIMET + 3] = (byte)(this.RdTimeT >> 24);

			setData[INDEX_FSSTART] = (byte)this.fsStart;
			setData[INDEX_FSSTART + 1] = (byte)(this.fsStart >> 8);

			setData[INDEX_FSEND] = (byte)this.fsEnd;
			setData[INDEX_FSEND + 1] = (byte)(this.fsEnd >> 8);

			setData[INDEX_FLMDP] = this.flmdp;

			setData[INDEX_CMOD] = (byte)this.communicationMode;
			setData[INDEX_CMMNO] = this.cmmNo;
			setData[INDEX_CFLG] = (byte)this.customFlag;

			// All 30 signature bytes are written, although both parse paths copy in only 24. The
			// last six bytes keep whatever the array held, which is zero after construction.
			Buffer.BlockCopy(this.signature, 0, setData, INDEX_SIGNATURE, this.signature.Length);

			setData[INDEX_PMEMSIZE] = (byte)this.progMemorySize;
			setData[INDEX_PMEMSIZE + 1] = (byte)(this.progMemorySize >> 8);
			setData[INDEX_PMEMSIZE + 2] = (byte)(this.progMemorySize >> 16);
			setData[INDEX_PMEMSIZE + 3] = (byte)(this.progMemorySize >> 24);

			setData[INDEX_PSBLOCK] = (byte)this.progStartBlock;
			setData[INDEX_PSBLOCK + 1] = (byte)(this.progStartBlock >> 8);

			setData[INDEX_PEBLOCK] = (byte)this.progEndBlock;
			setData[INDEX_PEBLOCK + 1] = (byte)(this.progEndBlock >> 8);

			setData[INDEX_MOD] = (byte)this.programMode;

			setData[INDEX_SIGNO] = this.sigNo;
			setData[INDEX_BLOCKADDRESS] = (byte)this.bType;
			setData[INDEX_SAVENO] = this.saveNo;

			setData[INDEX_SBADD] = (byte)this.startBlockAddress;
			setData[INDEX_SBADD + 1] = (byte)(this.startBlockAddress >> 8);
			setData[INDEX_SBADD + 2] = (byte)(this.startBlockAddress >> 16);
			setData[INDEX_SBADD + 3] = (byte)(this.startBlockAddress >> 24);

			setData[INDEX_EBADD] = (byte)this.endBlockAddress;
			setData[INDEX_EBADD + 1] = (byte)(this.endBlockAddress >> 8);
			setData[INDEX_EBADD + 2] = (byte)(this.endBlockAddress >> 16);
			setData[INDEX_EBADD + 3] = (byte)(this.endBlockAddress >> 24);

			setData[INDEX_PBLOCK] = (byte)this.progBlock;
			setData[INDEX_PBLOCK + 1] = (byte)(this.progBlock >> 8);

			setData[INDEX_MEMBO] = (byte)this.progMemoryBlockTableOffset;
			setData[INDEX_MEMBO + 1] = (byte)(this.progMemoryBlockTableOffset >> 8);

			setData[INDEX_DFWV1] = (byte)this.DFWV1;
			setData[INDEX_DFWV1 + 1] = (byte)(this.DFWV1 >> 8);
			setData[INDEX_DFWV1 + 2] = (byte)(this.DFWV1 >> 16);
			setData[INDEX_DFWV1 + 3] = (byte)(this.DFWV1 >> 24);

			setData[INDEX_DFWV2] = (byte)this.DFWV2;
			setData[INDEX_DFWV2 + 1] = (byte)(this.DFWV2 >> 8);
			setData[INDEX_DFWV2 + 2] = (byte)(this.DFWV2 >> 16);
			setData[INDEX_DFWV2 + 3] = (byte)(this.DFWV2 >> 24);

			setData[INDEX_DFWV3] = (byte)this.DFWV3;
			setData[INDEX_DFWV3 + 1] = (byte)(this.DFWV3 >> 8);
			setData[INDEX_DFWV3 + 2] = (byte)(this.DFWV3 >> 16);
			setData[INDEX_DFWV3 + 3] = (byte)(this.DFWV3 >> 24);

			setData[INDEX_DFWV4] = (byte)this.DFWV4;
			setData[INDEX_DFWV4 + 1] = (byte)(this.DFWV4 >> 8);
			setData[INDEX_DFWV4 + 2] = (byte)(this.DFWV4 >> 16);
			setData[INDEX_DFWV4 + 3] = (byte)(this.DFWV4 >> 24);

			setData[INDEX_DMEMSIZE] = (byte)this.dataMemorySize;
			setData[INDEX_DMEMSIZE + 1] = (byte)(this.dataMemorySize >> 8);
			setData[INDEX_DMEMSIZE + 2] = (byte)(this.dataMemorySize >> 16);
			setData[INDEX_DMEMSIZE + 3] = (byte)(this.dataMemorySize >> 24);

			setData[INDEX_DSBLOCK] = (byte)this.dataStartBlock;
			setData[INDEX_DSBLOCK + 1] = (byte)(this.dataStartBlock >> 8);

			setData[INDEX_DEBLOCK] = (byte)this.dataEndBlock;
			setData[INDEX_DEBLOCK + 1] = (byte)(this.dataEndBlock >> 8);

			setData[INDEX_DSADD] = (byte)this.dataStartAddress;
			setData[INDEX_DSADD + 1] = (byte)(this.dataStartAddress >> 8);
			setData[INDEX_DSADD + 2] = (byte)(this.dataStartAddress >> 16);
			setData[INDEX_DSADD + 3] = (byte)(this.dataStartAddress >> 24);

			setData[INDEX_DBLOCK] = (byte)this.dataBlock;
			setData[INDEX_DBLOCK + 1] = (byte)(this.dataBlock >> 8);

			setData[INDEX_DMEMBO] = (byte)this.dataMemoryBlockTableOffset;
			setData[INDEX_DMEMBO + 1] = (byte)(this.dataMemoryBlockTableOffset >> 8);

			// Both block tables are written in full at a 4-byte stride, using BitConverter's host
			// byte order. analyzeMemoryBlockTable reads them back the same way.
			for (int iLoop = 0; iLoop < MEMORYBLOCK_COUNT; iLoop++)
			{
				byte[] buffer = BitConverter.GetBytes(this.progMemoryBlock[iLoop]);
				Buffer.BlockCopy(buffer, 0, setData, INDEX_PMEMORYBLOCKTABLE_PARAMETER + (iLoop * 4), 4);

				buffer = BitConverter.GetBytes(this.dataMemoryBlock[iLoop]);
				Buffer.BlockCopy(buffer, 0, setData, INDEX_DMEMORYBLOCKTABLE_PARAMETER + (iLoop * 4), 4);
			}

			// 仮設定ファイルの生成プログラムの様な基本情報テーブルの解析結果ではなく、UF用に生成した基本情報テーブルから使用する部分を抜き出した物である事に注意
			int paramBlockNo = this.paramData.SignatureSetting[this.sigNo].PRMB - 1;
			uint[] baseTableData = new uint[100];
			for (int iLoop = 0; iLoop < 100; iLoop++)
			{
				baseTableData[iLoop] = this.paramData.PrmBlock[paramBlockNo, iLoop];
			}

			// クロックとCPUクロックを再取得
			// ツール側で変わってる分、再取得でツール側の変更を反映させる
			double multi = this.multi >> 4;
			multi += (this.multi & 0x0f) * 0.1;
			uint clkx1 = this.Clkx1;
			// With the CCLK custom flag set, the clock passed to the table builder comes from the
			// communication mode entry at cmmNo instead of the stored Clkx1.
			if ((this.CFLG & CustomFlagType.CCLK) == CustomFlagType.CCLK)
			{
				clkx1 = this.paramData.CommunicationModeSetting[this.cmmNo].CCLK;
			}

			// POR+のタイミングを調べてみる
			bool isCheckMultipleFix = (this.CFLG & CustomFlagType.MultipleFix) == CustomFlagType.MultipleFix;

			// 調整した基本情報テーブル
			byte[] adjustBaseTableData = Sg2Time.GetParameterBlock(baseTableData, clkx1, this.bps, multi, this.flow, this.resetTime, this.resetDelayTime, isCheckMultipleFix);
			Buffer.BlockCopy(adjustBaseTableData, 0, setData, INDEX_PARAMETERBLOCKTABLE_PARAMETER, PARAMETERBLOCKTABLE_SIZE);

			// 電圧モードによってKファクタを変更
			if ((this.cmdOpt & CommandOptionsType.WideVoltageMode) == CommandOptionsType.WideVoltageMode)
			{
				// ワイドモード
				Array.Copy(this.paramData.KValueWideVoltage, 0, setData, INDEX_KTABLE_PARAMETER, KTABLE_PARAMETER_COUNT);
			}
			else
			{
				// 通常モード
				Array.Copy(this.paramData.KValueNormal, 0, setData, INDEX_KTABLE_PARAMETER, KTABLE_PARAMETER_COUNT);
			}

			/* グローバルパラメータ2の保存 */
			setData[SECURITY_FLAG2_ADDRESS] = (byte)(0xFF & (this.SecurityIDAuthenticationEnable ? ~ID_AUTHENTICATION_ENABLE : 0xFF));
			setData[SECURITY_FLAG2_ADDRESS] &= (byte)(this.ConnectionProhibitedEnable ? ~CONNECTION_PROHIBITED_ENABLE : 0xFF);

			// The configuration byte starts at zero and gains one bit per enabled feature. For
			// example, shield window plus extra option gives 0x01 | 0x04 = 0x05.
			setData[SECURITY_CONFIG_ADDRESS] = this.FlashShieldWindowEnable ? ACCESS_WINDOW_ENABLE : (byte)0;
			setData[SECURITY_CONFIG_ADDRESS] |= (byte)(this.FlashReadProtectionEnable ? FLASH_READ_PROTECTION_ENABLE : 0);
			setData[SECURITY_CONFIG_ADDRESS] |= (byte)(this.ExtraOptionEnable ? EXTRA_OPTION_ENABLE : 0);

			// Each 16-bit word holds the block number in its low 9 bits and sets bits 9 to 14. Bit
			// 15 carries that word's flag. For example, start block 5 with rewrite prohibited
			// becomes 0x7E05; with rewrite allowed it becomes 0xFE05.
			Buffer.BlockCopy(System.BitConverter.GetBytes((ushort)(this.FlashShieldWindowStartBlock | (this.FlashShieldWindowRewriteProhibited ? 0x7E00 : 0xFE00))), 0, setData, SWS_ADDRESS, 2);
			// In the end word, a set bit 15 means outside-range disable is on. So end block 63
			// with the flag true becomes 0xFE3F, and with the flag false it becomes 0x7E3F.
			Buffer.BlockCopy(System.BitConverter.GetBytes((ushort)(this.FlashShieldWindowEndBlock | (this.FlashShiedlWindowOutsideRangeDisable ? 0xFE00 : 0x7E00))), 0, setData, SWE_ADDRESS, 2);
			// The read-protection start word always has bit 15 set, because no flag is kept for
			// it. On parsing only its low 9 bits are used.
			Buffer.BlockCopy(System.BitConverter.GetBytes((ushort)(this.FlashReadProtectionStartBlock | 0xFE00)), 0, setData, RDS_ADDRESS, 2);
			// The read-protection end word follows the shield start word: bit 15 is cleared when
			// rewriting is prohibited.
			Buffer.BlockCopy(System.BitConverter.GetBytes((ushort)(this.FlashReadProtectionEndBlock | (this.FlashReadProtectionRewriteProhibited ? 0x7E00 : 0xFE00))), 0, setData, RDE_ADDRESS, 2);

			// Exactly 10 ID bytes and 13 option bytes are copied. If either array were shorter,
			// BlockCopy would throw.
			Buffer.BlockCopy(this.SecurityIDAuthenticationValue, 0, setData, ID_AUTHENTICATION_CODE_ADDRESS, ID_AUTHENTICATION_CODE_LENGTH);
			Buffer.BlockCopy(this.ExtraOptionValue, 0, setData, EXTRA_OPTION_ADDRESS, EXTRA_OPTION_VALUE_LENGTH);
			// The rewrite byte mapping is the one analyzeGrobalParameter2 reverses. True is
			// written as 0xEF and false as 0xFF.
			setData[EXTRA_OPTION_ADDRESS + 13] = this.ExtraOptionRewriteProhibited ? EXTRA_OPTION_REWRITE_ENABLE : EXTRA_OPTION_REWRITE_PROHIBITED;

			/*  HEXファイルの保存スロット番号の保存 */
			setData[INDEX_HEX1] = (byte)this.hexFileProgSlotType;
			setData[INDEX_HEX2] = (byte)this.hexFileDataSlotType;

			// Each option value is written as its low OPTION_LENGTH bytes of the 4-byte
			// BitConverter result. OPTION_LENGTH therefore cannot exceed 4, or the copy would
			// throw.
			for (int i = 0; i < OPTION_BYTE_NUM; ++i)
			{
				System.Array.Copy(BitConverter.GetBytes(this.optionByteData[i]), 0, setData, INDEX_OPT_BYTE_DATA + OPTION_LENGTH * i, OPTION_LENGTH);
			}
			System.Array.Copy(this.optionByteFlg, 0, setData, INDEX_OPT_BYTE_FLG, OPTION_BYTE_NUM);
			System.Array.Copy(this.ocdId, 0, setData, INDEX_OCDID, this.ocdId.Length);

			// リトライテーブルとリトライ用ウエイトテーブル
			Array.Copy(this.paramData.IsTargetClockIndex, 0, setData, INDEX_RETCLK_INDEX, WAITTBL_CLKINDEX_COUNT);

			// One Sg2Time instance is refilled for every entry. Each entry takes 4 bytes in
			// row-major order, at INDEX_WAIT_TABLE + (i × WAIT_TABLE_PAMETER_COUNT + j) × 4.
			Sg2Time sg2 = new Sg2Time();
			for (int i = 0; i < WAIT_TABLE_COUNT; i++)
			{
				for (int j = 0; j < WAIT_TABLE_PAMETER_COUNT; ++j)
				{
					// Each wait value is converted to float before GetSg2TimeValue fills the
					// shared sg2 instance. Sg2Time.ToByteArray then turns it into the 4 bytes
					// stored for that entry.
					Sg2Time.GetSg2TimeValue((float)this.paramData.IsWaitTable[i, j], sg2);
					Array.Copy(Sg2Time.ToByteArray(sg2), 0, setData, INDEX_WAIT_TABLE + i * WAIT_TABLE_PAMETER_COUNT * 4 + j * 4, 4);
				}
			}

			/* SCモードの設定 */
			setData[SC_MODE_INDEX] = this.scMode == true ? (byte)0x1 : (byte)0x0;

			/* SC項の設定 */
			Array.Copy(this.GetScByte(), 0, setData, 15873, 32);

			// 設定ファイルのCRCを計算
			uint settingCrc = CrcCalculation.CalculateFileCrc(setData);

			// The CRC is calculated while its own four bytes are still zero, because they are only
			// filled in here, after the calculation. The value is stored low byte first. The sCrc
			// field is not updated.
			setData[INDEX_SCRC] = (byte)settingCrc;
			setData[INDEX_SCRC + 1] = (byte)(settingCrc >> 8);
			setData[INDEX_SCRC + 2] = (byte)(settingCrc >> 16);
			setData[INDEX_SCRC + 3] = (byte)(settingCrc >> 24);

			return setData;
		}

		/// <summary>
		/// 設定ファイルのヘッダ情報の結果から、
		/// 設定値を算出します。
		/// </summary>
		/// <param name="paramData">設定ファイルのデータ</param>
		/// <exception cref="System.ArgumentException">
		/// <para>解析に失敗しました</para>
		/// </exception>
		private void analyzeSettingFileInformation(byte[] paramData)
		{
			/* 設定ファイルヘッダの解析 */
			try
			{
				// Only the version and stored CRC come from the file bytes. The P number,
				// parameter version and parameter file name are taken from paramData, so the
				// file's copies at those offsets are ignored when parsing.
				this.settingFileVersion = BitConverter.ToUInt16(paramData, INDEX_SFVer);
				this.sCrc = BitConverter.ToUInt32(paramData, INDEX_SCRC);
				this.pNo = this.paramData.PNo;
				this.pVer = this.paramData.PVer;
				this.pfName = this.paramData.PfName;

				List<byte> tmpByte = new List<byte>();
				// The name ends at the first zero byte or after SFNAME_LENGTH bytes, whichever
				// comes first. A field that starts with zero gives an empty name.
				for (int i = 0; i < SFNAME_LENGTH; ++i)
				{
					if (paramData[INDEX_SFNAME + i] == 0)
					{
						break;
					}

					tmpByte.Add(paramData[INDEX_SFNAME + i]);
				}

				// アプリケーションの実行ディレクトリにある設定ファイルが
				// Shift-JISの文字コードを使っているため、こちらでもShift-JISを利用します
				System.Text.Encoding enc = System.Text.Encoding.GetEncoding("Shift_JIS");
				this.sfName = enc.GetString(tmpByte.ToArray());
			}
			catch (System.Exception e)
			{
				// The check uses exact types, so only a plain Exception or SystemException passes
				// through unchanged. Every derived exception, for example IndexOutOfRangeException
				// from a short array or ArgumentException from BitConverter, is wrapped in an
				// ArgumentException named "settingData" with the original as its inner exception.
				if (e.GetType() == typeof(System.Exception) || e.GetType() == typeof(System.SystemException))
				{
					throw;
				}
				else
				{
					throw new System.ArgumentException("Analytical failure", "settingData", e);
				}
			}
		}

		/// <summary>
		/// フロー設定値を解析します。
		/// </summary>
		/// <param name="paramData">設定ファイルのデータ</param>
		/// <exception cref="System.ArgumentException">
		/// <para>解析に失敗しました</para>
		/// </exception>
		private void analyzeFlowParameter(byte[] paramData)
		{
			try
			{
				// Casting a byte to an enum does not validate it. A value not defined in the enum
				// is stored as is and only shows up later, for example as "Unknown" in
				// GetModeString or as false in IsReadableDevice.
				this.flow = (FlowType)paramData[INDEX_FLOW];
				this.typeR = (RType)paramData[INDEX_TYPER];
				this.typeSi = (SiType)paramData[INDEX_TYPESI];
				this.typeB = (BType)paramData[INDEX_TYPEB];
				this.typeE = (EType)paramData[INDEX_TYPEE];
				this.typeSe = (SeType)paramData[INDEX_TYPESE];
				this.typeRd = (RdType)paramData[INDEX_TYPERD];
				this.TypeC = (CalvilorNewFlow.CalvilorFlowF.TypeRl78ProtocolC)paramData[INDEX_TYPE_C];
			}
			catch (System.Exception e)
			{
				if (e.GetType() == typeof(System.Exception) || e.GetType() == typeof(System.SystemException))
				{
					throw;
				}
				else
				{
					throw new System.ArgumentException("Analytical failure", "settingData", e);
				}
			}
		}

		/// <summary>
		/// 通信モードを解析します。
		/// </summary>
		/// <param name="paramData">設定ファイルのデータ</param>
		/// <exception cref="System.ArgumentException">
		/// <para>解析に失敗しました</para>
		/// </exception>
		private void analyzeCommunicationMode(byte[] paramData)
		{
			try
			{
				this.flmdp = paramData[INDEX_FLMDP];
				// The communication mode byte selects which of bps or sck GetCommunicationSpeed
				// shows. cmmNo later indexes CommunicationModeSetting in ToByteArray when the CCLK
				// flag is set.
				this.communicationMode = (CmodType)paramData[INDEX_CMOD];
				this.cmmNo = paramData[INDEX_CMMNO];
				this.customFlag = (CustomFlagType)paramData[INDEX_CFLG];
			}
			catch (System.Exception e)
			{
				if (e.GetType() == typeof(System.Exception) || e.GetType() == typeof(System.SystemException))
				{
					throw;
				}
				else
				{
					throw new System.ArgumentException("Analytical failure", "settingData", e);
				}
			}
		}

		/// <summary>
		/// シグネチャ情報を解析します。
		/// </summary>
		/// <param name="paramData">設定ファイルのデータ</param>
		/// <exception cref="System.ArgumentException">
		/// <para>解析に失敗しました</para>
		/// </exception>
		private void analyzeSignature(byte[] paramData)
		{
			try
			{
				// Only 24 signature bytes are read. The remaining six bytes of the 30-byte array
				// keep their earlier values.
				Buffer.BlockCopy(paramData, INDEX_SIGNATURE, this.signature, 0, 24);

				this.progMemorySize = BitConverter.ToUInt32(paramData, INDEX_PMEMSIZE);
				this.progStartBlock = BitConverter.ToUInt16(paramData, INDEX_PSBLOCK);
				this.progEndBlock = BitConverter.ToUInt16(paramData, INDEX_PEBLOCK);
				this.programMode = (OperationAreaType)paramData[INDEX_MOD];

				this.sigNo = paramData[INDEX_SIGNO];
				this.bType = (ShowAddressType)paramData[INDEX_BLOCKADDRESS];
				this.saveNo = paramData[INDEX_SAVENO];
				this.startBlockAddress = BitConverter.ToUInt32(paramData, INDEX_SBADD);
				this.endBlockAddress = BitConverter.ToUInt32(paramData, INDEX_EBADD);
				this.progBlock = BitConverter.ToUInt16(paramData, INDEX_PBLOCK);
				this.progMemoryBlockTableOffset = BitConverter.ToUInt16(paramData, INDEX_MEMBO);

				this.deviceFirmWareVersion1 = BitConverter.ToUInt32(paramData, INDEX_DFWV1);
				this.deviceFirmWareVersion2 = BitConverter.ToUInt32(paramData, INDEX_DFWV2);
				this.deviceFirmWareVersion3 = BitConverter.ToUInt32(paramData, INDEX_DFWV3);
				this.deviceFirmWareVersion4 = BitConverter.ToUInt32(paramData, INDEX_DFWV4);

				this.dataMemorySize = BitConverter.ToUInt32(paramData, INDEX_DMEMSIZE);
				this.dataStartBlock = BitConverter.ToUInt16(paramData, INDEX_DSBLOCK);
				this.dataEndBlock = BitConverter.ToUInt16(paramData, INDEX_DEBLOCK);
				this.dataStartAddress = BitConverter.ToUInt32(paramData, INDEX_DSADD);
				this.dataBlock = BitConverter.ToUInt16(paramData, INDEX_DBLOCK);
				// The data table offset is read before the block addresses below, because both
				// lookups add it to the block numbers.
				this.dataMemoryBlockTableOffset = BitConverter.ToUInt16(paramData, INDEX_DMEMBO);

				// A start block of 0xFFFF marks a record without data memory, and both data
				// addresses become zero. Otherwise the start address is the first block's table
				// end minus BLOCK_MEMSIZE. These lookups have no bounds check, unlike the DSBLOCK
				// setter, so an index past the table is wrapped into an ArgumentException.
				if (this.dataStartBlock == 0xFFFF)
				{
					this.startDataBlockAddress = 0u;
					this.endDataBlockAddress = 0u;
				}
				else
				{
					this.startDataBlockAddress = this.paramData.DataMemoryBlock[this.dataMemoryBlockTableOffset + this.dataStartBlock] - BLOCK_MEMSIZE;
					this.endDataBlockAddress = this.paramData.DataMemoryBlock[this.dataMemoryBlockTableOffset + this.dataEndBlock];
				}
			}
			catch (System.Exception e)
			{
				if (e.GetType() == typeof(System.Exception) || e.GetType() == typeof(System.SystemException))
				{
					throw;
				}
				else
				{
					throw new System.ArgumentException("Analytical failure", "settingData", e);
				}
			}
		}

		/// <summary>
		/// メモリブロックテーブルを解析します。
		/// </summary>
		/// <param name="paramData">設定ファイルのデータ</param>
		/// <exception cref="System.ArgumentException">
		/// <para>解析に失敗しました</para>
		/// </exception>
		private void analyzeMemoryBlockTable(byte[] paramData)
		{
			try
			{
				for (int iLoop = 0; iLoop < MEMORYBLOCK_COUNT; iLoop++)
				{
					// Both block tables are read at a 4-byte stride from their own offsets,
					// MEMORYBLOCK_COUNT entries each.
					this.progMemoryBlock[iLoop] = BitConverter.ToUInt32(paramData, INDEX_PMEMORYBLOCKTABLE_PARAMETER + (4 * iLoop));
					this.dataMemoryBlock[iLoop] = BitConverter.ToUInt32(paramData, INDEX_DMEMORYBLOCKTABLE_PARAMETER + (4 * iLoop));
				}
			}
			catch (System.Exception e)
			{
				if (e.GetType() == typeof(System.Exception) || e.GetType() == typeof(System.SystemException))
				{
					throw;
				}
				else
				{
					throw new System.ArgumentException("Analytical failure", "settingData", e);
				}
			}
		}

		/// <summary>
		/// 基本情報テーブルを解析します。
		/// </summary>
		/// <param name="paramData">設定ファイルのデータ</param>
		/// <exception cref="System.ArgumentException">
		/// <para>解析に失敗しました</para>
		/// </exception>
		private void analyzeParameterBlockTable(byte[] paramData)
		{
			try
			{
				// The 100 stored parameter values are read into parameterBlock and exposed through
				// PrmBlock. ToByteArray does not write them back; it regenerates that section
				// instead.
				for (int i = 0; i < 100; i++)
				{
					int index = INDEX_PARAMETERBLOCKTABLE_PARAMETER + (i * 4);
					this.parameterBlock[i] = BitConverter.ToUInt32(paramData, index);
				}
			}
			catch (System.Exception e)
			{
				if (e.GetType() == typeof(System.Exception) || e.GetType() == typeof(System.SystemException))
				{
					throw;
				}
				else
				{
					throw new System.ArgumentException("Analytical failure", "settingData", e);
				}
			}
		}

		/// <summary>
		/// Kテーブルを解析します。
		/// </summary>
		/// <param name="paramData">設定ファイルのデータ</param>
		/// <exception cref="System.ArgumentException">
		/// <para>解析に失敗しました</para>
		/// </exception>
		private void analyzeKTable(byte[] paramData)
		{
			try
			{
				// The stored K table is read as KTABLE_PARAMETER_COUNT raw bytes. ToByteArray
				// replaces that section with the normal or wide-voltage values from paramData.
				Buffer.BlockCopy(paramData, INDEX_KTABLE_PARAMETER, this.kTable, 0, KTABLE_PARAMETER_COUNT);
			}
			catch (System.Exception e)
			{
				if (e.GetType() == typeof(System.Exception) || e.GetType() == typeof(System.SystemException))
				{
					throw;
				}
				else
				{
					throw new System.ArgumentException("Analytical failure", "settingData", e);
				}
			}
		}

		/// <summary>
		/// HEXスロットタイプを解析します。
		/// </summary>
		/// <param name="settingData">HEXスロットタイプ</param>
		private void analyzeHexSlotType(byte[] settingData)
		{
			// The program slot is cast to the CALVILOR slot enum and the data slot to the general
			// slot enum. Both are single bytes that ToByteArray writes back unchanged.
			this.hexFileProgSlotType = (Soldevan.StickWriter.HexFileManagement.HexFileSaveSlotNoCALVILOR)settingData[INDEX_HEX1];
			this.hexFileDataSlotType = (Soldevan.StickWriter.HexFileManagement.HexFileSaveSlotNo)settingData[INDEX_HEX2];
		}

		/// <summary>
		/// The enable flags come from the parameter file's OptionByteSet, not from the setting
		/// file. Only the option values are read from the file bytes. ToByteArray writes the flags
		/// out, but they are not read back here.
		/// </summary>
		private void analyzeOptionByte(byte[] settingData)
		{
			// スロットの有効無効
			System.Array.Copy(this.paramData.OptionByteSet, 0, this.optionByteFlg, 0, OPTION_BYTE_NUM);

			byte[] work = new byte[OPTION_LENGTH];
			for (int i = 0; i < OPTION_BYTE_NUM; ++i)
			{
				// Each value occupies OPTION_LENGTH bytes starting at INDEX_OPT_BYTE_DATA +
				// OPTION_LENGTH × i. It is copied into a work buffer of that length before
				// conversion, so BitConverter needs OPTION_LENGTH to be at least 4.
				System.Array.Copy(settingData, INDEX_OPT_BYTE_DATA + OPTION_LENGTH * i, work, 0, OPTION_LENGTH);
				this.optionByteData[i] = BitConverter.ToUInt32(work, 0);
			}
		}

		/// <summary>
		/// The OCD ID is copied as OCDID_LENGTH raw bytes into the array allocated by the
		/// constructor.
		/// </summary>
		private void analyzeOcdId(byte[] settingData)
		{
			System.Array.Copy(settingData, INDEX_OCDID, this.ocdId, 0, OCDID_LENGTH);
		}

		/// <summary>
		/// 設定ファイルのヘッダ情報を基に、設定値を算出します。
		/// </summary>
		/// <param name="settingName">設定ファイル名</param>
		/// <exception cref="System.ArgumentException">
		/// <para>解析に失敗しました</para>
		/// </exception>
		private void setSettingFileInformationFromParam(string settingName)
		{
			/* 設定ファイルヘッダの解析 */
			try
			{
				// A new record takes the current format version and a zero CRC. The CRC is only
				// computed when ToByteArray builds the image.
				this.settingFileVersion = SETFile.SFVer;
				this.sCrc = 0;
				this.pNo = this.paramData.PNo;
				this.pVer = this.paramData.PVer;
				this.pfName = this.paramData.PfName;
				// The name goes through the SfName property, which stores into the same sfName
				// field ToByteArray encodes.
				this.SfName = settingName;
			}
			catch (System.Exception e)
			{
				if (e.GetType() == typeof(System.Exception) || e.GetType() == typeof(System.SystemException))
				{
					throw;
				}
				else
				{
					throw new System.ArgumentException("Analytical failure", "settingData", e);
				}
			}
		}

		/// <summary>
		/// パラメータファイルのフロー設定値から設定値を算出します。
		/// </summary>
		/// <exception cref="System.ArgumentException">
		/// <para>解析に失敗しました</para>
		/// </exception>
		private void setFlowParameterFromParam()
		{
			try
			{
				// The seven flow fields take the parameter file's defaults. TypeC is not set on
				// this path.
				this.flow = this.paramData.Flow;
				this.typeR = this.paramData.TypeR;
				this.typeSi = this.paramData.TypeSi;
				this.typeB = this.paramData.TypeB;
				this.typeE = this.paramData.TypeE;
				this.typeSe = this.paramData.TypeSe;
				this.typeRd = this.paramData.TypeRd;
			}
			catch (System.Exception e)
			{
				if (e.GetType() == typeof(System.Exception) || e.GetType() == typeof(System.SystemException))
				{
					throw;
				}
				else
				{
					throw new System.ArgumentException("Analytical failure", "settingData", e);
				}
			}
		}

		/// <summary>
		/// パラメータファイルのグローバルパラメータから設定値を算出します。
		/// </summary>
		/// <exception cref="System.ArgumentException">
		/// <para>解析に失敗しました</para>
		/// </exception>
		private void setGrobalParameterFromParam()
		{
			try
			{
				// The first entry of the parameter file's multiplier list is used. It keeps the
				// nibble encoding that ToByteArray decodes.
				this.multi = this.paramData.Multi[0];
				this.vdd = this.paramData.VddDef;

				// ClkMod takes VddMax only when the target supplies Vdd; in every other mode it is 0.
				if (this.vdd == VolTageType.OutputTarget)
				{
					// ClkMod takes the VddMax byte from the parameter file in this branch.
					this.clkMod = this.paramData.VddMax;
				}
				else
				{
					this.clkMod = 0x00;
				}

				this.cmdOpt = this.paramData.Codef;
				this.securityFlag = this.paramData.SfDef;
				// A new reserved area of RS_PARAMETER_COUNT zero bytes is created, so ToByteArray
				// can write its first three bytes.
				this.rs = new byte[RS_PARAMETER_COUNT];
				this.count = 0x00;
				// The retry count is zero, so IsLog returns false for new records whatever sa
				// holds.
				this.sa = StandAloneModeType.EPV;

				this.bootBlockCluster = 0x00;
				this.bcType = ShowAddressType.Block;

				this.vddMin = this.paramData.VddMin;
				this.clkx1 = this.paramData.Clkx1Def;
				this.sck = this.paramData.SckDef;
				this.bps = this.paramData.BpsDef;

				this.resetTime = 0x0;
				this.resetTimeT = 0x0;
				this.resetDelayTime = 0x0;
				this.resetDelayTimeT = 0x0;

				this.fsStart = 0;
				// The flash shield end is one below the block count of the first signature entry,
				// among the first 32, that has a nonzero PBLOCK. For example, PBLOCK 64 gives
				// fsEnd 63. setSignatureFromParam repeats the same search, so both pick the same
				// entry.
				int sigNumber = 0;
				for (; sigNumber < 32; ++sigNumber)
				{
					if (paramData.SignatureSetting[sigNumber].PBLOCK > 0)
					{
						break;
					}
				}
				this.fsEnd = (ushort)(this.paramData.SignatureSetting[sigNumber].PBLOCK - 1);
			}
			catch (System.Exception e)
			{
				if (e.GetType() == typeof(System.Exception) || e.GetType() == typeof(System.SystemException))
				{
					throw;
				}
				else
				{
					throw new System.ArgumentException("Analytical failure", "settingData", e);
				}
			}
		}

		/// <summary>
		/// パラメータファイルの通信モードから設定値を算出します。
		/// </summary>
		/// <exception cref="System.ArgumentException">
		/// <para>解析に失敗しました</para>
		/// </exception>
		private void setCommunicationModeFromParam()
		{
			try
			{
				// 設定から取ってこれない値がある通信方式の場合は初期値を入れる
				this.flmdp = this.paramData.CommunicationModeSetting[0].FLMD;
				this.communicationMode = (CmodType)this.paramData.CommunicationModeSetting[0].CMOD;
				this.cmmNo = 0x00;
				this.customFlag = this.paramData.CommunicationModeSetting[0].CFLG;
			}
			catch (System.Exception e)
			{
				if (e.GetType() == typeof(System.Exception) || e.GetType() == typeof(System.SystemException))
				{
					throw;
				}
				else
				{
					throw new System.ArgumentException("Analytical failure", "settingData", e);
				}
			}
		}

		/// <summary>
		/// パラメータファイルのシグネチャ情報から設定値を算出します。
		///
		/// パラメータファイルのシグネチャブロックは有効なブロックを自動的に検索
		/// セットしています。
		/// </summary>
		/// <exception cref="System.ArgumentException">
		/// <para>解析に失敗しました</para>
		/// </exception>
		private void setSignatureFromParam()
		{
			try
			{
				/* シグネチャブロック */
				int sigNumber = 0;
				for (; sigNumber < 32; ++sigNumber)
				{
					if (paramData.SignatureSetting[sigNumber].PBLOCK > 0)
					{
						break;
					}
				}
				Array.Copy(this.paramData.SignatureSetting[sigNumber].SIG, this.signature, 24);

				this.progMemorySize = this.paramData.SignatureSetting[sigNumber].PMEMSIZE;
				this.progStartBlock = 0x00;
				// The default program range covers the whole chip, from block 0 to PBLOCK − 1. For
				// example, PBLOCK 64 gives end block 63. The end address is the program table
				// entry at that block number.
				this.progEndBlock = (ushort)(this.paramData.SignatureSetting[sigNumber].PBLOCK - 1);

				this.programMode = OperationAreaType.Chip;
				// sigNo and saveNo both take the selected entry index.
				this.sigNo = (byte)sigNumber;
				this.bType = ShowAddressType.Block;
				this.saveNo = (byte)sigNumber;

				this.startBlockAddress = 0x00;
				this.endBlockAddress = this.paramData.ProgMemoryBlock[this.progEndBlock];
				this.progBlock = this.paramData.SignatureSetting[sigNumber].PBLOCK;
				// PMEMBO is stored as the program table offset, to be serialized later. The
				// program end address above is looked up without it.
				this.progMemoryBlockTableOffset = this.paramData.SignatureSetting[sigNumber].PMEMBO;

				this.deviceFirmWareVersion1 = this.paramData.SignatureSetting[sigNumber].DFWV1;
				this.deviceFirmWareVersion2 = this.paramData.SignatureSetting[sigNumber].DFWV2;
				this.deviceFirmWareVersion3 = this.paramData.SignatureSetting[sigNumber].DFWV3;
				this.deviceFirmWareVersion4 = this.paramData.SignatureSetting[sigNumber].DFWV4;

				this.dataMemorySize = this.paramData.SignatureSetting[sigNumber].DMEMSIZE;
				// A zero data size zeroes every data field. GetAddressList then leaves out the
				// data pair, and DSBADD and DEBADD read as zero.
				if (this.dataMemorySize != 0)
				{
					this.dataStartBlock = 0x00;
					// The data range runs from block 0 to DBLOCK − 1. Both address lookups add
					// DMEMBO to the block number when indexing the parameter file's data table.
					this.dataEndBlock = (ushort)(this.paramData.SignatureSetting[sigNumber].DBLOCK - 1);
					this.dataMemoryBlockTableOffset = this.paramData.SignatureSetting[sigNumber].DMEMBO;
					// The data start address is counted back from the end of the last data block
					// (from DMEMBO) by the memory size. For example, an end of 0x0F1FFF with size
					// 0x1000 gives 0x0F1000.
					this.dataStartAddress = this.paramData.DataMemoryBlock[this.dataMemoryBlockTableOffset + this.dataEndBlock] - (uint)this.dataMemorySize + 1;
					this.dataBlock = this.paramData.SignatureSetting[sigNumber].DBLOCK;

					// The first data block's start address is its table end minus BLOCK_MEMSIZE,
					// and the end address is the last block's table value, matching the DSBLOCK
					// and DEBLOCK setters. These are assigned to the fields directly, so the
					// setters' bounds checks are not applied.
					this.startDataBlockAddress = this.paramData.DataMemoryBlock[this.dataMemoryBlockTableOffset + this.dataStartBlock] - BLOCK_MEMSIZE;
					this.endDataBlockAddress = this.paramData.DataMemoryBlock[this.dataMemoryBlockTableOffset + this.dataEndBlock];
				}
				else
				{
					this.dataStartBlock = 0x00;
					this.dataEndBlock = 0x00;
					this.dataStartAddress = 0x00;
					this.dataBlock = 0x00;
					this.dataMemoryBlockTableOffset = 0x00;

					this.startDataBlockAddress = 0x00;
					this.endDataBlockAddress = 0x00;
				}
			}
			catch (System.Exception e)
			{
				if (e.GetType() == typeof(System.Exception) || e.GetType() == typeof(System.SystemException))
				{
					throw;
				}
				else
				{
					throw new System.ArgumentException("Analytical failure", "settingData", e);
				}
			}
		}

		/// <summary>
		/// パラメータファイルのメモリブロックテーブルから設定値を算出します。
		/// </summary>
		/// <exception cref="System.ArgumentException">
		/// <para>解析に失敗しました</para>
		/// </exception>
		private void setMemoryBlockTableFromParam()
		{
			try
			{
				// Both block tables are copied from the parameter file entry by entry,
				// MEMORYBLOCK_COUNT each. ToByteArray later writes these copies.
				for (int iLoop = 0; iLoop < MEMORYBLOCK_COUNT; iLoop++)
				{
					this.progMemoryBlock[iLoop] = this.paramData.ProgMemoryBlock[iLoop];
					this.dataMemoryBlock[iLoop] = this.paramData.DataMemoryBlock[iLoop];
				}
			}
			catch (System.Exception e)
			{
				if (e.GetType() == typeof(System.Exception) || e.GetType() == typeof(System.SystemException))
				{
					throw;
				}
				else
				{
					throw new System.ArgumentException("Analytical failure", "settingData", e);
				}
			}
		}

		/// <summary>
		/// パラメータファイルから設定値を算出します。
		/// </summary>
		/// <exception cref="System.ArgumentException">
		/// <para>解析に失敗しました</para>
		/// </exception>
		private void setParameterBlockTableFromParam()
		{
			try
			{
				// This depends on sigNo, which setSignatureFromParam must set first. A PRMB of 1
				// selects row 0, and a PRMB of 0 would give row −1, whose index error is wrapped.
				int paramBlockNo = this.paramData.SignatureSetting[this.sigNo].PRMB - 1;
				for (int iLoop = 0; iLoop < 100; iLoop++)
				{
					this.parameterBlock[iLoop] = this.paramData.PrmBlock[paramBlockNo, iLoop];
				}
			}
			catch (System.Exception e)
			{
				if (e.GetType() == typeof(System.Exception) || e.GetType() == typeof(System.SystemException))
				{
					throw;
				}
				else
				{
					throw new System.ArgumentException("Analytical failure", "settingData", e);
				}
			}
		}

		/// <summary>
		/// パラメータファイルから設定値を算出します。
		/// </summary>
		/// <exception cref="System.ArgumentException">
		/// <para>解析に失敗しました</para>
		/// </exception>
		private void setKTableFromParam()
		{
			try
			{
				// New records always start with the normal-voltage K values. ToByteArray still
				// chooses between normal and wide values by the command option.
				for (int iLoop = 0; iLoop < KTABLE_PARAMETER_COUNT; iLoop++)
				{
					this.kTable[iLoop] = this.paramData.KValueNormal[iLoop];
				}
			}
			catch (System.Exception e)
			{
				if (e.GetType() == typeof(System.Exception) || e.GetType() == typeof(System.SystemException))
				{
					throw;
				}
				else
				{
					throw new System.ArgumentException("Analytical failure", "settingData", e);
				}
			}
		}

		/// <summary>
		/// HEXスロットタイプを解析します。
		/// </summary>
		private void setAnalyzeHexSlotType()
		{
			// Only the program slot is set, to Slot1. The data slot keeps the value it had before.
			this.hexFileProgSlotType = Soldevan.StickWriter.HexFileManagement.HexFileSaveSlotNoCALVILOR.Slot1;
		}

		/// <summary>
		/// オプションバイト情報を設定します。
		/// </summary>
		private void setOptionByte()
		{
			// スロットの有効無効
			for (int i = 0; i < OPTION_BYTE_NUM; ++i)
			{
				// Both the default option values and their enable flags come from the parameter
				// file, OPTION_BYTE_NUM entries each.
				this.optionByteData[i] = this.paramData.OptionByteDef[i];
				this.optionByteFlg[i] = this.paramData.OptionByteSet[i];
			}
		}

		private void setOcdId()
		{
			// Every OCD ID byte is filled with 0xFF. The value is fixed and does not come from the
			// parameter file.
			for (int i = 0; i < OCDID_LENGTH; ++i)
			{
				// この値はいまのところ固定
				this.ocdId[i] = 0xFF;
			}
		}

		/// <summary>
		/// グローバルパラメータを解析します。
		/// </summary>
		/// <param name="paramData">設定ファイルのデータ</param>
		/// <exception cref="System.ArgumentException">
		/// <para>解析に失敗しました</para>
		/// </exception>
		private void analyzeGrobalParameter(byte[] paramData)
		{
			try
			{
				// The multiplier byte is kept raw. ToByteArray splits it into an integer nibble
				// and a tenths nibble.
				this.multi = paramData[INDEX_MULTI];
				// Unlike the parameter-file path, ClkMod is read as stored, whatever the Vdd
				// setting.
				this.clkMod = paramData[INDEX_CLKMOD];
				this.vdd = (VolTageType)paramData[INDEX_VDD];
				this.cmdOpt = (CommandOptionsType)paramData[INDEX_CO];
				this.securityFlag = (SecurityFlagSettingCalvilorNewFlow)paramData[INDEX_SF];
				this.rs = new byte[RS_PARAMETER_COUNT];
				// The reserved area is reallocated at RS_PARAMETER_COUNT bytes before copying, so
				// an earlier array is never written into.
				Buffer.BlockCopy(paramData, INDEX_RS, this.rs, 0, RS_PARAMETER_COUNT);

				this.count = paramData[INDEX_COUNT];
				this.sa = (StandAloneModeType)paramData[INDEX_SA];

				this.bootBlockCluster = paramData[INDEX_BC];
				this.bcType = (ShowAddressType)paramData[INDEX_SHOW_ADDRESS];

				this.vddMin = paramData[INDEX_VDDMIN];
				this.clkx1 = BitConverter.ToUInt32(paramData, INDEX_CLKX1);
				this.sck = BitConverter.ToUInt32(paramData, INDEX_SCK);
				this.bps = BitConverter.ToUInt32(paramData, INDEX_BPS);

				this.resetTime = BitConverter.ToUInt32(paramData, INDEX_RTIME);
				this.resetTimeT = BitConverter.ToUInt32(paramData, INDEX_RTIMET);
				this.resetDelayTime = BitConverter.ToUInt32(paramData, INDEX_RDTIME);
				this.resetDelayTimeT = BitConverter.ToUInt32(paramData, INDEX_RDTIMET);

				this.fsStart = BitConverter.ToUInt16(paramData, INDEX_FSSTART);
				// The shield window start and end block numbers are read as two 16-bit values.
				this.fsEnd = BitConverter.ToUInt16(paramData, INDEX_FSEND);
			}
			catch (System.Exception e)
			{
				if (e.GetType() == typeof(System.Exception) || e.GetType() == typeof(System.SystemException))
				{
					throw;
				}
				else
				{
					throw new System.ArgumentException("Analytical failure", "settingData", e);
				}
			}
		}

		private void analyzeGrobalParameter2(byte[] settingData)
		{
			try
			{
				// Flag2 bits are active low. A feature counts as enabled when its bit is clear,
				// which mirrors how ToByteArray clears the bits.
				this.SecurityIDAuthenticationEnable = ((settingData[SECURITY_FLAG2_ADDRESS] & ID_AUTHENTICATION_ENABLE) != ID_AUTHENTICATION_ENABLE);
				this.ConnectionProhibitedEnable = ((settingData[SECURITY_FLAG2_ADDRESS] & CONNECTION_PROHIBITED_ENABLE) != CONNECTION_PROHIBITED_ENABLE);

				// The configuration bits are active high, so each feature is enabled only when its
				// bit is set.
				this.FlashShieldWindowEnable = ((settingData[SECURITY_CONFIG_ADDRESS] & ACCESS_WINDOW_ENABLE) == ACCESS_WINDOW_ENABLE);
				this.FlashReadProtectionEnable = ((settingData[SECURITY_CONFIG_ADDRESS] & FLASH_READ_PROTECTION_ENABLE) == FLASH_READ_PROTECTION_ENABLE);
				this.ExtraOptionEnable = ((settingData[SECURITY_CONFIG_ADDRESS] & EXTRA_OPTION_ENABLE) == EXTRA_OPTION_ENABLE);

				this.FlashShieldWindowStartBlock = BitConverter.ToUInt16(settingData, SWS_ADDRESS);
				// Bit 15 clear means rewriting is prohibited. Only the low 9 bits are kept as the
				// block number, and bits 9 to 14 are dropped. For example, 0x7E05 gives prohibited
				// = true and block 5.
				this.FlashShieldWindowRewriteProhibited = (this.FlashShieldWindowStartBlock >> 15 == 1 ? false : true);
				this.FlashShieldWindowStartBlock = (ushort)(this.FlashShieldWindowStartBlock & 0x1FF);

				this.FlashShieldWindowEndBlock = BitConverter.ToUInt16(settingData, SWE_ADDRESS);
				// For the end word the sense is reversed: a set bit 15 turns outside-range disable
				// on. For example, 0xFE3F gives true and block 63.
				this.FlashShiedlWindowOutsideRangeDisable = (this.FlashShieldWindowEndBlock >> 15 == 1 ? true : false);
				this.FlashShieldWindowEndBlock = (ushort)(this.FlashShieldWindowEndBlock & 0x1FF);

				// The read-protection start word has no flag, so only its block number is kept.
				// ToByteArray always writes bit 15 set for it.
				this.FlashReadProtectionStartBlock = (ushort)(BitConverter.ToUInt16(settingData, RDS_ADDRESS) & 0x1FF);

				this.FlashReadProtectionEndBlock = BitConverter.ToUInt16(settingData, RDE_ADDRESS);
				// Like the shield start word, a clear bit 15 means rewriting is prohibited. For
				// example, 0x7E3F gives true with end block 63.
				this.FlashReadProtectionRewriteProhibited = (this.FlashReadProtectionEndBlock >> 15 == 1 ? false : true);
				this.FlashReadProtectionEndBlock = (ushort)(this.FlashReadProtectionEndBlock & 0x1FF);

				// The ID code and option bytes are copied into whatever arrays the properties
				// currently hold, overwriting them in place, 10 and 13 bytes respectively.
				Buffer.BlockCopy(settingData, ID_AUTHENTICATION_CODE_ADDRESS, this.SecurityIDAuthenticationValue, 0, ID_AUTHENTICATION_CODE_LENGTH);
				Buffer.BlockCopy(settingData, EXTRA_OPTION_ADDRESS, this.ExtraOptionValue, 0, EXTRA_OPTION_VALUE_LENGTH);
				// Any rewrite byte other than 0xFF reads as true, so 0xEF, the value ToByteArray
				// writes for true, round-trips correctly.
				this.ExtraOptionRewriteProhibited = (settingData[EXTRA_OPTION_ADDRESS + 13] == EXTRA_OPTION_REWRITE_PROHIBITED ? false : true);
			}
			catch (System.Exception e)
			{
				if (e.GetType() == typeof(System.Exception) || e.GetType() == typeof(System.SystemException))
				{
					throw;
				}
				else
				{
					throw new System.ArgumentException("Analytical failure", "settingData", e);
				}
			}
		}

		private void setGrobalParameter2FromParam()
		{
			// New records start with every security feature off. Both windows span the whole
			// default program range from progStartBlock to progEndBlock, so setSignatureFromParam
			// must run first.
			this.FlashShieldWindowEnable = false;
			this.FlashShieldWindowStartBlock = this.progStartBlock;
			this.FlashShieldWindowEndBlock = this.progEndBlock;
			this.FlashShiedlWindowOutsideRangeDisable = true;
			// This overrides the property initializer's true, so a new record has no shield
			// rewrite prohibition. ToByteArray then sets bit 15 in the shield start word.
			this.FlashShieldWindowRewriteProhibited = false;

			this.FlashReadProtectionEnable = false;
			this.FlashReadProtectionStartBlock = this.progStartBlock;
			this.FlashReadProtectionEndBlock = this.progEndBlock;
			this.FlashReadProtectionRewriteProhibited = false;

			this.SecurityIDAuthenticationEnable = false;
			this.ConnectionProhibitedEnable = false;
			this.ExtraOptionEnable = false;
			// With false, ToByteArray writes 0xFF to the rewrite byte, and the 13 option bytes
			// keep the 0xFF default from the property initializer.
			this.ExtraOptionRewriteProhibited = false;
		}
	}
}
