/*
 * Builds three lookup tables that turn a 16-bit communication response code into log message text,
 * and answers lookups from them. On the first read of Instance, one shared object is created and
 * its three dictionaries are allocated empty. Then initialize fills each dictionary: it cuts a
 * code out of a message-number resource string, parses it into the matching error enum, and pairs
 * it with the message resource of the same member name. GetMessageString picks a table by the
 * code's high byte, looks up the low byte, and falls back to the unknown-error text. The
 * dictionaries are written only during that first initialization and are only read afterwards.
 */
namespace Soldevan.StickWriter.LogHistory
{
    using Soldevan.StickWriter.Messaging;
    using Soldevan.StickWriter.StickWriterAccess;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// クラス名 ： ロ グメッセージテーブルクラス
    /// 
    /// 機能概要 ： 通信の結果を示す通信応答コードのログメッセージを定義 
    /// 備    考 ： 
    /// </summary>
    internal class LogMessageTable
    {
        /// <summary>
        /// LogMessageTableインスタンス
        /// </summary>
        private static LogMessageTable instance;

        /// <summary>
        /// マップリストインスタンス
        /// </summary>
        private Dictionary<TargetErrorCode, string> logMessageDictionary;

        /// <summary>
        /// マップリストインスタンス
        /// </summary>
        private Dictionary<GenericBootErrorCode, string> logMessageDictionaryGenericBoot;

        /// <summary>
        /// マップリストインスタンス
        /// </summary>
        private Dictionary<GenericBootMode2ErrorCode, string> messageDictionaryGenericBootMode2;

