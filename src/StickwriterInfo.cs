/*
 * Keeps one lazily created object that describes the connected stick writer: firmware version,
 * serial number, counters, license, default setting file, stand-alone mode, device, and a
 * dictionary of registered parameter files keyed by number. PrmFileNameListLoad and
 * PrmFileNameListReload fill that dictionary from StickwriterAccess, and PrmFileNameList,
 * GetPrmFileNo, IsPrmFileContain and GetParameterFileRegisterType read it.
 * GetParameterFileRegisterType sorts a parameter file number into New, ExistOverWrite or
 * LicenseLessNew using fixed number groups: 201 with 204, 4196 to 4205, and the RL78 ranges in
 * RL78_PNO_TABLE.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Soldevan.StickWriter.Setup;
using Soldevan.StickWriter.StickWriterAccess;

namespace Soldevan.StickWriter
{
    public class StickwriterInfo
    {
        public const int SETTINGFILE_NO_MAX = 50;

        /// <summary>
        /// Eighteen inclusive ranges of 50 numbers each, contiguous from 8292 to 9191; row 1, for
        /// example, covers 8342 to 8391.
        /// </summary>
        static readonly public UInt16[,] RL78_PNO_TABLE = 
                                    {{8292, 8341}, {8342, 8391}, {8392, 8441}, {8442, 8491},
                                     {8492, 8541}, {8542, 8591}, {8592, 8641}, {8642, 8691}, 
                                     {8692, 8741}, {8742, 8791}, {8792, 8841}, {8842, 8891},
                                     {8892, 8941}, {8942, 8991}, {8992, 9041}, {9042, 9091},
                                     {9092, 9141}, {9142, 9191}};

        /// <summary>
        /// Must equal the row count of RL78_PNO_TABLE, because GetParameterFileRegisterType uses it
        /// for the top bound of the RL78 range and for its row search.
        /// </summary>
        public const int RL78_DEVICE_FAMILY_NUM = 18;
        public const int RL78_DEVICE_TYPE_NUM   = RL78_DEVICE_FAMILY_NUM + 32;
        public const int RL78_DEVICE_INDEX_NUM  = 2;

        private static StickwriterInfo instance;

        /// <summary>
        /// Both are value-type fields that are not readonly, so the method calls on fwVer and
        /// serialNo change these fields in place.
        /// </summary>
        private FirmVersion fwVer;
        private SerialNumber serialNo;
        private int prmRegistered;
        private int license;
        private UInt16 okCount;
        private UInt16 ngCount;
        private Byte defaultSetFileNo;
        /// <summary>
        /// Null until a load succeeds; PrmFileNameList and IsPrmFileContain replace null with an
        /// empty dictionary, while GetPrmFileNo needs it to be non-null already.
        /// </summary>
        private Dictionary<UInt32, string> prmFileNameList;    //ID-Name
        private StandAloneModeType standaloneCommand; 

        public static StickwriterInfo Instance
        {
            get
            {
                // The first access builds the object, with defaultSetFileNo 255 from the
                // constructor and Device set to Unidentified; later accesses return that same
                // object.
                if(instance == null)
                {
                    instance = new StickwriterInfo();
                    instance.Device = Devices.Unidentified;
                }
                return instance;
            }
        }

        public string FwVersion
        {
            get
            {
                return fwVer.ToString();
            }
        }

        public string SerialNo
        {
           get
           {
               return serialNo.ToString();
           }
           set
           {
               // Values that are not exactly 19 characters long are ignored by SetSerialNumber,
               // and the getter needs a valid value to have been set.
               serialNo.SetSerialNumber(value);
           }
        }

        public string SerialNoWithoutHyphen
        {
            get
            {
                return serialNo.SerialString;
            }
        }

        public int RegisteredParameterFileNo
        {
            get
            {
                return prmRegistered;
            }
            set
            {
                prmRegistered = value;
            }
        }

        public int License
        {
            get
            {
                return license;
            }
            set
            {
                license = value;
            }
        }

        public UInt16 OKCount
        {
            get
            {
                return okCount;
            }
            set
            {
                okCount = value;
            }
        }

        public UInt16 NGCount
        {
            get
            {
                return ngCount;
            }
            set
            {
                ngCount = value;
            }
        }

        public Byte DefaultSetFileNo
        {
            get
            {
                return defaultSetFileNo;
            }
            set
            {
                defaultSetFileNo = value;
            }
        }

        public Devices Device
        {
            get;
            set;
        }

        public ReadOnlyCollection<KeyValuePair<UInt32, string>> PrmFileNameList
        {
            get
            {
                // Replacing null with an empty dictionary lets callers read an empty list before
                // any load.
                if (prmFileNameList == null)
                {
                    prmFileNameList = new Dictionary<UInt32, String>();
                }
                // The entries are copied into a new list, so a list already handed out does not
                // change when the dictionary is reloaded.
                List<KeyValuePair<UInt32, string>> list = new List<KeyValuePair<UInt32, string>>();

                foreach (KeyValuePair<UInt32, string> value in prmFileNameList)
                {
                    list.Add(value);
                }

                return new ReadOnlyCollection<KeyValuePair<UInt32, string>>(list);
            }
        }

        public StandAloneModeType StandAlone
        {
            get
            {
                return standaloneCommand;
            }
            set
            {
                // Values that are not members of StandAloneModeType are ignored and the current
                // mode is kept.
                if (Enum.IsDefined(typeof(StandAloneModeType), value))
                {
                    standaloneCommand = value;
                }
            }
        }
        /// <summary>
        /// Being private, the constructor leaves Instance as the only way to get an object; the
        /// default setting file number starts at 255.
        /// </summary>
        private StickwriterInfo()
        {
            defaultSetFileNo = 255;
        }

        private void Initialize()
        {
            fwVer.SetFirmVersion("0.00");
            serialNo.SetSerialNumber("");
            prmRegistered = 0;
            license = 0;
            okCount = 0;
            ngCount = 0;
            defaultSetFileNo = 0;
            prmFileNameList = null;
            standaloneCommand = StandAloneModeType.NoOperation;
        }

        private void LoadPrmFileNameList()
        {

        }
        /// <summary>
        /// FwVersion then reports, for example, "2.03" for major 2 and minor 3.
        /// </summary>
        public void SetFirmVersion(byte major, byte minor)
        {
            fwVer.SetFirmVersion(major, minor);
        }


        /// <summary>
        /// Scans every entry for an exact, case-sensitive name and returns the key of the last
        /// match in enumeration order, or 0 when nothing matches.
        /// </summary>
        public uint GetPrmFileNo(string prmFileName)
        {
            uint ret = 0;
            foreach (KeyValuePair<uint, string> value in prmFileNameList)
            {
                if (value.Value == prmFileName)
                {
                    ret = value.Key;
                }
            }
            return ret;
        }


        public ParameterFileRegisterType GetParameterFileRegisterType(UInt32 PNo)
        {

            // Reading the property replaces a null dictionary with an empty one, which the
            // ContainsKey calls below rely on.
            if (this.PrmFileNameList == null)
            {
                return ParameterFileRegisterType.New;
            }

            // 201and204 have compatibility
            if ((PNo == 201) || (PNo == 204))
            {
                // For 201 or 204: neither stored gives New, both stored gives ExistOverWrite, only
                // the other one stored gives LicenseLessNew (PNo 201 with only 204 present), and
                // only the same one stored gives ExistOverWrite.
                bool _pno_201_existence = prmFileNameList.ContainsKey(201);
                bool _pno_204_existence = prmFileNameList.ContainsKey(204);

                if ((_pno_201_existence == false) && (_pno_204_existence == false))
                {
                    return ParameterFileRegisterType.New;
                }

                else if ((_pno_201_existence != false) && (_pno_204_existence != false))
                {
                    return ParameterFileRegisterType.ExistOverWrite;
                }

                else if (((PNo == 201) && (_pno_204_existence != false)) ||
                         ((PNo == 204) && (_pno_201_existence != false)))
                {
                    return ParameterFileRegisterType.LicenseLessNew;
                }
                else
                {
                    return ParameterFileRegisterType.ExistOverWrite;
                }
            }
            else if ((PNo >= 4196) && (PNo <= 4205))
            {
                // The number itself being present means overwrite; otherwise any other stored
                // number from 4196 to 4205 gives LicenseLessNew, for example 4200 with 4198
                // stored, and an empty range gives New.
                if(prmFileNameList.ContainsKey(PNo))
                {
                    return ParameterFileRegisterType.ExistOverWrite;
                }
                else
                {
                    for (UInt32 pno = 4196; pno <= 4205; pno++)
                    {
                        if (prmFileNameList.ContainsKey(pno))
                        {
                            return ParameterFileRegisterType.LicenseLessNew;
                        }
                    }
                    return ParameterFileRegisterType.New;
                }
            }
            else if ((PNo >= RL78_PNO_TABLE[0,0]) &&  (PNo <= RL78_PNO_TABLE[(RL78_DEVICE_FAMILY_NUM - 1),1]))
            {
                // PNo lies between 8292 and 9191 here, and an entry that already exists for it
                // means overwrite.
                if (prmFileNameList.ContainsKey(PNo))
                {
                    return ParameterFileRegisterType.ExistOverWrite;
                }

                UInt32 index = 0;

                // Finds the row whose range holds PNo; the rows are contiguous, so one always
                // matches, for example 8400 gives row 2 (8392 to 8441).
                for (UInt32 looper = 0; looper < RL78_DEVICE_FAMILY_NUM ; looper++)
                {
                    if ((PNo >= RL78_PNO_TABLE[looper, 0]) &&
                        (PNo <= RL78_PNO_TABLE[looper, 1]))
                    {
                        index = looper;
                        break;
                    }
                }

                // Any stored number in that row's 50-number range gives LicenseLessNew; if there
                // is none, the result is New.
                for (UInt32 pno = RL78_PNO_TABLE[index, 0]; pno <= RL78_PNO_TABLE[index, 1]; pno++)
                {
                    if (prmFileNameList.ContainsKey(pno))
                    {
                        return ParameterFileRegisterType.LicenseLessNew;
                    }
                }

                return ParameterFileRegisterType.New;
            }
            else
            {
                // A number outside every group checks only itself: present means overwrite,
                // otherwise the final return gives New.
                if (prmFileNameList.ContainsKey(PNo))
                {
                    return ParameterFileRegisterType.ExistOverWrite;
                }
            }
            return ParameterFileRegisterType.New;
        }

        /// <summary>
        /// Works the same as PrmFileNameListLoad: the list is cleared before the request, so on any
        /// result other than NormalEnd it stays null, and on success ReturnObject must be a
        /// Dictionary&lt;uint, string&gt; or the cast throws.
        /// </summary>
        public StickWriterAccessResult PrmFileNameListReload()
        {
            prmFileNameList = null;
            StickWriterAccessResult result =
                    StickwriterAccess.Instance.GetParameterFileNameList(false);
            if (result.AccessStickWriterResult == StickwriterResult.NormalEnd)
            {
                prmFileNameList = (Dictionary<uint, string>)result.ReturnObject;
            }
            return result;
        }

        /// <summary>
        /// The full result is returned so that the caller can check AccessStickWriterResult.
        /// </summary>
        public StickWriterAccessResult PrmFileNameListLoad()
        {
            prmFileNameList = null;
            StickWriterAccessResult result = 
                    StickwriterAccess.Instance.GetParameterFileNameList(false);
            if (result.AccessStickWriterResult == StickwriterResult.NormalEnd)
            {
                prmFileNameList = (Dictionary<UInt32, string>)result.ReturnObject;
            }
            return result;
        }
        public Boolean IsPrmFileContain(UInt32 pno)
        {
            
            try
            {
                // When no list is loaded, an empty dictionary is created, so this returns false
                // until a load succeeds.
                if (prmFileNameList == null)
                {
                    prmFileNameList = new Dictionary<UInt32, string>();
                }

                return prmFileNameList.ContainsKey(pno);
            }
            catch (ArgumentNullException )
            {
                return false;
            }

        }

    }
}
