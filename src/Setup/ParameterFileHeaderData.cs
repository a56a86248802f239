/*
 * Holds the decoded header fields of a parameter file, and in Offset the byte position of each
 * field in the raw header. PRMVersion and ManufactureType sit at 0x00 and 0x01, the bytes
 * SetAndPrmData reads; then come a two-byte DataType and a two-byte DataLength, one byte each for
 * BitAlign and SetupExecutionControl, a 12-byte RFU area from 0x08, two four-byte voltages at 0x14
 * and 0x18, and a 32-byte file name from 0x1C up to RFU2 at 0x3C.
 */
using System;

namespace Soldevan.StickWriter.Setup
{
    class ParameterFileHeaderData
    {
        private byte[] header;
        private byte hexType;
        /// <summary>
        /// Two bytes wide, matching the span from Offset.DataLength to Offset.BitAlign.
        /// </summary>
        private UInt16 dataLength;
        private byte bitAlign;
        private byte setNo;
        private byte[] rfu;
        private float minVccVoltage;
        private float maxVccVoltage;
        private byte[] fname;

        public enum Offset : uint
        {
            PRMVersion              = 0x00,
            ManufactureType         = 0x01,
            DataType                = 0x02,
            DataLength              = 0x04,
            BitAlign                = 0x06,
            SetupExecutionControl   = 0x07,
            RFU                     = 0x08,
            MinVccVoltage           = 0x14,
            MaxVccVoltage           = 0x18,
            FileName                = 0x1C,
            RFU2                    = 0x3C
        }

        public byte[] Header
        {
            get
            {
                return header;
            }
            set
            {
                // Stores a copy, so later changes to the caller's array do not reach this header;
                // the getter returns the stored array itself, and setting null throws on Clone.
                header = (byte[])value.Clone();
            }
        }

        public byte HexType
        {
            get
            {
                return hexType;
            }
            set
            {
                hexType = value;
            }
        }

        public UInt16 DataLength
        {
            get
            {
                return dataLength;
            }
            set
            {
                dataLength = value;
            }
        }

        public byte BitAlign
        {
            get
            {
                return bitAlign;
            }
            set
            {
                bitAlign = value;
            }
        }

        public byte SettingNumber
        {
            get
            {
                return setNo;
            }
            set
            {
                setNo = value;
            }
        }

        public byte[] RFU
        {
            get
            {
                // Both directions copy, so neither the caller nor this object can change the
                // other's RFU bytes; reading before any set throws because rfu starts null.
                return (byte[])rfu.Clone();
            }
            set
            {
                rfu = (byte[])value.Clone();
            }
        }

        public float MinVccVoltage
        {
            get
            {
                return minVccVoltage;
            }
            set
            {
                minVccVoltage = value;
            }
        }

        public float MaxVccVoltage
        {
            get
            {
                return maxVccVoltage;
            }
            set
            {
                maxVccVoltage = value;
            }
        }
    }
}
