/*
 * Builds a SetupInfo from raw parameter-file bytes plus either settings-file bytes or a
 * settings-file name, picking the parser, settings reader and property holder from the
 * manufacturer code in byte 1. The CALVILOR path further branches on a flow type in byte 48, and
 * the Renesas Generic BOOT path on a mode flag in byte 0. Each branch creates the parameter file
 * first, then the settings file that reads it, then fills the holder with both. One lazily created
 * shared instance serves all callers, and its ManufactureType and FlowType keep the values from
 * the most recent call.
 */
using System;
using System.Collections.Generic;

namespace Soldevan.StickWriter.Setup
{
    /// <summary>
    /// PRMファイルを解析してSetupInfoクラスを生成するファクトリ
    /// </summary>
    internal class SetupInfoFactroty : IDisposable
    {
        #region Field

        /// <summary>
        /// ファクトリ
        /// </summary>
        private static SetupInfoFactroty instance = null;

        /// <summary>
        /// メーカ種別
        /// </summary>
        private EnumType.ManufactureType manufacture;

        /// <summary>
        /// CALVILOR PRM フォーマット種別
        /// </summary>
        private FlowType flowType;

        #endregion

        #region Property
        /// <summary>
        /// メーカ種別
        /// </summary>
        public EnumType.ManufactureType ManufactureType
        {
            // Holds the code resolved by the last CreateInstance call, after any Mode2
            // substitution, so it can differ from the raw value in byte 1.
            get { return manufacture; }
        }

        /// <summary>
        /// CALVILOR PRM フォーマット種別
        /// </summary>
        public FlowType FlowType
        {
            get { return flowType; }
        }

		/// <summary>
		/// インスタンス
		/// </summary>
		public static SetupInfoFactroty Instance
		{
			get
			{
				// Created on first access and never replaced, so every caller shares the same
				// manufacture and flowType fields.
				if (instance == null)
				{
					instance = new SetupInfoFactroty();
				}

				return instance;
			}
		}
        /// <summary>
        /// Dispose
        /// </summary>
        private bool isDispose = true;

        #endregion

