/*
 * Models a binary setting file for a programming flow in memory. The abstract class fixes byte
 * offsets and sizes inside a 0x4000-byte buffer, keeps each value in a protected field, and
 * exposes the fields through virtual properties that derived classes can override. The offsets
 * fall in ascending regions: header and names below 0x50, flow bytes from 0x50, global settings
 * from 0x60, communication bytes from 0x90, signature and memory data from 0xA0, then the block,
 * parameter, K, option byte and wait tables. The SignatureNewFlow struct carries target
 * information and compares by value over every one of its thirteen members. The two converter
 * classes only pass an enum type on to LocalizedEnumConverterBase.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Soldevan.StickWriter.Setup;
using Soldevan.StickWriter.HexFileManagement;
using Soldevan.StickWriter.ComponentModel;

namespace Soldevan.StickWriter.Setup
{
    /// <summary>
    /// 対応フローファイル基底クラス
    /// </summary>
    internal abstract class SETFileCalvilorNewFlow : SETFile
    {
        #region SETファイル　バイナリフォーマット用定数

        //セッティングファイル

        /// <summary>
        /// バイナリフォーマット用　設定ファイルバッファサイズ
        /// </summary>
        protected const int SETTINGFILE_BINARY_SIZE = 0x4000;

        #region ヘッダ定数

        /// <summary>
        /// バイナリフォーマット用　シグネチャパラメーター　パラメーター数
        /// </summary>
        protected const int SIGNATURE_PARAMETER_COUNT = 32;

        /// <summary>
        /// バイナリフォーマット用　シグネチャパラメーター　シグネチャサイズ
        /// </summary>
        protected const int SIGNATURE_PARAMETER_SIG_MAXSIZE = 30;

        /// <summary>
        /// バイナリフォーマット用　シグネチャパラメーター　シグネチャサイズ
        /// </summary>
        protected const int SIGNATURE_PARAMETER_SIG_SIZE = SIGNATURE_PARAMETER_SIG_MAXSIZE - 6;

        /// <summary>
        /// バイナリフォーマット用　パラメーターブロックテーブルパラメーター　パラメーター数
        /// </summary>
        protected const int PARAMETERBLOCKTABLE_PARAMETER_COUNT = 100;

        /// <summary>
        /// バイナリフォーマット用　パラメーターブロックテーブルパラメーター　パラメーターサイズ
        /// </summary>
        /// <remarks>
        /// <para>sizeof(DWORD)*PARAMETERBLOCKTABLE_PARAMETER_COUNT</para>
        /// </remarks>
        protected const int PARAMETERBLOCKTABLE_SIZE = 400;

        /// <summary>
        /// バイナリフォーマット用　パラメーターブロック開始位置
        /// </summary>
        protected const int PARAMETERBLOCK_BASE = 0x1B80;
        #endregion

        #endregion

        #region インデックス, 定数 定義（※ここから）

        #region 全共通定数

        /// <summary>
        /// RetCLK Indexオフセット
        /// </summary>
        protected static readonly int INDEX_RETCLK_INDEX = 9104;

        /// <summary>
        /// Wait_Table オフセット
        /// </summary>
        protected static readonly int INDEX_WAIT_TABLE = 9120;
        
        /// <summary>
        /// Wait_Table Clk_index カウント
        /// </summary>
        protected static readonly int WAITTBL_CLKINDEX_COUNT = 8;

        /// <summary>
        /// Wait_Table カウント
        /// </summary>
        protected static readonly int WAIT_TABLE_COUNT = 0x10;

        /// <summary>
        /// Wait_Table Parameter カウント
        /// </summary>
        protected static readonly int WAIT_TABLE_PAMETER_COUNT = 4;
        
        /// <summary>
        /// GlobalParameter2 Indexオフセット
        /// </summary>
        protected static readonly int INDEX_GLOBAL_PARAMETER2_INDEX = 9376;

        /// <summary>
        /// バージョン の先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_SFVer = 0x0;

        /// <summary>
        /// バージョン の先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_SCRC = 0x2;

        /// <summary>
        /// バージョン の先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_PNO = 0x6;

        /// <summary>
        /// バージョン の先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_PVER = 0xA;

        /// <summary>
        /// バージョン の先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_PFNAME = 0x10;

        /// <summary>
        /// 設定ファイル名 の先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_SFNAME = 0x30;

        /// <summary>
        /// SettingFile名の最大文字数＋Null文字"\0"のオフセット
        /// </summary>
        protected static readonly int SFNAME_LENGTH = 32;

        /// <summary>
        /// プロジェクト名の文字数＋Null文字"\0"のオフセット
        /// </summary>
        protected static readonly int PFNAME_LENGTH = 32;

        #region フロー定義の先頭からのオフセット

        /// <summary>
        /// フロー定義の先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_FLOW_BASE = 0x50;

        /// <summary>
        /// フロー定義の先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_FLOW = INDEX_FLOW_BASE;

        /// <summary>
        /// フロー定義の先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_TYPER = INDEX_FLOW_BASE + 1;

        /// <summary>
        /// フロー定義の先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_TYPESI = INDEX_FLOW_BASE + 2;

        /// <summary>
        /// フロー定義の先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_TYPEB = INDEX_FLOW_BASE + 3;

        /// <summary>
        /// フロー定義の先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_TYPEE = INDEX_FLOW_BASE + 4;

        /// <summary>
        /// フロー定義の先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected readonly int INDEX_TYPESE = INDEX_FLOW_BASE + 5;

        /// <summary>
        /// フロー定義の先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_TYPERD = INDEX_FLOW_BASE + 6;

        /// <summary>
        /// フロー定義の先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_TYPE_C = INDEX_FLOW_BASE + 7;

        #endregion

        #region 共通設定の先頭からのオフセット

        /// <summary>
        /// 共通設定の先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_GLOBAL_BASE = 0x60;

        //4byte : 0,4,8,12,16
        //2byte : 20,22,24,26,28,30
        //1byte : 32-40, 45,49
        //-----

        /// <summary>
        /// 共通設定の先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_MULTI = INDEX_GLOBAL_BASE;

        /// <summary>
        /// 共通設定の先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_VDD = INDEX_GLOBAL_BASE + 1;

        /// <summary>
        /// 共通設定の先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_CLKMOD = INDEX_GLOBAL_BASE + 2;

        /// <summary>
        /// 共通設定の先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_CO = INDEX_GLOBAL_BASE + 3;

        /// <summary>
        /// 共通設定の先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_SF = INDEX_GLOBAL_BASE + 4;

        /// <summary>
        /// 共通設定の先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_RS = INDEX_GLOBAL_BASE + 5;

        /// <summary>
        /// RS_PARAMETER_COUNTの先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int RS_PARAMETER_COUNT = 3;

        /// <summary>
        /// COUNTの先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_COUNT = INDEX_GLOBAL_BASE + 8;

        /// <summary>
        /// SAの先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_SA = INDEX_GLOBAL_BASE + 9;

        /// <summary>
        /// SAの先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_BC = INDEX_GLOBAL_BASE + 10;

        /// <summary>
        /// SAの先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_SHOW_ADDRESS = INDEX_GLOBAL_BASE + 11;

        /// <summary>
        /// SAの先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_VDDMIN = INDEX_GLOBAL_BASE + 12;

        /// <summary>
        /// Clkの先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected readonly int INDEX_CLKX1 = INDEX_GLOBAL_BASE + 16;

        /// <summary>
        /// SAの先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_SCK = INDEX_GLOBAL_BASE + 20;

        /// <summary>
        /// SAの先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_BPS = INDEX_GLOBAL_BASE + 24;

        /// <summary>
        /// INDEX_RTIMEの先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_RTIME = INDEX_GLOBAL_BASE + 28;

        /// <summary>
        /// INDEX_RTIMETの先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_RTIMET = INDEX_GLOBAL_BASE + 32;

        /// <summary>
        /// INDEX_RTIMETの先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_RDTIME = INDEX_GLOBAL_BASE + 36;

        /// <summary>
        /// INDEX_RDTIMETの先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_RDTIMET = INDEX_GLOBAL_BASE + 40;

        /// <summary>
        /// INDEX_FSSTARTの先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_FSSTART = INDEX_GLOBAL_BASE + 44;

        /// <summary>
        /// INDEX_FSENDの先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_FSEND = INDEX_GLOBAL_BASE + 46;

        #endregion

        #region 通信に関する設定

        /// <summary>
        /// 通信に関する設定 の先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_COMMUNICATIONMODE_BASE = 0x90;

        
        /// <summary>
        /// INDEX_FLMDPの先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_FLMDP = INDEX_COMMUNICATIONMODE_BASE;

        /// <summary>
        /// INDEX_CMODの先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_CMOD = INDEX_COMMUNICATIONMODE_BASE + 1;

        /// <summary>
        /// INDEX_CMMNOの先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_CMMNO = INDEX_COMMUNICATIONMODE_BASE + 2;

        /// <summary>
        /// INDEX_CFLGの先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_CFLG = INDEX_COMMUNICATIONMODE_BASE + 3;

        #endregion

        #region プログラムメモリに関する設定

        /// <summary>
        /// プログラムメモリに関する設定 の先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_SIGNATURE_BASE = 0xA0;

        /// <summary>
        /// SIGの先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_SIGNATURE = INDEX_SIGNATURE_BASE;

        /// <summary>
        /// INDEX_PSBLOCKの先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_PMEMSIZE = INDEX_SIGNATURE_BASE + 32;

        /// <summary>
        /// 共通設定の先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_PSBLOCK = INDEX_SIGNATURE_BASE + 36;

        /// <summary>
        /// 共通設定の先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_PEBLOCK = INDEX_SIGNATURE_BASE + 38;

        /// <summary>
        /// 共通設定の先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_MOD = INDEX_SIGNATURE_BASE + 40;

        /// <summary>
        /// INDEX_SIGNATURE_BASEの先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_SIGNO = INDEX_SIGNATURE_BASE + 41;

        /// <summary>
        /// INDEX_SIGNO2 INDEX_BTYPEの先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_BLOCKADDRESS = INDEX_SIGNATURE_BASE + 42;

        /// <summary>
        /// INDEX_SAVENOの先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_SAVENO = INDEX_SIGNATURE_BASE + 43;

        /// <summary>
        /// INDEX_SIGNATURE_BASEの先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_SBADD = INDEX_SIGNATURE_BASE + 48;

        /// <summary>
        /// INDEX_SIGNATURE_BASEの先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_EBADD = INDEX_SIGNATURE_BASE + 52;

        /// <summary>
        /// INDEX_SIGNATURE_BASEの先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_PBLOCK = INDEX_SIGNATURE_BASE + 56;

        /// <summary>
        /// INDEX_SIGNATURE_BASEの先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_MEMBO = INDEX_SIGNATURE_BASE + 58;

        /// <summary>
        /// INDEX_SIGNATURE_BASEの先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_DFWV1 = INDEX_SIGNATURE_BASE + 64;

        /// <summary>
        /// INDEX_SIGNATURE_BASEの先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_DFWV2 = INDEX_SIGNATURE_BASE + 68;

        /// <summary>
        /// INDEX_SIGNATURE_BASEの先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_DFWV3 = INDEX_SIGNATURE_BASE + 72;

        /// <summary>
        /// INDEX_SIGNATURE_BASEの先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_DFWV4 = INDEX_SIGNATURE_BASE + 76;

        /// <summary>
        /// INDEX_SIGNATURE_BASEの先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_DMEMSIZE = INDEX_SIGNATURE_BASE + 80;

        /// <summary>
        /// INDEX_SIGNATURE_BASEの先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_DSBLOCK = INDEX_SIGNATURE_BASE + 84;

        /// <summary>
        /// INDEX_SIGNATURE_BASEの先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_DEBLOCK = INDEX_SIGNATURE_BASE + 86;

        /// <summary>
        /// INDEX_SIGNATURE_BASEの先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_DSADD = INDEX_SIGNATURE_BASE + 88;

        /// <summary>
        /// INDEX_SIGNATURE_BASEの先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_DBLOCK = INDEX_SIGNATURE_BASE + 92;

        /// <summary>
        /// INDEX_SIGNATURE_BASEの先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_DMEMBO = INDEX_SIGNATURE_BASE + 94;

        /// <summary>
        /// INDEX_PMEMORYBLOCKTABLE_PARAMETERの先頭からのオフセット（16進数）
        /// </summary>
        /// <remarks>
        /// <para>0x120 + sizeof(DWORD) * PMSi</para>
        /// </remarks>
        protected static readonly int INDEX_PMEMORYBLOCKTABLE_PARAMETER = 0x120;

        /// <summary>
        /// MEMORYBLOCK_COUNTの最大カウント
        /// </summary>
        protected static readonly int MEMORYBLOCK_COUNT = 1024;
        #endregion

        #region OptionByte/KTableに関する設定

        /// <summary>
        /// OptionByteに関する設定 の先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_PARAMETERBLOCKTABLE_PARAMETER = 0x1120;

        /// <summary>
        /// INDEX_KTABLE_PARAMETERの先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_KTABLE_PARAMETER = 0x12B0;

        /// <summary>
        /// INDEX_KTABLE_PARAMETER_COUNTのオフセット（16進数）
        /// </summary>
        protected static readonly int KTABLE_PARAMETER_COUNT = 0x82;

        /// <summary>
        /// Hexファイルに関する設定 の先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_HEX1 = 0x1340;

        /// <summary>
        /// Hexファイルに関する設定 の先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_HEX2 = INDEX_HEX1 + 1;

        /// <summary>
        /// Option Byteに関する設定 の先頭からのオフセット（16進数で表記する）
        /// </summary>
        protected static readonly int INDEX_OPT_BYTE_DATA = 0x1350;

        /// <summary>
        /// Option Byte 有効／無効 フラグ エリア
        /// </summary>
        protected static readonly int INDEX_OPT_BYTE_FLG = INDEX_OPT_BYTE_DATA + (4 * 9);

        /// <summary>
        /// OCD ID エリア
        /// </summary>
        protected static readonly int INDEX_OCDID = INDEX_OPT_BYTE_FLG + 12;
        #endregion

        #region データメモリに関する設定
        /// <summary>
        /// INDEX_SIGNATURE_BASEの先頭からのオフセット（16進数）
        /// </summary>
        protected static readonly int INDEX_DMEMORYBLOCKTABLE_PARAMETER = INDEX_OCDID + 16;

        /// <summary>
        /// OCD IDの最大文字数
        /// </summary>
        protected static readonly int OCDID_LENGTH = 12;

        #endregion

        /// <summary>
        /// ファイル名
        /// </summary>
        public static readonly int ID_LENGTH = 12;
        #endregion

        #region 新セッティングファイルの操作に使用する文字・数

        /// <summary>
        /// ファイル名
        /// </summary>
        protected static readonly string EOF_OR_NULL = "\0";

        /// <summary>
        /// Optionの文字列
        /// </summary>
        protected static readonly int OPTION_MAX_LENGTH = 36;

        /// <summary>
        /// Optionバイト数
        /// </summary>
        protected static readonly int OPTION_BYTE_NUM = 36 / 4;

        /// <summary>
        /// Option１つあたりの文字数
        /// </summary>
        protected static readonly int OPTION_LENGTH = 4;
        #endregion

        #endregion

        #region メンバ変数（※ここから）

        /// <summary>
        /// セキュリティフラグ
        /// </summary>
        protected SecurityFlagSettingCalvilorNewFlow securityFlag;

        /// <summary>
        /// 設定ファイルバージョン
        /// </summary>
        protected ushort settingFileVersion;

        /// <summary>
        /// チェックサム
        /// </summary>
        protected UInt32 sCrc;

        /// <summary>
        /// プロジェクトNo.
        /// </summary>
        protected UInt32 pNo;

        /// <summary>
        /// プロジェクトバージョン
        /// </summary>
        protected UInt16 pVer;

        /// <summary>
        /// プロジェクト名
        /// </summary>
        protected string pfName;

        /// <summary>
        /// 設定ファイル名
        /// </summary>
        protected string sfName;

        /// <summary>
        /// フロータイプ
        /// </summary>
        protected FlowType flow;

        /// <summary>
        /// 実行状態R
        /// </summary>
        protected RType typeR;

        /// <summary>
        /// 実行状態Si
        /// </summary>
        protected SiType typeSi;

        /// <summary>
        /// 実行状態B
        /// </summary>
        protected BType typeB;

        /// <summary>
        /// 実行状態E
        /// </summary>
        protected EType typeE;

        /// <summary>
        /// 実行状態Se
        /// </summary>
        protected SeType typeSe;

        /// <summary>
        /// 実行状態Rd
        /// </summary>
        protected RdType typeRd;

        /// <summary>
        /// Multi
        /// </summary>
        protected byte multi;

        /// <summary>
        /// Vdd
        /// </summary>
        protected VolTageType vdd;

        /// <summary>
        /// コマンドオプション
        /// </summary>
        protected CommandOptionsType cmdOpt;

        /// <summary>
        /// Rs
        /// </summary>
        protected byte[] rs;

        /// <summary>
        /// Count
        /// </summary>
        protected byte count;

        /// <summary>
        /// スタンドアローンモード
        /// </summary>
        protected StandAloneModeType sa ;

        /// <summary>
        /// ブートブロッククラスタ番号
        /// </summary>
        protected byte bootBlockCluster;

        /// <summary>
        /// Addressタイプ
        /// </summary>
        protected ShowAddressType bcType;

        /// <summary>
        /// Vdd_min
        /// </summary>
        protected byte vddMin;

        /// <summary>
        /// Clk
        /// </summary>
        protected UInt32 clkx1;

        /// <summary>
        /// Sck
        /// </summary>
        protected UInt32 sck;

        /// <summary>
        /// Bps
        /// </summary>
        protected UInt32 bps;

        /// <summary>
        /// RTIME
        /// </summary>
        protected UInt32 resetTime;

        /// <summary>
        /// RTIMET
        /// </summary>
        protected UInt32 resetTimeT;

        /// <summary>
        /// RDTIME
        /// </summary>
        protected UInt32 resetDelayTime;

        /// <summary>
        /// RDTIMET
        /// </summary>
        protected UInt32 resetDelayTimeT;

        /// <summary>
        /// FsStart
        /// </summary>
        protected UInt16 fsStart;

        /// <summary>
        /// FsEnd
        /// </summary>
        protected UInt16 fsEnd;

        /// <summary>
        /// FLMD Protection
        /// </summary>
        protected byte flmdp;

        /// <summary>
        /// 通信プロトコル
        /// </summary>
        protected CmodType communicationMode;

        /// <summary>
        /// CMMNO
        /// </summary>
        protected byte cmmNo;

        /// <summary>
        /// CFLG
        /// </summary>
        protected CustomFlagType customFlag ;

        /// <summary>
        /// シグネチャ（文字列:30bytes）
        /// </summary>
        protected byte[] signature;

        /// <summary>
        /// プログラムメモリ容量
        /// </summary>
        protected UInt32 progMemorySize;

        /// <summary>
        /// プログラム開始ブロック番号
        /// </summary>
        protected UInt16 progStartBlock ;

        /// <summary>
        /// プログラム終了ブロック番号
        /// </summary>
        protected UInt16 progEndBlock;

        /// <summary>
        /// 動作範囲
        /// </summary>
        protected OperationAreaType programMode;

        /// <summary>
        /// シグネチャ番号
        /// </summary>
        protected byte sigNo;

        /// <summary>
        /// Bタイプ
        /// </summary>
        protected ShowAddressType bType;

        /// <summary>
        /// セーブ番号
        /// </summary>
        protected byte saveNo;

        /// <summary>
        /// スタートアドレス
        /// </summary>
        protected UInt32 startBlockAddress;

        /// <summary>
        /// エンドアドレス
        /// </summary>
        protected UInt32 endBlockAddress;

        /// <summary>
        /// プログラムブロック番号
        /// </summary>
        protected UInt16 progBlock;

        /// <summary>
        /// プログラムメモリブロックテーブルオフセット
        /// </summary>
        protected UInt16 progMemoryBlockTableOffset;

        /// <summary>
        /// デバイスのファームウェアバージョン１
        /// </summary>
        protected UInt32 deviceFirmWareVersion1;

        /// <summary>
        /// デバイスのファームウェアバージョン２
        /// </summary>
        protected UInt32 deviceFirmWareVersion2;

        /// <summary>
        /// デバイスのファームウェアバージョン３
        /// </summary>
        protected UInt32 deviceFirmWareVersion3;

        /// <summary>
        /// デバイスのファームウェアバージョン４
        /// </summary>
        protected UInt32 deviceFirmWareVersion4;

        /// <summary>
        /// データメモリ容量
        /// </summary>
        protected UInt32 dataMemorySize;

        /// <summary>
        /// データ開始ブロック番号
        /// </summary>
        protected UInt16 dataStartBlock;

        /// <summary>
        /// データ終了ブロック番号
        /// </summary>
        protected UInt16 dataEndBlock;

        /// <summary>
        /// データスタートアドレス
        /// </summary>
        protected UInt32 dataStartAddress;

        /// <summary>
        /// データブロック数
        /// </summary>
        protected UInt16 dataBlock;

        /// <summary>
        /// データメモリブロックテーブルのオフセット
        /// </summary>
        protected UInt16 dataMemoryBlockTableOffset;

        /// <summary>
        /// プログラムメモリブロック配列
        /// </summary>
        protected UInt32[] progMemoryBlock;

        /// <summary>
        /// パラメータ
        /// </summary>
        protected UInt32[] parameterBlock;

        /// <summary>
        /// KTable配列
        /// </summary>
        protected byte[] kTable;

        /// <summary>
        /// HexのスロットNo
        /// </summary>
        protected HexFileSaveSlotNoCALVILOR hexFileProgSlotType;

        /// <summary>
        /// HexのスロットNo
        /// </summary>
        protected HexFileSaveSlotNo hexFileDataSlotType;
        /// <summary>
        /// OptionByte用
        /// </summary>
        protected UInt32[] optionByteData;
        /// <summary>
        /// OptionByte 有効／無効フラグ
        /// </summary>
        protected byte[] optionByteFlg;

        /// <summary>
        /// OCD ID配列
        /// </summary>
        protected byte[] ocdId;

        /// <summary>
        /// データメモリブロック配列
        /// </summary>
        protected UInt32[] dataMemoryBlock;

        /// <summary>
        /// 新規ファイルかどうかのフラグ
        /// </summary>
        private bool isNewFile;//true:新規ファイル,false:旧形式のファイル


        #endregion

        #region -   - Methods -

        #region 生成
        #endregion

        #region 継承

        /// <summary>
        /// 対応フロータイプ取得
        /// </summary>
        /// <returns>対応フロータイプ</returns>
        internal override FlowType GetFlowType()
        {
            // Reads through the virtual Flow property rather than the flow field, so a derived
            // class that overrides Flow also changes what GetFlowType reports to callers of the
            // base SETFile.
            return this.Flow;
        }

        /// <summary>
        /// Setting FileのVersion取得（1.6以降の場合のみ）
        /// </summary>
        /// <returns>Version</returns>
        public UInt16 GetNewSetFileVer()
        {
            // SFVer is reached through the SETFile type, so it is a static member of the base
            // class. The result does not come from this instance's settingFileVersion field, and
            // it can differ from what SettingFileVersion returns on the same object.
            return SETFile.SFVer;
        }

        /// <summary>
        /// Setting Fileのパラメータブロックテーブルのパラメータ数取得（1.6以降の場合のみ）
        /// </summary>
        /// <returns>パラメータ数</returns>
        public int GetParameterTablePrmCnt()
        {
            // Returns 100. With 4 bytes per entry that is the 400 bytes of
            // PARAMETERBLOCKTABLE_SIZE, so a table starting at INDEX_PARAMETERBLOCKTABLE_PARAMETER
            // (0x1120) ends at 0x12B0, exactly where INDEX_KTABLE_PARAMETER begins.
            return SETFileCalvilorNewFlow.PARAMETERBLOCKTABLE_PARAMETER_COUNT;
        }
        /// <summary>
        /// Setting FileのKテーブルのパラメータ数取得（1.6以降の場合のみ）
        /// </summary>
        /// <returns>パラメータ数</returns>
        public int GetKTablePrmCnt()
        {
            // Returns 0x82, which is 130. Counted as single bytes from INDEX_KTABLE_PARAMETER at
            // 0x12B0, the table runs to 0x1331, which leaves a gap before INDEX_HEX1 at 0x1340.
            return SETFileCalvilorNewFlow.KTABLE_PARAMETER_COUNT;
        }

        #endregion

        /// <summary>
        /// アドレスペアの比較（Key、Valueの順に昇順）
        /// </summary>
        /// <param name="kvp1">比較対象1</param>
        /// <param name="kvp2">比較対象2</param>
        /// <returns>比較結果</returns>
        protected static int addressPairCompare(KeyValuePair<uint, uint> kvp1, KeyValuePair<uint, uint> kvp2)
        {
            // Orders address pairs by Key and then by Value, and returns only -1, 0 or 1, so it
            // fits Comparison<KeyValuePair<uint, uint>> as used by List<T>.Sort. Each branch
            // compares with == and > instead of subtracting, because the difference of two uint
            // values does not always fit in an int.
            int result;
            // The Value decides only when the keys match. For example, (0x1000, 0x1FFF) against
            // (0x1000, 0x17FF) reaches the inner branch and gives 1, so the pair with the larger
            // end value sorts later.
            if (kvp1.Key == kvp2.Key)
            {
                if (kvp1.Value == kvp2.Value)
                {
                    // Both parts are equal, so duplicate pairs compare as 0. List<T>.Sort is not
                    // stable, so duplicates end up next to each other but in no fixed order.
                    result = 0;
                }
                else if (kvp1.Value > kvp2.Value)
                {
                    result = 1;
                }
                else
                {
                    // The keys are the same and kvp1 has the smaller value, so kvp1 sorts before
                    // kvp2.
                    result = -1;
                }
            }
            else if (kvp1.Key > kvp2.Key)
            {
                // Here the key alone decides. (0x2000, 0) against (0x1000, 0xFFFF) gives 1 even
                // though its value is smaller.
                result = 1;
            }
            else
            {
                result = -1;
            }
            return result;
        }

        #endregion
        //-----------------------------
        #region プロパティ (Propertyies)
        /// <summary>
        /// 設定ファイルバージョン
        /// </summary>
        public override UInt16 SettingFileVersion
        {
            // Overrides the base property with plain storage. In the layout, INDEX_SFVer is 0x0
            // and the next slot, INDEX_SCRC, is 0x2. That 2-byte step matches the ushort width of
            // this value.
            get
            {
                return this.settingFileVersion;
            }
            set
            {
                this.settingFileVersion = value;
            }
        }

        /// <summary>
        /// チェックサム
        /// </summary>
        public virtual UInt32 SCrc
        {
            // INDEX_SCRC at 0x2 and INDEX_PNO at 0x6 leave 4 bytes, the width of this UInt32.
            // Neither accessor computes or verifies anything. The value is only stored and
            // returned as given.
            get
            {
                return this.sCrc;
            }
            set
            {
                this.sCrc = value;
            }
        }

        /// <summary>
        /// プロジェクトNo.
        /// </summary>
        public virtual UInt32 PNo
        {
            // From INDEX_PNO at 0x6 to INDEX_PVER at 0xA is again 4 bytes, which fits the UInt32
            // held here.
            get
            {
                return this.pNo;
            }
            set
            {
                this.pNo = value;
            }
        }

        /// <summary>
        /// プロジェクトバージョン
        /// </summary>
        public virtual UInt16 PVer
        {
            // INDEX_PVER is 0xA and INDEX_PFNAME is 0x10, so the slot spans 6 bytes while this
            // property holds only a UInt16.
            get
            {
                return this.pVer;
            }
            set
            {
                this.pVer = value;
            }
        }

        /// <summary>
        /// プロジェクト名
        /// </summary>
        public override string PfName
        {
            // The project name region runs from INDEX_PFNAME (0x10) for PFNAME_LENGTH (32) bytes,
            // up to 0x30 where INDEX_SFNAME starts. The setter accepts any string, including null
            // or one longer than that region, without checking.
            get
            {
                return this.pfName;
            }
            set
            {
                this.pfName = value;
            }
        }

        /// <summary>
        /// 設定ファイル名
        /// </summary>
        public override string SfName
        {
            // From INDEX_SFNAME (0x30), SFNAME_LENGTH (32) bytes reach 0x50, which is
            // INDEX_FLOW_BASE. The setter does not trim or limit the string, so any length limit
            // has to be applied by whatever writes the buffer.
            get
            {
                return this.sfName;
            }
            set
            {
                this.sfName = value;
            }
        }

        /// <summary>
        /// フローType
        /// </summary>
        public virtual FlowType Flow
        {
            // The flow region starts at 0x50 with the flow byte. The R, Si, B, E, Se and Rd bytes
            // follow at 0x51 to 0x56, and INDEX_TYPE_C is at 0x57. GetFlowType returns this
            // property, so an override here also changes that method.
            get
            {
                return this.flow;
            }
            set
            {
                this.flow = value;
            }
        }

        /// <summary>
        /// R
        /// </summary>
        public virtual RType TypeR
        {
            // INDEX_TYPER is INDEX_FLOW_BASE + 1 = 0x51. Like the other flow-state properties, it
            // stores the enum value as given, and nothing ties it to the selected Flow.
            get
            {
                return this.typeR;
            }
            set
            {
                this.typeR = value;
            }
        }//R


        /// <summary>
        /// Si
        /// </summary>
        public virtual SiType TypeSi
        {
            // INDEX_TYPESI is 0x52. C# enums accept any value of their underlying type, so the
            // setter can store a SiType number that names no member.
            get
            {
                return this.typeSi;
            }
            set
            {
                this.typeSi = value;
            }
        }

        /// <summary>
        /// B
        /// </summary>
        public virtual BType TypeB
        {
            // INDEX_TYPEB is INDEX_FLOW_BASE + 3 = 0x53.
            get
            {
                return this.typeB;
            }
            set
            {
                this.typeB = value;
            }
        }

        /// <summary>
        /// E
        /// </summary>
        public virtual EType TypeE
        {
            // INDEX_TYPEE is INDEX_FLOW_BASE + 4 = 0x54.
            get
            {
                return this.typeE;
            }
            set
            {
                this.typeE = value;
            }
        }//El (SBOOL)

        /// <summary>
        /// SE
        /// </summary>
        public virtual SeType TypeSe
        {
            // The TypeSe offset, INDEX_TYPESE, is INDEX_FLOW_BASE + 5 = 0x55.
            get
            {
                return this.typeSe;
            }
            set
            {
                this.typeSe = value;
            }
        }


        /// <summary>
        /// RD
        /// </summary>
        public virtual RdType TypeRd
        {
            // INDEX_TYPERD is INDEX_FLOW_BASE + 6 = 0x56, the last of the six flow-state slots
            // that have a property here.
            get
            {
                return this.typeRd;
            }
            set
            {
                this.typeRd = value;
            }
        }

        /// <summary>
        /// Multi
        /// </summary>
        public virtual byte Multi
        {
            // The global settings start with this byte at INDEX_GLOBAL_BASE (0x60). The
            // single-byte slots that follow run from 0x61 to 0x6C, and the 4-byte slots start at
            // 0x70.
            get
            {
                return this.multi;
            }
            set
            {
                this.multi = value;
            }
        }

        /// <summary>
        /// VDD
        /// </summary>
        public override VolTageType Vdd
        {
            // Overrides the base Vdd with plain storage. INDEX_VDD is 0x61, which sits between
            // INDEX_MULTI (0x60) and INDEX_CLKMOD (0x62).
            get
            {
                return this.vdd;
            }
            set
            {
                this.vdd = value;
            }
        }

        /// <summary>
        /// CO
        /// </summary>
        public virtual CommandOptionsType Co
        {
            // Backed by the cmdOpt field. INDEX_CO is 0x63, between INDEX_CLKMOD (0x62) and
            // INDEX_SF (0x64).
            get
            {
                return this.cmdOpt;
            }
            set
            {
                this.cmdOpt = value;
            }
        }

        /// <summary>
        /// RS
        /// </summary>
        public virtual byte[] Rs
        {
            // Returns and stores the array reference itself, so a caller that edits the elements
            // changes this object. RS_PARAMETER_COUNT is 3, so the slots from 0x65 fill 0x65 to
            // 0x67, right up to INDEX_COUNT at 0x68. The setter accepts a null array or an array
            // of any length.
            get
            {
                return this.rs;
            }
            set
            {
                this.rs = value;
            }
        }

        /// <summary>
        /// Count
        /// </summary>
        public virtual byte Count
        {
            // INDEX_COUNT is INDEX_GLOBAL_BASE + 8 = 0x68, the byte right after the three Rs
            // bytes.
            get
            {
                return this.count;
            }
            set
            {
                this.count = value;
            }
        }

        /// <summary>
        /// Sa
        /// </summary>
        public virtual StandAloneModeType Sa
        {
            // INDEX_SA is 0x69. The stand-alone mode is held as a StandAloneModeType enum and
            // stored without range checks.
            get
            {
                return this.sa;
            }
            set
            {
                this.sa = value;
            }
        }

        /// <summary>
        /// ブートブロッククラスタ番号
        /// </summary>
        public virtual byte BootBlockCluster
        {
            // Plain byte storage through the field, without the this qualifier used elsewhere. The
            // byte type limits the value to 0 to 255, and no other limit applies.
            get
            {
                return bootBlockCluster;
            }
            set
            {
                bootBlockCluster = value;
            }
        }

        /// <summary>
        /// Address表示方法
        /// </summary>
        public virtual ShowAddressType BcType
        {
            // Backed by bcType, which has the same ShowAddressType as BType. The two properties
            // use separate fields, so setting one does not change the other.
            get
            {
                return this.bcType;
            }
            set
            {
                this.bcType = value;
            }
        }//B45 - B47 + C6 (1=16進数、0=10進数)。 Count時等でStartAddress,EndAddress等を選択時の表示方法

        /// <summary>
        /// Vdd_min
        /// </summary>
        public virtual byte VddMin
        {
            // INDEX_VDDMIN is 0x6C. The next slot, INDEX_CLKX1, is 0x70, four bytes later, so this
            // byte is followed by three bytes that no offset constant names.
            get
            {
                return this.vddMin;
            }
            set
            {
                this.vddMin = value;
            }
        }

        /// <summary>
        /// Clk
        /// </summary>
        public virtual UInt32 Clkx1
        {
            // INDEX_CLKX1 is 0x60 + 16 = 0x70, and INDEX_SCK follows at 0x74. The 4-byte step
            // matches the UInt32 held here.
            get
            {
                return this.clkx1;
            }
            set
            {
                this.clkx1 = value;
            }
        }

        /// <summary>
        /// Sck
        /// </summary>
        public virtual UInt32 Sck
        {
            // INDEX_SCK is 0x74 and INDEX_BPS is 0x78, giving a 4-byte slot for this UInt32.
            get
            {
                return this.sck;
            }
            set
            {
                this.sck = value;
            }
        }

        /// <summary>
        /// Bps
        /// </summary>
        public virtual UInt32 Bps
        {
            // INDEX_BPS is 0x78. The value is any UInt32, and no rate check is made here.
            get
            {
                return this.bps;
            }
            set
            {
                this.bps = value;
            }
        }

        /// <summary>
        /// RTIME
        /// </summary>
        public virtual UInt32 RTime
        {
            // INDEX_RTIME is 0x60 + 28 = 0x7C, four bytes before INDEX_RTIMET.
            get
            {
                return this.resetTime;
            }
            set
            {
                this.resetTime = value;
            }
        }

        /// <summary>
        /// RTIMET
        /// </summary>
        public virtual UInt32 RTimeT
        {
            // INDEX_RTIMET is 0x60 + 32 = 0x80.
            get
            {
                return this.resetTimeT;
            }
            set
            {
                this.resetTimeT = value;
            }
        }

        /// <summary>
        /// RTDIME
        /// </summary>
        public virtual UInt32 RdTime
        {
            // INDEX_RDTIME is 0x60 + 36 = 0x84.
            get
            {
                return this.resetDelayTime;
            }
            set
            {
                this.resetDelayTime = value;
            }
        }

        /// <summary>
        /// RDTIMET
        /// </summary>
        public virtual UInt32 RdTimeT
        {
            // INDEX_RDTIMET is 0x60 + 40 = 0x88, the last 4-byte slot before the two 2-byte FS
            // values.
            get
            {
                return this.resetDelayTimeT;
            }
            set
            {
                this.resetDelayTimeT = value;
            }
        }

        /// <summary>
        /// FsStart
        /// </summary>
        public virtual UInt16 FsStart
        {
            // INDEX_FSSTART is 0x8C and INDEX_FSEND is 0x8E, a 2-byte slot matching UInt16.
            // Nothing here requires FsStart to be at most FsEnd.
            get
            {
                return this.fsStart;
            }
            set
            {
                this.fsStart = value;
            }
        }

        /// <summary>
        /// FsEnd
        /// </summary>
        public virtual UInt16 FsEnd
        {
            // INDEX_FSEND is 0x8E. Its two bytes end at 0x90, exactly where
            // INDEX_COMMUNICATIONMODE_BASE begins.
            get
            {
                return this.fsEnd;
            }
            set
            {
                this.fsEnd = value;
            }
        }

        /// <summary>
        /// FLMD Protection
        /// </summary>
        public virtual byte FLMDp
        {
            // INDEX_FLMDP is the first communication byte, 0x90.
            get
            {
                return this.flmdp;
            }
            set
            {
                this.flmdp = value;
            }
        }

        /// <summary>
        /// CMOD
        /// </summary>
        public virtual CmodType CMOD
        {
            // Backed by communicationMode. INDEX_CMOD is 0x91.
            get
            {
                return this.communicationMode;
            }
            set
            {
                this.communicationMode = value;
            }
        }

        /// <summary>
        /// CMMNO
        /// </summary>
        public virtual byte CMMNO
        {
            // INDEX_CMMNO is 0x92.
            get
            {
                return this.cmmNo;
            }
            set
            {
                this.cmmNo = value;
            }
        }

        /// <summary>
        /// CFLG
        /// </summary>
        public virtual CustomFlagType CFLG
        {
            // Backed by customFlag. INDEX_CFLG is 0x93, the last named communication byte before
            // the signature region at 0xA0.
            get
            {
                return this.customFlag;
            }
            set
            {
                this.customFlag = value;
            }
        }

        /// <summary>
        /// signature
        /// </summary>
        public virtual byte[] SIG
        {
            // Holds the array by reference, with no copy and no length check. INDEX_SIGNATURE is
            // 0xA0 and INDEX_PMEMSIZE is 0xC0, a 32-byte region. SIGNATURE_PARAMETER_SIG_MAXSIZE
            // is 30, and SIGNATURE_PARAMETER_SIG_SIZE is 30 - 6 = 24.
            get
            {
                return this.signature;
            }
            set
            {
                this.signature = value;
            }
        }

        /// <summary>
        /// プログラムメモリ容量
        /// </summary>
        public virtual UInt32 PMEMSIZE
        {
            // INDEX_PMEMSIZE is 0xA0 + 32 = 0xC0, followed by INDEX_PSBLOCK at 0xC4.
            get
            {
                return this.progMemorySize;
            }
            set
            {
                this.progMemorySize = value;
            }
        }

        /// <summary>
        /// プログラム開始ブロック
        /// </summary>
        public virtual UInt16 PSBLOCK
        {
            // INDEX_PSBLOCK is 0xC4. The start and end block numbers are stored independently, and
            // neither setter compares them.
            get
            {
                return this.progStartBlock;
            }
            set
            {
                this.progStartBlock = value;
            }
        }

        /// <summary>
        /// プログラム終了ブロック
        /// </summary>
        public virtual UInt16 PEBLOCK
        {
            // INDEX_PEBLOCK is 0xC6, leaving two bytes before INDEX_MOD at 0xC8.
            get
            {
                return this.progEndBlock;
            }
            set
            {
                this.progEndBlock = value;
            }
        }

        /// <summary>
        /// 動作範囲
        /// </summary>
        public virtual OperationAreaType MOD
        {
            // Backed by programMode. INDEX_MOD is 0xC8.
            get
            {
                return this.programMode;
            }
            set
            {
                this.programMode = value;
            }
        }

        /// <summary>
        /// SigNo
        /// </summary>
        public override byte SigNo
        {
            // Overrides the base SigNo with plain storage. INDEX_SIGNO is 0xC9.
            get
            {
                return this.sigNo;
            }
            set
            {
                this.sigNo = value;
            }
        }

        /// <summary>
        /// 今使用しない
        /// </summary>
        public virtual ShowAddressType BType
        {
            get
            {
                return this.bType;
            }
            set
            {
                this.bType = value;
            }
        }

        /// <summary>
        /// セーブNo
        /// </summary>
        public virtual byte SaveNo
        {
            // INDEX_SAVENO is 0xCB. The next offset, INDEX_SBADD, jumps to 0xD0, so four bytes in
            // between have no name.
            get
            {
                return this.saveNo;
            }
            set
            {
                this.saveNo = value;
            }
        }

        /// <summary>
        /// スタートアドレス
        /// </summary>
        public virtual UInt32 SBADD
        {
            // INDEX_SBADD is 0xA0 + 48 = 0xD0, followed by INDEX_EBADD at 0xD4.
            get
            {
                return this.startBlockAddress;
            }
            set
            {
                this.startBlockAddress = value;
            }
        }

        /// <summary>
        /// エンドアドレス
        /// </summary>
        public virtual UInt32 EBADD
        {
            // INDEX_EBADD is 0xD4. Like the block numbers, this address is not checked against
            // SBADD.
            get
            {
                return this.endBlockAddress;
            }
            set
            {
                this.endBlockAddress = value;
            }
        }

        /// <summary>
        /// PBLOCK
        /// </summary>
        public virtual UInt16 PBLOCK
        {
            // INDEX_PBLOCK is 0xD8, a 2-byte slot up to INDEX_MEMBO.
            get
            {
                return this.progBlock;
            }
            set
            {
                this.progBlock = value;
            }
        }

        /// <summary>
        /// プログラムメモリブロックテーブルオフセット
        /// </summary>
        public virtual UInt16 MEMBO
        {
            // INDEX_MEMBO is 0xDA. The program memory block table itself starts at the fixed
            // offset INDEX_PMEMORYBLOCKTABLE_PARAMETER (0x120), so this stored value does not move
            // that constant.
            get
            {
                return this.progMemoryBlockTableOffset;
            }
            set
            {
                this.progMemoryBlockTableOffset = value;
            }
        }

        /// <summary>
        /// デバイスのファームウェアバージョン１
        /// </summary>
        public virtual UInt32 DFWV1
        {
            // INDEX_DFWV1 is 0xA0 + 64 = 0xE0. The four firmware words sit 4 bytes apart, at 0xE0,
            // 0xE4, 0xE8 and 0xEC.
            get
            {
                return this.deviceFirmWareVersion1;
            }
            set
            {
                this.deviceFirmWareVersion1 = value;
            }
        }

        /// <summary>
        /// デバイスのファームウェアバージョン２
        /// </summary>
        public virtual UInt32 DFWV2
        {
            // INDEX_DFWV2 is 0xE4.
            get
            {
                return this.deviceFirmWareVersion2;
            }
            set
            {
                this.deviceFirmWareVersion2 = value;
            }
        }

        /// <summary>
        /// デバイスのファームウェアバージョン３
        /// </summary>
        public virtual UInt32 DFWV3
        {
            // INDEX_DFWV3 is 0xE8.
            get
            {
                return this.deviceFirmWareVersion3;
            }
            set
            {
                this.deviceFirmWareVersion3 = value;
            }
        }

        /// <summary>
        /// デバイスのファームウェアバージョン４
        /// </summary>
        public virtual UInt32 DFWV4
        {
            // INDEX_DFWV4 is 0xEC, just before INDEX_DMEMSIZE at 0xF0.
            get
            {
                return this.deviceFirmWareVersion4;
            }
            set
            {
                this.deviceFirmWareVersion4 = value;
            }
        }

        /// <summary>
        /// データメモリ容量
        /// </summary>
        public virtual UInt32 DMEMSIZE
        {
            // INDEX_DMEMSIZE is 0xF0, and INDEX_DSBLOCK follows four bytes later at 0xF4.
            get
            {
                return this.dataMemorySize;
            }
            set
            {
                this.dataMemorySize = value;
            }
        }

        /// <summary>
        /// データ開始ブロック番号
        /// </summary>
        public virtual UInt16 DSBLOCK
        {
            // INDEX_DSBLOCK is 0xF4.
            get
            {
                return this.dataStartBlock;
            }
            set
            {
                this.dataStartBlock = value;
            }
        }

        /// <summary>
        /// データ終了ブロック番号
        /// </summary>
        public virtual UInt16 DEBLOCK
        {
            // INDEX_DEBLOCK is 0xF6. Nothing here keeps it at or above DSBLOCK.
            get
            {
                return this.dataEndBlock;
            }
            set
            {
                this.dataEndBlock = value;
            }
        }

        /// <summary>
        /// データスタートアドレス
        /// </summary>
        public virtual UInt32 DSADD
        {
            // INDEX_DSADD is 0xF8, a 4-byte slot up to INDEX_DBLOCK.
            get
            {
                return this.dataStartAddress;
            }
            set
            {
                this.dataStartAddress = value;
            }
        }

        /// <summary>
        /// データブロック
        /// </summary>
        public virtual UInt16 DBLOCK
        {
            // INDEX_DBLOCK is 0xFC.
            get
            {
                return this.dataBlock;
            }
            set
            {
                this.dataBlock = value;
            }
        }

        /// <summary>
        /// データメモリブロックテーブルのオフセット
        /// </summary>
        public virtual UInt16 DMEMBO
        {
            // INDEX_DMEMBO is 0xFE, the last named offset of the signature region.
            get
            {
                return this.dataMemoryBlockTableOffset;
            }
            set
            {
                this.dataMemoryBlockTableOffset = value;
            }
        }

        /// <summary>
        /// プログラムメモリブロック配列
        /// </summary>
        public virtual uint[] ProgMemBlock
        {
            // There is no setter, but the getter returns the field's own array, so callers can
            // still change its elements. The layout reserves MEMORYBLOCK_COUNT (1024) DWORD
            // entries from 0x120, which is 4096 bytes ending at 0x1120, exactly
            // INDEX_PARAMETERBLOCKTABLE_PARAMETER.
            get
            {
                return this.progMemoryBlock;
            }
        }

        /// <summary>
        /// パラメータブロック配列
        /// </summary>
        public virtual UInt32[] PrmBlock
        {
            // Get-only, and returns the stored array itself. GetParameterTablePrmCnt gives 100 as
            // the table's entry count, which is 400 bytes from 0x1120.
            get
            {
                return this.parameterBlock;
            }
        }

        /// <summary>
        /// Ｋテーブル配列
        /// </summary>
        public virtual byte[] KTable
        {
            // Get-only and returned by reference. GetKTablePrmCnt gives 0x82 as the table's entry
            // count.
            get
            {
                return this.kTable;
            }
        }

        /// <summary>
        /// Hexファイルのスロット番号
        /// </summary>
        public virtual HexFileSaveSlotNoCALVILOR HexFileProgSlotType
        {
            // Uses the HexFileSaveSlotNoCALVILOR enum, a different type from the HexFileSaveSlotNo
            // used by HexFileDataSlotType. The value is stored exactly as assigned.
            get
            {
                return this.hexFileProgSlotType;
            }
            set
            {
                this.hexFileProgSlotType = value;
            }
        }

        /// <summary>
        /// Hexファイルのスロット番号
        /// </summary>
        public virtual HexFileSaveSlotNo HexFileDataSlotType
        {
            get
            {
                return HexFileSaveSlotNo.Slot1;
            }
            set
            {
                this.hexFileDataSlotType = HexFileSaveSlotNo.Slot1;
            }
        }

        /// <summary>
        /// OptionByteData
        /// </summary>
        public virtual UInt32[] OptionByteData
        {
            // OPTION_BYTE_NUM is 36 / 4 = 9 entries. Nine DWORDs from INDEX_OPT_BYTE_DATA (0x1350)
            // fill 36 bytes, up to INDEX_OPT_BYTE_FLG at 0x1374. The setter stores any array
            // reference, including a null array or one of a different length.
            get { return this.optionByteData; }
            set { this.optionByteData = value; }
        }

        /// <summary>
        /// OptionByte有効／無効
        /// </summary>
        public virtual byte[] OptionByteFlg
        {
            // The flag area starts at 0x1374, and INDEX_OCDID follows 12 bytes later at 0x1380.
            // The array is held by reference and not checked for length.
            get { return this.optionByteFlg; }
            set { this.optionByteFlg = value; }
        }

        /// <summary>
        /// OCD ID配列
        /// </summary>
        public virtual byte[] OcdID
        {
            // OCDID_LENGTH is 12, but INDEX_DMEMORYBLOCKTABLE_PARAMETER is INDEX_OCDID + 16 =
            // 0x1390, so the ID area spans 16 bytes of the buffer.
            get
            {
                return this.ocdId;
            }
            set
            {
                this.ocdId = value;
            }
        }

        /// <summary>
        /// データブロック配列
        /// </summary>
        public virtual uint[] DataMemBlock
        {
            // Get-only, and returned by reference. The data memory block table starts at 0x1390,
            // and PARAMETERBLOCK_BASE (0x1B80) lies 0x7F0 bytes further on.
            get
            {
                return this.dataMemoryBlock;
            }
        }

        /// <summary>
        /// 新セッティングファイル読み込み状況
        /// </summary>
        public virtual bool IsNewSettingFile
        {
            // Anyone can read it, but only this class and derived classes can set it through the
            // protected setter. A new instance starts with false, the default value for bool.
            get { return this.isNewFile; }
            protected set { this.isNewFile = value; }
        }

        /// <summary>
        /// セキュリティフラグ
        /// </summary>
        public virtual SecurityFlagSettingCalvilorNewFlow SecurityFlag
        {
            // Holds a reference to a SecurityFlagSettingCalvilorNewFlow object. Nothing in this
            // class creates one, so the field stays null until something assigns it.
            get
            {
                return this.securityFlag;
            }
            set
            {
                this.securityFlag = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Setting Fileより取得した書き込み先の情報
    /// </summary>
    /// <remarks>
    /// <para>ターゲットファイルとSetting Fileの比較に使用する構造体</para>
    /// </remarks>
    public struct SignatureNewFlow
    {
        #region フィールド

        /// <summary>
        /// Struct fields start at their defaults: null for the array and the string, and zero for
        /// the numbers. A default SignatureNewFlow therefore has a null SIG.
        /// </summary>
        private byte[] signature;

        private ushort progMemoryBlockTableOffset;

        private uint progMemorySize;

        private ushort progBlock;

        /// <summary>
        /// Exposed as PRMB. The abstract class above has no field of this kind, so it is filled
        /// only through this struct's own setter.
        /// </summary>
        private byte parameterBlockNumber;

        /// <summary>
        /// Compared with == in Equals. For strings that compares the text ordinally, so two
        /// distinct instances with the same characters match.
        /// </summary>
        private string deviceName;

        private uint deviceFirmWareVersion1;

        private uint deviceFirmWareVersion2;

        private uint deviceFirmWareVersion3;

        private uint deviceFirmWareVersion4;

        private uint dataMemorySize;

        private ushort dataBlock;

        private ushort dataMemoryBlockTableOffset;
        #endregion

        #region プロパティ

        /// <summary>
        /// シグネチャ（文字列:30bytes）
        /// </summary>
        public byte[] SIG
        {
            // Returns the stored array reference. SignatureNewFlow is a struct, so copying it
            // copies this reference, and all copies share one array whose edits show through every
            // copy.
            get
            {
                return this.signature;
            }
            set
            {
                this.signature = value;
            }
        }
        /// <summary>
        /// プログラムメモリブロックテーブルオフセット
        /// </summary>
        public ushort PMEMBO
        {
            // Plain storage. Equals compares it, but GetHashCode does not use it.
            get
            {
                return this.progMemoryBlockTableOffset;
            }
            set
            {
                this.progMemoryBlockTableOffset = value;
            }
        }

        /// <summary>
        /// プログラムメモリ容量
        /// </summary>
        public uint PMEMSIZE
        {
            // This value feeds both GetHashCode and Equals, so changing it changes both the hash
            // and the equality result of this instance.
            get
            {
                return this.progMemorySize;
            }
            set
            {
                this.progMemorySize = value;
            }
        }

        /// <summary>
        /// プログラムメモリブロック数
        /// </summary>
        public ushort PBLOCK
        {
            // Like PMEMSIZE, this value is one of the three inputs to GetHashCode as well as an
            // Equals member.
            get
            {
                return this.progBlock;
            }
            set
            {
                this.progBlock = value;
            }
        }

        /// <summary>
        /// プログラムメモリ　パラメータブロック数
        /// </summary>
        public byte PRMB
        {
            // A byte, so it holds 0 to 255. Equals compares it like every other member.
            get
            {
                return this.parameterBlockNumber;
            }
            set
            {
                this.parameterBlockNumber = value;
            }
        }

        /// <summary>
        /// プログラムメモリ　デバイス名
        /// </summary>
        public string DEVNAME
        {
            // Can be null. Equals treats two null names as equal, because == on strings gives true
            // for two nulls.
            get
            {
                return this.deviceName;
            }
            set
            {
                this.deviceName = value;
            }
        }

        /// <summary>
        /// プログラムメモリ　デバイスファームウェアバージョン１
        /// </summary>
        public uint DFWV1
        {
            // Each of the four firmware version words must match exactly for Equals to return
            // true.
            get
            {
                return this.deviceFirmWareVersion1;
            }
            set
            {
                this.deviceFirmWareVersion1 = value;
            }
        }

        /// <summary>
        /// プログラムメモリ　デバイスファームウェアバージョン２
        /// </summary>
        public uint DFWV2
        {
            get
            {
                return this.deviceFirmWareVersion2;
            }
            set
            {
                this.deviceFirmWareVersion2 = value;
            }
        }

        /// <summary>
        /// プログラムメモリ　デバイスファームウェアバージョン３
        /// </summary>
        public uint DFWV3
        {
            get
            {
                return this.deviceFirmWareVersion3;
            }
            set
            {
                this.deviceFirmWareVersion3 = value;
            }
        }

        /// <summary>
        /// プログラムメモリ　デバイスファームウェアバージョン４
        /// </summary>
        public uint DFWV4
        {
            get
            {
                return this.deviceFirmWareVersion4;
            }
            set
            {
                this.deviceFirmWareVersion4 = value;
            }
        }

        /// <summary>
        /// データメモリ容量[Byte]
        /// </summary>
        public uint DMEMSIZE
        {
            // Compared directly in Equals, with no tolerance for a different size.
            get
            {
                return this.dataMemorySize;
            }
            set
            {
                this.dataMemorySize = value;
            }
        }

        /// <summary>
        /// データメモリブロック数
        /// </summary>
        public ushort DBLOCK
        {
            get
            {
                return this.dataBlock;
            }
            set
            {
                this.dataBlock = value;
            }
        }

        /// <summary>
        /// データメモリブロックテーブルのオフセット
        /// </summary>
        public ushort DMEMBO
        {
            // This is the last member Equals checks. The && chain stops at the first member that
            // differs.
            get
            {
                return this.dataMemoryBlockTableOffset;
            }
            set
            {
                this.dataMemoryBlockTableOffset = value;
            }
        }
        #endregion



        /// <summary>
        /// XORs the signature length with PMEMSIZE and PBLOCK. All three are among the members
        /// Equals compares, so two instances with element-wise equal arrays and equal sizes and
        /// block counts get the same hash input.
        /// </summary>
        public override int GetHashCode()
        {
            return this.signature.Length.GetHashCode() ^ this.progMemorySize.GetHashCode() ^ this.progBlock.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // GetType on a boxed struct gives the exact runtime type. Null, and any object that is
            // not a boxed SignatureNewFlow, returns false before the unboxing cast can fail.
            if (obj == null || obj.GetType() != this.GetType())
            {
                return false;
            }

            // Unboxing copies the struct. The comparisons below read the properties of this local
            // copy.
            SignatureNewFlow sig = (SignatureNewFlow)obj;

            // StructuralEqualityComparer compares the two SIG arrays element by element, not by
            // reference. Two null arrays count as equal, while a null array against a non-null
            // one, or arrays of different lengths, do not. The other twelve members are compared
            // with ==, so every field of the struct takes part.
            if (System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(sig.SIG, this.SIG) &&
                sig.PMEMBO == this.PMEMBO &&
                sig.PMEMSIZE == this.PMEMSIZE &&
                sig.PBLOCK == this.PBLOCK &&
                sig.PRMB == this.PRMB &&
                sig.DEVNAME == this.DEVNAME &&
                sig.DFWV1 == this.DFWV1 &&
                sig.DFWV2 == this.DFWV2 &&
                sig.DFWV3 == this.DFWV3 &&
                sig.DFWV4 == this.DFWV4 &&
                sig.DMEMSIZE == this.DMEMSIZE &&
                sig.DBLOCK == this.DBLOCK &&
                sig.DMEMBO == this.DMEMBO)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Boxes object2 and calls Equals, so == gives the same result as Equals, including the
        /// element-wise SIG comparison.
        /// </summary>
        public static bool operator ==(SignatureNewFlow object1, SignatureNewFlow object2)
        {
            if (object1.Equals(object2))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The exact negation of Equals, so for any two values != gives the opposite of ==.
        /// </summary>
        public static bool operator !=(SignatureNewFlow object1, SignatureNewFlow object2)
        {
            if (object1.Equals(object2))
            {
                return false;
            }
            return true;
        }

    }

    #region TypeConverter

    /// <summary>
    /// ターゲットタイプのデータタイプコンバーター
    /// </summary>
    public class OnTargetTypeConverter : LocalizedEnumConverterBase
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="type">コンバータの種類</param>
        public OnTargetTypeConverter(Type type)
            : base(type)
        {
        }
        #endregion
    }

    /// <summary>
    /// 動作範囲のタイプコンバーター
    /// </summary>
    public class OperationAreaConverter : LocalizedEnumConverterBase
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="type">コンバータの種類</param>
        public OperationAreaConverter(Type type)
            : base(type)
        {
        }
        #endregion
    }
    #endregion
}
