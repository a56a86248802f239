/*
 * Maps each StickwriterResult code to the error-message text shown in the log, through one shared
 * table that is built on first use. The Instance getter creates the object and fills its
 * dictionary once, and every later access returns that same object. Initialize builds each entry
 * by cutting a four-character code out of a message-number resource and parsing it into a
 * StickwriterResult, then pairing it with the matching message resource. GetMessageString reads
 * from the finished dictionary and falls back to the UnknownError text for codes it does not hold.
 */
using System;
using System.Collections.Generic;

using Soldevan.StickWriter.Messaging;
using Soldevan.StickWriter.StickWriterAccess;

namespace Soldevan.StickWriter.LogHistory
{
    /// <summary>
    /// ログに表示するスティックライターのエラーメッセージを格納したDictionaryです。
    /// </summary>
    internal class StickwriterErrorMessageTable
    {
        /// <summary>
        /// Holds the single shared table; it stays null until Instance is first read.
        /// </summary>
        static StickwriterErrorMessageTable	instance;
        /// <summary>
        /// Filled only by Initialize; GetMessageString never changes it, so after construction it
        /// is read-only in practice.
        /// </summary>
        Dictionary<StickwriterResult, string>	messageDictionary;

        /// <summary>
        /// スティックライターエラーメッセージテーブルのシングルトンインスタンスを取得する。
        /// </summary>
        public static StickwriterErrorMessageTable	Instance
        {
            get
            {
                // Lazy creation: the table and its entries are built on the first read of
                // Instance, not when the program starts.
                if( instance == null )
                {
                    instance = new StickwriterErrorMessageTable();
                    // Initialize must run after the constructor, because the constructor is what
                    // creates the empty dictionary that Initialize adds to.
                    instance.Initialize();
                }
                // Every later call skips the branch above and returns the same object, so the
                // dictionary is filled only once.
                return instance;
            }
        }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        private StickwriterErrorMessageTable()
        {
            // The dictionary starts empty here; entries are added only by Initialize.
            messageDictionary=new Dictionary<StickwriterResult, string>();
        }

