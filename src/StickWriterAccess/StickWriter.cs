using System.Windows.Forms;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

using Microsoft.Win32;

namespace Soldevan.StickWriter.StickWriterAccess
{
    /// <summary>
    /// StickWriter コマンドコード
    /// </summary>
    public enum StickwriterCommandCode : byte
    {
        #region データ転送系コマンド

        /// <summary>
        /// StartUpコマンド
        /// </summary>
        StartUp = 0x01,

        /// <summary>
        /// ファームウェアアップデートコマンド
        /// </summary>
        FirmwareVersionUp = 0x02,

        /// <summary>
        /// パラメータファイルセットコマンド
        /// </summary>
        SetParameterFileData = 0x03,

        /// <summary>
        /// パラメータファイルネームリスト取得コマンド
        /// </summary>
        GetParameterFileNameList = 0x04,

        /// <summary>
        /// パラメータファイル取得コマンド
        /// </summary>
        GetParameterFileData = 0x05,

        /// <summary>
        /// デフォルト設定ファイル設定コマンド
        /// </summary>
        SetDefaultSettingFileNo = 0x06,

        /// <summary>
        /// 設定ファイルのファイル名取得コマンド
        /// </summary>
        GetSettingFileName = 0x07,

        /// <summary>
        /// 設定ファイルセットコマンド
        /// </summary>
        SetSettingFileData = 0x08,

        /// <summary>
        /// 設定ファイル取得コマンド
        /// </summary>
        GetSettingFileData = 0x09,

        /// <summary>
        /// 認証コード発行コマンド
        /// </summary>
        IssueAuthenticationCode = 0x0A,

        /// <summary>
        /// 書き込みファイルセットコマンド
        /// </summary>
        SetHexFileData = 0x0B,

        /// <summary>
        /// 書き込みファイル取得コマンド
        /// </summary>
        GetHexFileData = 0x0C,

        /// <summary>
        /// LED状態設定コマンド
        /// </summary>
        SetPowerLedState = 0x0D,

        /// <summary>
        /// データ要求コマンド
        /// </summary>
        DataRequest = 0x0E,

        /// <summary>
        /// データ終了コマンド
        /// </summary>
        DataEnd = 0x0F,

        /// <summary>
        /// OK/NG回数クリアコマンド
        /// </summary>
        ClearOkNgCount = 0x10,

        /// <summary>
        /// NGリスト取得コマンド
        /// </summary>
        GetNgList = 0x11,

        /// <summary>
        /// デフォルト設定ファイル番号取得コマンド
        /// </summary>
        GetDefaultSettingFileNo = 0x12,

        /// <summary>
        /// 書き込みファイルのファイル名取得コマンド
        /// </summary>
        GetHexFileName = 0x13,


        /// <summary>
        /// 設定ファイル削除コマンド
        /// </summary>
        EraseSettingFile = 0x14,

        /// <summary>
        /// 書き込みファイルCRCチェックサム取得コマンド
        /// </summary>
        CalcHexFileChecksum = 0x15,

        /// <summary>
        /// FORMAT NAND FLASH コマンド
        /// </summary>
        FormatNandFlash = 0x17,


        /// <summary>
        /// 終了通知コマンド
        /// </summary>
        EndCommand = 0x16, // PC→StickWriterのみでの使用

        /// <summary>
        /// EEPROMクリアコマンド
        /// </summary>
        ClearEeprom = 0x18,

        /// <summary>
        /// システム情報取得コマンド
        /// </summary>
        GetSystemInformation = 0x19,

        /// <summary>
        /// システム情報設定コマンド
        /// </summary>
        SetSystemInformation = 0x1A,

        /// <summary>
        /// ステータス取得コマンド
        /// </summary>
        GetHardwareStatus = 0x1B,

        /// <summary>
        /// StickWriterのファームウェアビルドバージョン取得コマンド
        /// </summary>
        GetFirmWareBuildNo = 0x1C,