        #region Constructer

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private SetupInfoFactroty()
        {
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~SetupInfoFactroty()
        {
            // Goes through the public Dispose, so finalization runs Dispose(true) and then
            // suppresses itself.
            Dispose();
        }
        #endregion

		#region Method
		/// <summary>
		/// インスタンス生成
		/// </summary>
		/// <param name="parameterFileData">パラメータファイルのバイト配列</param>
		/// <param name="settingFileData">設定ファイルのバイト配列</param>
		/// <returns>SetupInfo情報</returns>
		public SetupInfo CreateInstance(byte[] parameterFileData, byte[] settingFileData)
		{
			//データの場合
			// 先頭1バイトの値が不正
			if (!Enum.IsDefined(typeof(EnumType.ManufactureType), parameterFileData[1]))
			{
				// Byte 1 carries the manufacturer code. An array shorter than two bytes fails on
				// the index with IndexOutOfRangeException before this ArgumentException can be
				// thrown.
				throw new ArgumentException("parameterfile read error");
			}

			// Safe to cast only because the IsDefined check above passed, so manufacture always
			// holds a named enum value here.
			this.manufacture = (EnumType.ManufactureType)parameterFileData[1];

			//BOOTモードの場合
			if (this.manufacture == EnumType.ManufactureType.RenesasGenericBoot)
			{
				// A byte 0 of 2 selects Mode2. For example, byte 0 = 2 with byte 1 =
				// RenesasGenericBoot uses the GenericBootMode2 classes, while byte 0 = 1 keeps the
				// GenericBoot classes.
				if (parameterFileData[0] == 2)
				{
					this.manufacture = EnumType.ManufactureType.RenesasGenericBootMode2;
				}
			}

			// Left unassigned on purpose. Every branch below sets all three, which the compiler
			// needs before SetPropertyData and the return can use them.
			PropertyHolder propHolder;
			AbstractParameterFile prmFile;
			SETFile setFile;

			if (this.manufacture == EnumType.ManufactureType.Calvilor)
			{
				// The flow type is byte 48 and is read only for CALVILOR data, so such data must be
				// at least 49 bytes long. FlowType is set only here, so after a non-CALVILOR call it
				// still holds the value from the last CALVILOR call.
				flowType = (FlowType)parameterFileData[48];

				if (flowType == FlowType.FlowE)
				{
					// FlowE and FlowF share the PRMFileCalvilorNewFlow parser and differ only in
					// the settings class and the holder.
					prmFile = new PRMFileCalvilorNewFlow(parameterFileData);
					setFile = new SettingFileFlowE(prmFile as PRMFileCalvilorNewFlow, settingFileData);
					propHolder = PropertyHolderCalvilorFlowE.Instance;
				}
				else if (flowType == FlowType.FlowF)
				{
					prmFile = new PRMFileCalvilorNewFlow(parameterFileData);
					setFile = new SETFileCalvilorFlowF(prmFile as PRMFileCalvilorNewFlow, settingFileData);
					propHolder = PropertyHolderCalvilorFlowF.Instance;
				}
				else
				{
					// This CALVILOR format is built with no arguments and filled by AnalyzedData.
					// Parsing has to finish before SETFileCALVILOR receives the parameter file.
					prmFile = new PRMFileCALVILOR();
					prmFile.AnalyzedData(parameterFileData);
					setFile = new SETFileCALVILOR((PRMFileCALVILOR)prmFile, settingFileData);
					propHolder = PropertyHolderCALVILOR.Instance;
				}

				// Runs only after setFile has been built from prmFile, so the holder gets both
				// files in their finished state.
				propHolder.SetPropertyData(prmFile, setFile);
			}
			else
			{
				// After the substitution above, the four remaining cases are R8C, Generic BOOT,
				// Generic BOOT Mode2, and every other defined value.
				if (this.manufacture == EnumType.ManufactureType.RenesasR8C)
				{
					//プロパティのインスタンスを生成する
					prmFile = new Renesas.PRMFileStandardSerial(parameterFileData);
					setFile = new Renesas.SETFileStandardSerial(prmFile as Renesas.PRMFileRenesas, settingFileData);
					propHolder = Renesas.PropertyHolderStandardSerial.Instance;
				}
				else if (this.manufacture == EnumType.ManufactureType.RenesasGenericBoot)
				{
					//プロパティのインスタンスを生成する
					prmFile = new Renesas.PRMFileGenericBoot(parameterFileData);
					setFile = new Renesas.SETFileGenericBoot(prmFile as Renesas.PRMFileGenericBoot, settingFileData);
					propHolder = Renesas.PropertyHolderGenericBoot.Instance;
				}
				else if (this.manufacture == EnumType.ManufactureType.RenesasGenericBootMode2)
				{
					//プロパティのインスタンスを生成する
					prmFile = new Renesas.PRMFileGenericBootMode2(parameterFileData);
					setFile = new Renesas.SETFileGenericBootMode2(prmFile as Renesas.PRMFileGenericBootMode2, settingFileData);
					// Reached either from byte 0 = 2 with the Generic BOOT code or from byte 1
					// holding the Mode2 code directly.
					propHolder = Renesas.PropertyHolderGenericBootMode2.Instance;
				}
				else
				{
					//プロパティのインスタンスを生成する
					prmFile = new Renesas.PRMFileStandardSerialR32(parameterFileData);
					// Catches every defined manufacturer code not matched above.
					setFile = new Renesas.SETFileStandardSerialR32(prmFile as Renesas.PRMFileStandardSerialR32, settingFileData);
					propHolder = Renesas.PropertyHolderStandardSerialR32.Instance;
				}

				// Same step as for CALVILOR: both files must exist before the holder is filled.
				propHolder.SetPropertyData(prmFile, setFile);
			}

			// The constructor takes the settings file first and the parameter file second, the
			// reverse of the order in which they were built.
			return new SetupInfo(setFile, prmFile, propHolder);
		}

		/// <summary>
		/// インスタンス生成
		/// </summary>
		/// <param name="prameterFileNameList"></param>
		/// <returns></returns>
		public SetupInfo CreateInstance(List<string> prameterFileNameList)
        {
			return new SetupInfo(null, null, null);
		}

        /// <summary>
        /// インスタンス生成
        /// </summary>
        /// <param name="parameterFileData">パラメータファイルのバイト配列</param>
        /// <param name="settingFileName">設定ファイル名</param>
        /// <returns>SetupInfoクラス</returns>
        public SetupInfo CreateInstance(byte[] parameterFileData, string settingFileName)
        {
            //データの場合
            // 先頭1バイトの値が不正
            if (!Enum.IsDefined(typeof(EnumType.ManufactureType), parameterFileData[1]))
            {
                throw new ArgumentException("parameterfile read error");
            }

            // This overload does not check byte 0 here. The Mode2 test happens inside the Generic
            // BOOT branch below.
            this.manufacture = (EnumType.ManufactureType)parameterFileData[1];
            PropertyHolder propHolder;
			AbstractParameterFile prmFile;
			SETFile setFile;

            if (this.manufacture == EnumType.ManufactureType.Calvilor)
            {
				// As in the byte-array overload, CALVILOR data must be at least 49 bytes long.
				flowType = (FlowType)parameterFileData[48];

               // Uses the same flow dispatch as the byte-array overload. Here the settings classes
               // take a file name and the parameter file as its declared base type, with no cast.
               if (flowType == FlowType.FlowE)
                {
					prmFile = new PRMFileCalvilorNewFlow(parameterFileData);
					setFile = new SettingFileFlowE(prmFile, settingFileName);
					propHolder = PropertyHolderCalvilorFlowE.Instance;
				}
			    else if (flowType == FlowType.FlowF)
                {
					prmFile = new PRMFileCalvilorNewFlow(parameterFileData);
					setFile = new SETFileCalvilorFlowF(prmFile, settingFileName);
					propHolder = PropertyHolderCalvilorFlowF.Instance;
				}
                else
                {
					prmFile = new PRMFileCALVILOR();
					prmFile.AnalyzedData(parameterFileData);
					setFile = new SETFileCALVILOR(prmFile, settingFileName);
                    propHolder = PropertyHolderCALVILOR.Instance;
				}

				propHolder.SetPropertyData(prmFile, setFile);
            }
            else
            {
                // Unlike the byte-array overload, a byte 1 holding the Mode2 code directly is not
                // matched here and goes to the StandardSerialR32 branch. Mode2 is chosen only
                // through byte 0.
                if (this.manufacture == EnumType.ManufactureType.RenesasR8C)
                {
                    //プロパティのインスタンスを生成する
					prmFile = new Renesas.PRMFileStandardSerial(parameterFileData);
					setFile = new Renesas.SETFileStandardSerial(prmFile as Renesas.PRMFileRenesas, settingFileName);
                    propHolder = Renesas.PropertyHolderStandardSerial.Instance;
                }
                else if (this.manufacture == EnumType.ManufactureType.RenesasGenericBoot)
                {
                    // Generic/BOOT + Mode2の場合は先頭1バイトが2になる
                    if (parameterFileData[0] == 2)
                    {
                        // 先頭1バイトが2の場合はMODE2とする
                        this.manufacture = EnumType.ManufactureType.RenesasGenericBootMode2;
                        //プロパティのインスタンスを生成する
						prmFile = new Renesas.PRMFileGenericBootMode2(parameterFileData);
						setFile = new Renesas.SETFileGenericBootMode2(prmFile, settingFileName);
                        propHolder = Renesas.PropertyHolderGenericBootMode2.Instance;
                    }
                    else
                    {
                        //プロパティのインスタンスを生成する
						prmFile = new Renesas.PRMFileGenericBoot(parameterFileData);
						setFile = new Renesas.SETFileGenericBoot(prmFile, settingFileName);
                        propHolder = Renesas.PropertyHolderGenericBoot.Instance;
                    }
                }
                else
                {
                    //プロパティのインスタンスを生成する
					prmFile = new Renesas.PRMFileStandardSerialR32(parameterFileData);
					// Every code other than CALVILOR, R8C and Generic BOOT ends here.
					setFile = new Renesas.SETFileStandardSerialR32(prmFile, settingFileName);
                    propHolder = Renesas.PropertyHolderStandardSerialR32.Instance;
                }

				propHolder.SetPropertyData(prmFile, setFile);
            }

            // The returned object is new on each call, while the holder inside it is fetched
            // through a static Instance property.
            return new SetupInfo(setFile, prmFile, propHolder);
        }

		/// <summary>
		/// 破棄
		/// </summary>
		/// <param name="dispose">管理フラグ</param>
		protected virtual void Dispose(bool dispose)
        {
            // isDispose starts true and means not yet disposed. The first Dispose(true) clears it,
            // and later calls and Dispose(false) change nothing. No other state is released.
            if (dispose && this.isDispose)
            {
                this.isDispose = false;
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // Disposing does not clear the static instance field, so Instance keeps returning this
            // same object afterwards.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