        /// <summary>
        /// Every entry follows the same two steps: take characters at indexes 4 to 7 of a number
        /// resource as the key, then add it with the message resource of the same name. For a
        /// number resource "ABCD1234", Substring(4, 4) gives "1234".
        /// </summary>
        private void Initialize()
        {
            string key;

            // Substring throws ArgumentOutOfRangeException if the resource has fewer than eight
            // characters, so every number resource must be at least that long.
            key = StickWriterMessageNumberResources.Normality.Substring(4, 4);
            // Enum.Parse accepts either a member name or a numeric string. A numeric key is
            // converted even if no enum member has that value, while any other text that matches
            // no name throws ArgumentException. Dictionary.Add throws if two resources give the
            // same code, so the codes extracted here must all differ.
            messageDictionary.Add((StickwriterResult)Enum.Parse(typeof(StickwriterResult), key), StickWriterMessageResources.Normality);

            // Each following pair repeats the same key-then-add steps with a different resource
            // name; a new message needs both a number resource and a text resource of the same
            // name.
            key = StickWriterMessageNumberResources.CertifiedNumberError.Substring(4, 4);
            messageDictionary.Add((StickwriterResult)Enum.Parse(typeof(StickwriterResult), key), StickWriterMessageResources.CertifiedNumberError);

            key = StickWriterMessageNumberResources.ParameterFileAlreadyWritten.Substring(4, 4);
            messageDictionary.Add((StickwriterResult)Enum.Parse(typeof(StickwriterResult), key), StickWriterMessageResources.ParameterFileAlreadyWritten);

            key = StickWriterMessageNumberResources.NoVacantTerritoryOfMemory.Substring(4, 4);
            messageDictionary.Add((StickwriterResult)Enum.Parse(typeof(StickwriterResult), key), StickWriterMessageResources.NoVacantTerritoryOfMemory);

            key = StickWriterMessageNumberResources.NoSpecifiedParameterFile.Substring(4, 4);
            messageDictionary.Add((StickwriterResult)Enum.Parse(typeof(StickwriterResult), key), StickWriterMessageResources.NoSpecifiedParameterFile);

            key = StickWriterMessageNumberResources.NoSpecifiedSettingFile.Substring(4, 4);
            messageDictionary.Add((StickwriterResult)Enum.Parse(typeof(StickwriterResult), key), StickWriterMessageResources.NoSpecifiedSettingFile);

            key = StickWriterMessageNumberResources.SpecifiedSettingFileAlreadySet.Substring(4, 4);
            messageDictionary.Add((StickwriterResult)Enum.Parse(typeof(StickwriterResult), key), StickWriterMessageResources.SpecifiedSettingFileAlreadySet);

            key = StickWriterMessageNumberResources.NoHexData.Substring(4, 4);
            messageDictionary.Add((StickwriterResult)Enum.Parse(typeof(StickwriterResult), key), StickWriterMessageResources.NoHexData);

            key = StickWriterMessageNumberResources.LedConditionOutOfRange.Substring(4, 4);
            messageDictionary.Add((StickwriterResult)Enum.Parse(typeof(StickwriterResult), key), StickWriterMessageResources.LedConditionOutOfRange);

            key = StickWriterMessageNumberResources.ActivateCommandUnReception.Substring(4, 4);
            messageDictionary.Add((StickwriterResult)Enum.Parse(typeof(StickwriterResult), key), StickWriterMessageResources.ActivateCommandUnReception);

            key = StickWriterMessageNumberResources.ActivateCommandAlreadyReceived.Substring(4, 4);
            messageDictionary.Add((StickwriterResult)Enum.Parse(typeof(StickwriterResult), key), StickWriterMessageResources.ActivateCommandAlreadyReceived);

            key = StickWriterMessageNumberResources.StickwriterReadError1bit.Substring(4, 4);
            messageDictionary.Add((StickwriterResult)Enum.Parse(typeof(StickwriterResult), key), StickWriterMessageResources.StickwriterReadError1bit);

            key = StickWriterMessageNumberResources.StickwriterReadError2bit.Substring(4, 4);
            messageDictionary.Add((StickwriterResult)Enum.Parse(typeof(StickwriterResult), key), StickWriterMessageResources.StickwriterReadError2bit);

            key = StickWriterMessageNumberResources.SecurityFlagHexFileUploaded.Substring(4, 4);
            messageDictionary.Add((StickwriterResult)Enum.Parse(typeof(StickwriterResult), key), StickWriterMessageResources.SecurityFlagHexFileUploaded);

            key = StickWriterMessageNumberResources.FirmWareUpdateError.Substring(4, 4);
            messageDictionary.Add((StickwriterResult)Enum.Parse(typeof(StickwriterResult), key), StickWriterMessageResources.FirmWareUpdateError);

            key = StickWriterMessageNumberResources.CrcError.Substring(4, 4);
            messageDictionary.Add((StickwriterResult)Enum.Parse(typeof(StickwriterResult), key), StickWriterMessageResources.CrcError);

            key = StickWriterMessageNumberResources.NandFlashProgramDefect.Substring(4, 4);
            messageDictionary.Add((StickwriterResult)Enum.Parse(typeof(StickwriterResult), key), StickWriterMessageResources.NandFlashProgramDefect);

            key = StickWriterMessageNumberResources.BuiltInFlashWrittenError.Substring(4, 4);
            messageDictionary.Add((StickwriterResult)Enum.Parse(typeof(StickwriterResult), key), StickWriterMessageResources.BuiltInFlashWrittenError);

            key = StickWriterMessageNumberResources.BuiltInFlashWrittenSizeOvercoat.Substring(4, 4);
            messageDictionary.Add((StickwriterResult)Enum.Parse(typeof(StickwriterResult), key), StickWriterMessageResources.BuiltInFlashWrittenSizeOvercoat);

            key = StickWriterMessageNumberResources.BuiltInFlashWrittenVerifyError.Substring(4, 4);
            messageDictionary.Add((StickwriterResult)Enum.Parse(typeof(StickwriterResult), key), StickWriterMessageResources.BuiltInFlashWrittenVerifyError);

            key = StickWriterMessageNumberResources.BuiltInFlashBootTerritoryShiftError.Substring(4, 4);
            messageDictionary.Add((StickwriterResult)Enum.Parse(typeof(StickwriterResult), key), StickWriterMessageResources.BuiltInFlashBootTerritoryShiftError);

            key = StickWriterMessageNumberResources.AdministrativeTableBreak.Substring(4, 4);
            messageDictionary.Add((StickwriterResult)Enum.Parse(typeof(StickwriterResult), key), StickWriterMessageResources.AdministrativeTableBreak);

            key = StickWriterMessageNumberResources.DefaultSettingfileIsNotSetUp.Substring(4, 4);
            messageDictionary.Add((StickwriterResult)Enum.Parse(typeof(StickwriterResult), key), StickWriterMessageResources.DefaultSettingfileIsNotSetUp);

            key = StickWriterMessageNumberResources.RequestedCommandNotSurppotInSettingFile.Substring(4, 4);
            messageDictionary.Add((StickwriterResult)Enum.Parse(typeof(StickwriterResult), key), StickWriterMessageResources.RequestedCommandNotSurppotInSettingFile);

            key = StickWriterMessageNumberResources.ExceptProgressCommandReceived.Substring(4, 4);
            messageDictionary.Add((StickwriterResult)Enum.Parse(typeof(StickwriterResult), key), StickWriterMessageResources.ExceptProgressCommandReceived);

            key = StickWriterMessageNumberResources.VoltageError.Substring(4, 4);
            messageDictionary.Add((StickwriterResult)Enum.Parse(typeof(StickwriterResult), key), StickWriterMessageResources.VoltageError);

            key = StickWriterMessageNumberResources.UnclearCommand.Substring(4, 4);
            messageDictionary.Add((StickwriterResult)Enum.Parse(typeof(StickwriterResult), key), StickWriterMessageResources.UnclearCommand);

            key = StickWriterMessageNumberResources.TargetError.Substring(4, 4);
            messageDictionary.Add((StickwriterResult)Enum.Parse(typeof(StickwriterResult), key), StickWriterMessageResources.TargetError);

            key = StickWriterMessageNumberResources.NoSystemInformation.Substring(4, 4);
            messageDictionary.Add((StickwriterResult)Enum.Parse(typeof(StickwriterResult), key), StickWriterMessageResources.NoSystemInformation);

            key = StickWriterMessageNumberResources.HexFileMaximumSizeOver.Substring(4, 4);
            messageDictionary.Add((StickwriterResult)Enum.Parse(typeof(StickwriterResult), key), StickWriterMessageResources.HexFileMaximumSizeOver);

            key = StickWriterMessageNumberResources.NANDFlashReadingErrorFatal.Substring(4, 4);
            messageDictionary.Add((StickwriterResult)Enum.Parse(typeof(StickwriterResult), key), StickWriterMessageResources.NANDFlashReadingErrorFatal);

            key = StickWriterMessageNumberResources.NANDFlashReadingErrorNotFatal.Substring(4, 4);
            messageDictionary.Add((StickwriterResult)Enum.Parse(typeof(StickwriterResult), key), StickWriterMessageResources.NANDFlashReadingErrorNotFatal);

            key = StickWriterMessageNumberResources.SettingFileVersionNotSupportError.Substring(4, 4);
            messageDictionary.Add((StickwriterResult)Enum.Parse(typeof(StickwriterResult), key), StickWriterMessageResources.SettingFileVersionNotSupportError);

            // UnknownError is mapped here for its own code, and its text is also the fallback in
            // GetMessageString.
            key = StickWriterMessageNumberResources.UnknownError.Substring(4, 4);
            // If any Parse or Add above throws, the exception leaves this method and passes out of
            // the Instance getter to its caller.
            messageDictionary.Add((StickwriterResult)Enum.Parse(typeof(StickwriterResult), key), StickWriterMessageResources.UnknownError);
        }
        /// <summary>
        /// 指定したコードに相応するエラーメッセージを取得する
        /// </summary>
        public string GetMessageString(StickwriterResult key)
        {
            string value;
            // TryGetValue does one lookup and does not throw for an absent key, so codes that
            // Initialize never added go on to the fallback below.
            if (messageDictionary.TryGetValue(key, out value))
            {
                return value;
            }

            // A result code with no entry, such as a numeric value with no matching resource, is
            // logged with the general UnknownError text instead of an exception being thrown.
            return StickWriterMessageResources.UnknownError;
        }
    }
}
