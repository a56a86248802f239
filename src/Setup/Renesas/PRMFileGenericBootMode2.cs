/*
 * Parses a raw Renesas generic boot mode 2 parameter image into the typed settings exposed through
 * the PRMFileRenesas overrides. The public constructor allocates every array the parsers fill in
 * place. AnalyzedData then runs the base parse and six private analyzers, each reading fixed
 * offsets from the same byte array: header information, communication flags, global voltage and
 * clock limits, signature entries, parameter block timings, and two 4 × 256 tables of block start
 * and end addresses. The first five analyzers wrap indexing and conversion failures in
 * ArgumentException, while the address-table reader lets BitConverter exceptions pass through.
 * Some overrides, such as VST, Mode, AllEraseId and SclkDef, return fixed values instead of parsed
 * ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Soldevan.StickWriter.Setup.EnumType;

namespace Soldevan.StickWriter.Setup.Renesas
{
    internal class PRMFileGenericBootMode2 : PRMFileRenesas
    {
        #region fields

        /// <summary>
        /// Byte offset of the block start address table. With 4 rows of 256 four-byte entries it
        /// spans 4 × 256 × 4 = 4096 bytes, so it ends exactly at 0x1920 + 0x1000 = 0x2920, where
        /// the end address table begins.
        /// </summary>
        protected static readonly int INDEX_START_ADDRESS = 0x1920;     // 6432

        /// <summary>
        /// The end address table has the same 4096-byte layout, so its last entry occupies bytes
        /// 14620–14623 and the parameter data must be at least 14624 bytes long for the address
        /// parse to succeed.
        /// </summary>
        protected static readonly int INDEX_END_ADDRESS = 0x2920;       // 10528

        /// <summary>
        /// Entries per row in each block address table; GetSBlockAddr and GetEBlockAddr always
        /// return arrays of this length.
        /// </summary>
        protected static readonly int NUMBER_OF_BLOCK_ADDRESS = 256;

        /// <summary>
        /// Row count of each block address table; a row index outside 0–3 makes the getters return
        /// all zeros.
        /// </summary>
        protected static readonly int NUMBER_OF_ADDRESS = 4;
        #endregion

        #region properties

        /// <summary>
        /// The backing fields are inherited from the base class and filled by the analyzers below;
        /// these overrides only read or overwrite them.
        /// </summary>
        public override ushort PFVer
        {
            get { return pFVer; }
            set { pFVer = value; }
        }

        public override uint PCRC
        {
            get { return pCrc; }
            set { pCrc = value; }
        }

        public override uint PNo
        {
            get { return pNo; }
            set { pNo = value; }
        }

        public override ushort PVer
        {
            get { return pVer; }
            set { pVer = value; }
        }

        public override string PFName
        {
            get { return pfName; }
            set { pfName = value; }
        }

        /// <summary>
        /// Returns a fresh one-element array holding the enum's default value on every call, and
        /// discards anything assigned.
        /// </summary>
        public override FunctionSupportState[] Mode
        {
            get {
                FunctionSupportState[] state = new FunctionSupportState[1];
                return state;
            }
            set { ;}
        }

        /// <summary>
        /// Always reports NotSupport whatever the parameter data holds; assignments are ignored.
        /// </summary>
        public override FunctionSupportState VST
        {
            get { return FunctionSupportState.NotSupport; }
            set { ;}
        }

        public override FunctionSupportState ModeG
        {
            get { return modeG; }
            set { modeG = value; }
        }

        public override FunctionSupportState LockB
        {
            get { return lockB; }
            set { lockB = value; }
        }

        public override FunctionSupportState ID
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Not an override and declared only on this class; it is set from the byte directly after
        /// the ID flag.
        /// </summary>
        public PullModes PullMode { get; set; }

        public override byte VddMax
        {
            get { return vddMax; }
            set { vddMax = value; }
        }

        public override byte VddMin
        {
            get { return vddMin; }
            set { vddMin = value; }
        }

        public override byte VddDef
        {
            get { return vddDef; }
            set { vddDef = value; }
        }

        public override byte ComDef
        {
            get { return comDef; }
            set { comDef = value; }
        }

        public override uint BpsDef
        {
            get { return bpsDef; }
            set { bpsDef = value; }
        }

        public override ushort ClkDef
        {
            get { return clkDef; }
            set { clkDef = value; }
        }

        public override byte MulNum
        {
            get { return mulNum; }
            set { mulNum = value; }
        }

        /// <summary>
        /// Read-only from outside; within this class this value and the following clock limits are
        /// set only by analyzeGlobalParameter.
        /// </summary>
        public override byte Mul1Def
        {
            get { return mul1Def; }
        }

        public override byte Mul2Def
        {
            get { return mul2Def; }
        }

        public override ushort WSize
        {
            get { return wSize; }
        }

        public override ushort CclkMin
        {
            get { return cclkMin; }
        }

        public override ushort CclkMax
        {
            get { return cclkMax; }
        }

        public override ushort PclkMin
        {
            get { return pclkMin; }
        }

        public override ushort PclkMax
        {
            get { return pclkMax; }
        }

        /// <summary>
        /// Always 0, since no value for it is read from this format's data.
        /// </summary>
        public override uint SclkDef
        {
            get { return 0; }
        }

        /// <summary>
        /// Returns the stored 8-byte array itself, so changes made by a caller alter this object's
        /// multiplier table.
        /// </summary>
        public override byte[] Mul1
        {
            get { return mul1x; }
        }

        public override byte[] Mul2
        {
            get { return mul2x; }
        }

        /// <summary>
        /// Gives a new empty array on each read; assignments are ignored.
        /// </summary>
        public override byte[] AllEraseId
        {
            get { return new byte[0]; }
            set { ;}
        }

        public override SignatureRenesas[] Signature
        {
            get { return signature; }
        }

        /// <summary>
        /// ParameterBlockTwm
        /// </summary>
        public override uint[] ParameterBlockTwm
        {
            // Returns the internal array filled by analyzeParameterBlockSetting, not a copy.
            get { return twm; }
        }

        /// <summary>
        /// ParameterBlockTwu
        /// </summary>
        public override uint[] ParameterBlockTwu
        {
            get { return twu; }
        }
        #endregion

        /// <summary>
        /// Private, so outside code can only build an instance from parameter data.
        /// </summary>
        private PRMFileGenericBootMode2() { }

        public PRMFileGenericBootMode2(byte[] parameterData)
        {
            // The analyzers write into these arrays element by element, so the arrays must exist
            // before AnalyzedData runs; the multiplier tables hold 8 bytes and
            // analyzeGlobalParameter copies exactly that many.
            mul1x = new byte[8];
            mul2x = new byte[8];
            signature = new SignatureRenesas[PRMFileRenesas.NUMBER_OF_SIGNATURE_SETTING];
            twm = new uint[PRMFileRenesas.PARAMETER_BLOCK_TWM_COUNT];
            twu = new uint[PRMFileRenesas.PARAMETER_BLOCK_TWU_COUNT];
            // Rows are indexed like the signature entries; each row holds 256 block addresses.
            sBlockAddr = new uint[NUMBER_OF_ADDRESS, NUMBER_OF_BLOCK_ADDRESS];
            eBlockAddr = new uint[NUMBER_OF_ADDRESS, NUMBER_OF_BLOCK_ADDRESS];

            AnalyzedData(parameterData);
        }

        public override void AnalyzedData(byte[] parameterData)
        {
            // The base parse runs first, then the format-specific analyzers. Each analyzer writes
            // its own set of fields, so their order does not change the results, but an exception
            // in one stops the rest and leaves the remaining fields as they were.
            base.AnalyzedData(parameterData);

            analyzeParameterInformation(parameterData);

            analyzeCommunicationDataParameter(parameterData);   // Communication Data Parameter
            analyzeGlobalParameter(parameterData);          // Global Parameter
            analyzeSignatureSetting(parameterData);         // Signature Setting
            analyzeParameterBlockSetting(parameterData);    // Parameter Block Setting
            analyzeParameterBlockAddressInformation(parameterData);
        }

        /// <param name="index">Index of Parameter Block same as Device Signature</param>
        /// <returns>Start Address of Parameter Block</returns>
        internal override uint[] GetSBlockAddr(int index)
        {
            // Copies one row so callers cannot change the stored table; an out-of-range index such
            // as 4 or -1 yields 256 zeros instead of an exception.
            uint[] tmp = new uint[NUMBER_OF_BLOCK_ADDRESS];
            if (index < 0 || index >= NUMBER_OF_ADDRESS)
            {
                return tmp;
            }

            for (int i = 0; i < NUMBER_OF_BLOCK_ADDRESS; i++)
            {
                tmp[i] = sBlockAddr[index, i];
            }
            return tmp;
        }

        /// <param name="index">Index of Parameter Block same as Device Signature</param>
        /// <returns>End Address of Parameter Block</returns>
        internal override uint[] GetEBlockAddr(int index)
        {
            uint[] tmp = new uint[NUMBER_OF_BLOCK_ADDRESS];
            if (index < 0 || index >= NUMBER_OF_ADDRESS)
            {
                return tmp;
            }

            for (int i = 0; i < NUMBER_OF_BLOCK_ADDRESS; i++)
            {
                tmp[i] = eBlockAddr[index, i];
            }
            return tmp;
        }

        public override ManufactureType GetManufactureType()
        {
            return ManufactureType.RenesasGenericBootMode2;
        }

        /// <summary>
        /// False here: a mode 2 device keeps the lock bit support its file gives.
        /// </summary>
        public virtual bool IsNewGenericBootInterface()
        {
            return false;
        }

        private void analyzeParameterInformation(byte[] paramData)
        {
            try
            {
                // BitConverter reads in the machine's byte order, so these values match the file
                // only when the two byte orders agree.
                pFVer = BitConverter.ToUInt16(paramData, PRMFileRenesas.INDEX_PFVer);
                pCrc = BitConverter.ToUInt32(paramData, PRMFileRenesas.INDEX_PCRC);
                pNo = BitConverter.ToUInt32(paramData, PRMFileRenesas.INDEX_PNO);
                pVer = BitConverter.ToUInt16(paramData, PRMFileRenesas.INDEX_PVER);

                List<byte> buff = new List<byte>();
                // Collects name bytes up to the first 0x00 or PFNAME_LENGTH bytes, whichever comes
                // first; a name that fills the whole field has no terminator and is taken in full.
                // Encoding.ASCII turns any byte above 0x7F into '?'.
                for (int i = 0; i < PRMFileRenesas.PFNAME_LENGTH; i++)
                {
                    if (paramData[PRMFileRenesas.INDEX_PFNAME + i] == 0x00)
                    {
                        break;
                    }
                    buff.Add(paramData[PRMFileRenesas.INDEX_PFNAME + i]);
                }
                pfName = Encoding.ASCII.GetString(buff.ToArray());
            }
            catch (Exception e)
            {
                // Exceptions of exactly type Exception or SystemException are rethrown unchanged.
                // Any derived type, such as IndexOutOfRangeException from a short array, is
                // wrapped as an ArgumentException for "settingData" that keeps the original as its
                // inner exception.
                if (e.GetType() == typeof(Exception) || e.GetType() == typeof(SystemException))
                {
                    throw;
                }
                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }

        /// <summary>
        /// Communication Data Parameter
        /// </summary>
        /// <param name="paramData">parameterData</param>
        private void analyzeCommunicationDataParameter(byte[] paramData)
        {
            try
            {
                // The raw bytes are cast straight to the enums, so a byte with no matching member
                // is stored as that numeric value without error.
                modeG = (FunctionSupportState)paramData[PRMFileRenesas.INDEX_MODEG];
                lockB = (FunctionSupportState)paramData[INDEX_LOCKB];
                id = (FunctionSupportState)paramData[INDEX_ID_FLG];
                PullMode = (PullModes)paramData[INDEX_ID_FLG + 1];
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) || e.GetType() == typeof(SystemException))
                {
                    throw;
                }
                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }

        /// <summary>
        /// Global Parameter
        /// </summary>
        /// <param name="paramData">parameterData</param>
        private void analyzeGlobalParameter(byte[] paramData)
        {
            try
            {
                // VddMax sits at the first byte of the global block; every other field is read at
                // an offset from INDEX_GLOBAL_BASE.
                vddMax = paramData[PRMFileRenesas.INDEX_GLOBAL_BASE];
                vddMin = paramData[PRMFileRenesas.INDEX_GLOBAL_BASE + PRMFileRenesas.INDEX_VDDMIN];
                vddDef = paramData[PRMFileRenesas.INDEX_GLOBAL_BASE + PRMFileRenesas.INDEX_VDDDEF];
                comDef = paramData[PRMFileRenesas.INDEX_GLOBAL_BASE + PRMFileRenesas.INDEX_COMDEF];
                bpsDef = BitConverter.ToUInt32(paramData, PRMFileRenesas.INDEX_GLOBAL_BASE + PRMFileRenesas.INDEX_BPSDEF);
                clkDef = BitConverter.ToUInt16(paramData, PRMFileRenesas.INDEX_GLOBAL_BASE + PRMFileRenesas.INDEX_CLKDEF);
                mulNum = paramData[PRMFileRenesas.INDEX_GLOBAL_BASE + PRMFileRenesas.INDEX_MULNUM];
                mul1Def = paramData[PRMFileRenesas.INDEX_GLOBAL_BASE + PRMFileRenesas.INDEX_MUL1DEF];
                mul2Def = paramData[PRMFileRenesas.INDEX_GLOBAL_BASE + PRMFileRenesas.INDEX_MUL2DEF];
                wSize = BitConverter.ToUInt16(paramData, PRMFileRenesas.INDEX_GLOBAL_BASE + PRMFileRenesas.INDEX_W_SIZE);
                cclkMin = BitConverter.ToUInt16(paramData, PRMFileRenesas.INDEX_GLOBAL_BASE + PRMFileRenesas.INDEX_CCLK_MIN);
                cclkMax = BitConverter.ToUInt16(paramData, PRMFileRenesas.INDEX_GLOBAL_BASE + PRMFileRenesas.INDEX_CCLK_MAX);
                pclkMin = BitConverter.ToUInt16(paramData, PRMFileRenesas.INDEX_GLOBAL_BASE + PRMFileRenesas.INDEX_PCLK_MIN);
                pclkMax = BitConverter.ToUInt16(paramData, PRMFileRenesas.INDEX_GLOBAL_BASE + PRMFileRenesas.INDEX_PCLK_MAX);

                // Copies mul1x.Length (8) bytes of each multiplier table, reading both tables in
                // the same loop.
                for (int i = 0; i < mul1x.Length; i++)
                {
                    mul1x[i] = paramData[PRMFileRenesas.INDEX_GLOBAL_BASE + PRMFileRenesas.INDEX_MUL1X + i];
                    mul2x[i] = paramData[PRMFileRenesas.INDEX_GLOBAL_BASE + PRMFileRenesas.INDEX_MUL2X + i];
                }
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) || e.GetType() == typeof(SystemException))
                {
                    throw;
                }
                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }

        private void analyzeSignatureSetting(byte[] paramData)
        {
            try
            {
                int buff, i;
                for (i = 0; i < PRMFileRenesas.NUMBER_OF_SIGNATURE_SETTING; i++)
                {
                    signature[i] = new SignatureRenesas();
                    // Each signature entry is a fixed-size record. Entry 2, for example, starts at
                    // INDEX_SIGNATURE_BASE + 2 × SIGNATURE_SETTING_SIZE, and every field below is
                    // an offset inside that record.
                    buff = PRMFileRenesas.INDEX_SIGNATURE_BASE + (i * PRMFileRenesas.SIGNATURE_SETTING_SIZE);

                    List<byte> buff1 = new List<byte>();
                    // Uses the same terminator rule as the file name: reading stops at the first
                    // 0x00 or after DEVNAME_LENGTH bytes.
                    for (int j = 0; j < PRMFileRenesas.DEVNAME_LENGTH; j++)
                    {
                        if (paramData[buff + PRMFileRenesas.INDEX_DEVICENAME + j] == 0x00)
                        {
                            break;
                        }
                        buff1.Add(paramData[buff + PRMFileRenesas.INDEX_DEVICENAME + j]);
                    }
                    signature[i].DeviceName = Encoding.ASCII.GetString(buff1.ToArray());

                    signature[i].PMEMSIZE = BitConverter.ToUInt32(paramData, buff + PRMFileRenesas.INDEX_PMEMSIZE);
                    signature[i].PSADD = BitConverter.ToUInt32(paramData, buff + PRMFileRenesas.INDEX_PSADD);
                    signature[i].PEADD = BitConverter.ToUInt32(paramData, buff + PRMFileRenesas.INDEX_PEADD);
                    signature[i].PSUM = BitConverter.ToUInt32(paramData, buff + PRMFileRenesas.INDEX_PSUM);
                    signature[i].DMEMSIZE = BitConverter.ToUInt32(paramData, buff + PRMFileRenesas.INDEX_DMEMSIZE);
                    signature[i].DSADD = BitConverter.ToUInt32(paramData, buff + PRMFileRenesas.INDEX_DSADD);
                    signature[i].DEADD = BitConverter.ToUInt32(paramData, buff + PRMFileRenesas.INDEX_DEADD);
                    signature[i].DSUM = BitConverter.ToUInt32(paramData, buff + PRMFileRenesas.INDEX_DSUM);
                    signature[i].UMEMSIZE = BitConverter.ToUInt32(paramData, buff + PRMFileRenesas.INDEX_UMEMSIZE);
                    signature[i].USADD = BitConverter.ToUInt32(paramData, buff + PRMFileRenesas.INDEX_USADD);
                    signature[i].UEADD = BitConverter.ToUInt32(paramData, buff + PRMFileRenesas.INDEX_UEADD);
                    signature[i].IDADD = BitConverter.ToUInt32(paramData, buff + PRMFileRenesas.INDEX_IDADD);
                    signature[i].PSB = paramData[buff + PRMFileRenesas.INDEX_PSB];
                    signature[i].PEB = paramData[buff + PRMFileRenesas.INDEX_PEB];
                    signature[i].DSB = paramData[buff + PRMFileRenesas.INDEX_DSB];
                    signature[i].DEB = paramData[buff + PRMFileRenesas.INDEX_DEB];
                    signature[i].USB = paramData[buff + PRMFileRenesas.INDEX_USB];
                    signature[i].UEB = paramData[buff + PRMFileRenesas.INDEX_UEB];
                    signature[i].BATN = paramData[buff + PRMFileRenesas.INDEX_BATN];
                    signature[i].TMStart = paramData[buff + PRMFileRenesas.INDEX_TMS];
                    signature[i].TMEnd = paramData[buff + PRMFileRenesas.INDEX_TME];
                    // The device code is read as two consecutive 16-bit values, the second
                    // starting two bytes after the first.
                    signature[i].CN1 = BitConverter.ToUInt16(paramData, buff + PRMFileRenesas.INDEX_DEVCODE);
                    signature[i].CN2 = BitConverter.ToUInt16(paramData, buff + PRMFileRenesas.INDEX_DEVCODE + 2);
                }
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) || e.GetType() == typeof(SystemException))
                {
                    throw;
                }
                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }

        private void analyzeParameterBlockSetting(byte[] paramData)
        {
            try
            {
                // Timing values are consecutive 4-byte entries; twm entry 3, for example, is read
                // at INDEX_PARAMETER_BLOCK + 12.
                for (int i = 0; i < PRMFileRenesas.PARAMETER_BLOCK_TWM_COUNT; i++)
                {
                    twm[i] = BitConverter.ToUInt32(paramData, PRMFileRenesas.INDEX_PARAMETER_BLOCK + (4 * i));
                }

                for (int i = 0; i < PRMFileRenesas.PARAMETER_BLOCK_TWU_COUNT; i++)
                {
                    // twu entries use the same 4-byte stride, starting INDEX_TWU bytes into the
                    // parameter block.
                    twu[i] = BitConverter.ToUInt32(paramData, PRMFileRenesas.INDEX_PARAMETER_BLOCK + PRMFileRenesas.INDEX_TWU + (4 * i));
                }
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) || e.GetType() == typeof(SystemException))
                {
                    throw;
                }
                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }

        /// <param name="parameterData">parameterData</param>
        private void analyzeParameterBlockAddressInformation(byte[] parameterData)
        {
            // There is no try block here, so a too-short array surfaces as the ArgumentException
            // or ArgumentOutOfRangeException that BitConverter throws, not as the wrapped
            // "Analytical failure".
            for (int i = 0; i < NUMBER_OF_ADDRESS; i++)
            {
                for (int j = 0; j < NUMBER_OF_BLOCK_ADDRESS; j++)
                {
                    // Offset = table start + row × 1024 + column × 4. Row 1, column 2 of the start
                    // table is at 0x1920 + 1024 + 8 = 0x1D28, and the same cell of the end table
                    // is at 0x2D28.
                    sBlockAddr[i, j] = BitConverter.ToUInt32(parameterData, INDEX_START_ADDRESS + i * NUMBER_OF_BLOCK_ADDRESS * 4 + j * 4);
                    eBlockAddr[i, j] = BitConverter.ToUInt32(parameterData, INDEX_END_ADDRESS + i * NUMBER_OF_BLOCK_ADDRESS * 4 + j * 4);
                }
            }
        }
    }
}
