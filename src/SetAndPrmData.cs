/*
 * Keeps the setting file and parameter file bytes in static fields shared by the whole program,
 * and derives the manufacture type from the parameter file's leading bytes.
 */
using System;
using Soldevan.StickWriter.Setup;

namespace Soldevan.StickWriter
{
    static class SetAndPrmData
    {
        private static Byte[] settingFile;
        private static Byte[] parameterFile;

        public static Setup.EnumType.ManufactureType GetManufacture()
        {
            // Byte 1 gives the type and byte 0 can turn RenesasGenericBoot into
            // RenesasGenericBootMode2, matching the ManufactureType and PRMVersion offsets in
            // ParameterFileHeaderData; ParameterFile must already hold at least two bytes.
            Setup.EnumType.ManufactureType DecideType = (Setup.EnumType.ManufactureType)ParameterFile[1];
            //added for RenesasRL78s-MCU Generic Boot Mode 2
            if ((DecideType == Setup.EnumType.ManufactureType.RenesasGenericBoot) &&
                (ParameterFile[0] == 0x02))
            {
                DecideType = Setup.EnumType.ManufactureType.RenesasGenericBootMode2;
            }

            return DecideType;

        }

        /// <summary>
        /// The arrays are stored and returned as references, not copies.
        /// </summary>
        public static Byte[] SettingFile
        {
            get
            {
                return settingFile;
            }
            set
            {
                settingFile = value;
            }
        }

        public static Byte[] ParameterFile
        {
            get
            {
                return parameterFile;
            }
            set
            {
                parameterFile = value;
            }
        }
    }
}
