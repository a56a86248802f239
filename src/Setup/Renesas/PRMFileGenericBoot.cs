using System;
using Soldevan.StickWriter.Setup.EnumType;

namespace Soldevan.StickWriter.Setup.Renesas
{
    /// <summary>
    /// Parses a generic boot parameter file. Same layout as the generic boot mode 2 file, plus the
    /// VST flag, the SCLK default, the all-erase ID and the RX24U signature layout (widened block
    /// numbers, block tables of two groups).
    /// </summary>
    internal class PRMFileGenericBoot : PRMFileGenericBootMode2
    {
        public override FunctionSupportState VST
        {
            get { return vst; }
            set { vst = value; }
        }

        public override uint SclkDef
        {
            get { return sclkDef; }
        }

        public override byte[] AllEraseId
        {
            get { return alleId; }
            set { alleId = value; }
        }

        public PRMFileGenericBoot(byte[] parameterData)
            : base(parameterData)
        {
        }

        public override void AnalyzedData(byte[] parameterData)
        {
            // Runs from the base constructor, so the array is made here rather than in this
            // class's constructor body.
            alleId = new byte[PRMFileRenesas.ALLEID_LENGTH];

            base.AnalyzedData(parameterData);

            // The base parse has read past every offset below, so these reads cannot fail.
            vst = (FunctionSupportState)parameterData[PRMFileRenesas.INDEX_VST];
            sclkDef = BitConverter.ToUInt32(parameterData, PRMFileRenesas.INDEX_GLOBAL_BASE + PRMFileRenesas.INDEX_SCLK_DEF);
            Array.Copy(parameterData, PRMFileRenesas.INDEX_GLOBAL_BASE + PRMFileRenesas.INDEX_ALL_ERASE_ID, alleId, 0, alleId.Length);

            if (alleId[0] != ALL_ERASE_ID_RX24U)
            {
                return;
            }

            // RX24U: 16-bit block numbers, so the fields from PEB on sit at the _RX24U offsets (the
            // TMS/TME bytes are taken by USB/UEB, so TMStart/TMEnd stay 0).
            for (int i = 0; i < PRMFileRenesas.NUMBER_OF_SIGNATURE_SETTING; i++)
            {
                int buff = PRMFileRenesas.INDEX_SIGNATURE_BASE + (i * PRMFileRenesas.SIGNATURE_SETTING_SIZE);
                signature[i].PSB = BitConverter.ToUInt16(parameterData, buff + PRMFileRenesas.INDEX_PSB_RX24U);
                signature[i].PEB = BitConverter.ToUInt16(parameterData, buff + PRMFileRenesas.INDEX_PEB_RX24U);
                signature[i].DSB = BitConverter.ToUInt16(parameterData, buff + PRMFileRenesas.INDEX_DSB_RX24U);
                signature[i].DEB = BitConverter.ToUInt16(parameterData, buff + PRMFileRenesas.INDEX_DEB_RX24U);
                signature[i].USB = parameterData[buff + PRMFileRenesas.INDEX_USB_RX24U];
                signature[i].UEB = parameterData[buff + PRMFileRenesas.INDEX_UEB_RX24U];
                signature[i].BATN = parameterData[buff + PRMFileRenesas.INDEX_BATN_RX24U];
                signature[i].TMStart = 0;
                signature[i].TMEnd = 0;
            }
        }

        /// <param name="index">Index of Parameter Block same as Device Signature</param>
        /// <returns>Start Address of Parameter Block</returns>
        internal override uint[] GetSBlockAddr(int index)
        {
            return getBlockAddr(sBlockAddr, index);
        }

        /// <param name="index">Index of Parameter Block same as Device Signature</param>
        /// <returns>End Address of Parameter Block</returns>
        internal override uint[] GetEBlockAddr(int index)
        {
            return getBlockAddr(eBlockAddr, index);
        }

        /// <summary>
        /// One group of NUMBER_OF_BLOCK_ADDRESS entries; an RX24U device (first all-erase ID byte
        /// ALL_ERASE_ID_RX24U) has more blocks and gets two groups, index and index + 1, which the
        /// setting file keeps as its block table and extended block table.
        /// </summary>
        private uint[] getBlockAddr(uint[,] blockAddr, int index)
        {
            int count = (alleId[0] == ALL_ERASE_ID_RX24U) ? NUMBER_OF_BLOCK_ADDRESS * 2 : NUMBER_OF_BLOCK_ADDRESS;
            uint[] tmp = new uint[count];
            if (index < 0 || index >= NUMBER_OF_ADDRESS)
            {
                return tmp;
            }

            for (int i = 0; i < count && index + (i / NUMBER_OF_BLOCK_ADDRESS) < NUMBER_OF_ADDRESS; i++)
            {
                tmp[i] = blockAddr[index + (i / NUMBER_OF_BLOCK_ADDRESS), i % NUMBER_OF_BLOCK_ADDRESS];
            }
            return tmp;
        }

        public override ManufactureType GetManufactureType()
        {
            return ManufactureType.RenesasGenericBoot;
        }

        /// <summary>
        /// True for a device on the new generic boot interface, flagged by the mode G byte
        /// (RX100). Such devices have no lock bits.
        /// </summary>
        public override bool IsNewGenericBootInterface()
        {
            return modeG != FunctionSupportState.NotSupport;
        }
    }
}
