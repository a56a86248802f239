/*
 * Holds one set of programmer settings for a device flow and moves them between three forms: a
 * fixed-layout setting-file byte image, defaults taken from a PRMFileCalvilorNewFlow parameter
 * file, and display strings. AnalyzedData splits a byte image into fields through a chain of
 * private analyze steps. AnalyzedDataFromParam fills the same fields from the parameter file
 * through matching set steps. Both paths need the parameter file reference, because analysis reads
 * identity and option flags from it. ToByteArray writes the fields back at the same offsets, low
 * byte first, rebuilds the parameter block, K and wait tables from the parameter file, and
 * finishes with a CRC. Data flash and user areas report no slot and zero size.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Soldevan.StickWriter.Converter;
using Soldevan.StickWriter.HexFileManagement;

namespace Soldevan.StickWriter.Setup
{
    /// <summary>
    /// Hex File User Flow Setting Class
    /// </summary>
    internal class SettingFileFlowE : SETFileCalvilorNewFlow
    {
        /// <summary>
        /// Clock mode byte read from and written to INDEX_CLKMOD. When its numeric value is 0,
        /// GetSupplyOscillatorString appends "On Target" to the clock text.
        /// </summary>
        ClockModeType clkMod;
        /// <summary>
        /// Parameter file these settings belong to. AnalyzedData, ToByteArray and every set step
        /// dereference it, so it has to be assigned before any of them runs. The byte-image
        /// constructor assigns it directly, and the string constructor assigns it through
        /// AnalyzedDataFromParam.
        /// </summary>
        PRMFileCalvilorNewFlow paramData;

        /// <summary>
        /// Clock Mode Type
        /// </summary>
        public ClockModeType ClkMod
        {
            get { return clkMod; }
            set { clkMod = value; }
        }

        /// <summary>
        /// Analysis Grobal parameter
        /// </summary>
        /// <param name="paramData">parameter array</param>
        private void analyzeGrobalParameter(byte[] paramData)
        {
            // Fields are read at fixed offsets from the image. Multi-byte values use BitConverter,
            // which follows the host byte order. On little-endian machines this matches the
            // explicit low-byte-first packing in ToByteArray, so a saved image reads back to the
            // same values.
            try
            {
                multi       = paramData[(int)INDEX_MULTI];
                vdd         = (VolTageType     )paramData[(int)INDEX_VDD];
                clkMod      = (ClockModeType   )paramData[(int)INDEX_CLKMOD];
                cmdOpt      = (CommandOptionsType)paramData[(int)INDEX_CO];
                securityFlag = (SecurityFlagSettingCalvilorNewFlow)paramData[INDEX_SF];

                // rs is replaced by a new array on each call rather than filled in place, so an
                // array reference taken before this call keeps its old bytes. ToByteArray writes
                // exactly three rs entries back.
                rs          = new byte[RS_PARAMETER_COUNT];
                Buffer.BlockCopy(paramData, (int)INDEX_RS, rs, 0, RS_PARAMETER_COUNT);
                count       = paramData[(int)INDEX_COUNT     ];
                sa          = (StandAloneModeType)paramData[(int)INDEX_SA];
                bootBlockCluster = paramData[(int)INDEX_BC  ];
                bcType      = (ShowAddressType )paramData[(int)INDEX_SHOW_ADDRESS];
                vddMin      = paramData[(int)INDEX_VDDMIN  ];
                // Four-byte values are read from four consecutive bytes. For example, the bytes 00
                // 12 7A 00 at INDEX_CLKX1 give clkx1 = 0x007A1200, which is 8,000,000.
                clkx1       = System.BitConverter.ToUInt32(paramData, (int)INDEX_CLKX1);
                sck         = System.BitConverter.ToUInt32(paramData, (int)INDEX_SCK );
                bps         = System.BitConverter.ToUInt32(paramData, (int)INDEX_BPS );
                resetTime   = System.BitConverter.ToUInt32(paramData, (int)INDEX_RTIME );
                resetTimeT  = System.BitConverter.ToUInt32(paramData, (int)INDEX_RTIMET );
                resetDelayTime  = System.BitConverter.ToUInt32(paramData, (int)INDEX_RDTIME );
                resetDelayTimeT = System.BitConverter.ToUInt32(paramData, (int)INDEX_RDTIMET );
                // The flash start and end values take two bytes each, so their range is 0 to
                // 65535.
                fsStart     = System.BitConverter.ToUInt16(paramData, (int)INDEX_FSSTART);
                fsEnd       = System.BitConverter.ToUInt16(paramData, (int)INDEX_FSEND  );

            }
            catch (Exception e)
            {
                // The checks compare exact types. Only a plain Exception or SystemException passes
                // through unchanged. Anything else, including subclasses such as
                // IndexOutOfRangeException or ArgumentException from an image that is too short,
                // is wrapped in a new ArgumentException that names settingData and keeps the
                // original as its inner exception.
                if (e.GetType() == typeof(Exception) ||
                    e.GetType() == typeof(SystemException))
                {
                    throw;
                }

                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public SettingFileFlowE()
        {
            // Allocates every array that the analyze and set steps later fill in place with
            // BlockCopy or indexed writes, which is why the other constructors chain here first.
            // signature gets 30 bytes, but both fill paths write only the first 24 of them.
            // ToByteArray writes all 30.
            signature          = new byte[30];
            progMemoryBlock    = new uint[MEMORYBLOCK_COUNT];
            dataMemoryBlock    = new uint[MEMORYBLOCK_COUNT];
            // parameterBlock holds 100 entries, which is the count that analyzeParameterBlockTable
            // and setParameterBlockTableFromParam both loop over.
            parameterBlock     = new uint[100];
            kTable = new byte[KTABLE_PARAMETER_COUNT];
            optionByteData     = new uint[OPTION_MAX_LENGTH];
            optionByteFlg      = new byte[OPTION_BYTE_NUM];
            ocdId              = new byte[OCDID_LENGTH];

        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="paramData">parameter array</param>
        /// <param name="settingData">setting file array</param>
        internal SettingFileFlowE(PRMFileCalvilorNewFlow paramData, byte[] settingData) : this()
        {
            // The reference must be stored before AnalyzedData runs, because
            // analyzeSettingFileInformation and analyzeOptionByte read pNo, pVer, pfName and
            // OptionByteSet from it. A null reference here makes the first of those reads fail.
            this.paramData = paramData;
            AnalyzedData(settingData);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="paramData">Parameter File</param>
        /// <param name="settingName">Setting File Name</param>
        internal SettingFileFlowE(AbstractParameterFile paramData, string settingName)
            : this()
        {
            // The parameter file is cast inside AnalyzedDataFromParam. Any type other than
            // PRMFileCalvilorNewFlow leaves paramData null, and the first field access then fails.
            AnalyzedDataFromParam(paramData, settingName);
        }

        /// <summary>
        /// The name of communicaion mode
        /// </summary>
        /// <returns>communicaion mode</returns>
        public override string GetModeString()
        {
            // Maps the stored communication mode to its display label. Any value outside the four
            // listed modes, including an undefined number cast from the image, shows "Unknown".
            switch (communicationMode)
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
        /// Supply oscillator string
        /// </summary>
        /// <returns>clock string</returns>
        public override string GetSupplyOscillatorString()
        {
            string clk = string.Empty;

            // The NotEntry bit in customFlag takes priority over the clock values and shows
            // "Internal". Other bits in customFlag do not affect this test.
            if ((customFlag & CustomFlagType.NotEntry) == CustomFlagType.NotEntry)
            {
                clk = "Internal";
            }
            else
            {
                StringBuilder strbuilder = new StringBuilder();
                // Numbers are formatted with the current culture's group separator. Example: clkx1
                // 8000000, multi 4 and a clock mode of 0 give "8,000,000 Hz * 4 On Target" under
                // en-US. With multi 0 the multiplier part is left out, giving "8,000,000 Hz On
                // Target".
                strbuilder.Append(clkx1.ToString("#,##0"));
                if (multi == 0)
                {
                    strbuilder.Append(" Hz");
                }
                else
                {
                    strbuilder.AppendFormat(" Hz * {0}", multi);
                }
                if ((byte)ClkMod == 0)
                {
                    strbuilder.Append(" On Target");
                }
                clk = strbuilder.ToString();
            }

            return clk;
        }

        /// <summary>
        /// Operation mode string
        /// </summary>
        /// <returns>Operation mode string</returns>
        public override string GetOperationModeString()
        {
            // Chip mode shows only the enum name. Other modes add the stored start and end
            // addresses as eight hex digits each. For example, Block with 0x1000 and 0x1FFF gives
            // "Block 00001000 - 00001FFF".
            if (programMode == OperationAreaType.Chip)
            {
                return System.Enum.GetName(typeof(OperationAreaType), programMode);
            }

            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append(System.Enum.GetName(typeof(OperationAreaType), programMode));
            strBuilder.AppendFormat(" {0} - {1}", startBlockAddress.ToString("X8"), endBlockAddress.ToString("X8"));
            return strBuilder.ToString();
        }

        /// <summary>
        /// The name of communicaion speed clock or bps
        /// </summary>
        /// <returns>communicaion speed list</returns>
        public override string GetCommunicationSpeed()
        {
            StringBuilder strbuilder = new StringBuilder();
            // UART and single-wire UART show the bps value. SIO, SIO with handshake and any other
            // mode show sck in Hz. For example, sck 1000000 gives "1,000,000 Hz" under en-US.
            if (communicationMode == CmodType.UART ||
                communicationMode == CmodType.SinglewireUART)
            {
                strbuilder.Append(bps.ToString("#,##0"));
                strbuilder.Append(" bps");
            }
            else
            {
                strbuilder.Append(sck.ToString("#,##0"));
                strbuilder.Append(" Hz");
            }

            return strbuilder.ToString();
        }

        /// <summary>
        /// Program Flash use hex file slot number
        /// </summary>
        /// <returns>Hex File Save Slot No</returns>
        public override HexFileSaveSlotNo GetProgramFlashUseHexFileSlotNo()
        {
            // Converts the flow-specific slot enum to the shared HexFileSaveSlotNo by numeric
            // value. The result is whichever HexFileSaveSlotNo member has the same number.
            return (HexFileSaveSlotNo)hexFileProgSlotType;
        }

        /// <summary>
        /// Data Flash use hex file slot number
        /// </summary>
        /// <returns>Hex File Save Slot No</returns>
        public override HexFileSaveSlotNo GetDataFlashUseHexFileSlotNo()
        {
            // No data flash slot exists in this flow. The user-area slot, both slot strings and
            // the data and user sizes below are likewise fixed to none or zero.
            return HexFileSaveSlotNo.None;
        }

        /// <summary>
        /// Offset area use hex file slot number
        /// </summary>
        /// <returns>Hex File Save Slot No</returns>
        public override HexFileSaveSlotNo GetUserBootFlashUseHexFileSlotNo()
        {
            return HexFileSaveSlotNo.None;
        }

        /// <summary>
        /// Program Flash use hex file string
        /// </summary>
        /// <returns>Program use hex file string</returns>
        public override string GetProgramFlashUseHexFileSlotString()
        {
            StringBuilder strbuilder = new StringBuilder();

            // The range test relies on the numeric order of the enum from Slot1 to Slot4. The
            // label is the stored number plus one, so a stored 2 shows "Hex File 3". Any value
            // outside that range shows "-".
            if (hexFileProgSlotType >= HexFileSaveSlotNoCALVILOR.Slot1 && hexFileProgSlotType <= HexFileSaveSlotNoCALVILOR.Slot4)
            {
                strbuilder.Append("Hex File " + ((int)hexFileProgSlotType + 1));
            }
            else
            {
                strbuilder.Append("-");
            }

            return strbuilder.ToString();
        }

        /// <summary>
        /// Data Flash use hex file string
        /// </summary>
        /// <returns>Data use hex file string</returns>
        public override string GetDataFlashUseHexFileSlotString()
        {
            return "None";
        }

        /// <summary>
        /// Offset area use hex file slot string
        /// </summary>
        /// <returns>Offset use hex file string</returns>
        public override string GetUserFlashUseHexFileSlotString()
        {
            return "None";
        }

        /// <summary>
        /// program memory size
        /// </summary>
        /// <returns>program memory size</returns>
        internal override uint GetPMemSize()
        {
            // progMemorySize comes either from INDEX_PMEMSIZE in a loaded image or from PMEMSIZE
            // of the chosen signature entry in the parameter file.
            return progMemorySize;
        }

        /// <summary>
        /// data memory size
        /// </summary>
        /// <returns>data memory size</returns>
        internal override uint GetDMemSize()
        {
            return 0u;
        }

        /// <summary>
        /// offset memory size
        /// </summary>
        /// <returns>offset memory size</returns>
        internal override uint GetUMemSize()
        {
            return 0u;
        }

        /// <summary>
        /// Determine whether it reads from microcontroller
        /// </summary>
        /// <returns>true:Read from device/false:Not read from device</returns>
        public override bool IsReadableDevice()
        {
            // Only READ_ENABLE counts as readable. Every other typeRd value, including undefined
            // numbers cast from the image, returns false.
            if (typeRd == RdType.READ_ENABLE)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Succeed in getting the log
        /// </summary>
        /// <returns>true:Log is taken/false:Log is not taken</returns>
        public override bool IsLog()
        {
            // Both conditions must hold: a non-zero count, and a stand-alone mode whose numeric
            // value is greater than EPV. The defaults set in setGrobalParameterFromParam (count 0,
            // sa EPV) therefore make this return false.
            if (count > 0 && sa > StandAloneModeType.EPV)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Determine whether it verifies to device
        /// </summary>
        /// <returns>true:Verify to device/false:Not verify to device</returns>
        public override bool IsVerifiableDevice()
        {
            // Verify, blank, program, checksum, security and signature queries all return true for
            // this flow, whatever values the stored flow type fields hold.
            return true;
        }

        /// <summary>
        /// Determine whether it blanks to device
        /// </summary>
        /// <returns>true:Blank to device/false:Not blank to device</returns>
        public override bool IsBlankDevice()
        {
            return true;
        }

        /// <summary>
        /// Determine whether it programs to device
        /// </summary>
        /// <returns>true:Program to device/false:not program to device</returns>
        public override bool IsProgramDevice()
        {
            return true;
        }

        /// <summary>
        /// Determine whether it checksums to device
        /// </summary>
        /// <returns>true:Checksum to device/false:Not checksum to device</returns>
        public override bool IsCheckSumDevice()
        {
            return true;
        }

        /// <summary>
        /// Determine whether it secures to device
        /// </summary>
        /// <returns>true:Secured to device/false:Not secure to device</returns>
        public override bool IsSecurableDevice()
        {
            return true;
        }

        /// <summary>
        /// Determine whether it makes signiture to device
        /// </summary>
        /// <returns>true:Signiture to device/false:Not signiture to device</returns>
        public override bool IsSignatureDevice()
        {
            return true;
        }

        /// <summary>
        /// StandAlone mode
        /// </summary>
        /// <returns>StandAlone mode type</returns>
        public override StandAloneModeType GetStandAloneMode()
        {
            return this.sa;
        }

        /// <summary>
        /// Set to analyze the contents
        /// </summary>
        /// <param name="settingData">Set the contents of the file</param>
        public override void AnalyzedData(byte[] settingData)
        {
            // A null image sets IsNewSettingFile and returns at once. Every field keeps whatever
            // it held before, which is the constructor's allocation when called from a fresh
            // object.
            if (settingData == null)
            {
                IsNewSettingFile = true;
                return;
            }

            IsNewSettingFile = false;

            // analyzeSettingFileInformation and analyzeOptionByte read the paramData field, so it
            // must already be set. Each step reads its own fixed offsets from the same image. The
            // wrapped steps report failures as ArgumentException. analyzeHexSlotType,
            // analyzeOptionByte and analyzeOcdId have no catch, so their exceptions pass through
            // unchanged.
            analyzeSettingFileInformation(settingData);
            analyzeFlowParameter(settingData);
            analyzeGrobalParameter(settingData);
            analyzeCommunicationMode(settingData);
            analyzeSignature(settingData);
            analyzeMemoryBlockTable(settingData);
            analyzeParameterBlockTable(settingData);
            analyzeKTable(settingData);
            analyzeHexSlotType(settingData);
            analyzeOptionByte(settingData);
            analyzeOcdId(settingData);

            // Only a byte value of exactly 1 at SC_MODE_INDEX sets scMode. Any other value reads
            // as false.
            this.scMode = settingData[SC_MODE_INDEX] == 1;
            // The 32 bytes at offset 15873 are handed to SetScByte. ToByteArray copies 32 bytes of
            // GetScByte() back to the same offset, so a loaded block is written out unchanged
            // unless something replaces it in between.
            byte[] scData = new byte[32];
            Array.Copy(settingData, 15873, scData, 0, scData.Length);
            SetScByte(scData);

        }


        /// <summary>
        /// Parameter file read and construct a set file
        /// </summary>
        /// <param name="paramData">parameter file</param>
        /// <param name="settingName">Setting file name</param>
        public override void AnalyzedDataFromParam(AbstractParameterFile paramData, string settingName)
        {
            // IsNewSettingFile is set to true on this path, as it is for a null image in
            // AnalyzedData, even though every field gets a value here.
            this.paramData = paramData as PRMFileCalvilorNewFlow;
            IsNewSettingFile = true;
            // The set steps depend on their order. setSignatureFromParam chooses sigNo, and
            // setParameterBlockTableFromParam then uses it to pick the PRMB row. Running the
            // parameter block step earlier would read whatever sigNo held before, which is 0 on a
            // fresh object.
            setSettingFileInformationFromParam(settingName);
            setFlowParameterFromParam();
            setGrobalParameterFromParam();
            setCommunicationModeFromParam();
            setSignatureFromParam();
            setMemoryBlockTableFromParam();
            setParameterBlockTableFromParam();
            setKTableFromParam();
            setAnalyzeHexSlotType();
            setOptionByte();
            setOcdId();
            // Only scMode is reset here. The SC byte block is not touched, so ToByteArray writes
            // whatever GetScByte returns at that point.
            this.scMode = false;
        }

        /// <summary>
        /// Get a list of addresses
        /// </summary>
        /// <returns>list of addresses</returns>
        public override uint[] GetAddressList()
        {
            // Chip mode covers the whole program memory from address 0 up to PMEMSIZE - 1. Block
            // mode uses the stored start and end addresses, and any other mode yields an empty
            // array.
            switch (MOD)
            {
                case OperationAreaType.Chip:
                    return new uint[] { 0, PMEMSIZE - 1 };
                case OperationAreaType.Block:
                    return new uint[] { SBADD, EBADD };
                default:
                    return new uint[0];
            }
        }

        /// <summary>
        /// Convert settings into a byte array
        /// </summary>
        /// <returns>byte array</returns>
        public override byte[] ToByteArray()
        {
            // The image is built in a zero-filled buffer, so bytes that no field writes stay zero.
            // Multi-byte values are stored low byte first. For example, pNo 0x12345678 becomes 78
            // 56 34 12 at INDEX_PNO.
            byte[] binary = new byte[SETTINGFILE_BINARY_SIZE];
            //Version
            binary[INDEX_SFVer]     = (byte)(settingFileVersion);
            binary[INDEX_SFVer + 1] = (byte)(settingFileVersion >> 8);
            //Signature
            binary[INDEX_PNO]     = (byte)(pNo      );
            binary[INDEX_PNO + 1] = (byte)(pNo >>  8);
            binary[INDEX_PNO + 2] = (byte)(pNo >> 16);
            binary[INDEX_PNO + 3] = (byte)(pNo >> 24);
            binary[INDEX_PVER]     = (byte)(pVer);
            binary[INDEX_PVER + 1] = (byte)(pVer >> 8);
            //Parameter File Name
            byte[] temp = Encoding.ASCII.GetBytes(pfName);
            Buffer.BlockCopy(temp, 0, binary, (int)INDEX_PFNAME, temp.Length);
            //Setting File Name
            Encoding mSetFileEncode = Encoding.GetEncoding("Shift_JIS");
            temp = mSetFileEncode.GetBytes(sfName);
            Buffer.BlockCopy(temp, 0, binary, (int)INDEX_SFNAME, temp.Length);
            //Flow Type Setting
            binary[INDEX_FLOW] = (byte)flow;
            binary[INDEX_TYPER] = (byte)typeR;
            binary[INDEX_TYPESI] = (byte)typeSi;
            binary[INDEX_TYPEB] = (byte)typeB;
            binary[INDEX_TYPEE] = (byte)typeE;
            binary[INDEX_TYPESE] = (byte)typeSe;
            binary[INDEX_TYPERD] = (byte)typeRd;
            //Grobal Parameter
            binary[INDEX_MULTI] = multi;
            binary[INDEX_VDD] = (byte)vdd;
            binary[INDEX_CLKMOD] = (byte)ClkMod;
            binary[INDEX_CO] = (byte)cmdOpt;
            binary[INDEX_SF] = (byte)SecurityFlag;
            // Exactly three rs bytes are written, so rs must hold at least three entries. Both
            // fill paths allocate it with RS_PARAMETER_COUNT entries.
            binary[INDEX_RS  ] = rs[0];
            binary[INDEX_RS+1] = rs[1];
            binary[INDEX_RS+2] = rs[2];
            binary[INDEX_COUNT] = count;
            binary[INDEX_SA] = (byte)sa;
            binary[INDEX_BC] = bootBlockCluster;
            binary[INDEX_SHOW_ADDRESS] = (byte)bcType;
            binary[INDEX_VDDMIN] = vddMin;
            binary[INDEX_CLKX1    ] = (byte)(clkx1);
            binary[INDEX_CLKX1 + 1] = (byte)(clkx1 >>  8);
            binary[INDEX_CLKX1 + 2] = (byte)(clkx1 >> 16);
            binary[INDEX_CLKX1 + 3] = (byte)(clkx1 >> 24);
            binary[INDEX_SCK  ] = (byte)(sck );
            binary[INDEX_SCK + 1] = (byte)(sck >>  8);
            binary[INDEX_SCK + 2] = (byte)(sck >> 16);
            binary[INDEX_SCK + 3] = (byte)(sck >> 24);
            binary[INDEX_BPS  ] = (byte)(bps );
            binary[INDEX_BPS + 1] = (byte)(bps >>  8);
            binary[INDEX_BPS + 2] = (byte)(bps >> 16);
            binary[INDEX_BPS + 3] = (byte)(bps >> 24);
            binary[INDEX_RTIME  ] = (byte)(RTime);
            binary[INDEX_RTIME + 1] = (byte)(RTime >>  8);
            binary[INDEX_RTIME + 2] = (byte)(RTime >> 16);
            binary[INDEX_RTIME + 3] = (byte)(RTime >> 24);
            binary[INDEX_RTIMET  ] = (byte)(RTimeT);
            binary[INDEX_RTIMET + 1] = (byte)(RTimeT >>  8);
            binary[INDEX_RTIMET + 2] = (byte)(RTimeT >> 16);
            binary[INDEX_RTIMET + 3] = (byte)(RTimeT >> 24);
            binary[INDEX_RDTIME  ] = (byte)(RdTime);
            binary[INDEX_RDTIME + 1] = (byte)(RdTime >>  8);
            binary[INDEX_RDTIME + 2] = (byte)(RdTime >> 16);
            binary[INDEX_RDTIME + 3] = (byte)(RdTime >> 24);
            binary[INDEX_RDTIMET  ] = (byte)(RdTimeT);
            binary[INDEX_RDTIMET + 1] = (byte)(RdTimeT >>  8);
            binary[INDEX_RDTIMET + 2] = (byte)(RdTimeT >> 16);
            binary[INDEX_RDTIMET + 3] = (byte)(RdTimeT >> 24);
            binary[INDEX_FSSTART  ] = (byte)(fsStart);
            binary[INDEX_FSSTART + 1] = (byte)(fsStart >> 8);
            binary[INDEX_FSEND] = (byte)(fsEnd);
            binary[INDEX_FSEND + 1] = (byte)(fsEnd >> 8);
            //Communication Mode Setting
            binary[INDEX_FLMDP] = flmdp;
            binary[INDEX_CMOD] = (byte)communicationMode;
            binary[INDEX_CMMNO] = cmmNo;
            binary[INDEX_CFLG] = (byte)customFlag;
            //Signature
            Buffer.BlockCopy(signature, 0, binary, (int)INDEX_SIGNATURE, signature.Length);
            binary[INDEX_PMEMSIZE    ] = (byte)(progMemorySize);
            binary[INDEX_PMEMSIZE + 1] = (byte)(progMemorySize >>  8);
            binary[INDEX_PMEMSIZE + 2] = (byte)(progMemorySize >> 16);
            binary[INDEX_PMEMSIZE + 3] = (byte)(progMemorySize >> 24);
            binary[INDEX_PSBLOCK] = (byte)(progStartBlock);
            binary[INDEX_PSBLOCK + 1] = (byte)(progStartBlock >> 8);
            binary[INDEX_PEBLOCK] = (byte)(progEndBlock);
            binary[INDEX_PEBLOCK + 1] = (byte)(progEndBlock >> 8);
            binary[INDEX_MOD] = (byte)programMode;
            binary[INDEX_SIGNO] = sigNo;
            binary[INDEX_BLOCKADDRESS] = (byte)bType;
            binary[INDEX_SAVENO] = saveNo;
            binary[INDEX_SBADD  ] = (byte)(startBlockAddress);
            binary[INDEX_SBADD + 1] = (byte)(startBlockAddress >>  8);
            binary[INDEX_SBADD + 2] = (byte)(startBlockAddress >> 16);
            binary[INDEX_SBADD + 3] = (byte)(startBlockAddress >> 24);
            binary[INDEX_EBADD  ] = (byte)(endBlockAddress);
            binary[INDEX_EBADD + 1] = (byte)(endBlockAddress >>  8);
            binary[INDEX_EBADD + 2] = (byte)(endBlockAddress >> 16);
            binary[INDEX_EBADD + 3] = (byte)(endBlockAddress >> 24);
            binary[INDEX_PBLOCK] = (byte)(progBlock);
            binary[INDEX_PBLOCK + 1] = (byte)(progBlock >> 8);
            binary[INDEX_MEMBO] = (byte)(progMemoryBlockTableOffset);
            binary[INDEX_MEMBO + 1] = (byte)(progMemoryBlockTableOffset >> 8);
            binary[INDEX_DFWV1  ] = (byte)(DFWV1);
            binary[INDEX_DFWV1 + 1] = (byte)(DFWV1 >>  8);
            binary[INDEX_DFWV1 + 2] = (byte)(DFWV1 >> 16);
            binary[INDEX_DFWV1 + 3] = (byte)(DFWV1 >> 24);
            binary[INDEX_DFWV2  ] = (byte)(DFWV2);
            binary[INDEX_DFWV2 + 1] = (byte)(DFWV2 >>  8);
            binary[INDEX_DFWV2 + 2] = (byte)(DFWV2 >> 16);
            binary[INDEX_DFWV2 + 3] = (byte)(DFWV2 >> 24);
            binary[INDEX_DFWV3  ] = (byte)(DFWV3);
            binary[INDEX_DFWV3 + 1] = (byte)(DFWV3 >>  8);
            binary[INDEX_DFWV3 + 2] = (byte)(DFWV3 >> 16);
            binary[INDEX_DFWV3 + 3] = (byte)(DFWV3 >> 24);
            binary[INDEX_DFWV4  ] = (byte)(DFWV4);
            binary[INDEX_DFWV4 + 1] = (byte)(DFWV4 >>  8);
            binary[INDEX_DFWV4 + 2] = (byte)(DFWV4 >> 16);
            binary[INDEX_DFWV4 + 3] = (byte)(DFWV4 >> 24);
            binary[INDEX_DMEMSIZE    ] = (byte)(dataMemorySize);
            binary[INDEX_DMEMSIZE + 1] = (byte)(dataMemorySize >>  8);
            binary[INDEX_DMEMSIZE + 2] = (byte)(dataMemorySize >> 16);
            binary[INDEX_DMEMSIZE + 3] = (byte)(dataMemorySize >> 24);
            binary[INDEX_DSBLOCK] = (byte)(dataStartBlock);
            binary[INDEX_DSBLOCK + 1] = (byte)(dataStartBlock >> 8);
            binary[INDEX_DEBLOCK] = (byte)(dataEndBlock);
            binary[INDEX_DEBLOCK + 1] = (byte)(dataEndBlock >> 8);
            binary[INDEX_DSADD  ] = (byte)(dataStartAddress);
            binary[INDEX_DSADD + 1] = (byte)(dataStartAddress >>  8);
            binary[INDEX_DSADD + 2] = (byte)(dataStartAddress >> 16);
            binary[INDEX_DSADD + 3] = (byte)(dataStartAddress >> 24);
            binary[INDEX_DBLOCK] = (byte)(dataBlock);
            binary[INDEX_DBLOCK + 1] = (byte)(dataBlock >> 8);
            binary[INDEX_DMEMBO] = (byte)(dataMemoryBlockTableOffset);
            binary[INDEX_DMEMBO + 1] = (byte)(dataMemoryBlockTableOffset >> 8);
            //Memory Block Table Setting And Parameter Block Table Setting
            for (int parameterBLOCK = 0; parameterBLOCK < MEMORYBLOCK_COUNT; parameterBLOCK++)
            {
                //Memory Block Table
                temp = BitConverter.GetBytes(progMemoryBlock[(int)parameterBLOCK]);
                Buffer.BlockCopy(temp, 0, binary, (int)INDEX_PMEMORYBLOCKTABLE_PARAMETER + parameterBLOCK * 4, 4);
                temp = BitConverter.GetBytes(dataMemoryBlock[(int)parameterBLOCK]);
                Buffer.BlockCopy(temp, 0, binary, (int)INDEX_DMEMORYBLOCKTABLE_PARAMETER + parameterBLOCK * 4, 4);
            }
            // The parameter block area is rebuilt from the parameter file on every save; the
            // parameterBlock field is not written out. PRMB is one-based, so PRMB 1 selects row 0
            // of PrmBlock. sigNo must be a valid index into SignatureSetting, or this line throws.
            int prmb = paramData.SignatureSetting[sigNo].PRMB;
            prmb--;
            uint[] prmBlock = new uint[100];
            for (int blockNo = 0; blockNo < 100; blockNo++)
            {
                prmBlock[blockNo] = paramData.PrmBlock[prmb, blockNo];
            }
            // The clock passed to the converter is Clkx1, unless the CCLK bit of the custom flag
            // is set. In that case the CCLK of communication mode entry CMMNO replaces it.
            uint clk = Clkx1;
            if ((CFLG & CustomFlagType.CCLK) == CustomFlagType.CCLK)
            {
                clk = paramData.CommunicationModeSetting[CMMNO].CCLK;
            }
            // The converter's output must hold at least PARAMETERBLOCKTABLE_SIZE bytes, because
            // exactly that many bytes are copied into the image.
            byte[] convertedValue = SettingConverter.ToParameterBlockFlowE(prmBlock, clk, bps, multi, resetTime, resetDelayTime);
            Buffer.BlockCopy(convertedValue, 0, binary, (int)INDEX_PARAMETERBLOCKTABLE_PARAMETER, (int)PARAMETERBLOCKTABLE_SIZE);

            // The K table is also taken from the parameter file, chosen by the wide-voltage
            // command option. The kTable field is not used when saving.
            if ((cmdOpt & CommandOptionsType.WideVoltageMode) == CommandOptionsType.WideVoltageMode)
            {
                Array.Copy(paramData.KValueWideVoltage, 0, binary, (int)INDEX_KTABLE_PARAMETER, KTABLE_PARAMETER_COUNT);
            }
            else
            {
                Array.Copy(paramData.KValueNormal, 0, binary, (int)INDEX_KTABLE_PARAMETER, KTABLE_PARAMETER_COUNT);
            }
            binary[INDEX_HEX1] = (byte)hexFileProgSlotType;
            // Every option slot is written, whether flagged or not. An unflagged slot loaded from
            // a file holds uint.MaxValue and so is written as all-FF bytes. Copying OPTION_LENGTH
            // bytes from the four-byte GetBytes result requires OPTION_LENGTH to be at most 4.
            for (int num = 0; num < OPTION_BYTE_NUM; num++)
            {
                Array.Copy(BitConverter.GetBytes(optionByteData[num]), 0, binary, (int)INDEX_OPT_BYTE_DATA + OPTION_LENGTH * num, OPTION_LENGTH);
            }
            Array.Copy(optionByteFlg, 0, binary, (int)INDEX_OPT_BYTE_FLG, OPTION_BYTE_NUM);
            Array.Copy(ocdId, 0, binary, (int)INDEX_OCDID, ocdId.Length);

            //wait table, atod function
            Array.Copy(paramData.IsTargetClockIndex , 0, binary, (int)INDEX_RETCLK_INDEX   , WAITTBL_CLKINDEX_COUNT);
            // The target-clock index copy above and the wait table below both come from the
            // parameter file. Each float entry is converted to an Sg2Time value and stored in four
            // bytes, row by row. For example, entry [1,2] lands at INDEX_WAIT_TABLE + 4 *
            // WAIT_TABLE_PAMETER_COUNT + 8. One Sg2Time instance is refilled by GetSg2TimeValue on
            // each pass.
            Sg2Time wtime = new Sg2Time();
            for (int idx1 = 0; idx1 < WAIT_TABLE_COUNT; idx1++)
            {
                for (int idx2 = 0; idx2 < WAIT_TABLE_PAMETER_COUNT; idx2++)
                {
                    Sg2Time.GetSg2TimeValue((float)paramData.IsWaitTable[idx1, idx2], wtime);
                    Array.Copy(Sg2Time.ToByteArray(wtime), 0, 
                               binary, (int)INDEX_WAIT_TABLE + idx1 * WAIT_TABLE_PAMETER_COUNT * 4 + idx2 * 4, 4);
                }
            }

            // scMode is stored as 1 or 0, which matches the test for exactly 1 in AnalyzedData.
            if (scMode)
            {            
                binary[SC_MODE_INDEX] = 1;
            }
            else
            {
                binary[SC_MODE_INDEX] = 0;
            }
            // GetScByte must return at least 32 bytes, or this copy throws.
            Array.Copy(GetScByte(), 0, binary, 15873, 32);

            //Checksum Calculation
            uint crc = CrcCalculation.CalculateFileCrc(binary);

            // The CRC is calculated over the whole buffer before its own four bytes are filled in,
            // so those bytes take part in the calculation in the state the earlier writes left
            // them. The CRC is then stored low byte first, like the other fields.
            binary[INDEX_SCRC] = (byte)(crc);
            binary[INDEX_SCRC + 1] = (byte)(crc >> 8);
            binary[INDEX_SCRC + 2] = (byte)(crc >> 16);
            binary[INDEX_SCRC + 3] = (byte)(crc >> 24);

            return binary;
        }

        /// <summary>
        /// Analysis of File Information for Setting File Information
        /// </summary>
        /// <param name="paramData">Setting File Information</param>
        private void analyzeSettingFileInformation(byte[] paramData)
        {
            try
            {
                // From the setting information, only the version, the stored CRC and the
                // setting-file name are read from the image. pNo, pVer and pfName are copied from
                // the parameter file, so the values ToByteArray stored at INDEX_PNO, INDEX_PVER
                // and INDEX_PFNAME are not read back.
                settingFileVersion = BitConverter.ToUInt16(paramData, (int)INDEX_SFVer);
                sCrc = System.BitConverter.ToUInt32(paramData, (int)INDEX_SCRC);
                pNo = this.paramData.PNo;
                pVer = this.paramData.PVer;
                pfName = this.paramData.PfName;

                List<byte> list = new List<byte>();
                // Name bytes are collected up to the first NUL or SFNAME_LENGTH bytes, whichever
                // comes first, and then decoded as Shift_JIS. For example, bytes 41 42 00 give
                // "AB". The loop variable hides the count field inside this loop.
                for (int count = 0; count < SFNAME_LENGTH; count++)
                {
                    if (paramData[INDEX_SFNAME + count] == (byte)'\0')
                    {
                        break;
                    }
                    else
                    {
                        list.Add(paramData[INDEX_SFNAME + count]);
                    }
                }
                Encoding enc = Encoding.GetEncoding("Shift_JIS");
                this.sfName = enc.GetString(list.ToArray());
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) ||
                    e.GetType() == typeof(SystemException))
                {
                    throw;
                }

                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }

        /// <summary>
        /// Analysis of flow parameter
        /// </summary>
        /// <param name="paramData">flow parameter</param>
        private void analyzeFlowParameter(byte[] paramData)
        {
            try
            {
                // Each byte is cast to its enum without a range check, so an undefined value is
                // kept as a plain number. Later comparisons, such as the one in IsReadableDevice,
                // then treat it as no listed member.
                flow = (FlowType)paramData[(int)INDEX_FLOW];
                typeR = (RType)paramData[(int)INDEX_TYPER];
                typeSi = (SiType)paramData[(int)INDEX_TYPESI];
                typeB = (BType)paramData[(int)INDEX_TYPEB];
                typeE = (EType)paramData[(int)INDEX_TYPEE];
                typeSe = (SeType)paramData[(int)INDEX_TYPESE];
                typeRd = (RdType)paramData[(int)INDEX_TYPERD];
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) ||
                    e.GetType() == typeof(SystemException))
                {
                    throw;
                }

                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }

        /// <summary>
        /// Analysis of Communication Mode
        /// </summary>
        /// <param name="paramData">Communication Mode Parameter</param>
        private void analyzeCommunicationMode(byte[] paramData)
        {
            try
            {
                // cmmNo selects the communication mode entry whose CCLK ToByteArray uses when the
                // CCLK custom flag bit is set.
                flmdp = paramData[INDEX_FLMDP];
                communicationMode = (CmodType)paramData[INDEX_CMOD];
                cmmNo = paramData[INDEX_CMMNO];
                customFlag = (CustomFlagType)paramData[INDEX_CFLG];
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) ||
                    e.GetType() == typeof(SystemException))
                {
                    throw;
                }

                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }

        /// <summary>
        /// Analyze Signature Information
        /// when we analysis of Signature Information,
        /// we analysis of other information required by signature
        /// </summary>
        /// <param name="paramData">Signature Information</param>
        private void analyzeSignature(byte[] paramData)
        {
            try
            {
                // Only 24 signature bytes are read from the image. The remaining six array entries
                // keep their previous contents.
                Buffer.BlockCopy(paramData, INDEX_SIGNATURE, signature, 0, 24);
                // Sizes, addresses and firmware values are four bytes each. Block numbers, block
                // counts and table offsets are two bytes. Mode, signature number, address type and
                // save number are one byte.
                progMemorySize = BitConverter.ToUInt32(paramData, (int)INDEX_PMEMSIZE);
                progStartBlock = BitConverter.ToUInt16(paramData, (int)INDEX_PSBLOCK);
                progEndBlock = BitConverter.ToUInt16(paramData, (int)INDEX_PEBLOCK);
                programMode = (OperationAreaType)paramData[INDEX_MOD];
                // sigNo is later used as an index into SignatureSetting in ToByteArray, so a value
                // beyond that array makes saving fail.
                sigNo = paramData[(int)INDEX_SIGNO];
                bType = (ShowAddressType)paramData[(int)INDEX_BLOCKADDRESS];
                saveNo = paramData[(int)INDEX_SAVENO];
                startBlockAddress = BitConverter.ToUInt32(paramData, (int)INDEX_SBADD);
                endBlockAddress = BitConverter.ToUInt32(paramData, (int)INDEX_EBADD);
                progBlock = BitConverter.ToUInt16(paramData, (int)INDEX_PBLOCK);
                progMemoryBlockTableOffset = BitConverter.ToUInt16(paramData, (int)INDEX_MEMBO);
                deviceFirmWareVersion1 = BitConverter.ToUInt32(paramData, (int)INDEX_DFWV1);
                deviceFirmWareVersion2 = BitConverter.ToUInt32(paramData, (int)INDEX_DFWV2);
                deviceFirmWareVersion3 = BitConverter.ToUInt32(paramData, (int)INDEX_DFWV3);
                deviceFirmWareVersion4 = BitConverter.ToUInt32(paramData, (int)INDEX_DFWV4);
                dataMemorySize = BitConverter.ToUInt32(paramData, (int)INDEX_DMEMSIZE);
                dataStartBlock = BitConverter.ToUInt16(paramData, (int)INDEX_DSBLOCK);
                dataEndBlock = BitConverter.ToUInt16(paramData, (int)INDEX_DEBLOCK);
                dataStartAddress = BitConverter.ToUInt32(paramData, (int)INDEX_DSADD);
                dataBlock = BitConverter.ToUInt16(paramData, (int)INDEX_DBLOCK);
                dataMemoryBlockTableOffset = BitConverter.ToUInt16(paramData, (int)INDEX_DMEMBO);
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) ||
                    e.GetType() == typeof(SystemException))
                {
                    throw;
                }

                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }

        /// <summary>
        /// Analysis Memory Block Table
        /// </summary>
        /// <param name="paramData">Memory Block Table</param>
        private void analyzeMemoryBlockTable(byte[] paramData)
        {
            try
            {
                // Both tables have MEMORYBLOCK_COUNT entries at consecutive four-byte offsets. For
                // example, block 3 of the program table is read from
                // INDEX_PMEMORYBLOCKTABLE_PARAMETER + 12.
                for (int blockNo = 0; blockNo < MEMORYBLOCK_COUNT; blockNo++)
                {
                    progMemoryBlock[blockNo] = BitConverter.ToUInt32(paramData, (int)INDEX_PMEMORYBLOCKTABLE_PARAMETER + 4 * blockNo);
                    dataMemoryBlock[blockNo] = BitConverter.ToUInt32(paramData, (int)INDEX_DMEMORYBLOCKTABLE_PARAMETER + 4 * blockNo);
                }
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) ||
                    e.GetType() == typeof(SystemException))
                {
                    throw;
                }

                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }

        /// <summary>
        /// Analysis Parameter Block Table
        /// </summary>
        /// <param name="paramData">Parameter Block Table</param>
        private void analyzeParameterBlockTable(byte[] paramData)
        {
            try
            {
                // The stored table is kept in parameterBlock. ToByteArray, however, regenerates
                // this area from the parameter file instead of writing the field back.
                for (int blockNo = 0; blockNo < 100; blockNo++)
                {
                    int index = (int)INDEX_PARAMETERBLOCKTABLE_PARAMETER + 4 * blockNo;
                    parameterBlock[blockNo] = BitConverter.ToUInt32(paramData, index);
                }
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) ||
                    e.GetType() == typeof(SystemException))
                {
                    throw;
                }

                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }

        /// <summary>
        /// Analysis K Table
        /// </summary>
        /// <param name="paramData">K Table</param>
        private void analyzeKTable(byte[] paramData)
        {
            try
            {
                // kTable is filled from the image here. When saving, ToByteArray takes the K
                // values from the parameter file instead.
                Buffer.BlockCopy(paramData, (int)INDEX_KTABLE_PARAMETER, kTable, 0, KTABLE_PARAMETER_COUNT);
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) ||
                    e.GetType() == typeof(SystemException))
                {
                    throw;
                }

                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }

        /// <summary>
        /// Analysis of Hex File Setting
        /// </summary>
        /// <param name="settingData">Setting Data</param>
        private void analyzeHexSlotType(byte[] settingData)
        {
            // This step has no try/catch. An image too short to contain INDEX_HEX1 throws
            // IndexOutOfRangeException directly instead of the wrapped ArgumentException.
            hexFileProgSlotType = (HexFileSaveSlotNoCALVILOR)settingData[(int)INDEX_HEX1];
        }

        /// <summary>
        /// Analysis of Option Byte Information
        /// </summary>
        /// <param name="settingData">Setting Data</param>
        private void analyzeOptionByte(byte[] settingData)
        {
            // The parameter file's OptionByteSet decides which option values are read, not the
            // image. A flag of 1 takes the stored value. Any other flag stores uint.MaxValue. The
            // flag area that ToByteArray writes at INDEX_OPT_BYTE_FLG is not read back.
            Array.Copy(paramData.OptionByteSet, 0, optionByteFlg, 0, OPTION_BYTE_NUM);
            // ToUInt32 needs four bytes in temp, so an OPTION_LENGTH below 4 makes the read throw.
            // Together with the write in ToByteArray, this means OPTION_LENGTH has to be 4.
            byte[] temp = new byte[OPTION_LENGTH];
            for (int count = 0; count < OPTION_BYTE_NUM; count++)
            {
                if (optionByteFlg[count] == 1)
                {
                    Array.Copy(settingData, INDEX_OPT_BYTE_DATA + OPTION_LENGTH * count, temp, 0, OPTION_LENGTH);
                    optionByteData[count] = BitConverter.ToUInt32(temp, 0);
                }
                else
                {
                    optionByteData[count] = uint.MaxValue;
                }
            }
        }

        /// <summary>
        /// Analysis of OCDID
        /// </summary>
        /// <param name="settingData">Setting Data</param>
        private void analyzeOcdId(byte[] settingData)
        {
            // The OCD ID bytes are copied as stored. The parameter-file path fills them with 0xFF
            // instead.
            Array.Copy(settingData, INDEX_OCDID, ocdId, 0, OCDID_LENGTH);
        }

        /// <summary>
        /// Setting file related information setting
        /// </summary>
        /// <param name="settingName">File name</param>
        private void setSettingFileInformationFromParam(string settingName)
        {
            try
            {
                // The version comes from SETFile.SFVer, not from any file. The CRC starts at 0,
                // and ToByteArray calculates a new one whenever it saves.
                settingFileVersion = SETFile.SFVer;
                sCrc = 0;
                pNo = paramData.PNo;
                pVer = paramData.PVer;
                pfName = paramData.PfName;
                // The name is assigned through the SfName property here, while the analyze path
                // sets the sfName field directly.
                this.SfName = settingName;
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) ||
                    e.GetType() == typeof(SystemException))
                {
                    throw;
                }

                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }

        /// <summary>
        /// Setting flow parameter
        /// </summary>
        private void setFlowParameterFromParam()
        {
            try
            {
                // The flow and step types are copied unchanged from the parameter file's defaults.
                flow = paramData.Flow;
                typeR = paramData.TypeR;
                typeSi = paramData.TypeSi;
                typeB = paramData.TypeB;
                typeE = paramData.TypeE;
                typeSe = paramData.TypeSe;
                typeRd = paramData.TypeRd;
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) ||
                    e.GetType() == typeof(SystemException))
                {
                    throw;
                }

                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }

        /// <summary>
        /// Setting grobal parameter
        /// </summary>
        private void setGrobalParameterFromParam()
        {
            try
            {
                // Defaults: the first multiplier entry, plus the default Vdd, command options,
                // security flag and clocks, come from the parameter file. Clock mode is the target
                // clock. count, rs and all reset times are zero, and stand-alone mode is EPV,
                // which together make IsLog return false.
                multi = paramData.Multi[(int)0];
                vdd = paramData.VddDef;
                ClkMod = ClockModeType.TARGET_CLOCK;
                cmdOpt = paramData.Codef;
                securityFlag = paramData.SfDef;
                rs = new byte[RS_PARAMETER_COUNT];
                count = 0;
                sa = StandAloneModeType.EPV;
                bootBlockCluster = 0;
                bcType = ShowAddressType.Block;
                vddMin = paramData.VddMin;
                clkx1 = paramData.Clkx1Def;
                sck = paramData.SckDef;
                bps = paramData.BpsDef;
                resetTime = 0;
                resetTimeT = 0;
                resetDelayTime = 0;
                resetDelayTimeT = 0;
                fsStart = 0x0000;
                int parameterBlock = 0;
                // Scans the first 32 signature entries for the first one with a positive PBLOCK.
                // fsEnd is that block count minus one, so PBLOCK 128 gives 127.
                // setSignatureFromParam runs the same scan, so fsEnd and sigNo come from the same
                // entry. If no entry qualifies, the index ends at 32 and the lookup after the loop
                // uses that index.
                for (; parameterBlock < 32; parameterBlock++)
                {
                    if (paramData.SignatureSetting[parameterBlock].PBLOCK > 0)
                    {
                        break;
                    }
                }
                fsEnd = (ushort)(paramData.SignatureSetting[parameterBlock].PBLOCK - 1);
            }
            catch (Exception e)
            {
                // An index failure from the signature scan above lands here and leaves as an
                // ArgumentException naming settingData.
                if (e.GetType() == typeof(Exception) ||
                    e.GetType() == typeof(SystemException))
                {
                    throw;
                }

                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }

        /// <summary>
        /// Setting Communication Mode
        /// </summary>
        private void setCommunicationModeFromParam()
        {
            try
            {
                // Entry 0 of the communication mode table supplies the defaults. cmmNo is set to 0
                // to match, so the CCLK lookup in ToByteArray reads the same entry.
                flmdp = paramData.CommunicationModeSetting[(int)0].FLMD;
                communicationMode = (CmodType)(paramData.CommunicationModeSetting[(int)0].CMOD);
                cmmNo = 0;
                customFlag = paramData.CommunicationModeSetting[(int)0].CFLG;
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) ||
                    e.GetType() == typeof(SystemException))
                {
                    throw;
                }

                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }

        /// <summary>
        /// Setting Signature Information
        /// when we set Signature Information,
        /// we set other information required by signature
        /// </summary>
        private void setSignatureFromParam()
        {
            try
            {
                int signatureIndex;
                // sigNo and saveNo both record the index of the entry this scan chooses.
                for (signatureIndex = 0; signatureIndex < 32; signatureIndex++)
                {
                    if (paramData.SignatureSetting[signatureIndex].PBLOCK > 0)
                    {
                        break;
                    }
                }
                // Copies the first 24 bytes of the chosen entry's SIG into signature. SIG must
                // hold at least 24 bytes.
                Array.Copy(paramData.SignatureSetting[signatureIndex].SIG, signature, 24);
                progMemorySize = paramData.SignatureSetting[signatureIndex].PMEMSIZE;
                progStartBlock = 0;
                // The default block range is the whole program area, blocks 0 to PBLOCK - 1. The
                // end address is the ProgMemoryBlock entry at that block number, counted from
                // table index 0; for example, PBLOCK 64 reads entry 63.
                progEndBlock = (ushort)(paramData.SignatureSetting[signatureIndex].PBLOCK - 1);
                programMode = OperationAreaType.Chip;
                sigNo = (byte)signatureIndex;
                bType = ShowAddressType.Block;
                saveNo = (byte)signatureIndex;
                startBlockAddress = 0x00000000;
                endBlockAddress = paramData.ProgMemoryBlock[(int)progEndBlock];
                progBlock = paramData.SignatureSetting[signatureIndex].PBLOCK;
                progMemoryBlockTableOffset = paramData.SignatureSetting[signatureIndex].PMEMBO;
                deviceFirmWareVersion1 = paramData.SignatureSetting[signatureIndex].DFWV1;
                deviceFirmWareVersion2 = paramData.SignatureSetting[signatureIndex].DFWV2;
                deviceFirmWareVersion3 = paramData.SignatureSetting[signatureIndex].DFWV3;
                deviceFirmWareVersion4 = paramData.SignatureSetting[signatureIndex].DFWV4;
                dataMemorySize = paramData.SignatureSetting[signatureIndex].DMEMSIZE;
                // With a data size of 0, every data block field is set to 0, so values from an
                // earlier load do not remain.
                if (dataMemorySize != 0)
                {
                    dataStartBlock = 0;
                    dataEndBlock = (ushort)(paramData.SignatureSetting[signatureIndex].DBLOCK - 1);
                    dataMemoryBlockTableOffset = paramData.SignatureSetting[signatureIndex].DMEMBO;
                    // The start address is the table entry for the last data block, counted from
                    // DMEMBO, minus the data size plus one. For example, 0x000F1FFF - 0x2000 + 1 =
                    // 0x000F0000.
                    dataStartAddress = paramData.DataMemoryBlock[dataMemoryBlockTableOffset + dataEndBlock] - (uint)dataMemorySize + 1;
                    dataBlock = paramData.SignatureSetting[signatureIndex].DBLOCK;
                }
                else
                {
                    dataStartBlock = 0;
                    dataEndBlock = 0;
                    dataStartAddress = 0;
                    dataBlock = 0;
                    dataMemoryBlockTableOffset = 0;
                }
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) ||
                    e.GetType() == typeof(SystemException))
                {
                    throw;
                }

                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }

        /// <summary>
        /// Setting Memory Block Table
        /// </summary>
        private void setMemoryBlockTableFromParam()
        {
            try
            {
                // Copies the tables entry by entry. Either parameter-file table being shorter than
                // MEMORYBLOCK_COUNT throws here, and the catch rethrows it as ArgumentException.
                for (int blockNo = 0; blockNo < MEMORYBLOCK_COUNT; blockNo++)
                {
                    progMemoryBlock[blockNo] = paramData.ProgMemoryBlock[blockNo];
                    dataMemoryBlock[blockNo] = paramData.DataMemoryBlock[blockNo];
                }
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) ||
                    e.GetType() == typeof(SystemException))
                {
                    throw;
                }

                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }

        /// <summary>
        /// Setting Parameter Block Table
        /// </summary>
        private void setParameterBlockTableFromParam()
        {
            try
            {
                // PRMB is one-based, so the row is PRMB - 1, and it depends on sigNo from
                // setSignatureFromParam. A PRMB of 0 gives row -1, which throws and is rethrown as
                // ArgumentException.
                int prmb = paramData.SignatureSetting[this.sigNo].PRMB - 1;

                for (int blockNo = 0; blockNo < 100; blockNo++)
                {
                    parameterBlock[blockNo] = paramData.PrmBlock[prmb, blockNo];
                }
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) ||
                    e.GetType() == typeof(SystemException))
                {
                    throw;
                }

                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }

        /// <summary>
        /// K table
        /// </summary>
        private void setKTableFromParam()
        {
            try
            {
                // Always copies the normal K values, whatever cmdOpt holds. ToByteArray chooses
                // between the normal and wide-voltage sets again when saving.
                for (int count = 0; count < KTABLE_PARAMETER_COUNT; count++)
                {
                    kTable[count] = paramData.KValueNormal[count];
                }
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) ||
                    e.GetType() == typeof(SystemException))
                {
                    throw;
                }

                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }

        /// <summary>
        /// Setting of Hex File Slot
        /// </summary>
        private void setAnalyzeHexSlotType()
        {
            // New settings default to Slot1, which GetProgramFlashUseHexFileSlotString shows as a
            // "Hex File" label rather than "-".
            hexFileProgSlotType = HexFileSaveSlotNoCALVILOR.Slot1;
        }

        /// <summary>
        /// Setting of Option Byte Information
        /// </summary>
        private void setOptionByte()
        {
            // Unlike analyzeOptionByte, this copies every default value, including those whose
            // flag is not 1. The flags themselves are copied too.
            for (int count = 0; count < OPTION_BYTE_NUM; count++)
            {
                optionByteData[count] = paramData.OptionByteDef[count];
                optionByteFlg[count] = paramData.OptionByteSet[count];
            }
        }

        /// <summary>
        /// Setting of OCDID (not used)
        /// </summary>
        private void setOcdId()
        {
            // Every OCD ID byte is set to 0xFF, and ToByteArray writes these bytes out as they
            // are.
            for (int count = 0; count < OCDID_LENGTH; count++)
            {
                ocdId[count] = 0xFF;
            }
        }
    }
}