        /// <summary>
        /// StickWriterのハードウェアバージョン取得コマンド
        /// </summary>
        GetVersionBuildNo = 0x1D,


        /// <summary>
        /// 書き込みファイル削除コマンド
        /// </summary>
        EraseHexFile = 0x1E,

        #endregion


        #region データ要求コマンド

        /// <summary>
        /// 返答要求
        /// </summary>
        ReplyRequest = 0x2F, // 非同期に使用する非公開コマンド


        /// <summary>
        /// 書き込みファイルデータ
        /// </summary>
        HexData = 0x32,

        /// <summary>
        /// ファームウェアデータ
        /// </summary>
        FirmwareData = 0x33,

        /// <summary>
        /// パラメータファイルデータ
        /// </summary>
        ParameterFileData = 0x34,

        /// <summary>
        /// 設定ファイルデータ
        /// </summary>
        SettingFileData = 0x35,

        #endregion

        /// <summary>
        /// Hexファイルデータをページ単位にし進捗を送信する
        /// </summary>
        HexUploadPage = 0x40,

    }

    /// <summary>
    /// StickWriter StartUp コマンド応答データ系错误コード
    /// </summary>
    public enum StickwriterResult : byte
    {
        /// <summary>
        /// 正常終了
        /// </summary>
        NormalEnd = 0x01,

        /// <summary>
        /// 認証完了
        /// </summary>
        AuthNoError = 0x02,

        /// <summary>
        /// パラメータファイル存在エラー
        /// </summary>
        ParameterFileAlreadyExist = 0x03,

        /// <summary>
        /// NAND Flash容量不足エラー
        /// </summary>
        NandFlashFull = 0x04,

        /// <summary>
        /// パラメータファイル不明エラー
        /// </summary>
        ParameterFileNotFound = 0x05,

        /// <summary>
        /// 設定ファイル不明エラー
        /// </summary>
        SettingFileNotFound = 0x06,

        /// <summary>
        /// 設定ファイル既デフォルトエラー
        /// </summary>
        SettingFileAlreadyDefault = 0x07,

        /// <summary>
        /// 書き込みファイル不明エラー
        /// </summary>
        HexFileNotFound = 0x08,

        /// <summary>
        /// LED状態設定コマンドエラー
        /// </summary>
        IllegalLedStatus = 0x09,

        /// <summary>
        /// StartUpコマンドが未実行
        /// </summary>
        StartUpCommandNotExecute = 0x0A,

        /// <summary>
        /// 二度目のStartUpコマンド
        /// </summary>
        StartUpAlreadyExecute = 0x0B,

        /// <summary>
        /// ECCエラー・1bit訂正
        /// </summary>
        EccError1Bit = 0x0C,

        /// <summary>
        /// ECCエラー・2bitエラー
        /// </summary>
        EccError2Bit = 0x0D,

        /// <summary>
        /// 書き込みファイルセキュリティエラー
        /// </summary>
        HexFileSecurityError = 0x0E,

        /// <summary>
        /// ファーム内部領域情報エラー
        /// </summary>
        FirmFlashInfoError = 0x0F,

        /// <summary>
        /// ファーム Erase エラー
        /// </summary>
        FirmEraseError = 0x13,

        /// <summary>
        /// ファーム Write エラー
        /// </summary>
        FirmWriteError = 0x14,

        /// <summary>
        /// ファーム サイズオーバーエラー
        /// </summary>
        FirmSizeOverError = 0x15,

        /// <summary>
        /// ファーム Verify エラー
        /// </summary>
        FirmVerifyError = 0x16,

        /// <summary>
        /// ファーム Swapエラー
        /// </summary>
        FirmSwapError = 0x17,


        /// <summary>
        /// ファームCRC計算結果エラー
        /// </summary>
        CrcError = 0x10,

        /// <summary>
        /// ファームウェアバージョンアップエラー
        /// </summary>
        FirmwareVersionUpError = 0x11,