        /// <summary>
        /// LogMessageTable参照プロパティ
        /// </summary>
        public static LogMessageTable Instance
        {
            // The object is built lazily, so no resource is read and no enum is parsed until the
            // first caller asks for a message; every later read returns the same object.
            get
            {
                if (instance == null)
                {
                    // instance is assigned before initialize runs. If any entry fails to parse or
                    // collides, the exception leaves this getter, but later reads skip this block
                    // and get the same object holding only the entries added before the failure.
                    instance = new LogMessageTable();
                    // initialize has to follow the constructor because it calls Add on the
                    // dictionaries the constructor creates; on a null dictionary each Add would
                    // throw NullReferenceException.
                    instance.initialize();
                }

                // Every caller receives this one object, so the tables are built once and shared
                // by all lookups.
                return instance;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private LogMessageTable()
        {
            // Each table has its own enum key type, so one low-byte value can carry a different
            // text in each table; GetMessageString decides which table to consult from the high
            // byte.
            this.logMessageDictionary = new Dictionary<TargetErrorCode, string>();
            this.logMessageDictionaryGenericBoot = new Dictionary<GenericBootErrorCode, string>();
            this.messageDictionaryGenericBootMode2 = new Dictionary<GenericBootMode2ErrorCode, string>();
        }

        /// <summary>
        /// LogMessageTable初期化
        /// </summary>
        private void initialize()
        {
            // The three fill steps write to separate dictionaries, so their relative order does
            // not change the finished tables. Order matters only on failure: an exception in an
            // earlier step leaves the tables filled by later steps empty.
            this.initializeNErrorCode();
            this.initializeGenericErrorCode();
            this.initializeGenericBootMode2ErrorCode();
        }

        /// <summary>
        /// NErrorCodeマップ初期化
        /// </summary>
        private void initializeNErrorCode()
        {
            // Every entry in this table follows one pattern. It takes the four characters starting
            // at index 4 of the message-number string, which are indices 4 to 7, so the string
            // needs at least eight characters or Substring throws ArgumentOutOfRangeException.
            // Enum.Parse reads them as a TargetErrorCode, and the message resource with the same
            // member name becomes the value.
            var resourceCode = StickWriterMessageNumberResources.CommandNotSupportOrUunusualFrame.Substring(4, 4);
            // Enum.Parse accepts either a member name or an integer string. A digit string such as
            // "0012" is read as decimal 12, not hexadecimal, and becomes that enum value even when
            // no member has it. Text that is neither a name nor a number throws ArgumentException
            // and aborts the rest of initialization.
            this.logMessageDictionary.Add(
                (TargetErrorCode)Enum.Parse(typeof(TargetErrorCode), resourceCode),
                StickWriterMessageResources.CommandNotSupportOrUunusualFrame);


            // Dictionary.Add throws ArgumentException when two resources parse to the same code,
            // so every number string in this table must yield a distinct TargetErrorCode value.
            resourceCode = StickWriterMessageNumberResources.CommandNotSupport.Substring(4, 4);
            this.logMessageDictionary.Add((TargetErrorCode)Enum.Parse(typeof(TargetErrorCode), resourceCode),
                StickWriterMessageResources.CommandNotSupport);

            resourceCode = StickWriterMessageNumberResources.ParameterError.Substring(4, 4);
            this.logMessageDictionary.Add((TargetErrorCode)Enum.Parse(typeof(TargetErrorCode), resourceCode),
                StickWriterMessageResources.ParameterError);

            // The acknowledgment response is stored in the same table as the error codes, so
            // GetMessageString returns its text through the same low-byte path as for failures.
            resourceCode = StickWriterMessageNumberResources.Acknowledgment.Substring(4, 4);
            this.logMessageDictionary.Add((TargetErrorCode)Enum.Parse(typeof(TargetErrorCode), resourceCode),
                StickWriterMessageResources.Acknowledgment);

            resourceCode = StickWriterMessageNumberResources.TargetChecksumError.Substring(4, 4);
            this.logMessageDictionary.Add((TargetErrorCode)Enum.Parse(typeof(TargetErrorCode), resourceCode),
                StickWriterMessageResources.TargetChecksumError);

            resourceCode = StickWriterMessageNumberResources.WriteErrorWWV1.Substring(4, 4);
            this.logMessageDictionary.Add((TargetErrorCode)Enum.Parse(typeof(TargetErrorCode), resourceCode),
                StickWriterMessageResources.WriteErrorWWV1);

            resourceCode = StickWriterMessageNumberResources.WriteErrorWWV2.Substring(4, 4);
            this.logMessageDictionary.Add((TargetErrorCode)Enum.Parse(typeof(TargetErrorCode), resourceCode),
                StickWriterMessageResources.WriteErrorWWV2);

            resourceCode = StickWriterMessageNumberResources.InternalVerifyError.Substring(4, 4);
            this.logMessageDictionary.Add((TargetErrorCode)Enum.Parse(typeof(TargetErrorCode), resourceCode),
                StickWriterMessageResources.InternalVerifyError);

            resourceCode = StickWriterMessageNumberResources.EraseErrorEWV1.Substring(4, 4);
            this.logMessageDictionary.Add((TargetErrorCode)Enum.Parse(typeof(TargetErrorCode), resourceCode),
                StickWriterMessageResources.EraseErrorEWV1);

            resourceCode = StickWriterMessageNumberResources.EraseErrorEWV2.Substring(4, 4);
            this.logMessageDictionary.Add((TargetErrorCode)Enum.Parse(typeof(TargetErrorCode), resourceCode),
                StickWriterMessageResources.EraseErrorEWV2);

            resourceCode = StickWriterMessageNumberResources.EraseErrorEWV3.Substring(4, 4);
            this.logMessageDictionary.Add((TargetErrorCode)Enum.Parse(typeof(TargetErrorCode), resourceCode),
                StickWriterMessageResources.EraseErrorEWV3);

            resourceCode = StickWriterMessageNumberResources.VerifyError.Substring(4, 4);
            this.logMessageDictionary.Add((TargetErrorCode)Enum.Parse(typeof(TargetErrorCode), resourceCode),
                StickWriterMessageResources.VerifyError);

            resourceCode = StickWriterMessageNumberResources.DeviceProtectError.Substring(4, 4);
            this.logMessageDictionary.Add((TargetErrorCode)Enum.Parse(typeof(TargetErrorCode), resourceCode),
                StickWriterMessageResources.DeviceProtectError);

            resourceCode = StickWriterMessageNumberResources.EraseErrorEWV4.Substring(4, 4);
            this.logMessageDictionary.Add((TargetErrorCode)Enum.Parse(typeof(TargetErrorCode), resourceCode),
                StickWriterMessageResources.EraseErrorEWV4);

            resourceCode = StickWriterMessageNumberResources.DepletionCheckVerifyError.Substring(4, 4);
            this.logMessageDictionary.Add((TargetErrorCode)Enum.Parse(typeof(TargetErrorCode), resourceCode),
                StickWriterMessageResources.DepletionCheckVerifyError);

            resourceCode = StickWriterMessageNumberResources.CompactionSearchError.Substring(4, 4);
            this.logMessageDictionary.Add((TargetErrorCode)Enum.Parse(typeof(TargetErrorCode), resourceCode),
                StickWriterMessageResources.CompactionSearchError);

            resourceCode = StickWriterMessageNumberResources.NegativeAcknowledgment.Substring(4, 4);
            this.logMessageDictionary.Add((TargetErrorCode)Enum.Parse(typeof(TargetErrorCode), resourceCode),
                StickWriterMessageResources.NegativeAcknowledgment);

            resourceCode = StickWriterMessageNumberResources.SequencerError.Substring(4, 4);
            this.logMessageDictionary.Add((TargetErrorCode)Enum.Parse(typeof(TargetErrorCode), resourceCode),
                StickWriterMessageResources.SequencerError);

            resourceCode = StickWriterMessageNumberResources.WriteFlmdError.Substring(4, 4);
            this.logMessageDictionary.Add((TargetErrorCode)Enum.Parse(typeof(TargetErrorCode), resourceCode),
                StickWriterMessageResources.WriteFlmdError);

            resourceCode = StickWriterMessageNumberResources.WriteMrg0Error.Substring(4, 4);
            this.logMessageDictionary.Add((TargetErrorCode)Enum.Parse(typeof(TargetErrorCode), resourceCode),
                StickWriterMessageResources.WriteMrg0Error);

            resourceCode = StickWriterMessageNumberResources.Mrg10Error.Substring(4, 4);
            this.logMessageDictionary.Add((TargetErrorCode)Enum.Parse(typeof(TargetErrorCode), resourceCode),
                StickWriterMessageResources.Mrg10Error);

            resourceCode = StickWriterMessageNumberResources.Mrg11Error.Substring(4, 4);
            this.logMessageDictionary.Add((TargetErrorCode)Enum.Parse(typeof(TargetErrorCode), resourceCode),
                StickWriterMessageResources.Mrg11Error);

            resourceCode = StickWriterMessageNumberResources.WriteError.Substring(4, 4);
            this.logMessageDictionary.Add((TargetErrorCode)Enum.Parse(typeof(TargetErrorCode), resourceCode),
                StickWriterMessageResources.WriteError);

            resourceCode = StickWriterMessageNumberResources.WriteDataReceivedButWriteError.Substring(4, 4);
            this.logMessageDictionary.Add((TargetErrorCode)Enum.Parse(typeof(TargetErrorCode), resourceCode),
                StickWriterMessageResources.WriteDataReceivedButWriteError);

            resourceCode = StickWriterMessageNumberResources.WriteDataReceivedErrorAndWriteError.Substring(4, 4);
            this.logMessageDictionary.Add((TargetErrorCode)Enum.Parse(typeof(TargetErrorCode), resourceCode),
                StickWriterMessageResources.WriteDataReceivedErrorAndWriteError);

            resourceCode = StickWriterMessageNumberResources.WriteDataReceivedErrorButWriteOk.Substring(4, 4);
            this.logMessageDictionary.Add((TargetErrorCode)Enum.Parse(typeof(TargetErrorCode), resourceCode),
                StickWriterMessageResources.WriteDataReceivedErrorButWriteOk);

            resourceCode = StickWriterMessageNumberResources.RetryMaxOver.Substring(4, 4);
            this.logMessageDictionary.Add((TargetErrorCode)Enum.Parse(typeof(TargetErrorCode), resourceCode),
                StickWriterMessageResources.RetryMaxOver);

            // Timeout here and TimeoutAppeared further down are separate entries, so their number
            // strings must parse to different values or the later Add throws.
            resourceCode = StickWriterMessageNumberResources.Timeout.Substring(4, 4);
            this.logMessageDictionary.Add((TargetErrorCode)Enum.Parse(typeof(TargetErrorCode), resourceCode),
                StickWriterMessageResources.Timeout);

            resourceCode = StickWriterMessageNumberResources.HexFileSizeOver.Substring(4, 4);
            this.logMessageDictionary.Add((TargetErrorCode)Enum.Parse(typeof(TargetErrorCode), resourceCode),
                StickWriterMessageResources.HexFileSizeOver);

            resourceCode = StickWriterMessageNumberResources.VoltageSettingError.Substring(4, 4);
            this.logMessageDictionary.Add((TargetErrorCode)Enum.Parse(typeof(TargetErrorCode), resourceCode),
                StickWriterMessageResources.VoltageSettingError);

            resourceCode = StickWriterMessageNumberResources.SettingFileValueOutOfRange.Substring(4, 4);
            this.logMessageDictionary.Add((TargetErrorCode)Enum.Parse(typeof(TargetErrorCode), resourceCode),
                StickWriterMessageResources.SettingFileValueOutOfRange);

            resourceCode = StickWriterMessageNumberResources.SignatureMismatch.Substring(4, 4);
            this.logMessageDictionary.Add((TargetErrorCode)Enum.Parse(typeof(TargetErrorCode), resourceCode),
                StickWriterMessageResources.SignatureMismatch);

            resourceCode = StickWriterMessageNumberResources.VersionMismatch.Substring(4, 4);
            this.logMessageDictionary.Add((TargetErrorCode)Enum.Parse(typeof(TargetErrorCode), resourceCode),
                StickWriterMessageResources.VersionMismatch);

            resourceCode = StickWriterMessageNumberResources.NandFlashReadError.Substring(4, 4);
            this.logMessageDictionary.Add((TargetErrorCode)Enum.Parse(typeof(TargetErrorCode), resourceCode),
                StickWriterMessageResources.NandFlashReadError);

            resourceCode = StickWriterMessageNumberResources.BlankCheckTargetHasWrittenIt.Substring(4, 4);
            this.logMessageDictionary.Add((TargetErrorCode)Enum.Parse(typeof(TargetErrorCode), resourceCode),
                StickWriterMessageResources.BlankCheckTargetHasWrittenIt);

            resourceCode = StickWriterMessageNumberResources.TargetAnswerReceiveError.Substring(4, 4);
            this.logMessageDictionary.Add((TargetErrorCode)Enum.Parse(typeof(TargetErrorCode), resourceCode),
                StickWriterMessageResources.TargetAnswerReceiveError);

            resourceCode = StickWriterMessageNumberResources.TargetPowerSupplyOff.Substring(4, 4);
            this.logMessageDictionary.Add((TargetErrorCode)Enum.Parse(typeof(TargetErrorCode), resourceCode),
                StickWriterMessageResources.TargetPowerSupplyOff);

            resourceCode = StickWriterMessageNumberResources.DeviceUnSetting.Substring(4, 4);
            this.logMessageDictionary.Add((TargetErrorCode)Enum.Parse(typeof(TargetErrorCode), resourceCode),
                StickWriterMessageResources.DeviceUnSetting);

            resourceCode = StickWriterMessageNumberResources.TimeoutAppeared.Substring(4, 4);
            this.logMessageDictionary.Add((TargetErrorCode)Enum.Parse(typeof(TargetErrorCode), resourceCode),
                StickWriterMessageResources.TimeoutAppeared);

            resourceCode = StickWriterMessageNumberResources.SocketPowerSourceDeclined.Substring(4, 4);
            this.logMessageDictionary.Add((TargetErrorCode)Enum.Parse(typeof(TargetErrorCode), resourceCode),
                StickWriterMessageResources.SocketPowerSourceDeclined);

            resourceCode = StickWriterMessageNumberResources.DeviceBusy.Substring(4, 4);
            // A TargetErrorCode member that the enum defines but no entry in this method adds gets
            // null from GetMessageString, not the unknown-error text, because TryGetValue
            // overwrites the fallback when the key is missing.
            this.logMessageDictionary.Add((TargetErrorCode)Enum.Parse(typeof(TargetErrorCode), resourceCode),
                StickWriterMessageResources.DeviceBusy);
        }


        /// <summary>
        /// GenericBootErrorCodeマップ初期化
        /// </summary>
        private void initializeGenericErrorCode()
        {
            // The generic boot table takes only the two characters at indices 6 and 7 of each
            // number string. These are the tail of the same index 4 to 7 span the first table
            // reads, and they are parsed as a GenericBootErrorCode.
            var resourceCode = StickWriterMessageNumberResources.ERR_CHECKSUM.Substring(6, 2);
            // These keys live in their own dictionary, so an equal numeric value in the
            // TargetErrorCode table does not collide with them; within this table, a repeated
            // value still makes Add throw.
            this.logMessageDictionaryGenericBoot.Add(
                (GenericBootErrorCode)Enum.Parse(typeof(GenericBootErrorCode), resourceCode),
                StickWriterMessageResources.ERR_CHECKSUM);


            resourceCode = StickWriterMessageNumberResources.ERR_PROGRAM_SIZE.Substring(6, 2);
            this.logMessageDictionaryGenericBoot.Add((GenericBootErrorCode)Enum.Parse(typeof(GenericBootErrorCode), resourceCode),
                StickWriterMessageResources.ERR_PROGRAM_SIZE);

            resourceCode = StickWriterMessageNumberResources.ERR_DEVICE_CODE_UNMATCH.Substring(6, 2);
            this.logMessageDictionaryGenericBoot.Add((GenericBootErrorCode)Enum.Parse(typeof(GenericBootErrorCode), resourceCode),
                StickWriterMessageResources.ERR_DEVICE_CODE_UNMATCH);

            resourceCode = StickWriterMessageNumberResources.ERR_CLOCK_MODE_UNMATCH.Substring(6, 2);
            this.logMessageDictionaryGenericBoot.Add((GenericBootErrorCode)Enum.Parse(typeof(GenericBootErrorCode), resourceCode),
                StickWriterMessageResources.ERR_CLOCK_MODE_UNMATCH);

            resourceCode = StickWriterMessageNumberResources.ERR_CLOCK_MODE.Substring(6, 2);
            this.logMessageDictionaryGenericBoot.Add((GenericBootErrorCode)Enum.Parse(typeof(GenericBootErrorCode), resourceCode),
                StickWriterMessageResources.ERR_CLOCK_MODE);

            resourceCode = StickWriterMessageNumberResources.ERR_BITRATE_SELECT.Substring(6, 2);
            this.logMessageDictionaryGenericBoot.Add((GenericBootErrorCode)Enum.Parse(typeof(GenericBootErrorCode), resourceCode),
                StickWriterMessageResources.ERR_BITRATE_SELECT);

            resourceCode = StickWriterMessageNumberResources.ERR_INPUT_CLOCK.Substring(6, 2);
            this.logMessageDictionaryGenericBoot.Add((GenericBootErrorCode)Enum.Parse(typeof(GenericBootErrorCode), resourceCode),
                StickWriterMessageResources.ERR_INPUT_CLOCK);

            resourceCode = StickWriterMessageNumberResources.ERR_MULTIPLE_RATE.Substring(6, 2);
            this.logMessageDictionaryGenericBoot.Add((GenericBootErrorCode)Enum.Parse(typeof(GenericBootErrorCode), resourceCode),
                StickWriterMessageResources.ERR_MULTIPLE_RATE);

            resourceCode = StickWriterMessageNumberResources.ERR_CLOCK.Substring(6, 2);
            this.logMessageDictionaryGenericBoot.Add((GenericBootErrorCode)Enum.Parse(typeof(GenericBootErrorCode), resourceCode),
                StickWriterMessageResources.ERR_CLOCK);

            resourceCode = StickWriterMessageNumberResources.ERR_PROGRAM_DOWNLOAD.Substring(6, 2);
            this.logMessageDictionaryGenericBoot.Add((GenericBootErrorCode)Enum.Parse(typeof(GenericBootErrorCode), resourceCode),
                StickWriterMessageResources.ERR_PROGRAM_DOWNLOAD);

            resourceCode = StickWriterMessageNumberResources.ERR_BLOCK_NO.Substring(6, 2);
            this.logMessageDictionaryGenericBoot.Add((GenericBootErrorCode)Enum.Parse(typeof(GenericBootErrorCode), resourceCode),
                StickWriterMessageResources.ERR_BLOCK_NO);

            resourceCode = StickWriterMessageNumberResources.ERR_ADDRESS.Substring(6, 2);
            this.logMessageDictionaryGenericBoot.Add((GenericBootErrorCode)Enum.Parse(typeof(GenericBootErrorCode), resourceCode),
                StickWriterMessageResources.ERR_ADDRESS);

            resourceCode = StickWriterMessageNumberResources.ERR_DATA_LENGTH.Substring(6, 2);
            this.logMessageDictionaryGenericBoot.Add((GenericBootErrorCode)Enum.Parse(typeof(GenericBootErrorCode), resourceCode),
                StickWriterMessageResources.ERR_DATA_LENGTH);

            resourceCode = StickWriterMessageNumberResources.ERR_SHIFT_WRITESTATUS.Substring(6, 2);
            this.logMessageDictionaryGenericBoot.Add((GenericBootErrorCode)Enum.Parse(typeof(GenericBootErrorCode), resourceCode),
                StickWriterMessageResources.ERR_SHIFT_WRITESTATUS);

            resourceCode = StickWriterMessageNumberResources.ERR_ERASE.Substring(6, 2);
            this.logMessageDictionaryGenericBoot.Add((GenericBootErrorCode)Enum.Parse(typeof(GenericBootErrorCode), resourceCode),
                StickWriterMessageResources.ERR_ERASE);

            resourceCode = StickWriterMessageNumberResources.ERR_WRITE.Substring(6, 2);
            this.logMessageDictionaryGenericBoot.Add((GenericBootErrorCode)Enum.Parse(typeof(GenericBootErrorCode), resourceCode),
                StickWriterMessageResources.ERR_WRITE);

            resourceCode = StickWriterMessageNumberResources.ERR_SELECT.Substring(6, 2);
            this.logMessageDictionaryGenericBoot.Add((GenericBootErrorCode)Enum.Parse(typeof(GenericBootErrorCode), resourceCode),
                StickWriterMessageResources.ERR_SELECT);

            resourceCode = StickWriterMessageNumberResources.ERR_ID_UNMATCH.Substring(6, 2);
            this.logMessageDictionaryGenericBoot.Add((GenericBootErrorCode)Enum.Parse(typeof(GenericBootErrorCode), resourceCode),
                StickWriterMessageResources.ERR_ID_UNMATCH);

            resourceCode = StickWriterMessageNumberResources.ERR_ID_UNMATCH_ERASE.Substring(6, 2);
            this.logMessageDictionaryGenericBoot.Add((GenericBootErrorCode)Enum.Parse(typeof(GenericBootErrorCode), resourceCode),
                StickWriterMessageResources.ERR_ID_UNMATCH_ERASE);

            // From here through ERR_BITRATE_SET, the cut widens to three characters at indices 5
            // to 7. For example, a string ending in 123 gives "123" here but would give "23" under
            // Substring(6, 2), so the width decides which key is stored.
            resourceCode = StickWriterMessageNumberResources.ERR_SECURITY_LEVEL.Substring(5, 3);
            this.logMessageDictionaryGenericBoot.Add((GenericBootErrorCode)Enum.Parse(typeof(GenericBootErrorCode), resourceCode),
                StickWriterMessageResources.ERR_SECURITY_LEVEL);

            resourceCode = StickWriterMessageNumberResources.ERR_UNKNOWN_COMMAND.Substring(5, 3);
            this.logMessageDictionaryGenericBoot.Add((GenericBootErrorCode)Enum.Parse(typeof(GenericBootErrorCode), resourceCode),
                StickWriterMessageResources.ERR_UNKNOWN_COMMAND);

            resourceCode = StickWriterMessageNumberResources.ERR_MEM_READ.Substring(5, 3);
            this.logMessageDictionaryGenericBoot.Add((GenericBootErrorCode)Enum.Parse(typeof(GenericBootErrorCode), resourceCode),
                StickWriterMessageResources.ERR_MEM_READ);

            resourceCode = StickWriterMessageNumberResources.ERR_BITRATE_SET.Substring(5, 3);
            this.logMessageDictionaryGenericBoot.Add((GenericBootErrorCode)Enum.Parse(typeof(GenericBootErrorCode), resourceCode),
                StickWriterMessageResources.ERR_BITRATE_SET);

            // The cut returns to two characters for the remaining entries. Changing a resource's
            // width changes the parsed key and can make it collide with another entry, so each
            // width has to match the digits that number string holds.
            resourceCode = StickWriterMessageNumberResources.ERR_POWER_OFF.Substring(6, 2);
            this.logMessageDictionaryGenericBoot.Add((GenericBootErrorCode)Enum.Parse(typeof(GenericBootErrorCode), resourceCode),
                StickWriterMessageResources.ERR_POWER_OFF);

            resourceCode = StickWriterMessageNumberResources.ERR_RETRY_MAX_OVER.Substring(6, 2);
            this.logMessageDictionaryGenericBoot.Add((GenericBootErrorCode)Enum.Parse(typeof(GenericBootErrorCode), resourceCode),
                StickWriterMessageResources.ERR_RETRY_MAX_OVER);

            resourceCode = StickWriterMessageNumberResources.ERR_VERIFY.Substring(6, 2);
            this.logMessageDictionaryGenericBoot.Add((GenericBootErrorCode)Enum.Parse(typeof(GenericBootErrorCode), resourceCode),
                StickWriterMessageResources.ERR_VERIFY);

        }

        /// <summary>
        /// Fills the table consulted for codes whose high byte is 0x21. Every entry uses the
        /// three-character cut at indices 5 to 7 and parses it as a GenericBootMode2ErrorCode, so
        /// each number string needs at least eight characters.
        /// </summary>
        void initializeGenericBootMode2ErrorCode()
        {
            // The initial value is replaced on the next line before any use; it only lets var fix
            // the variable's type as string for the reassignments below.
            var resourceCode = string.Empty;
            resourceCode = StickWriterMessageNumberResources.ERR_GB2_POWER_OFF.Substring(5, 3);
            // Add throws ArgumentException on a repeated key, so each ERR_GB2 number string must
            // parse to a different GenericBootMode2ErrorCode value; the first failure stops the
            // remaining entries of this table from being added.
            this.messageDictionaryGenericBootMode2.Add(
                (GenericBootMode2ErrorCode)Enum.Parse(typeof(GenericBootMode2ErrorCode), resourceCode),
                StickWriterMessageResources.ERR_GB2_POWER_OFF);

            resourceCode = StickWriterMessageNumberResources.ERR_GB2_BITRATE_SELECT.Substring(5, 3);
            this.messageDictionaryGenericBootMode2.Add((GenericBootMode2ErrorCode)Enum.Parse(typeof(GenericBootMode2ErrorCode), resourceCode),
                StickWriterMessageResources.ERR_GB2_BITRATE_SELECT);

            resourceCode = StickWriterMessageNumberResources.ERR_GB2_UNSUPPORTED.Substring(5, 3);
            this.messageDictionaryGenericBootMode2.Add((GenericBootMode2ErrorCode)Enum.Parse(typeof(GenericBootMode2ErrorCode), resourceCode),
                StickWriterMessageResources.ERR_GB2_UNSUPPORTED);

            resourceCode = StickWriterMessageNumberResources.ERR_GB2_PACKET.Substring(5, 3);
            this.messageDictionaryGenericBootMode2.Add((GenericBootMode2ErrorCode)Enum.Parse(typeof(GenericBootMode2ErrorCode), resourceCode),
                StickWriterMessageResources.ERR_GB2_PACKET);

            resourceCode = StickWriterMessageNumberResources.ERR_GB2_CHECKSUM.Substring(5, 3);
            this.messageDictionaryGenericBootMode2.Add((GenericBootMode2ErrorCode)Enum.Parse(typeof(GenericBootMode2ErrorCode), resourceCode),
                StickWriterMessageResources.ERR_GB2_CHECKSUM);

            resourceCode = StickWriterMessageNumberResources.ERR_GB2_FLOW.Substring(5, 3);
            this.messageDictionaryGenericBootMode2.Add((GenericBootMode2ErrorCode)Enum.Parse(typeof(GenericBootMode2ErrorCode), resourceCode),
                StickWriterMessageResources.ERR_GB2_FLOW);

            resourceCode = StickWriterMessageNumberResources.ERR_GB2_SYNC.Substring(5, 3);
            this.messageDictionaryGenericBootMode2.Add((GenericBootMode2ErrorCode)Enum.Parse(typeof(GenericBootMode2ErrorCode), resourceCode),
                StickWriterMessageResources.ERR_GB2_SYNC);

            resourceCode = StickWriterMessageNumberResources.ERR_GB2_OVERRUN.Substring(5, 3);
            this.messageDictionaryGenericBootMode2.Add((GenericBootMode2ErrorCode)Enum.Parse(typeof(GenericBootMode2ErrorCode), resourceCode),
                StickWriterMessageResources.ERR_GB2_OVERRUN);

            resourceCode = StickWriterMessageNumberResources.ERR_GB2_NO_TARGET.Substring(5, 3);
            this.messageDictionaryGenericBootMode2.Add((GenericBootMode2ErrorCode)Enum.Parse(typeof(GenericBootMode2ErrorCode), resourceCode),
                StickWriterMessageResources.ERR_GB2_NO_TARGET);

            resourceCode = StickWriterMessageNumberResources.ERR_GB2_TIMEOUT.Substring(5, 3);
            this.messageDictionaryGenericBootMode2.Add((GenericBootMode2ErrorCode)Enum.Parse(typeof(GenericBootMode2ErrorCode), resourceCode),
                StickWriterMessageResources.ERR_GB2_TIMEOUT);

            resourceCode = StickWriterMessageNumberResources.ERR_GB2_ADDRESS.Substring(5, 3);
            this.messageDictionaryGenericBootMode2.Add((GenericBootMode2ErrorCode)Enum.Parse(typeof(GenericBootMode2ErrorCode), resourceCode),
                StickWriterMessageResources.ERR_GB2_ADDRESS);

            resourceCode = StickWriterMessageNumberResources.ERR_GB2_OSC_CLOCK.Substring(5, 3);
            this.messageDictionaryGenericBootMode2.Add((GenericBootMode2ErrorCode)Enum.Parse(typeof(GenericBootMode2ErrorCode), resourceCode),
                StickWriterMessageResources.ERR_GB2_OSC_CLOCK);

            resourceCode = StickWriterMessageNumberResources.ERR_GB2_CPU_CLOCK.Substring(5, 3);
            this.messageDictionaryGenericBootMode2.Add((GenericBootMode2ErrorCode)Enum.Parse(typeof(GenericBootMode2ErrorCode), resourceCode),
                StickWriterMessageResources.ERR_GB2_CPU_CLOCK);

            resourceCode = StickWriterMessageNumberResources.ERR_GB2_BAUDRATE_MARGIN.Substring(5, 3);
            this.messageDictionaryGenericBootMode2.Add((GenericBootMode2ErrorCode)Enum.Parse(typeof(GenericBootMode2ErrorCode), resourceCode),
                StickWriterMessageResources.ERR_GB2_BAUDRATE_MARGIN);

            resourceCode = StickWriterMessageNumberResources.ERR_GB2_AREA.Substring(5, 3);
            this.messageDictionaryGenericBootMode2.Add((GenericBootMode2ErrorCode)Enum.Parse(typeof(GenericBootMode2ErrorCode), resourceCode),
                StickWriterMessageResources.ERR_GB2_AREA);

            resourceCode = StickWriterMessageNumberResources.ERR_GB2_ENDIAN.Substring(5, 3);
            this.messageDictionaryGenericBootMode2.Add((GenericBootMode2ErrorCode)Enum.Parse(typeof(GenericBootMode2ErrorCode), resourceCode),
                StickWriterMessageResources.ERR_GB2_ENDIAN);

            resourceCode = StickWriterMessageNumberResources.ERR_GB2_PROTECTION.Substring(5, 3);
            this.messageDictionaryGenericBootMode2.Add((GenericBootMode2ErrorCode)Enum.Parse(typeof(GenericBootMode2ErrorCode), resourceCode),
                StickWriterMessageResources.ERR_GB2_PROTECTION);

            resourceCode = StickWriterMessageNumberResources.ERR_GB2_SERIAL_ID_CODE_DISCORD.Substring(5, 3);
            this.messageDictionaryGenericBootMode2.Add((GenericBootMode2ErrorCode)Enum.Parse(typeof(GenericBootMode2ErrorCode), resourceCode),
                StickWriterMessageResources.ERR_GB2_SERIAL_ID_CODE_DISCORD);

            resourceCode = StickWriterMessageNumberResources.ERR_GB2_SERIAL_DISABLE.Substring(5, 3);
            this.messageDictionaryGenericBootMode2.Add((GenericBootMode2ErrorCode)Enum.Parse(typeof(GenericBootMode2ErrorCode), resourceCode),
                StickWriterMessageResources.ERR_GB2_SERIAL_DISABLE);

            resourceCode = StickWriterMessageNumberResources.ERR_GB2_LOCKBIT_UNLOCK.Substring(5, 3);
            this.messageDictionaryGenericBootMode2.Add((GenericBootMode2ErrorCode)Enum.Parse(typeof(GenericBootMode2ErrorCode), resourceCode),
                StickWriterMessageResources.ERR_GB2_LOCKBIT_UNLOCK);

            resourceCode = StickWriterMessageNumberResources.ERR_GB2_BLANK.Substring(5, 3);
            this.messageDictionaryGenericBootMode2.Add((GenericBootMode2ErrorCode)Enum.Parse(typeof(GenericBootMode2ErrorCode), resourceCode),
                StickWriterMessageResources.ERR_GB2_BLANK);

            resourceCode = StickWriterMessageNumberResources.ERR_GB2_ERASE.Substring(5, 3);
            this.messageDictionaryGenericBootMode2.Add((GenericBootMode2ErrorCode)Enum.Parse(typeof(GenericBootMode2ErrorCode), resourceCode),
                StickWriterMessageResources.ERR_GB2_ERASE);

            resourceCode = StickWriterMessageNumberResources.ERR_GB2_WRITE.Substring(5, 3);
            this.messageDictionaryGenericBootMode2.Add((GenericBootMode2ErrorCode)Enum.Parse(typeof(GenericBootMode2ErrorCode), resourceCode),
                StickWriterMessageResources.ERR_GB2_WRITE);

            resourceCode = StickWriterMessageNumberResources.ERR_GB2_VERIFY.Substring(5, 3);
            this.messageDictionaryGenericBootMode2.Add((GenericBootMode2ErrorCode)Enum.Parse(typeof(GenericBootMode2ErrorCode), resourceCode),
                StickWriterMessageResources.ERR_GB2_VERIFY);

            resourceCode = StickWriterMessageNumberResources.ERR_GB2_OPTION_CHECKSUM.Substring(5, 3);
            this.messageDictionaryGenericBootMode2.Add((GenericBootMode2ErrorCode)Enum.Parse(typeof(GenericBootMode2ErrorCode), resourceCode),
                StickWriterMessageResources.ERR_GB2_OPTION_CHECKSUM);

            resourceCode = StickWriterMessageNumberResources.ERR_GB2_SIGNATURE_MISMATCH.Substring(5, 3);
            this.messageDictionaryGenericBootMode2.Add((GenericBootMode2ErrorCode)Enum.Parse(typeof(GenericBootMode2ErrorCode), resourceCode),
                StickWriterMessageResources.ERR_GB2_SIGNATURE_MISMATCH);
        }

        /// <summary>
        /// 通信応答コードをもとに文字列を返します。
        /// </summary>
        /// <param name="code">通信応答コードです。</param>
        /// <returns>コードに対応したログメッセージ。</returns>
        public String GetMessageString(ushort code)
        {
            // The low byte selects the message, while the high byte selects only the table. For
            // code 0x2005, errorCode is 0x05 and the generic boot table is searched. For 0x1234,
            // errorCode is 0x34, and because the high byte 0x12 matches neither special branch,
            // the TargetErrorCode table is searched.
            byte errorCode = (byte)(code & 0xFF);

            // The fallback text survives only when the low byte is not a defined member of the
            // chosen enum. Once TryGetValue runs, it overwrites logString whether or not it finds
            // the key.
            var logString = StickWriterMessageResources.UnknownError;
            // Shifting right by eight leaves the high byte, because a ushort has only sixteen
            // bits. Codes 0x20xx go to the generic boot table and 0x21xx to the mode-2 table;
            // every other high byte, including 0x00, falls through to the TargetErrorCode table.
            if ((code >> 8) == 0x20) // GenericBootErrorCode
            {
                // Checking IsDefined first keeps undefined low bytes out of the lookup so they
                // return the unknown-error text. It also means an entry that Enum.Parse stored
                // under an undefined numeric value can never be reached from here.
                if (Enum.IsDefined(typeof(GenericBootErrorCode), errorCode))
                {
                    // On a miss, TryGetValue sets logString to null, so a defined member absent
                    // from this table yields null rather than the unknown-error text.
                    this.logMessageDictionaryGenericBoot.TryGetValue((GenericBootErrorCode)errorCode, out logString);
                }
                
            }
            else if ((code >> 8) == 0x21) // GenericBootMode2ErrorCode
            {
                if (Enum.IsDefined(typeof(GenericBootMode2ErrorCode), errorCode))
                {
                    // Same lookup rule as the generic boot branch, applied to the mode-2 table: a
                    // defined member with no entry returns null.
                    this.messageDictionaryGenericBootMode2.TryGetValue((GenericBootMode2ErrorCode)errorCode, out logString);
                }
                else
                {
                    // Only this branch annotates an unrecognised code. For errorCode 0x3A, the
                    // result is the unknown-error text followed by " ( 3A )" with two uppercase
                    // hex digits; the other two branches return the unknown-error text unchanged.
                    logString += string.Format(" ( {0:X2} )", errorCode);
                }
            }
            else
            {
                // Reached for every high byte other than 0x20 and 0x21. Such codes are all read as
                // TargetErrorCode by their low byte alone, so 0x0012 and 0x4512 return the same
                // text.
                if (Enum.IsDefined(typeof(TargetErrorCode), errorCode))
                {
                    this.logMessageDictionary.TryGetValue((TargetErrorCode)errorCode, out logString);
                }
            }

            // The result is the table's text for the code, the unknown-error text (with the hex
            // suffix only in the mode-2 branch), or null when a defined member has no table entry.
            return logString;
        }

    }
}
