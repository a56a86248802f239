/*
 * Parses a fixed-layout binary parameter image into typed fields exposed through properties. After
 * construction a caller runs AnalyzedData, which keeps the array and calls eight section parsers
 * in order: header, flow types, global limits, eight communication modes, 32 signature records, a
 * 1024-entry memory block table, a 4 by 100 parameter block table and two 130-byte tables. The
 * sections sit back to back at fixed offsets up to 0x22C4, so an image shorter than 8900 bytes
 * fails in the first parser that reads past its end. Until AnalyzedData runs, the array properties
 * are null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Soldevan.StickWriter.Setup.EnumType;

namespace Soldevan.StickWriter.Setup
{
    /// <summary>
    /// NECELのパラメータファイルを管理するクラス
    /// </summary>
    class PRMFileCALVILOR : AbstractParameterFile
    {
        /// <summary>
        /// パラメータファイルのバージョン
        /// </summary>
        private short parameterFileVersion;

        /// <summary>
        /// パラメータファイル識別文字
        /// </summary>
        private static readonly int INDEX_PFVer = 0;

        /// <summary>
        /// パラメータファイル識別文字
        /// </summary>
        private static readonly int INDEX_PCRC = 2;

        /// <summary>
        /// パラメータファイル識別文字
        /// </summary>
        private static readonly int INDEX_PNO = 6;

        /// <summary>
        /// パラメータファイル識別文字
        /// </summary>
        private static readonly int INDEX_PVER = 10;

        /// <summary>
        /// パラメータファイル識別文字
        /// </summary>
        private static readonly int INDEX_PFNAME = 16;

        /// <summary>
        /// パラメータファイル識別文字
        /// </summary>
        private static readonly int PFNAME_LENGTH = 32;

        /// <summary>
        /// パラメータファイル識別文字
        /// </summary>
        private uint pCrc;

        /// <summary>
        /// パラメータファイル識別文字
        /// </summary>
        private uint pNo;

        /// <summary>
        /// パラメータファイル識別文字
        /// </summary>
        private ushort pVer;

        /// <summary>
        /// パラメータファイル識別文字
        /// </summary>
        private string pfName;


        /// <summary>
        /// Flow ParameterのFlowType集合
        /// </summary>
        private static readonly int INDEX_PARAMETERFILE_FLOW_BASE = 0x30;

        /// <summary>
        /// Flow ParameterのFlowType集合
        /// </summary>
        private static readonly int INDEX_FLOW = INDEX_PARAMETERFILE_FLOW_BASE;

        /// <summary>
        /// Flow ParameterのFlowType集合
        /// </summary>
        private static readonly int INDEX_TYPER = INDEX_PARAMETERFILE_FLOW_BASE + 1;

        /// <summary>
        /// Flow ParameterのFlowType集合
        /// </summary>
        private static readonly int INDEX_TYPESI = INDEX_PARAMETERFILE_FLOW_BASE + 2;

        /// <summary>
        /// Flow ParameterのFlowType集合
        /// </summary>
        private static readonly int INDEX_TYPEB = INDEX_PARAMETERFILE_FLOW_BASE + 3;

        /// <summary>
        /// Flow ParameterのFlowType集合
        /// </summary>
        private static readonly int INDEX_TYPEE = INDEX_PARAMETERFILE_FLOW_BASE + 4;

        /// <summary>
        /// Flow ParameterのFlowType集合
        /// </summary>
        private static readonly int INDEX_TYPESE = INDEX_PARAMETERFILE_FLOW_BASE + 5;

        /// <summary>
        /// Flow ParameterのFlowType集合
        /// </summary>
        private static readonly int INDEX_TYPERD = INDEX_PARAMETERFILE_FLOW_BASE + 6;

        /// <summary>
        /// Flow ParameterのFlowType集合
        /// </summary>
        private FlowType flow;

        /// <summary>
        /// Flow ParameterのFlowType集合
        /// </summary>
        private RType typeR;

        /// <summary>
        /// Flow ParameterのFlowType集合
        /// </summary>
        private SiType typeSi;

        /// <summary>
        /// Flow ParameterのFlowType集合
        /// </summary>
        private BType typeB;

        /// <summary>
        /// Flow ParameterのFlowType集合
        /// </summary>
		private EType typeE;

        /// <summary>
        /// Flow ParameterのFlowType集合
        /// </summary>
        private SeType typeSe;

        /// <summary>
        /// Flow ParameterのFlowType集合
        /// </summary>
        private RdType typeRd;


        /// <summary>
        /// GlobalParameter
        /// </summary>
        public const int GLOBAL_PARAMS_MULTI_COUNT = 8;

        /// <summary>
        /// GlobalParameter
        /// </summary>
        private static readonly int INDEX_PARAMETERFILE_GLOBAL_BASE = 0x40;

        /// <summary>
        /// The eight multi bytes fill 0x40 to 0x47; the next global field starts at 0x50, so 0x48
        /// to 0x4F are never read.
        /// </summary>
        private static readonly int INDEX_MULTI = INDEX_PARAMETERFILE_GLOBAL_BASE;
        /// <summary>
        /// GlobalParameter
        /// </summary>
        private static readonly int INDEX_CLKMAX = INDEX_PARAMETERFILE_GLOBAL_BASE + 0x10;

        /// <summary>
        /// GlobalParameter
        /// </summary>
        private static readonly int INDEX_CLKX1MAX = INDEX_PARAMETERFILE_GLOBAL_BASE + 0x14;

        /// <summary>
        /// GlobalParameter
        /// </summary>
        private static readonly int INDEX_CLKX1MIN = INDEX_PARAMETERFILE_GLOBAL_BASE + 0x18;

        /// <summary>
        /// GlobalParameter
        /// </summary>
        private static readonly int INDEX_VDDMAX = INDEX_PARAMETERFILE_GLOBAL_BASE + 0x1C;

        /// <summary>
        /// GlobalParameter
        /// </summary>
        private static readonly int INDEX_CODEF = INDEX_PARAMETERFILE_GLOBAL_BASE + 0x1D;

        /// <summary>
        /// GlobalParameter
        /// </summary>
        private static readonly int INDEX_SFDEF = INDEX_PARAMETERFILE_GLOBAL_BASE + 0x1E;

        /// <summary>
        /// GlobalParameter
        /// </summary>
        private static readonly int INDEX_SCKMAX = INDEX_PARAMETERFILE_GLOBAL_BASE + 0x20;

        /// <summary>
        /// GlobalParameter
        /// </summary>
        private static readonly int INDEX_SCKMIN = INDEX_PARAMETERFILE_GLOBAL_BASE + 0x24;

        /// <summary>
        /// GlobalParameter
        /// </summary>
        private static readonly int INDEX_BPSMAX = INDEX_PARAMETERFILE_GLOBAL_BASE + 0x28;

        /// <summary>
        /// GlobalParameter
        /// </summary>
        private static readonly int INDEX_BPSMIN = INDEX_PARAMETERFILE_GLOBAL_BASE + 0x2C;

        /// <summary>
        /// GlobalParameter
        /// </summary>
        private static readonly int INDEX_CLKX1DEF = INDEX_PARAMETERFILE_GLOBAL_BASE + 0x30;

        /// <summary>
        /// GlobalParameter
        /// </summary>
        private static readonly int INDEX_SCKDEF = INDEX_PARAMETERFILE_GLOBAL_BASE + 0x34;

        /// <summary>
        /// GlobalParameter
        /// </summary>
        private static readonly int INDEX_BPSDEF = INDEX_PARAMETERFILE_GLOBAL_BASE + 0x38;

        /// <summary>
        /// GlobalParameter
        /// </summary>
        private static readonly int INDEX_VDDDEF = INDEX_PARAMETERFILE_GLOBAL_BASE + 0x3C;

        /// <summary>
        /// GlobalParameter
        /// </summary>
        private byte[] multi;

        /// <summary>
        /// GlobalParameter
        /// </summary>
        private uint clkMax;

        /// <summary>
        /// GlobalParameter
        /// </summary>
        private uint clkx1Max;

        /// <summary>
        /// GlobalParameter
        /// </summary>
        private uint clkx1Min;

        /// <summary>
        /// GlobalParameter
        /// </summary>
        private byte vddMax;

        /// <summary>
        /// GlobalParameter
        /// </summary>
        private CommandOptionsType codef;

        /// <summary>
        /// GlobalParameter
        /// </summary>
        private SecurityFlagSettingType sfDef;

        /// <summary>
        /// GlobalParameter
        /// </summary>
        private uint sckMax;

        /// <summary>
        /// GlobalParameter
        /// </summary>
        private uint sckMin;

        /// <summary>
        /// GlobalParameter
        /// </summary>
        private uint bpsMax;

        /// <summary>
        /// GlobalParameter
        /// </summary>
        private uint bpsMin;

        /// <summary>
        /// GlobalParameter
        /// </summary>
        private uint clkx1Def;

        /// <summary>
        /// GlobalParameter
        /// </summary>
        private uint sckDef;

        /// <summary>
        /// GlobalParameter
        /// </summary>
        private VolTageType vddDef;

        /// <summary>
        /// GlobalParameter
        /// </summary>
        private uint bpsDef;

        /// <summary>
        /// Communication data parameter
        /// </summary>
        private static readonly int COMMUNICATIONMODE_COUNT = 8;

        /// <summary>
        /// Communication data parameter
        /// </summary>
        private static readonly int COMMUNICATIONMODE_SIZE = 0x20;

        /// <summary>
        /// Communication data parameter
        /// </summary>
        private static readonly int INDEX_PARAMETERFILE_COMMUNICATIONMODE_PARAMETER = 0x80;

        /// <summary>
        /// Communication data parameter
        /// </summary>
        private static readonly int INDEX_FLMD = 0;

        /// <summary>
        /// Communication data parameter
        /// </summary>
        private static readonly int INDEX_CMOD = 1;

        /// <summary>
        /// Communication data parameter
        /// </summary>
        private static readonly int INDEX_CFLG = 2;

        /// <summary>
        /// Communication data parameter
        /// </summary>
        private static readonly int INDEX_CCLK = 4;

        /// <summary>
        /// Communication data parameter
        /// </summary>
        private static readonly int INDEX_CSTRING = 8;

        /// <summary>
        /// Communication data parameter
        /// </summary>
        private static readonly int CSTRING_LENGTH = 0x18;

        /// <summary>
        /// Communication data parameter
        /// </summary>
        private CommunicationMode[] communicationModeSetting;

        /// <summary>
        /// Parameterファイルのbyte配列
        /// </summary>
        private byte[] paramData;

        /// <summary>
        /// パラメータファイル識別文字
        /// </summary>
        public ushort PVer
        {
            get { return this.pVer; }
            // Setters here and below change only the parsed field; the stored byte image returned
            // by GetByteArray keeps the original bytes.
            set { this.pVer = value; }
        }

        /// <summary>
        /// パラメータファイル識別文字
        /// </summary>
        public string PfName
        {
            get { return this.pfName; }
            set { this.pfName = value; }
        }

        /// <summary>
        /// パラメータファイル識別文字
        /// </summary>
        public uint PNo
        {
            get { return this.pNo; }
            set { this.pNo = value; }
        }

        /// <summary>
        /// パラメータファイル識別文字
        /// </summary>
        public uint PCrc
        {
            get { return this.pCrc; }
            set { this.pCrc = value; }
        }


        /// <summary>
        /// Flow Parameter
        /// </summary>
        public FlowType Flow
        {
            get { return this.flow; }
            set { this.flow = value; }
        }
        /// <summary>
        /// Flow Parameter
        /// </summary>
        public RType TypeR
        {
            get { return this.typeR; }
            set { this.typeR = value; }
        }
        /// <summary>
        /// Flow Parameter
        /// </summary>
        public SiType TypeSi
        {
            get { return this.typeSi; }
            set { this.typeSi = value; }
        }
        /// <summary>
        /// Flow Parameter
        /// </summary>
        public BType TypeB
        {
            get { return this.typeB; }
            set { this.typeB = value; }
        }
        /// <summary>
        /// Flow Parameter
        /// </summary>
        public EType TypeE
        {
            get { return this.typeE; }
            set { this.typeE = value; }
        }
        /// <summary>
        /// Flow Parameter
        /// </summary>
        public SeType TypeSe
        {
            get { return this.typeSe; }
            set { this.typeSe = value; }
        }
        /// <summary>
        /// Flow Parameter
        /// </summary>
        public RdType TypeRd
        {
            get { return this.typeRd; }
            set { this.typeRd = value; }
        }

        /// <summary>
        /// GlobalParameter
        /// </summary>
        public byte[] Multi
        {
            // Returns the array that analyzeGlobalParameter created, not a copy, so writes through
            // it change this object's data.
            get { return this.multi; }
            set { this.multi = value; }
        }

        /// <summary>
        /// GlobalParameter
        /// </summary>
        public uint ClkMax
        {
            get { return this.clkMax; }
            set { this.clkMax = value; }
        }

        /// <summary>
        /// GlobalParameter
        /// </summary>
        public uint Clkx1Max
        {
            get { return this.clkx1Max; }
            set { this.clkx1Max = value; }
        }

        /// <summary>
        /// GlobalParameter
        /// </summary>
        public uint Clkx1Min
        {
            get { return this.clkx1Min; }
            set { this.clkx1Min = value; }
        }

        /// <summary>
        /// GlobalParameter
        /// </summary>
        public byte VddMax
        {
            get { return this.vddMax; }
            set { this.vddMax = value; }
        }

        /// <summary>
        /// GlobalParameter
        /// </summary>
        public CommandOptionsType Codef
        {
            get { return this.codef; }
            set { this.codef = value; }
        }

        /// <summary>
        /// GlobalParameter
        /// </summary>
        public SecurityFlagSettingType SfDef
        {
            get { return this.sfDef; }
            set { this.sfDef = value; }
        }

        /// <summary>
        /// GlobalParameter
        /// </summary>
        public uint SckMax
        {
            get { return this.sckMax; }
            set { this.sckMax = value; }
        }

        /// <summary>
        /// GlobalParameter
        /// </summary>
        public uint SckMin
        {
            get { return this.sckMin; }
            set { this.sckMin = value; }
        }

        /// <summary>
        /// GlobalParameter
        /// </summary>
        public uint BpsMax
        {
            get { return this.bpsMax; }
            set { this.bpsMax = value; }
        }

        /// <summary>
        /// GlobalParameter
        /// </summary>
        public uint BpsMin
        {
            get { return this.bpsMin; }
            set { this.bpsMin = value; }
        }

        /// <summary>
        /// GlobalParameter
        /// </summary>
        public uint Clkx1Def
        {
            get { return this.clkx1Def; }
            set { this.clkx1Def = value; }
        }

        /// <summary>
        /// GlobalParameter
        /// </summary>
        public uint SckDef
        {
            get { return this.sckDef; }
            set { this.sckDef = value; }
        }

        /// <summary>
        /// GlobalParameter
        /// </summary>
        public uint BpsDef
        {
            get { return this.bpsDef; }
            set { this.bpsDef = value; }
        }

        /// <summary>
        /// GlobalParameter
        /// </summary>
        public VolTageType VddDef
        {
            get { return this.vddDef; }
            set { this.vddDef = value; }
        }


        /// <summary>
        /// Communication data parameter
        /// </summary>
        public CommunicationMode[] CommunicationModeSetting
        {
            // Eight entries, one per communication-mode record, in the order they appear in the
            // image.
            get { return this.communicationModeSetting; }
            set { this.communicationModeSetting = value; }
        }

        /// <summary>
        /// Signature setting
        /// </summary>
        private static readonly int PARAMS_SIGNATURE_COUNT = 32;

        /// <summary>
        /// Signature setting
        /// </summary>
        private static readonly int SIGNATURE_LENGTH = 30;

        /// <summary>
        /// Signature setting
        /// </summary>
        private static readonly int SIGNATURE_PARAMETER_SIZE = 80;

        /// <summary>
        /// Signature setting
        /// </summary>
        private static readonly int INDEX_PARAMETERFILE_SIGNATURE_PARAMETER = 0x180;

        /// <summary>
        /// Signature setting
        /// </summary>
        private static readonly int INDEX_SIGNATURE = 0;

        /// <summary>
        /// Signature setting
        /// </summary>
        private static readonly int INDEX_MEMBO = 30;
        /// <summary>
        /// Signature setting
        /// </summary>
        private static readonly int INDEX_MEMSIZE = 32;
        /// <summary>
        /// Signature setting
        /// </summary>
        private static readonly int INDEX_BLOCK = 36;
        /// <summary>
        /// Signature setting
        /// </summary>
        private static readonly int INDEX_PRMBLOCK = 38;
        /// <summary>
        /// Signature setting
        /// </summary>
        private static readonly int INDEX_DEVICENAME = 39;
        /// <summary>
        /// Signature setting
        /// </summary>
        private static readonly int DEVICENAME_LENGTH = 25;
        /// <summary>
        /// Signature setting
        /// </summary>
        private static readonly int INDEX_DFWV1 = 64;
        /// <summary>
        /// Signature setting
        /// </summary>
        private static readonly int INDEX_DFWV2 = 68;
        /// <summary>
        /// Signature setting
        /// </summary>
        private static readonly int INDEX_DFWV3 = 72;
        /// <summary>
        /// Signature setting
        /// </summary>
        private static readonly int INDEX_DFWV4 = 76;

        /// <summary>
        /// Signature setting
        /// </summary>
        private Signature[] signatureSetting;

        /// <summary>
        /// Signature setting
        /// </summary>
        public Signature[] SignatureSetting
        {
            // The 32-record array built by analyzeSignatureSetting; GetDeviceName and
            // IsCheckDeviceCanUse index into it.
            get { return this.signatureSetting; }
            set { this.signatureSetting = value; }
        }

        /// <summary>
        /// Memory block table
        /// </summary>
        private static readonly int MEMORYBLOCK_COUNT = 1024;

        /// <summary>
        /// Memory block table
        /// </summary>
        private static readonly int INDEX_PARAMETERFILE_MEMORYBLOCKTABLE_PARAMETER = 0x0B80;

        /// <summary>
        /// Memory block table
        /// </summary>
        private uint[] memoryBlock;
        /// <summary>
        /// Memory block table
        /// </summary>
        public uint[] MemoryBlock
        {
            // Read-only; only analyzeMemoryBlockTable fills it, with 1024 entries read from offset
            // 0xB80.
            get { return this.memoryBlock; }
        }

        /// <summary>
        /// Parameter block Table
        /// </summary>
        private static readonly int INDEX_PARAMETERFILE_PARAMETERBLOCKTABLE_PARAMETER = 0x1B80;

        /// <summary>
        /// Parameter block Table
        /// </summary>
        private static readonly int PARAMETERBLOCKTABLE_PARAMETER_COUNT = 0x64;

        /// <summary>
        /// Parameter block Table
        /// </summary>
        private static readonly int PARAMETER_BLOCK_COUNT = (0x21C0 - INDEX_PARAMETERFILE_PARAMETERBLOCKTABLE_PARAMETER) / (PARAMETERBLOCKTABLE_PARAMETER_COUNT * 4);

        /// <summary>
        /// Parameter block Table
        /// </summary>
        private uint[,] parameterBlock;

        /// <summary>
        /// Parameter block Table
        /// </summary>
        public uint[,] PrmBlock
        {
            // Indexed as [block, value], with 4 blocks of 100 values, in the row-major order that
            // analyzeParameterBlock reads them.
            get { return this.parameterBlock; }
        }

        /// <summary>
        /// NormalModeKValue
        /// </summary>
        public static readonly int INDEX_NORMALMODE_K_VALUE= 0x21C0;

        /// <summary>
        /// WideVoltageModeKValue
        /// </summary>
        public static readonly int INDEX_WIDEVOLTAGEMODE_K_VALUE = 0x2242;

        /// <summary>
        /// STable
        /// </summary>
        private static readonly int STABLE_PARAMETER_COUNT = 0x82;

        /// <summary>
        /// NormalModeKValue
        /// </summary>
        private byte[] sTableNormal;
        /// <summary>
        /// NormalModeKValue
        /// </summary>
        public byte[] KValueNormal
        {
            // Returns the 130 bytes that analyzeSTable copied from offset 0x21C0.
            get { return this.sTableNormal; }
        }

        /// <summary>
        /// WideVoltageModeKValue
        /// </summary>
        private byte[] sTableWideVoltage;
        /// <summary>
        /// WideVoltageModeKValue
        /// </summary>
        public byte[] KValueWideVoltage
        {
            // Returns the 130 bytes copied from 0x2242, directly after the normal-mode table.
            get { return this.sTableWideVoltage; }
        }

        /// <summary>
        /// CRCエラー状態
        /// </summary>
        public bool IsCrcError
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal PRMFileCALVILOR()
        {
        }

        /// <summary>
        /// Parameter解析
        /// </summary>
        /// <param name="paramData">Parameterファイルのbyte配列</param>
        public void AnalyzedData(byte[] paramData)
        {
            // The array is stored by reference before any parser runs because
            // analyzeMemoryBlockTable reads this field rather than its argument. The parsers write
            // separate fields, so a failure in one leaves earlier sections filled and later
            // sections as they were before the call.
            this.paramData = paramData;

            // パラメータファイル識別文字
            analyzeParameterInformation(paramData);

            // Flow Parameter
            analyzeFlowParameter(paramData);

            // Global Parameter
            analyzeGlobalParameter(paramData);

            // Communication data parameter
            analyzeCommunicationDataParameter(paramData);
            
            // Signature setting
            analyzeSignatureSetting(paramData);

            // Memory block table
            analyzeMemoryBlockTable(paramData);

            // Parameter block Table
            analyzeParameterBlock(paramData);

            // STable
            analyzeSTable(paramData);
        }

        /// <summary>
        /// Returns the device name decoded for signature record sigNo. AnalyzedData must have run
        /// first, and sigNo must be below 32, the record count, or the array access throws
        /// IndexOutOfRangeException.
        /// </summary>
        public string GetDeviceName(byte sigNo)
        {
            return this.signatureSetting[sigNo].DEVNAME;
        }

        /// <summary>
        /// Returns the same array that was passed to AnalyzedData, not a copy, or null if
        /// AnalyzedData has not run.
        /// </summary>
        public byte[] GetByteArray()
        {
            return this.paramData;
        }

        /// <summary>
        /// A signature counts as usable when its BLOCK value, the unsigned 16-bit field at record
        /// offset 36, is nonzero. sigNo has the same bounds as in GetDeviceName.
        /// </summary>
        public bool IsCheckDeviceCanUse(byte sigNo)
        {
            if (this.SignatureSetting[sigNo].BLOCK > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Returns ManufactureType.Calvilor whatever the parsed data contains.
        /// </summary>
        public ManufactureType GetManufactureType()
        {
            return ManufactureType.Calvilor;
        }

        /// <summary>
        /// パラメータファイル識別文字
        /// </summary>
        private void analyzeParameterInformation(byte[] paramData)
        {
            // Header layout: a 16-bit version at 0, 32-bit values at 2 and 6, a 16-bit value at
            // 10, then a name of up to 32 bytes at 16. The header therefore spans 0x00 to 0x2F,
            // and bytes 12 to 15 are skipped. Multi-byte reads use BitConverter and so follow the
            // host's byte order.
            try
            {
                // パラメータファイルのバージョン
                this.parameterFileVersion = BitConverter.ToInt16(paramData, INDEX_PFVer);

                this.pCrc = BitConverter.ToUInt32(paramData, INDEX_PCRC);

                this.pNo = BitConverter.ToUInt32(paramData, INDEX_PNO);

                this.pVer = BitConverter.ToUInt16(paramData, INDEX_PVER);

                List<byte> bufPfName = new List<byte>();
                // The copy stops at the first zero byte or after 32 bytes, whichever comes first.
                // A zero in the first byte gives an empty name, and 32 nonzero bytes give a
                // 32-character name with no terminator.
                for (int i = 0; i < PFNAME_LENGTH; i++)
                {
                    if (paramData[INDEX_PFNAME + i] == 0)
                    {
                        break;
                    }
                    bufPfName.Add(paramData[INDEX_PFNAME + i]);
                }
                // Encoding.ASCII turns any byte above 0x7F into '?'.
                this.pfName = Encoding.ASCII.GetString(bufPfName.ToArray());

            }
            catch (Exception ex)
            {
                // Only exceptions whose exact runtime type is Exception or SystemException are
                // rethrown unchanged, because GetType is compared for equality; derived types do
                // not match. Anything else is wrapped in ArgumentException with the original kept
                // as the inner exception. This covers the ArgumentException or
                // ArgumentOutOfRangeException that BitConverter throws when the index runs past
                // the data, and the IndexOutOfRangeException from direct indexing. Every other
                // parser below uses the same filter.
                if (ex.GetType() == typeof(Exception) || ex.GetType() == typeof(SystemException))
                {
                    throw;
                }
                throw new System.ArgumentException("Analytical failure", "settingData", ex);
            }
        }

        /// <summary>
        /// Flow Parameter解析
        /// </summary>
        private void analyzeFlowParameter(byte[] paramData)
        {
            // Reads seven consecutive single bytes at 0x30 to 0x36, one for each flow type. An
            // enum cast does not validate its input, so a byte with no named member is stored as
            // that raw number.
            try
            {
                this.flow = (FlowType)paramData[INDEX_FLOW];
                this.typeR = (RType)paramData[INDEX_TYPER];
                this.typeSi = (SiType)paramData[INDEX_TYPESI];
                this.typeB = (BType)paramData[INDEX_TYPEB];
                this.typeE = (EType)paramData[INDEX_TYPEE];
                // This line goes through the TypeSe property, whose setter only assigns the field,
                // so the result matches the other lines.
                this.TypeSe = (SeType)paramData[INDEX_TYPESE];
                this.typeRd = (RdType)paramData[INDEX_TYPERD];
            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(Exception) || ex.GetType() == typeof(SystemException))
                {
                    throw;
                }
                throw new System.ArgumentException("Analytical failure", "settingData", ex);
            }
        }

        /// <summary>
        /// Global Parameter解析
        /// </summary>
        private void analyzeGlobalParameter(byte[] paramData)
        {
            // Layout from 0x40: the 8 multi bytes, 32-bit limits at 0x50, 0x54 and 0x58, single
            // bytes at 0x5C, 0x5D and 0x5E, 32-bit values every 4 bytes from 0x60 to 0x78, and a
            // final byte at 0x7C. The section therefore ends before the communication table at
            // 0x80.
            try
            {
                // A new array is created on each call, so a reference taken earlier through Multi
                // keeps the old bytes.
                this.multi = new byte[GLOBAL_PARAMS_MULTI_COUNT];
                // If the image ends before 0x48, Buffer.BlockCopy throws ArgumentException, and
                // the catch below wraps it.
                Buffer.BlockCopy(paramData, INDEX_MULTI, this.multi, 0, GLOBAL_PARAMS_MULTI_COUNT);

                this.clkMax = BitConverter.ToUInt32(paramData, INDEX_CLKMAX);
                this.clkx1Max = BitConverter.ToUInt32(paramData, INDEX_CLKX1MAX);
                this.clkx1Min = BitConverter.ToUInt32(paramData, INDEX_CLKX1MIN);
                // The maximum voltage is kept as a raw byte, while the default voltage read at
                // 0x7C is cast to VolTageType.
                this.vddMax = paramData[INDEX_VDDMAX];
                this.codef = (CommandOptionsType)paramData[INDEX_CODEF];
                this.sfDef = (SecurityFlagSettingType)paramData[INDEX_SFDEF];
                this.sckMax = BitConverter.ToUInt32(paramData, INDEX_SCKMAX);
                this.sckMin = BitConverter.ToUInt32(paramData, INDEX_SCKMIN);
                this.bpsMax = BitConverter.ToUInt32(paramData, INDEX_BPSMAX);
                this.bpsMin = BitConverter.ToUInt32(paramData, INDEX_BPSMIN);
                this.clkx1Def = BitConverter.ToUInt32(paramData, INDEX_CLKX1DEF);
                this.sckDef = BitConverter.ToUInt32(paramData, INDEX_SCKDEF);
                this.bpsDef = BitConverter.ToUInt32(paramData, INDEX_BPSDEF);
                this.vddDef = (VolTageType)paramData[INDEX_VDDDEF];
            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(Exception) || ex.GetType() == typeof(SystemException))
                {
                    throw;
                }
                throw new System.ArgumentException("Analytical failure", "settingData", ex);
            }
        }

        /// <summary>
        /// Communication data parameter解析
        /// </summary>
        private void analyzeCommunicationDataParameter(byte[] paramData)
        {
            try
            {
                // Eight records of 0x20 bytes start at 0x80, so the table ends at 0x180, where the
                // signature records begin. Each record holds byte 0, byte 1, a flag byte at 2, an
                // unused byte at 3, a 32-bit value at 4 and a name of up to 24 bytes at 8. The
                // array is stored before the loop, so if a read fails partway, the records before
                // the failure stay filled.
                this.communicationModeSetting = new CommunicationMode[COMMUNICATIONMODE_COUNT];

                for (int i = 0; i < COMMUNICATIONMODE_COUNT; i++)
                {
                    // Start of record i. For example, i = 2 gives 0x80 + 0x40 = 0xC0, so that
                    // record's 32-bit value is read at 0xC4 and its string at 0xC8 to 0xDF.
                    int iIdx = INDEX_PARAMETERFILE_COMMUNICATIONMODE_PARAMETER + COMMUNICATIONMODE_SIZE * i;
                    communicationModeSetting[i].FLMD = paramData[iIdx + INDEX_FLMD];
                    communicationModeSetting[i].CMOD = paramData[iIdx + INDEX_CMOD];
                    communicationModeSetting[i].CFLG = (CustomFlagType)paramData[iIdx + INDEX_CFLG];
                    communicationModeSetting[i].CCLK = BitConverter.ToUInt32(paramData, iIdx + INDEX_CCLK);
                    List<byte> bufCString = new List<byte>();
                    // Same zero-terminated scan as the header name, capped at 24 bytes so that it
                    // never runs into the next record.
                    for (int idx = 0; idx < CSTRING_LENGTH; idx++)
                    {
                        if (paramData[iIdx + INDEX_CSTRING + idx] == 0)
                        {
                            break;
                        }
                        bufCString.Add(paramData[iIdx + INDEX_CSTRING + idx]);
                    }
                    communicationModeSetting[i].CSTRING = Encoding.ASCII.GetString(bufCString.ToArray());
                }
            }
            catch (Exception ex)
            {
                // For example, an image exactly 0x100 bytes long parses modes 0 to 3 and then
                // fails on the first byte of mode 4 at 0x100. The IndexOutOfRangeException is
                // wrapped, and the array keeps the four records already read.
                if (ex.GetType() == typeof(Exception) || ex.GetType() == typeof(SystemException))
                {
                    throw;
                }
                throw new System.ArgumentException("Analytical failure", "settingData", ex);
            }
        }

        /// <summary>
        /// Signature setting解析
        /// </summary>
        private void analyzeSignatureSetting(byte[] paramData)
        {
            try
            {
                // 32 records of 80 bytes start at 0x180 and fill up to 0xB7F. Each record has 30
                // raw bytes at 0, a 16-bit value at 30, a 32-bit value at 32, the 16-bit BLOCK at
                // 36, one byte at 38, a name of up to 25 bytes at 39 and four 32-bit values at 64,
                // 68, 72 and 76. The array is assigned before the loop, so a failure leaves the
                // earlier records in place.
                signatureSetting = new Signature[PARAMS_SIGNATURE_COUNT];

                for (int i = 0; i < PARAMS_SIGNATURE_COUNT; i++)
                {
                    // For example, record 3 starts at 0x180 + 240 = 0x270, so its BLOCK is read at
                    // 0x294 and its name starts at 0x297.
                    int iIdx = INDEX_PARAMETERFILE_SIGNATURE_PARAMETER + SIGNATURE_PARAMETER_SIZE * i;
                    // Each record gets its own 30-byte array copied out of the image, so later
                    // writes to the image do not reach it.
                    this.signatureSetting[i].SIG = new byte[SIGNATURE_LENGTH];
                    Buffer.BlockCopy(paramData, iIdx + INDEX_SIGNATURE, this.signatureSetting[i].SIG, 0, SIGNATURE_LENGTH);
                    this.signatureSetting[i].MEMBO = BitConverter.ToUInt16(paramData, iIdx + INDEX_MEMBO);
                    this.signatureSetting[i].MEMSIZE = BitConverter.ToUInt32(paramData, iIdx + INDEX_MEMSIZE);
                    this.signatureSetting[i].BLOCK = BitConverter.ToUInt16(paramData, iIdx + INDEX_BLOCK);
                    this.signatureSetting[i].PRMB = paramData[iIdx + INDEX_PRMBLOCK];
                    List<byte> bufDeviceName = new List<byte>();
                    // Capped at 25 bytes, so a full-length name ends at record offset 63, just
                    // before the 32-bit value at 64.
                    for (int ii = 0; ii < DEVICENAME_LENGTH; ii++)
                    {
                        if (paramData[iIdx + INDEX_DEVICENAME + ii] == 0x00)
                        {
                            break;
                        }
                        bufDeviceName.Add(paramData[iIdx + INDEX_DEVICENAME + ii]);
                    }
                    this.signatureSetting[i].DEVNAME = Encoding.ASCII.GetString(bufDeviceName.ToArray());
                    this.signatureSetting[i].DFWV1 = BitConverter.ToUInt32(paramData, iIdx + INDEX_DFWV1);
                    this.signatureSetting[i].DFWV2 = BitConverter.ToUInt32(paramData, iIdx + INDEX_DFWV2);
                    this.signatureSetting[i].DFWV3 = BitConverter.ToUInt32(paramData, iIdx + INDEX_DFWV3);
                    this.signatureSetting[i].DFWV4 = BitConverter.ToUInt32(paramData, iIdx + INDEX_DFWV4);
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(Exception) || ex.GetType() == typeof(SystemException))
                {
                    throw;
                }
                throw new System.ArgumentException("Analytical failure", "settingData", ex);
            }
        }

        /// <summary>
        /// Memory block table解析
        /// </summary>
        private void analyzeMemoryBlockTable(byte[] paramData)
        {
            try
            {
                // 1024 32-bit entries start at 0xB80, a total of 0x1000 bytes ending at 0x1B80,
                // where the parameter block table begins. Entry i is read at 0xB80 + 4i, so entry
                // 10 comes from 0xBA8.
                this.memoryBlock = new uint[MEMORYBLOCK_COUNT];

                for (int i = 0; i < MEMORYBLOCK_COUNT; i++)
                {
                    // Reads this.paramData, which AnalyzedData has already set to the same array
                    // it passes in here.
                    this.memoryBlock[i] = BitConverter.ToUInt32(this.paramData, INDEX_PARAMETERFILE_MEMORYBLOCKTABLE_PARAMETER + 4 * i);
                }
            }
            catch (Exception ex)
            {
                // The array is already assigned, so on a short image the entries before the
                // failing index hold data and the rest stay 0.
                if (ex.GetType() == typeof(Exception) || ex.GetType() == typeof(SystemException))
                {
                    throw;
                }
                throw new System.ArgumentException("Analytical failure", "settingData", ex);
            }
        }

        /// <summary>
        /// Parameter block Table解析
        /// </summary>
        private void analyzeParameterBlock(byte[] paramData)
        {
            try
            {
                // PARAMETER_BLOCK_COUNT works out to (0x21C0 - 0x1B80) / (100 * 4) = 1600 / 400 =
                // 4, so the table has 4 rows of 100 values.
                this.parameterBlock = new uint[PARAMETER_BLOCK_COUNT, PARAMETERBLOCKTABLE_PARAMETER_COUNT];

                for (int i = 0; i < PARAMETER_BLOCK_COUNT; i++)
                {
                    for (int ii = 0; ii < PARAMETERBLOCKTABLE_PARAMETER_COUNT; ii++)
                    {
                        // Row-major layout with 100 four-byte values per block: block 2, value 5
                        // is at 0x1B80 + 2*400 + 20 = 0x1EB4; the 4 blocks end at 0x21C0, where
                        // the normal-mode table starts.
                        int iIdx = i * PARAMETERBLOCKTABLE_PARAMETER_COUNT * 4 + INDEX_PARAMETERFILE_PARAMETERBLOCKTABLE_PARAMETER + 4 * ii;
                        this.parameterBlock[i, ii] = BitConverter.ToUInt32(paramData, iIdx);
                    }
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(Exception) || ex.GetType() == typeof(SystemException))
                {
                    throw;
                }
                throw new System.ArgumentException("Analytical failure", "settingData", ex);
            }
        }

        /// <summary>
        /// STable解析
        /// </summary>
        private void analyzeSTable(byte[] paramData)
        {
            try
            {
                // Both tables are 0x82 = 130 bytes: the normal-mode table fills 0x21C0 to 0x2241,
                // and the wide-voltage table follows at 0x2242 to 0x22C3. These are the last bytes
                // any parser reads.
                this.sTableNormal = new byte[STABLE_PARAMETER_COUNT];
                this.sTableWideVoltage = new byte[STABLE_PARAMETER_COUNT];

                // Buffer.BlockCopy fills separate arrays, so the K-value properties do not share
                // storage with the stored image.
                Buffer.BlockCopy(paramData, INDEX_NORMALMODE_K_VALUE, this.sTableNormal, 0, STABLE_PARAMETER_COUNT);
                Buffer.BlockCopy(paramData, INDEX_WIDEVOLTAGEMODE_K_VALUE, this.sTableWideVoltage, 0, STABLE_PARAMETER_COUNT);
            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(Exception) || ex.GetType() == typeof(SystemException))
                {
                    throw;
                }
                throw new System.ArgumentException("Analytical failure", "settingData", ex);
            }
        }
    }
}