        /// <summary>
        /// NAND Flashへの書き込みエラー。
        /// このエラーが発生した場合は、外来ノイズによってStickWriterが無視合を起こしている可能性があります。
        /// StickWriterを再度起動し、もう一度お試しください。
        /// </summary>
        NandFlashWriteError = 0x12,

        /// <summary>
        /// コントロールテーブル破壊エラー
        /// </summary>
        ControlTableBroken = 0x18,

        /// <summary>
        /// LED制御対象エラー
        /// </summary>
        IllegalLedTarget = 0x19,



        /// <summary>
        /// デフォルト設定ファイル不明エラー
        /// </summary>
        DefaultSettingFileNotFound = 0x1A,

        /// <summary>
        /// フローエラー
        /// </summary>
        FlowError = 0x1B,

        /// <summary>
        /// 進行中の処理なしエラー
        /// </summary>
        NotProgressCommand = 0x1C,

        /// <summary>
        /// 電圧異常エラー
        /// </summary>
        VoltageError = 0x1D,

        /// <summary>
        /// コマンド不明エラー
        /// </summary>
        CommandUnknownError = 0x1E,

        /// <summary>
        /// ターゲットエラー
        /// </summary>
        TargetError = 0x1F,

        /// <summary>
        /// システム情報ファイル不明エラー
        /// </summary>
        SystemInformationNotFound = 0x20,

        /// <summary>
        /// HEXファイルサイズオーバーエラー(8Mまで転送可能)
        /// </summary>
        HexFileSizeOver = 0x21,

        /// <summary>
        /// 読み出しエラー
        /// </summary>
        NandFlashReadError,

        /// <summary>
        /// ファイル読み出しエラー、前回の読み出しファイルで処理を継続します。
        /// </summary>
        NandFlashReadWarning,

        /// <summary>
        /// ターゲット書き込みでVerifyエラーで中断
        /// </summary>
        GangVerifyError = 0x25,

        /// <summary>
        /// 未サポートの設定ファイルバージョン
        /// </summary>
        SettingFileVersionNotSupportError = 0x2C,

        /// <summary>
        /// その他エラー
        /// </summary>
        OtherError = 0xFF,

    }

    /// <summary>
    /// StickWriter ターゲットコマンド
    /// </summary>
    public enum TargetCommandCode : byte
    {
        /// <summary>
        /// 未設定
        /// </summary>
        None = 0x00,

        /// <summary>
        /// 書込み進捗確認コマンド
        /// </summary>
        ProgressCheck = 0x20,

        /// <summary>
        /// エレースコマンド
        /// </summary>
        Erase = 0x21,

        /// <summary>
        /// ブランクチェックコマンド
        /// </summary>
        BlankCheck = 0x22,

        /// <summary>
        /// プログラムコマンド
        /// </summary>
        Program = 0x23,

        /// <summary>
        /// ベリファイコマンド
        /// </summary>
        Verify = 0x24,

        /// <summary>
        /// EPVコマンド
        /// </summary>
        Epv = 0x25,

        /// <summary>
        /// リードコマンド
        /// </summary>
        Read = 0x26,

        /// <summary>
        /// セキュリティレベル設定コマンド
        /// </summary>
        Security = 0x27,

        /// <summary>
        /// チェックサムコマンド
        /// </summary>
        Checksum = 0x28,

        /// <summary>
        /// シグネチャーコマンド
        /// </summary>
        Signature = 0x29,

        /// <summary>
        /// RS232Cシリアルブートモードエミュレータ・EPVコマンド
        /// </summary>
        SerialEpv = 0x2A,

    }

    #region Boot ModeI set error

    /// <summary>
    /// Generic Boot Mode1(RS232C) ターゲット応答データ系错误コード
    /// </summary>
    public enum GenericBootErrorCode : byte
    {
        /// <summary>
        /// チェックサムエラー
        /// </summary>
        ERR_CHECKSUM = 0x11,

        /// <summary>
        /// 書き込みサイズ異常
        /// </summary>
        ERR_PROGRAM_SIZE = 0x12,

        /// <summary>
        /// デバイスコードミスマッチエラー
        /// </summary>
        ERR_DEVICE_CODE_UNMATCH = 0x21,

