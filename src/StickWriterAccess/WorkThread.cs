using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Soldevan.StickWriter.StickWriterAccess
{
    /// <summary>
    /// class to managed the thread
    /// </summary>
    /// <version>1.0.0</version>
    public abstract class WorkThread
    {
        protected StickwriterResult threadResult;
        protected ProcessResult procResult;

        protected Byte commandCode;
        protected String commandName;
        /// <summary>
        /// ProgressReport returns this value as it is; nothing here sets it.
        /// </summary>
        protected Int32 progressLevel;  // 0〜99

        // Send/Receive data
        protected List<Byte[]> sendData;
        protected List<Byte[]> receiveData;

        /// <summary>
        /// Callback method that is called after processing completion
        /// </summary>
        protected CallBack callBackMethod;

        // Stop watch instance
        protected Stopwatch stopwatch;

		protected bool stFlg;

        /// <summary>
        /// Get the result of a process
        /// </summary>
        public StickwriterResult ThreadResult
        {
            get { return threadResult; }
        }
        /// <summary>
        /// Get command name executing now
        /// </summary>
        public String CommandName
        {
            get { return commandName; }
        }
        public ProcessResult ProcResult
        {
            get { return procResult; }
        }
        /// <summary>
        /// Get command code
        /// </summary>
        public Byte CommandCode
        {
            get { return commandCode; }
        }
		
		
        public bool STFlg
        {
            get { return stFlg; }
        }
		

        public virtual void WorkMethod()
        { }

        public virtual Int32 ProgressReport()
        {
            return this.progressLevel;
        }

        /// <summary>
        /// When false, all DisplayProgress calls and DisplayProgressReset do nothing.
        /// </summary>
        protected Boolean updateProgressFlg = true;			// Since the progress bar needs to be updated by default

        // Event occurs when current progress changes
        protected event ProgressBarChanged progressBarEvent;

        // Event occurs when command name changes
        protected event ProgressMessageChanged messageChangeEvent;

        /// <summary>
        /// Constructor
        /// </summary>
        protected WorkThread()
        {
            // Append progress and command name changed callback method to Event
            this.progressBarEvent += new ProgressBarChanged(MainForm.Instance.ProgressBarChangedHandler);
            // Handlers are tied to MainForm.Instance, so it has to exist before any command object
            // is created.
            this.messageChangeEvent += new ProgressMessageChanged(MainForm.Instance.ProgressMessageChangeHandler);

            stopwatch = new Stopwatch();
        }

        /// <summary>
        /// Send comand to StickWriter
        /// usually used
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="data"></param>
        private static bool send(Byte cmd, params Byte[] data)
        {
            Byte[] sendBuf = new Byte[data.Length + 1 + 2 + 2];
            UInt16 checkSum;

            // Set up command
            sendBuf[0] = cmd;
            // Set up DataSize(Big Endian)
            sendBuf[1] = (Byte)(data.Length >> 8);
            sendBuf[2] = (Byte)data.Length;

            Array.Copy(data, 0, sendBuf, 3, data.Length);

            // Length is two times more than command and size and data length,decreases crc length.
            checkSum = calcCrc16(sendBuf, sendBuf.Length - 2);
            // Set up CRC from command to DataSize
            sendBuf[sendBuf.Length - 2] = (Byte)checkSum;
            // The CRC goes out low byte first while the length goes out high byte first; the
            // device expects this mixed order.
            sendBuf[sendBuf.Length - 1] = (Byte)(checkSum >> 8);

            // Write sendBuf bytes to USB
            if (Ftdi.Write(sendBuf) != 0)
            {
                // USB write failed
                return false;
            }
            return true;
        }

        /// <summary>
        /// Send command to StickWriter
        /// used when send command with data
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="data"></param>
        protected static Boolean Send(StickwriterCommandCode cmd, params Byte[] data)
        {
            return  send(Convert.ToByte(cmd), data);
        }

        /// <summary>
        /// Send command to StickWriter
        /// used when send command without data
        /// </summary>
        /// <param name="cmd"></param>
        protected static Boolean Send(StickwriterCommandCode cmd)
        {
            return  send(Convert.ToByte(cmd), new Byte[0]);
        }
        /// <summary>
        /// Other run command to StickWriter
        /// used when send command with data
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="data"></param>
        protected static Boolean Send(TargetCommandCode cmd, params Byte[] data)
        {
            return  send(Convert.ToByte(cmd), data);
        }

        /// <summary>
        /// Other run command ot StickWriter
        /// used when send command without data
        /// </summary>
        /// <param name="cmd"></param>
        protected static Boolean Send(TargetCommandCode cmd)
        {
            return  send(Convert.ToByte(cmd), new Byte[0]);
        }
		
        /// <summary>
        /// Send command to check StickWriter progress
        /// </summary>
        protected static Boolean SendProgressCheck()
        {
            // The progress poll is one raw byte with no length or CRC, unlike the frames built by
            // send.
            Byte[] sendBuf = new byte[]{ 0x20 };   // Progress check command code

            // Write sendBuf bytes to USB
            if (Ftdi.Write(sendBuf) != 0)
            {
                // USB write failed
				return false;
            }
			return true;
        }

        /// <summary>
        /// Receive commands from StickWriter
        /// </summary>
        /// <param name="command">StickWriter return code</param>
        protected Byte[] Receive(out Byte command)
        {
            Int32 dataSize;
            Byte[] rcvData;

            //Set up header length
            Byte[] rcvHeader = new Byte[3];  // command + datasize

            //Set up length of received CRC data
            Byte[] rcvCRC = new Byte[2];

            try
            {
                // #02 Receive header received by argument
                if (Ftdi.Read(rcvHeader, (UInt32)rcvHeader.Length) != Ftdi.FTStatus.FT_OK)
                {
                    // USB read failed
                    command = 0;
                    return null;
                }
            }
            catch (TimeoutException)
            {
                // The rethrow replaces the original exception, so its stack trace is lost; callers
                // only see that a timeout happened.
                throw new TimeoutException();
            }
            catch (System.IO.IOException)
            {
                command = 0;
                return null;
            }
            // #03 Add response to end of command
            command = rcvHeader[0];
            // #04 Calculate byte size(split to byte every two byte)
            dataSize = rcvHeader[1];
            dataSize = dataSize << 8;
            dataSize += rcvHeader[2];

            // A zero length gives an empty array, not null, so callers that index element 0 need
            // at least one data byte.
            rcvData = new Byte[dataSize];										//Set up dataSize length Byte type variable "rcvData"

            // #05 Receive data of the size calculated in #04
            try
            {
                if (Ftdi.Read(rcvData, (UInt32)dataSize) != Ftdi.FTStatus.FT_OK)
                {
                    // USB read error
                    rcvData = null;
                }
                // #06
                if (Ftdi.Read(rcvCRC, 2) != Ftdi.FTStatus.FT_OK)
                {
                    // USB read failure
                    rcvData = null;
                }
            }
            catch (TimeoutException)
            {
                throw new TimeoutException();
            }
            catch (System.IO.IOException)
            {
                return null;
            }

            // #07
            // return response
            return rcvData;
        }

        /// <summary>
        /// Function of CRC question is received
        /// </summary>
        /// <param name="buff">buff for CRC(Multiply 2 and leave out command and datasize part)</param>
        /// <param name="calcLength">calcLength for CRC(Multiply 2 and leave out command and datasize part)</param>
        /// <returns>CRC result value</returns>
        protected static UInt16 calcCrc16(Byte[] buff, Int32 calcLength)
        {
            // initial value of the CRC
            UInt16 crc = 0;

            for (Int32 i = 0; i < calcLength; i++)
            {
                crc ^= buff[i];
                for (Int32 j = 0; j < 8; j++)
                {
                    if ((crc & 0x0001) == 0x0001)
                    {
                        crc = (UInt16)(crc >> 1);
                        crc ^= 0x8408;
                    }
                    else
                    {
                        crc = (UInt16)(crc >> 1);
                    }
                }
            }
            return crc;
        }

        /// <summary>
        /// Update the progress display from the current and maximum values
        /// </summary>
        /// <param name="now"></param>
        /// <param name="max"></param>
        protected void DisplayProgress(String command, UInt32 now, UInt32 max)
        {
            // Don't do anything if the update progress flag is false
            if (updateProgressFlg == false)
            {
                return;
            }
            // Do nothing if the maximum value is zero
            if (max <= 0)
            {
                return;
            }
            // Update progress bar
            this.messageChangeEvent(command, EventArgs.Empty);
            Int32 percent = (Int32)((Double)now / (Double)max * 100);
            // Force value if value is above 100
            if (percent > 100)
            {
                // A value above 100 resets the bar to 0 instead of capping it at 100.
                percent = 0;
            }

            this.progressBarEvent(percent, EventArgs.Empty);
        }

		protected void DisplayProgress(String command, UInt32 percentage)
		{
			// Don't do anything if the update progress flag is false
			if (updateProgressFlg == false)
			{
				return;
			}
            // Update progress bar
            this.messageChangeEvent(command, EventArgs.Empty);
            // Passes the percentage through unchecked, so the caller has to keep it within 0..100.
            this.progressBarEvent((Int32)percentage, EventArgs.Empty);
		}

		protected void DisplayProgressReset()
		{
			if (updateProgressFlg == false)
			{
				return;
			}
			this.progressBarEvent(0, EventArgs.Empty);
		}

		protected void ReceiveTimeoutChange(bool setFlg)
		{
			// The flag picks which preset timeout the read calls use from here on.
			Ftdi.SetTimeoutNum(Ftdi.GetTimeoutNum(setFlg));
		}
    }
}
