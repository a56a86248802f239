/*
 * Defines three small read-only records: a subsystem command with a title, a short name, an id
 * byte and command bytes; a function name with three result-code bytes; and an event with kind and
 * id bytes, their names and a subsystem id. Each one receives all values in its constructor and
 * offers only getters, so no field is reassigned after construction.
 */
namespace Soldevan.StickWriter.Setup
{
    #region MiscSubSysSettings
    class MiscSubSysSettings
    {
        private string displayTitle;
        private string simpleCommandName;
        private byte commandId;
        private byte[] command;

        /// <summary>
        /// constractor of MiscSubSysSettings
        /// </summary>
        /// <param name="title">title</param>
        /// <param name="name">command name</param>
        /// <param name="data">command</param>
        public MiscSubSysSettings(string title, string name, byte id, byte[] data)
        {
            displayTitle = title;
            simpleCommandName = name;
            commandId = id;
            // Keeps the caller's array itself, not a copy, so later changes to that array show
            // through Command.
            command = data;
        }

        public string Title
        {
            get
            {
                return displayTitle;
            }
        }

        public string CommandName
        {
            get
            {
                return simpleCommandName;
            }
        }
        public byte CommandId
        {
            get
            {
                return commandId;
            }
        }
        /// <summary>
        /// Hands out the stored array, so a caller that writes into it changes this entry's command
        /// bytes.
        /// </summary>
        public byte[] Command
        {
            get
            {
                return command;
            }
        }

    }
    #endregion MiscSubSysSettings

    #region MiscFuncInf
    /// <summary>
    /// The three result bytes are stored as given, with no range check, and read back through S1ap,
    /// Serial and SPro in the constructor's parameter order.
    /// </summary>
    class MiscFuncInf
    {
        private string functionName;
        private byte S1apFaultMonitoringResultValue;
        private byte SerialParityErrorDetectionResultValue;
        private byte SproCheckSumResultValue;

        /// <summary>
        /// Basic Setting constractor
        /// </summary>
        /// <param name="name">The command name</param>
        /// <param name="s1ap">ResultCode encoding S1ap function monitoring</param>
        /// <param name="serial">ResultCode encoding Serial parity error detection</param>
        /// <param name="spro">ResultCode encoding Spro check sum</param>
        public MiscFuncInf(string name, byte s1ap, byte serial, byte spro)
        {
            functionName = name;
            S1apFaultMonitoringResultValue = s1ap;
            SerialParityErrorDetectionResultValue = serial;
            SproCheckSumResultValue = spro;
        }

        public string FuncName
        {
            get
            {
                return functionName;
            }
        }
        public byte S1ap
        {
            get
            {
                return S1apFaultMonitoringResultValue;
            }
        }
        public byte Serial
        {
            get
            {
                return SerialParityErrorDetectionResultValue;
            }
        }
        public byte SPro
        {
            get
            {
                return SproCheckSumResultValue;
            }
        }
    }
    #endregion MiscFuncInf

    #region MiscEvents
    /// <summary>
    /// An event has a kind and an id, both bytes with display names, plus a subsystem id byte; the
    /// class does no lookup between them.
    /// </summary>
    class MiscEvents
    {
        private byte miscEventKind;
        private string miscEventKindName;
        private byte miscEventID;
        private string miscEventName;
        private byte miscSubsysID;

        /// <summary>
        /// Each byte comes before its name, in the order kind, kind name, id, name, then subsystem
        /// id.
        /// </summary>
        public MiscEvents(byte eventKind, string eventKindName, byte eventID, string eventName, byte subsysID)
        {
            miscEventKind = eventKind;
            miscEventKindName = eventKindName;
            miscEventID = eventID;
            miscEventName = eventName;
            miscSubsysID = subsysID;
        }

        public byte MiscEventKind
        {
            get
            {
                return miscEventKind;
            }
        }

        public byte MiscEventID
        {
            get
            {
                return miscEventID;
            }
        }

        public string MiscEventKindName
        {
            get
            {
                return miscEventKindName;
            }
        }

        public string MiscEventName
        {
            get
            {
                return miscEventName;
            }
        }

        public byte MiscSubsysID
        {
            get
            {
                return miscSubsysID;
            }
        }
    }
    #endregion MiscEvents
}
