/*
 * Runs one programmer command on a worker thread and reports its progress and result. The
 * constructor reads the active manufacturer's setup data into a list of address ranges and a total
 * flash size. WorkMethod sends the command, checks the first reply, then polls the device for
 * progress every 250 ms, turning each reported address into a percentage with GetProgress. The
 * timer callback only raises a flag that the polling loop clears, so the timer thread itself never
 * sends or receives. Each return from WorkMethod is preceded by a call to the callback passed to
 * the constructor.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;

namespace Soldevan.StickWriter.StickWriterAccess
{
    /// <summary>
    /// Class to managed to send and receive to StickWriter from MainForm 
    /// </summary>
    /// <version>1.0.2</version>
    public class TargetCommand : WorkThread
    {
        private TargetCommandCode command;
        /// <summary>
        /// Payload sent after the command code; the three-argument constructor sets it to an empty
        /// array.
        /// </summary>
        private Byte[] option;
        private System.Threading.Timer progressCheckTimer;     //Timer
        /// <summary>
        /// Written by the timer thread in Tick, and read and cleared by the loop in WorkMethod.
        /// </summary>
        private bool progressCheck;                           //Progress check flag
        /// <summary>
        /// Used as the timer period rather than as a timeout, giving at most one progress poll
        /// every 250 ms.
        /// </summary>
        private const int Interval = 250;                      //Timeout value(250mSec)
        /// <summary>
        /// Total byte count that the progress percentage is measured against; GetProgress divides
        /// by it.
        /// </summary>
        private UInt32 flashMem;
        /// <summary>
        /// Address ranges as (start, end) pairs, in the order GetProgress sums them.
        /// </summary>
        private List<KeyValuePair<UInt32, UInt32>> addressList;

        private TargetCommand()
        {}

        /// <summary>
        /// Chains with an empty payload, so WorkMethod sends a frame whose data length is zero.
        /// </summary>
        public TargetCommand(String name, TargetCommandCode cmd, CallBack cb)
            : this(name, cmd, cb, new Byte[0])
        {}

        public TargetCommand(String name, TargetCommandCode cmd, CallBack cb, params Byte[] opt)
        {
            commandName = name;
            command = cmd;
            callBackMethod = cb;
            option = opt;
            progressCheck = false;
            flashMem = 0;
            commandCode = (Byte)cmd;

            stFlg = true;

            addressList = new List<KeyValuePair<UInt32, UInt32>>();

            // Setup flash memory size
            // ---------------------------------
            // CALVILOR 
            // ---------------------------------
            if (SetAndPrmData.GetManufacture() == Setup.EnumType.ManufactureType.Calvilor)
            {
                // Flow E always adds one range from SBADD to EBADD; with MOD 0 the size is
                // PMEMSIZE, otherwise the range width EBADD - SBADD. Example: SBADD 0x0000 and
                // EBADD 0x7FFF give 0x7FFF.
                if (MainForm.Instance.GetFlowType() == Setup.FlowType.FlowE)
                {
                    Setup.SETFileCalvilorNewFlow fileData = (Setup.SETFileCalvilorNewFlow)MainForm.Instance.GetDefaultSetthingFileInfo();
                    if(fileData.MOD == 0)
                    {
                        addressList.Add(new KeyValuePair<UInt32, UInt32>(fileData.SBADD, fileData.EBADD));
                        flashMem = fileData.PMEMSIZE;
                    }
                    else
                    {
                        addressList.Add(new KeyValuePair<UInt32, UInt32>(fileData.SBADD, fileData.EBADD));
                        flashMem = fileData.EBADD - fileData.SBADD;
                    }
                }
                else if(MainForm.Instance.GetFlowType() == Setup.FlowType.FlowF)
                {
                    // Flow F adds a second range for data flash: with MOD 0 whenever DMEMSIZE is
                    // non-zero, otherwise only when the main form reports data memory and a hex
                    // data slot is assigned.
                    Setup.SETFileCalvilorFlowF fileData = (Setup.SETFileCalvilorFlowF)MainForm.Instance.GetDefaultSetthingFileInfo();
                    if(fileData.MOD == 0)
                    {
                        addressList.Add(new KeyValuePair<UInt32, UInt32>(fileData.SBADD, fileData.EBADD));
                        flashMem = fileData.PMEMSIZE;

						// In flow F with MOD 0 the data flash size is added to the total, and its
						// DSBADD..DEBADD range goes into addressList when the device has data flash.
						flashMem += fileData.DMEMSIZE;
						if (fileData.DMEMSIZE > 0)
						{
							addressList.Add(new KeyValuePair<UInt32, UInt32>(fileData.DSBADD, fileData.DEBADD));
						}
                    }
                    else
                    {
                        addressList.Add(new KeyValuePair<UInt32, UInt32>(fileData.SBADD, fileData.EBADD));
                        flashMem = fileData.EBADD - fileData.SBADD;

                        if((MainForm.Instance.GetDataMemSize() > 0) && (fileData.HexFileDataSlotType != HexFileManagement.HexFileSaveSlotNo.None))
                        {
                            addressList.Add(new KeyValuePair<UInt32, UInt32>(fileData.DSBADD, fileData.DEBADD));
                            // The data flash width is added on top of the program width, matching
                            // the second range that GetProgress sums.
                            flashMem += fileData.DEBADD - fileData.DSBADD;
                        }
                    }
                }
                else
                {
                    // Other Calvilor flows have a single range and use MEMSIZE when MOD is 0.
                    Setup.SETFileCALVILOR fileData = (Setup.SETFileCALVILOR)MainForm.Instance.GetDefaultSetthingFileInfo();
                    if(fileData.MOD == 0)
                    {
                        addressList.Add(new KeyValuePair<UInt32, UInt32>(fileData.SBADD, fileData.EBADD));
                        flashMem = fileData.MEMSIZE;
                    }
                    else
                    {
                        addressList.Add(new KeyValuePair<UInt32, UInt32>(fileData.SBADD, fileData.EBADD));
                        flashMem = fileData.EBADD - fileData.SBADD;
                    }
                }
            }
            // ---------------------------------
            // Renesas 
            // ---------------------------------
            else
            {
                if (SetAndPrmData.GetManufacture() == Setup.EnumType.ManufactureType.RenesasR8C)
                {
                    // GetAddressList is read as consecutive start/end pairs, so it needs an even
                    // length; an odd length makes addr[i+1] throw.
                    UInt32[] addr = MainForm.Instance.GetAddressList();
                    for(int i=0; i<addr.Length; i+=2)
                    {
                        addressList.Add(new KeyValuePair<UInt32, UInt32>(addr[i], addr[i+1]));
                    }
                    // The total is the sum of the three memory sizes, independent of the ranges.
                    flashMem = MainForm.Instance.GetProgramMemSize();
                    flashMem += MainForm.Instance.GetDataMemSize();
                    flashMem += MainForm.Instance.GetBootMemSize();

                }
                else if (SetAndPrmData.GetManufacture() == Setup.EnumType.ManufactureType.RenesasGenericBoot)
                {
                    Soldevan.StickWriter.Setup.Renesas.SETFileGenericBoot fileData = (Soldevan.StickWriter.Setup.Renesas.SETFileGenericBoot)MainForm.Instance.GetDefaultSetthingFileInfo();
					UInt32[] addr = MainForm.Instance.GetAddressList();
                    for (int i = 0; i < addr.Length; i += 2)
                    {
                        addressList.Add(new KeyValuePair<UInt32, UInt32>(addr[i], addr[i + 1]));
                    }
                    // MOD 0 uses the reported memory sizes; otherwise each area with a non-zero
                    // size adds its end minus start from the setup file. Example: program 0x0000
                    // to 0x3FFF and data 0x8000 to 0x87FF, with boot size 0, give 0x3FFF + 0x7FF =
                    // 0x47FE.
                    if (fileData.MOD == 0)
                    {
						flashMem  = MainForm.Instance.GetProgramMemSize();
						flashMem += MainForm.Instance.GetDataMemSize();
						flashMem += MainForm.Instance.GetBootMemSize();
                    }
                    else
                    {
                        // When program size is zero, flashMem keeps its initial 0 and the later
                        // areas add to that.
                        if (MainForm.Instance.GetProgramMemSize() > 0)	
                        {
                            flashMem = fileData.ProgramEndAddress - fileData.ProgramStartAddress;
                        }
                        if (MainForm.Instance.GetDataMemSize() > 0)		
                        {
                            flashMem += fileData.DataEndAddress - fileData.DataStartAddress;
                        }
                        if (MainForm.Instance.GetBootMemSize() > 0)		
                        {
                            flashMem += fileData.UserEndAddress - fileData.UserStartAddress;
                        }
                    }
                }
                else if (SetAndPrmData.GetManufacture() == Setup.EnumType.ManufactureType.RenesasGenericBootMode2)
                {
                    Soldevan.StickWriter.Setup.Renesas.SETFileGenericBootMode2 fileData = (Soldevan.StickWriter.Setup.Renesas.SETFileGenericBootMode2)MainForm.Instance.GetDefaultSetthingFileInfo();
                    UInt32[] addr = MainForm.Instance.GetAddressList();
                    for (int i = 0; i < addr.Length; i += 2)
                    {
                        addressList.Add(new KeyValuePair<UInt32, UInt32>(addr[i], addr[i + 1]));
                    }
                    // Generic boot mode 2 has no boot area: only program and data memory count.
                    if (fileData.MOD == 0)
                    {
                        flashMem = MainForm.Instance.GetProgramMemSize();
                        flashMem += MainForm.Instance.GetDataMemSize();
                    }
                    else
                    {
                        if (MainForm.Instance.GetProgramMemSize() > 0)	
                        {
                            flashMem = fileData.ProgramEndAddress - fileData.ProgramStartAddress;
                        }
                        if (MainForm.Instance.GetDataMemSize() > 0)		
                        {
                            flashMem += fileData.DataEndAddress - fileData.DataStartAddress;
                        }
                    }
                }
                else
                {
                    // Every other Renesas type builds its ranges and total the same way as R8C.
                    UInt32[] addr = MainForm.Instance.GetAddressList();
                    for (int i = 0; i < addr.Length; i += 2)
                    {
                        addressList.Add(new KeyValuePair<UInt32, UInt32>(addr[i], addr[i + 1]));
                    }
					flashMem  = MainForm.Instance.GetProgramMemSize();
					flashMem += MainForm.Instance.GetDataMemSize();
					flashMem += MainForm.Instance.GetBootMemSize();
                }
            }
        }

        /// <summary>
        /// Computes a percentage from the specified address input
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        private UInt32 GetProgress(UInt32 address)
        {
            // Walks the ranges in order, adding the width of each range passed. Example: ranges
            // 0x0000-0x0FFF and 0x2000-0x23FF with flashMem 5118. Address 0x2100 misses the first
            // range, so curProgress becomes 4095. It lands in the second range at offset 256, so
            // now is 4351 and the result is 85. An address in no range gives 0.
            UInt32 curProgress = 0;
            foreach(KeyValuePair<UInt32, UInt32> kvp in addressList) {
                if (kvp.Key <= address && address <= kvp.Value) {
                    UInt32 now = curProgress + (address - kvp.Key);
                    // Widths are end minus start, matching how the constructor derives flashMem
                    // when MOD is not 0; the cast truncates, so 85.9 reads as 85.
                    return (UInt32)((Double)now / (Double)flashMem * 100);
                }
                curProgress += (kvp.Value - kvp.Key);
            }
            return 0;
        }

        /// <summary>
        /// Called when Timer operation,change progresscheck flag
        /// </summary>
        /// <param name="state"></param>
        private void Tick(Object state)
        {
            // Runs on a thread-pool thread and only raises the flag, leaving the next poll to the
            // worker's loop.
            progressCheck = true;
        }

        /// <summary>
        /// Managed to send,receive command to StickWriter
        /// </summary>
        public override void WorkMethod()
        {
            // Both results start as normal end and are overwritten by the first failure.
            threadResult = StickwriterResult.NormalEnd;
            procResult = ProcessResult.NormalEnd;

            // The trace log is cleared so it holds only this command's entries.
            TraceLog.Instance.Clear();
            TraceLog.Instance.Add(">>COMMAND: " + commandName);

            TargetCommandResult.RunningCommand = command;

            stopwatch.Reset();
            stopwatch.Start();

            // Send command to StickWriter
            if (option != null)
            {
                // option is non-null from either public constructor unless a caller passes null
                // explicitly for the params array; a null option takes the no-payload Send.
                if (!TargetCommand.Send(command, option))
                {
                    threadResult = StickwriterResult.OtherError;
                    procResult = ProcessResult.USBWriteErr;
                }
            }
            else
            {
                if (!TargetCommand.Send(command))
                {
                    threadResult = StickwriterResult.OtherError;
                    procResult = ProcessResult.USBWriteErr;
                }
            }
            // Error due to USB Write
            if (threadResult != StickwriterResult.NormalEnd)
            {
                // The timer isn't created yet on this path, so returning here leaves nothing to
                // dispose.
                stopwatch.Stop();
                callBackMethod(this.ThreadResult, this.receiveData);
                return;
            }
            // Receive result
            byte receiveCommand;
            // The first reply carries the device's acceptance of the command; its first byte is
            // the result code.
            byte[] rcvData = Receive(out receiveCommand);
            if (rcvData == null)
            {
                threadResult = StickwriterResult.OtherError;
                procResult = ProcessResult.USBReadErr;
                stopwatch.Stop();
                callBackMethod(this.ThreadResult, this.receiveData);
                return;
            }
            //Result is Succeeded
            if (Enum.IsDefined(typeof(StickwriterResult), rcvData[0]))
            {
                // Unknown result bytes map to OtherError, so any non-normal reply ends the command
                // before polling starts.
                threadResult = (StickwriterResult)rcvData[0];
            }
            else
            {
                threadResult = StickwriterResult.OtherError;
            }
            // Error in StickWriter
            if (threadResult != StickwriterResult.NormalEnd)
            {
                stopwatch.Stop();
                callBackMethod(this.ThreadResult, this.receiveData);
                return;
            }
                // Managed to start the timer
                progressCheckTimer = new System.Threading.Timer(Tick, null, 0, Interval);

			// The timer created just above has a due time of 0, so the first poll fires at once,
			// then every Interval ms. stgCommand holds the name from the previous poll, so an end
			// reported on the very first poll shows an empty name at 100%.
			String stgCommand = "";
            //LOOP command below
            while (true)
            {
                // Between polls the loop sleeps 1 ms, so it checks the flag many times per
                // interval.
                if (progressCheck)
                {
                    if (!SendProgressCheck())
                    {
                        // Failures during polling are reported as TargetError, unlike OtherError
                        // before the loop, and they leave the loop so the timer still gets
                        // disposed.
                        threadResult = StickwriterResult.TargetError;
                        procResult = ProcessResult.USBWriteErr;
                        break;
                    }
                    rcvData = Receive(out receiveCommand);
                    if (rcvData == null)
                    {
                        threadResult = StickwriterResult.TargetError;
                        procResult = ProcessResult.USBReadErr;
                        break;
                    }
                    // Set up progress information
                    TargetCommandResult.ResultDataSet(rcvData);
                    if (TargetCommandResult.EndFlag)
                    {
						DisplayProgress(stgCommand, 100, 100); 
                        break;
                    }
					stgCommand = Enum.GetName(typeof(TargetCommandCode), TargetCommandResult.RunningCommand);
                    // DoneAddress is mapped through the constructor's ranges; see GetProgress.
                    UInt32 percentage = this.GetProgress(TargetCommandResult.DoneAddress);
					DisplayProgress(stgCommand, percentage); 
                    TraceLog.Instance.Add("Progress: " + percentage.ToString("000") + "% " + stopwatch.ElapsedMilliseconds.ToString() + " mSec");

                    // Cleared only after a full poll, so ticks that arrive while a poll runs
                    // collapse into one.
                    progressCheck = false;
                }
                else
                {
                    System.Threading.Thread.Sleep(1);
                }
            }//LOOP command up

            // Success needs both the local result and the device's final result from the last
            // poll.
            if (threadResult == StickwriterResult.NormalEnd && TargetCommandResult.StickWriterResult == StickwriterResult.NormalEnd)
            {
                TraceLog.Instance.Add("Command: " + commandName + " Completion " + stopwatch.ElapsedMilliseconds.ToString() + "mSec");

                if (TargetCommandCode.Checksum == command)
                {
                    TraceLog.Instance.AddForce("Checksum");

                    // This local array shadows the inherited receiveData list, which is what the
                    // callback later receives. For a 32-bit checksum BitConverter gives four bytes
                    // in machine order, little-endian on usual Windows PCs: 0xAABBCCDD becomes DD
                    // CC BB AA.
                    byte[] receiveData = new byte[4];
                    receiveData = BitConverter.GetBytes(TargetCommandResult.Checksum);

                    Setup.EnumType.ManufactureType mf = MainForm.Instance.GetManufacture();
                    if (mf == Setup.EnumType.ManufactureType.Calvilor)
                    {
                        // After the reverse, Calvilor flows other than E read the program checksum
                        // from the upper 16-bit half and flow F data flash from the lower half;
                        // flow E uses all 32 bits.
                        Array.Reverse(receiveData);
                        // After the reverse the array is AA BB CC DD, so ToUInt16 at offset 2
                        // reads 0xDDCC, at offset 0 reads 0xBBAA, and ToUInt32 at offset 0 reads
                        // 0xDDCCBBAA.
                        if (MainForm.Instance.GetFlowType() != Setup.FlowType.FlowE)
                        {
						    TraceLog.Instance.AddForce("Program flash : " + BitConverter.ToUInt16(receiveData, 2).ToString("X4"));        
                        }
                        else
                        {
						    TraceLog.Instance.AddForce("Program flash : " + BitConverter.ToUInt32(receiveData, 0).ToString("X8"));        
                        }
                        if (0 < MainForm.Instance.GetDataMemSize() && (MainForm.Instance.GetFlowType() == Setup.FlowType.FlowF))
                        {
					        TraceLog.Instance.AddForce("Data flash : " + BitConverter.ToUInt16(receiveData, 0).ToString("X4"));
                        }
                    }
                    else if ((mf == Setup.EnumType.ManufactureType.RenesasR8C) || (mf == Setup.EnumType.ManufactureType.RenesasR32C))
                    {
                        if (0 < MainForm.Instance.GetProgramMemSize())
                        {
						    // Without the reverse, offset 0 gives the low half 0xCCDD and offset 2
						    // the high half 0xAABB of 0xAABBCCDD.
						    TraceLog.Instance.AddForce("Program flash : " + BitConverter.ToUInt16(receiveData, 0).ToString("X4"));
                        }
                        if (0 < MainForm.Instance.GetDataMemSize())
                        {
						    TraceLog.Instance.AddForce("Data flash : "    + BitConverter.ToUInt16(receiveData, 2).ToString("X4"));
                        }
                    }
                    else
                    {
                        if (0 < MainForm.Instance.GetProgramMemSize())
                        {
                            // Other manufacturers log the separate program, data and boot
                            // checksums in full, each only when that memory exists.
                            TraceLog.Instance.AddForce("Program flash : " + TargetCommandResult.Checksum.ToString("X8"));
                        }
                        if (0 < MainForm.Instance.GetDataMemSize())
                        {
                            TraceLog.Instance.AddForce("Data flash : " + TargetCommandResult.DataChecksum.ToString("X8"));
                        }
                        if (0 < MainForm.Instance.GetBootMemSize())
                        {
                            TraceLog.Instance.AddForce("Boot flash : " + TargetCommandResult.BootChecksum.ToString("X8"));
                        }
                    }
                }
                
            }
            else
            {
                TraceLog.Instance.Add("Command: " + commandName + " failure " + stopwatch.ElapsedMilliseconds.ToString() + "mSec");
            }

            // Timer disposal and the callback run on both the success and the failure path once
            // the loop has ended.
            stopwatch.Stop();

            // Timer dispose
            progressCheckTimer.Dispose();

            // Execute call back
            callBackMethod(this.ThreadResult, this.receiveData);
        }
    }
}