        /// <summary>
        /// クロックモードミスマッチエラー
        /// </summary>
        ERR_CLOCK_MODE_UNMATCH,

        /// <summary>
        /// クロックモードエラー
        /// </summary>
        ERR_CLOCK_MODE,

        /// <summary>
        /// ビットレート選択エラー
        /// </summary>
        ERR_BITRATE_SELECT,

        /// <summary>
        /// クロック周波数エラー
        /// </summary>
        ERR_INPUT_CLOCK,

        /// <summary>
        /// 逓倍クロックエラー
        /// </summary>
        ERR_MULTIPLE_RATE,

        /// <summary>
        /// クロックエラー
        /// </summary>
        ERR_CLOCK,

        /// <summary>
        /// 書き込みプログラムダウンロードエラー
        /// </summary>
        ERR_PROGRAM_DOWNLOAD,

        /// <summary>
        /// ブロック番号エラー
        /// </summary>
        ERR_BLOCK_NO,

        /// <summary>
        /// アドレスエラー
        /// </summary>
        ERR_ADDRESS,

        /// <summary>
        /// データ長エラー
        /// </summary>
        ERR_DATA_LENGTH,

        /// <summary>
        /// シフトライトステータスエラー
        /// </summary>
        ERR_SHIFT_WRITESTATUS = 0x51,

        /// <summary>
        /// エレースエラー
        /// </summary>
        ERR_ERASE,
        
        /// <summary>
        /// 書き込みエラー
        /// </summary>
        ERR_WRITE,

        /// <summary>
        /// 選択コマンドエラー
        /// </summary>
        ERR_SELECT,

        /// <summary>
        /// IDコードミスマッチエラー
        /// </summary>
        ERR_ID_UNMATCH = 0x61,

        /// <summary>
        /// IDコードミスマッチエラー
        /// </summary>
        ERR_ID_UNMATCH_ERASE = 0x63,

        /// <summary>
        /// オートフラッシュセキュリティレベルエラー
        /// </summary>
        ERR_SECURITY_LEVEL,


        /// <summary>
        /// コマンドが認識できない
        /// </summary>
        ERR_UNKNOWN_COMMAND = 0x80,

        /// <summary>
        /// メモリリードエラー
        /// </summary>
        ERR_MEM_READ = 0xD2,

        /// <summary>
        /// ビットレート設定エラー
        /// </summary>
        ERR_BITRATE_SET = 0xFF,

		
		
        /// <summary>
        /// Error Power off
        /// </summary>
		ERR_POWER_OFF = 0x30,

        /// <summary>
        /// リトライオーバーエラー
        /// </summary>
        ERR_RETRY_MAX_OVER,

        /// <summary>
        /// ベリファイエラー
        /// </summary>
		ERR_VERIFY,
    }

    #endregion

    #region Boot Mode2 set error

    /// <summary>
    /// Generic Boot Mode2(RS232C) ターゲット応答データ系错误コード
    /// </summary>
    public enum GenericBootMode2ErrorCode : byte
    {
        /// <summary>
        /// Error Power off
        /// </summary>
        PowerOff = 0x20,

        /// <summary>
        /// ビットレート設定エラー
        /// </summary>
        BitrateSelect = 0x21,

        /// <summary>
        /// Unsupported Command Error
        /// </summary>
        UnsupportedCommandError = 0xC0,

        /// <summary>
        /// Packet Error
        /// </summary>
        PacketError = 0xC1,

        /// <summary>
        /// Checksum Error
        /// </summary>
        ChecksumError = 0xC2,

        /// <summary>
        /// Flow Error
        /// </summary>
        FlowError = 0xC3,

        /// <summary>
        /// Text Strings Receive Error
        /// </summary>
        SyncError = 0xC4,

        /// <summary>
        /// Overrun Error
        /// </summary>
        OverrunError = 0xC5,

        /// <summary>
        /// No Target Error
        /// </summary>
        NoTarget = 0xC6,

        /// <summary>
        /// Timeout Error
        /// </summary>
        Timeout = 0xC7,

        /// <summary>
        /// Address Error
        /// </summary>
        AddressError = 0xD0,

        /// <summary>
        /// OSC Clock Error
        /// </summary>
        OSCClockError = 0xD1,

        /// <summary>
        /// CPU Clock Error
        /// </summary>
        CPUClockError = 0xD2,

        /// <summary>
        /// Baud Rate Margin Error
        /// </summary>
        BaudRateMarginError = 0xD4,

        /// <summary>
        /// Area Error
        /// </summary>
        AreaError = 0xD5,

        /// <summary>
        /// Endian Error
        /// </summary>
        EndianError = 0xD7,

        /// <summary>
        /// Protection Error
        /// </summary>
        ProtectionError = 0xDA,

        /// <summary>
        /// Serial Programming ID code Discord Error
        /// </summary>
        SerialProgrammingIDCodeDiscordError = 0xDB,

        /// <summary>
        /// Serial Programming Disable Error
        /// </summary>
        SerialProgrammingDisableError = 0xDC,

        /// <summary>
        /// LockBit Unlock Error
        /// </summary>
        LockbitUnlockError = 0xDD,

        /// <summary>
        /// Blank Error
        /// </summary>
        BlankError = 0xE0,

        /// <summary>
        /// Erase Error
        /// </summary>
        EraseError = 0xE1,

        /// <summary>
        /// Write Error
        /// </summary>
        WriteError = 0xE2,

        /// <summary>
        /// Verify Erro
        /// </summary>
        VerifyError = 0xE3,

        /// <summary>
        /// Option Checksum Error
        /// </summary>
        OptionChecksumError = 0xE4,

        /// <summary>
        /// Signature Error
        /// </summary>
        SignatureMismatch = 0xE6,

    }
    #endregion

    /// <summary>
    /// StickWriter target comm process result
    /// </summary>
    public enum ProcessResult : byte
    {
        /// <summary>
        /// 正常終了
        /// </summary>
        NormalEnd = 0,

        /// <summary>
        /// StickWriterデータ受信タイムアウト
        /// </summary>
        USBTimeoutErr = 1,

        /// <summary>
        /// USBポートからのデータ受信エラー
        /// </summary>
        USBReadErr = 2,

        /// <summary>
        /// USBポートからのデータ送信エラー
        /// </summary>
        USBWriteErr = 3,

        /// <summary>
        /// StartUpデータ受信不成功エラー
        /// </summary>
        StartupNoSendErr = 4,

        /// <summary>
        /// 設定ファイル読み込みエラー
        /// </summary>
        SetFileNoErr = 5,

        /// <summary>
        /// その他エラー
        /// </summary>
        OtherErr = 0xFF
    }

    /// <summary>
    /// HardwareTarget Error code
    /// </summary>
    internal enum TargetErrorCode : byte
    {
        /// <summary>
        /// 未対応フレームエラー
        /// </summary>
        NotSupportFrame = 0x1,

        /// <summary>
        /// 未対応コマンドエラー
        /// </summary>
        NotSupportCommand = 0x4,
        
        /// <summary>
        /// 引数エラー
        /// </summary>
        ParameterError = 0x5,

        /// <summary>
        /// 正常応答を意味する
        /// </summary>
        Ack = 0x6,

        /// <summary>
        /// チェックサムエラー
        /// </summary>
        TargetChecksumError = 0x7,

        /// <summary>
        /// プログラム内部エラー値（内部書き込みエラー）
        /// </summary>
        InternalWriteError1 = 0x8,
        
        /// <summary>
        /// プログラム内部エラー値（内部書き込みエラー）
        /// </summary>
        InternalWriteError2 = 0x9,
                
        /// <summary>
        /// プログラム内部エラー値（内部ベリファイエラー）
        /// </summary>
        InternalVerifyError1 = 0xA,

        /// <summary>
        /// プログラム内部エラー値（内部内部エレースエラー1）
        /// </summary>
        EraseError1 = 0xB,

        /// <summary>
        /// プログラム内部エラー値（内部内部エレースエラー2）
        /// </summary>
        EraseError2 = 0xC,

        /// <summary>
        /// プログラム内部エラー値（内部内部エレースエラー3）
        /// </summary>
        EraseError3 = 0xD,

        /// <summary>
        /// verifyエラー
        /// </summary>
        VerifyError = 0xF,

        /// <summary>
        ///  プロテクトエラー
        /// </summary>
        ProtectError = 0x10,

        /// <summary>
        /// プログラム内部エラー値（内部内部ベリファイエラー2）
        /// </summary>
        InternalVerifyError2 = 0x11,

        /// <summary>
        /// プログラム内部エラー値（内部内部エレースエラー4）
        /// </summary>
        EraseError4 = 0x13,

        /// <summary>
        /// ターゲットNackエラー値
        /// </summary>
        Nack = 0x15,
        
        /// <summary>
        ///順序不正エラー
        /// </summary>
        SequenceError = 0x16,
        
        /// <summary>
        /// プログラム内部エラー値（内部書き込みエラー1）
        /// </summary>
        WriteError1 = 0x18,

        /// <summary>
        /// プログラム内部エラー値（内部ベリファイエラー3）
        /// </summary>
        InternalVerifyError3 = 0x19,

        /// <summary>
        /// プログラム内部エラー値（内部内部エレースエラー5）
        /// </summary>
        EraseError5 = 0x1A,

        /// <summary>
        /// プログラム内部エラー値（内部内部ベリファイエラー4）
        /// </summary>
        InternalVerifyError4 = 0x1B,

        /// <summary>
        /// プログラム内部エラー値（内部書き込みエラー2）
        /// </summary>
        WriteError2 = 0x1C,

        /// <summary>
        /// プログラム内部エラー値（内部書き込みエラー3）
        /// </summary>
        WriteError3 = 0x1D,

        /// <summary>
        /// プログラム内部エラー値（内部書き込みエラー4）
        /// </summary>
        WriteError4 = 0x1E,
        
        /// <summary>
        /// プログラム内部エラー値（内部書き込みエラー5）
        /// </summary>
        WriteError5 = 0x1F,


        /// <summary>
        /// 処理中
        /// </summary>
        DeviceBusy = 0xFF,
        

        /// <summary>
        /// リトライオーバーエラー
        /// </summary>
        RetryMaxOver = 0x20,

        /// <summary>
        /// タイムアウト
        /// </summary>
        TimeOut = 0x21,

        /// <summary>
        /// Hexファイルサイズエラー
        /// </summary>
        HexFileSizeError = 0x22,

        /// <summary>
        /// 電圧異常エラー
        /// </summary>
        VoltageError = 0x23,

        /// <summary>
        /// 設定ファイルの読み込みエラー
        /// </summary>
        SettingFileError = 0x24,

        /// <summary>
        /// 設定ファイル内のシグネチャエラー
        /// </summary>
        SettingFileSignatureError = 0x25,

        /// <summary>
        /// 設定ファイルのバージョンエラー
        /// </summary>
        SettingFileVersionError = 0x26,

        /// <summary>
        /// Read Error
        /// StickWriterが書き込み対象を正常に読み出す事が出来なかったままに、Readity, Compareコマンドを実行した場合表示されます。
        /// </summary>
        ReadError = 0x27,

        /// <summary>
        /// Target Not Blank
        /// Targetが未消去状態のままProgramコマンドを実行した場合に発生します。
        /// </summary>
        TargetNotBlank = 0x28,

        /// <summary>
        /// Target Reploy Error
        /// Mode1 bootの通信プロトコルにより障害が発生しました。
        /// </summary>
        TargetReplyError = 0x29,

        /// <summary>
        /// Target Power Error
        /// Mode1 bootの通信プロトコルにより障害が発生しました。
        /// </summary>
        TargetPowerError = 0x2A,

    }
}
