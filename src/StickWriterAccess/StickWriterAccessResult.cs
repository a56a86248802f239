/*
 * Holds the outcome of one StickWriter access and turns it into error dialogs. It also decodes
 * target command responses and runs the target read command. A StickWriterAccessResult carries the
 * StickWriter result, the process result, the command byte and a flag that marks target commands.
 * StickWriterAccessErrProc takes one result and, through resultDialogMsgDisp, shows at most one
 * message box and sets ExitFlg for the caller. TargetCommandResult is static state that
 * ResultDataSet or ReadResultDataSet fill from raw response bytes, so every caller sees the last
 * decoded response. TargetReadCommand sends a read, collects data packets until a terminator
 * packet arrives, decodes that packet into TargetCommandResult and hands the collected packets to
 * its callback.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Reflection;

using Soldevan.StickWriter;
using Soldevan.StickWriter.Messaging;
using Soldevan.StickWriter.LogHistory;
using Soldevan.StickWriter.StickWriterAccess;

namespace Soldevan.StickWriter.StickWriterAccess
{
	/// <summary>
	/// Result of an access to the StickWriter.
	/// </summary>
	public class StickWriterAccessResult
	{
		#region myVar
		/// <summary>
		/// StickWriter result.
		/// </summary>
		StickwriterResult accessStickWriterResult;

		/// <summary>
		/// Process result.
		/// </summary>
		ProcessResult accessProcResult;

		/// <summary>
		/// Both result fields start as NormalEnd under the two-argument constructor. For most
		/// commands the error display treats any StickWriter result other than NormalEnd as a
		/// failure.
		/// </summary>
		public StickwriterResult AccessStickWriterResult
		{
			get { return accessStickWriterResult; }
			set { accessStickWriterResult = value; }
		}

		/// <summary>
		/// Describes the host-side outcome, such as a USB write, read or timeout error. It is
		/// checked on its own only when the StickWriter result is OtherError; otherwise it appears
		/// only as the second code in messages.
		/// </summary>
		public ProcessResult AccessProcResult
		{
			get { return accessProcResult; }
			set { accessProcResult = value; }
		}

		/// <summary>
		/// Return value
		/// </summary>
		object returnObject;

		/// <summary>
		/// Holds whatever payload the access produced. Only the five-argument constructor sets it,
		/// so it stays null after the other constructors unless assigned here.
		/// </summary>
		public object ReturnObject
		{
			get { return returnObject; }
			set { returnObject = value; }
		}

		/// <summary>
		/// Command code
		/// </summary>
		byte command;

		/// <summary>
		/// Raw command byte. The error display casts it to StickwriterCommandCode to pick a
		/// per-command message, and does so only while STFlg is false.
		/// </summary>
		public byte Command
		{
			get { return command; }
			set { command = value; }
		}

		/// <summary>
		/// Target command flag
		/// </summary>
		bool stFlg;

		/// <summary>
		/// When true, the result belongs to a target command. The error display then skips the
		/// StickWriter-specific checks and takes its text from the StickWriter error message table
		/// instead.
		/// </summary>
		public bool STFlg
		{
			get { return stFlg; }
			set { stFlg = value; }
		}

		#endregion myVar

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="com">command code</param>
		public StickWriterAccessResult(byte com, bool flg)
		{
			// Starts from a success state, so a result built this way shows no dialog unless its
			// fields are changed before display.
			this.accessStickWriterResult = StickwriterResult.NormalEnd;
			this.accessProcResult = ProcessResult.NormalEnd;
			this.command = com;
			this.stFlg = flg;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="swRes">StickWriter result</param>
		/// <param name="procRes">process result</param>
		/// <param name="com">command code</param>
		public StickWriterAccessResult(StickwriterResult swRes, ProcessResult procRes, byte com, bool flg)
		{
			this.accessStickWriterResult = swRes;
			this.accessProcResult = procRes;
			this.command = com;
			this.stFlg = flg;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="swRes">StickWriter result</param>
		/// <param name="procRes">process result</param>
		/// <param name="com">command code</param>
		public StickWriterAccessResult(StickwriterResult swRes, ProcessResult procRes, object retObj, byte com, bool flg)
		{
			this.accessStickWriterResult = swRes;
			this.accessProcResult = procRes;
			this.returnObject = retObj;
			this.command = com;
			this.stFlg = flg;
		}
		#endregion Constructor

		public bool checkNotRecovery()
		{
			return true;
		}
	}


	/// <summary>
	/// Error display for StickWriter access results.
	/// </summary>
	public class StickWriterAccessErrProc
	{
		/// <summary>
		/// The result being displayed. Every display method reads only this object, so one instance
		/// serves one result.
		/// </summary>
		StickWriterAccessResult acsRes;

		/// <summary>
		/// Set by whichever display method shows a dialog. resultDialogMsgDisp checks it after each
		/// stage, so at most one message box appears per call.
		/// </summary>
		bool dispFlg;

		bool DispFlg
		{
			get { return dispFlg; }
			set { dispFlg = value; }
		}

		/// <summary>
		/// Tells the caller whether to stop. It is true after USB, control-table,
		/// system-information, NAND-full, security, start and parameter errors. It is false after
		/// setting-file, hex-file, system-information-write and target errors, and when nothing was
		/// shown.
		/// </summary>
		bool exitFlg;

		public bool ExitFlg
		{
			get { return exitFlg; }
			set { exitFlg = value; }
		}

		/// <summary>
		/// Consulted only for a StartUp USB timeout: when false, the user sees the retry message
		/// instead of the coded USB error. The one-argument constructor sets it true.
		/// </summary>
		bool startCmdSendFlg;

		public StickWriterAccessErrProc(StickWriterAccessResult result)
		{
			this.acsRes = result;
			this.startCmdSendFlg = true;
		}

		public StickWriterAccessErrProc(StickWriterAccessResult result, bool startCmd)
		{
			this.acsRes = result;
			this.startCmdSendFlg = startCmd;
		}

		/// <summary>
		/// Runs the checks from general to specific: USB failures first, then StickWriter-wide
		/// results, then the per-command message, stopping at the first stage that shows a dialog.
		/// Both flags are reset first, so a reused instance does not report the state of an earlier
		/// call.
		/// </summary>
		public void resultDialogMsgDisp()
		{
			this.DispFlg = false;
			this.ExitFlg = false;

			resultCommonMsgDisp();
			if (this.DispFlg)
			{
				return;
			}

			// Target commands skip the StickWriter checks and the command switch, because their
			// Command byte is a target command code, not a StickWriter one.
			if (!this.acsRes.STFlg)
			{
				resultStickWriterCommonMsgDisp();
				if (this.DispFlg)
				{
					return;
				}
				// Commands with no case, and those in the final grouped list, show nothing beyond
				// the common checks, and both flags stay false.
				switch ((StickwriterCommandCode)this.acsRes.Command)
				{
					case StickwriterCommandCode.StartUp:
						this.startCommandMsgDisp();
						break;
					case StickwriterCommandCode.FirmwareVersionUp:
						this.firmVerUpCommandMsgDisp();
						break;
					case StickwriterCommandCode.SetParameterFileData:
						this.prmFileDownloadCommandMsgDisp();
						break;
					case StickwriterCommandCode.GetParameterFileData:
						this.prmFileUploadCommandMsgDisp();
						break;
					case StickwriterCommandCode.GetParameterFileNameList:
						this.prmFileListCommandMsgDisp();
						break;
					case StickwriterCommandCode.SetSettingFileData:
						this.setFileDownloadCommandMsgDisp();
						break;
					case StickwriterCommandCode.GetSettingFileData:
						this.setFileUploadCommandMsgDisp();
						break;
					case StickwriterCommandCode.GetSettingFileName:
						this.setFileListCommandMsgDisp();
						break;
					case StickwriterCommandCode.EraseSettingFile:
						this.setFileListCommandMsgDisp();
						break;
					case StickwriterCommandCode.SetHexFileData:
						this.hexFileDownloadCommandMsgDisp();
						break;
					case StickwriterCommandCode.GetHexFileData:
						this.hexFileUploadCommandMsgDisp();
						break;
					case StickwriterCommandCode.GetHexFileName:
						this.hexFileLisrCommandMsgDisp();
						break;
					case StickwriterCommandCode.EraseHexFile:
						this.hexFileEraseCommandMsgDisp();
						break;
					case StickwriterCommandCode.CalcHexFileChecksum:
						this.calchexFileChecksumCommandMsgDisp();
						break;
					case StickwriterCommandCode.ClearOkNgCount:
						this.clearOkNgCountCommandMsgDisp();
						break;
					case StickwriterCommandCode.GetNgList:
						this.getNgListCommandMsgDisp();
						break;
					case StickwriterCommandCode.SetSystemInformation:
						this.setSystemInfoCommandMsgDisp();
						break;
					case StickwriterCommandCode.SetDefaultSettingFileNo:
					case StickwriterCommandCode.SetPowerLedState:
					case StickwriterCommandCode.DataRequest:
					case StickwriterCommandCode.DataEnd:
					case StickwriterCommandCode.GetDefaultSettingFileNo:
					case StickwriterCommandCode.IssueAuthenticationCode:
					case StickwriterCommandCode.EndCommand:
					case StickwriterCommandCode.FormatNandFlash:
					case StickwriterCommandCode.ClearEeprom:
					case StickwriterCommandCode.GetSystemInformation:
					case StickwriterCommandCode.GetHardwareStatus:
					case StickwriterCommandCode.GetFirmWareBuildNo:
					case StickwriterCommandCode.GetVersionBuildNo:
						break;
					default:
						break;
				}
			}
			else
			{
				this.targetCommandMsgDisp();
			}
		}

		/// <summary>
		/// Common error display
		/// </summary>
		private void resultCommonMsgDisp()
		{
			// Only OtherError together with a USB write, read or timeout failure counts here.
			// Every other combination falls through to the later stages with the flags still
			// false.
			if (this.acsRes.AccessStickWriterResult == StickwriterResult.OtherError)
			{	// OtherError
				if (this.acsRes.AccessProcResult == ProcessResult.USBWriteErr 
					|| this.acsRes.AccessProcResult == ProcessResult.USBReadErr 
					|| this.acsRes.AccessProcResult == ProcessResult.USBTimeoutErr)
				{	// USB error
					string message;
		            // All four conditions must hold for the retry message: a StickWriter (not
		            // target) StartUp command that timed out while startCmdSendFlg is false.
		            if ((!this.acsRes.STFlg) &&		// Stickwriter Command
			            (this.acsRes.AccessProcResult == ProcessResult.USBTimeoutErr) &&		// USB time out
			            (this.acsRes.Command == (byte)StickwriterCommandCode.StartUp) &&		// START
			            (!this.startCmdSendFlg))
					{
						message = StickWriterMessageResources.MessageTargetTimeoutRetry;
				    }
				    else
				    {
					    // Both results are appended as two-digit hex bytes. For example, a
					    // StickWriter result with byte value 10 and a process result with byte
					    // value 3 give "[Error code 0x0A, 0x03]".
					    message = StickWriterMessageResources.StickWriterUsbError 
						            + "[Error code "
						            + String.Format("0x{0:X2}", (byte)this.acsRes.AccessStickWriterResult)
						            + ", "
						            + String.Format("0x{0:X2}", (byte)this.acsRes.AccessProcResult)
						            + "]";
                    }
                    MessageBox.Show(message, StickWriterMessageResources.MessageBoxTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.DispFlg = true;
					this.ExitFlg = true;
					return;
				}
			}
		}
		#region StickWriter result error display
		/// <summary>
		/// StickWriter result error display
		/// </summary>
		private void resultStickWriterCommonMsgDisp()
		{
			string message;

			// Control-table and missing-system-information results share the same message text and
			// differ only in the appended code. NAND-full has its own text.
			if (this.acsRes.AccessStickWriterResult == StickwriterResult.ControlTableBroken)
			{
				message = StickWriterMessageResources.StickWriterControlInfoError
						 		+ "[Error code "
				    			+ String.Format("0x{0:X2}", (byte)this.acsRes.AccessStickWriterResult)
						        + ", "
						        + String.Format("0x{0:X2}", (byte)this.acsRes.AccessProcResult)
						        + "]";

				MessageBox.Show(message, StickWriterMessageResources.MessageBoxTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.DispFlg = true;
				this.ExitFlg = true;
				return;
			}
			else if (this.acsRes.AccessStickWriterResult == StickwriterResult.SystemInformationNotFound)
			{
				message = StickWriterMessageResources.StickWriterControlInfoError
						        + "[Error code "
						        + String.Format("0x{0:X2}", (byte)this.acsRes.AccessStickWriterResult)
						        + ", "
						        + String.Format("0x{0:X2}", (byte)this.acsRes.AccessProcResult)
						        + "]";

				MessageBox.Show(message, StickWriterMessageResources.MessageBoxTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.DispFlg = true;
				this.ExitFlg = true;
				return;
			}
			else if (this.acsRes.AccessStickWriterResult == StickwriterResult.NandFlashFull)
			{
				message = StickWriterMessageResources.StickWriterNandFullError
				    		    + "[Error code "
				    		    + String.Format("0x{0:X2}", (byte)this.acsRes.AccessStickWriterResult)
				    		    + ", "
				    		    + String.Format("0x{0:X2}", (byte)this.acsRes.AccessProcResult)
				    		    + "]";

				MessageBox.Show(message, StickWriterMessageResources.MessageBoxTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.DispFlg = true;
				this.ExitFlg = true;
				return;
			}
			else if (this.acsRes.AccessStickWriterResult == StickwriterResult.HexFileSecurityError)
			{
				// Unlike the other branches, shows a fixed warning with no error code, yet still
				// sets ExitFlg.
				MessageBox.Show(StickWriterMessageResources.SecurityError, StickWriterMessageResources.MessageBoxTitleError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.DispFlg = true;
				this.ExitFlg = true;
				return;
			}
		}
		#endregion StickWriter result error display

		/// <summary>
		/// Start command error display
		/// </summary>
		private void startCommandMsgDisp()
		{
			string message;

			// Any StartUp result other than NormalEnd is shown as a failure to read control
			// information and requires exit.
			if (this.acsRes.AccessStickWriterResult != StickwriterResult.NormalEnd)
			{
				message = StickWriterMessageResources.StickWriterControlInfoReadError
						+ "[Error code "
						+ String.Format("0x{0:X2}", (byte) this.acsRes.AccessStickWriterResult)
						+ ", "
						+ String.Format("0x{0:X2}", (byte) this.acsRes.AccessProcResult)
						+ "]";

				MessageBox.Show(message, StickWriterMessageResources.MessageBoxTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.DispFlg = true;
				this.ExitFlg = true;
				return;
			}
		}
		#region Parameter
		/// <summary>
		/// Firmware version up command error display
		/// </summary>
		private void firmVerUpCommandMsgDisp()
		{
		}

		/// <summary>
		/// Parameter file download command error display
		/// </summary>
		private void prmFileDownloadCommandMsgDisp()
		{
			string message;

			// The per-command methods share one shape: a result other than NormalEnd shows that
			// command's message with both codes. Parameter-file errors set ExitFlg true.
			if (this.acsRes.AccessStickWriterResult != StickwriterResult.NormalEnd)
			{
				message = StickWriterMessageResources.StickWriterPrmFileDownloadError
				        + "[Error code "
				        + String.Format("0x{0:X2}", (byte)this.acsRes.AccessStickWriterResult)
				        + ", "
				        + String.Format("0x{0:X2}", (byte)this.acsRes.AccessProcResult)
				        + "]";

				MessageBox.Show(message, StickWriterMessageResources.MessageBoxTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.DispFlg = true;
				this.ExitFlg = true;
			}

		}

		/// <summary>
		/// Parameter file upload command error display
		/// </summary>
		private void prmFileUploadCommandMsgDisp()
		{
			string message;

			if (this.acsRes.AccessStickWriterResult != StickwriterResult.NormalEnd)
			{
				message = StickWriterMessageResources.StickWriterPrmFileReadError
				        + "[Error code "
				        + String.Format("0x{0:X2}", (byte)this.acsRes.AccessStickWriterResult)
				        + ", "
				        + String.Format("0x{0:X2}", (byte)this.acsRes.AccessProcResult)
				        + "]";

				MessageBox.Show(message, StickWriterMessageResources.MessageBoxTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.DispFlg = true;
				this.ExitFlg = true;
			}
		}

		/// <summary>
		/// Parameter file list command error display
		/// </summary>
		private void prmFileListCommandMsgDisp()
		{
			string message;

			if (this.acsRes.AccessStickWriterResult != StickwriterResult.NormalEnd)
			{
				message = StickWriterMessageResources.StickWriterPrmFileReadError
				        + "[Error code "
				        + String.Format("0x{0:X2}", (byte)this.acsRes.AccessStickWriterResult)
				        + ", "
				        + String.Format("0x{0:X2}", (byte)this.acsRes.AccessProcResult)
				        + "]";

				MessageBox.Show(message, StickWriterMessageResources.MessageBoxTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.DispFlg = true;
				this.ExitFlg = true;
			}
		}
		#endregion Parameter
		#region SettingFile
		/// <summary>
		/// Setting file download command error display
		/// </summary>
		private void setFileDownloadCommandMsgDisp()
		{
			string message;

			// From here on, setting-file, hex-file and system-information errors set ExitFlg
			// false, so the caller may continue after the dialog.
			if (this.acsRes.AccessStickWriterResult != StickwriterResult.NormalEnd)
			{
				message = StickWriterMessageResources.StickWriterSetFileDownloadError
				        + "[Error code "
				        + String.Format("0x{0:X2}", (byte)this.acsRes.AccessStickWriterResult)
				        + ", "
				        + String.Format("0x{0:X2}", (byte)this.acsRes.AccessProcResult)
				        + "]";

				MessageBox.Show(message, StickWriterMessageResources.MessageBoxTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.DispFlg = true;
				this.ExitFlg = false;
			}
		}

		/// <summary>
		/// Setting file upload command error display
		/// </summary>
		private void setFileUploadCommandMsgDisp()
		{
			string message;

			if (this.acsRes.AccessStickWriterResult != StickwriterResult.NormalEnd)
			{
				message = StickWriterMessageResources.StickWriterSetFileReadError
				        + "[Error code "
				        + String.Format("0x{0:X2}", (byte)this.acsRes.AccessStickWriterResult)
				        + ", "
				        + String.Format("0x{0:X2}", (byte)this.acsRes.AccessProcResult)
				        + "]";

				MessageBox.Show(message, StickWriterMessageResources.MessageBoxTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.DispFlg = true;
				this.ExitFlg = false;
			}
		}


		/// <summary>
		/// Setting file list command error display
		/// </summary>
		private void setFileListCommandMsgDisp()
		{
			string message;

			if (this.acsRes.AccessStickWriterResult != StickwriterResult.NormalEnd)
			{
				message = StickWriterMessageResources.StickWriterSetFileReadError
				        + "[Error code "
				        + String.Format("0x{0:X2}", (byte)this.acsRes.AccessStickWriterResult)
				        + ", "
				        + String.Format("0x{0:X2}", (byte)this.acsRes.AccessProcResult)
				        + "]";

				MessageBox.Show(message, StickWriterMessageResources.MessageBoxTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.DispFlg = true;
				this.ExitFlg = false;
			}
		}


		/// <summary>
		/// Setting file erase command error display
		/// </summary>
		private void EraseSettingFile()
		{
		}
		#endregion SettingFile
		#region HexFile
		/// <summary>
		/// Hex file download command error display
		/// </summary>
		private void hexFileDownloadCommandMsgDisp()
		{
			string message;

			if (this.acsRes.AccessStickWriterResult != StickwriterResult.NormalEnd)
			{
				message = StickWriterMessageResources.StickWriterHexFileDownloadError
				        + "[Error code "
				        + String.Format("0x{0:X2}", (byte)this.acsRes.AccessStickWriterResult)
				        + ", "
				        + String.Format("0x{0:X2}", (byte)this.acsRes.AccessProcResult)
				        + "]";

				MessageBox.Show(message, StickWriterMessageResources.MessageBoxTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.DispFlg = true;
				this.ExitFlg = false;
			}
		}

		/// <summary>
		/// Hex file upload command error display
		/// </summary>
		private void hexFileUploadCommandMsgDisp()
		{
			string message;

			if (this.acsRes.AccessStickWriterResult != StickwriterResult.NormalEnd)
			{
				message = StickWriterMessageResources.StickWriterHexFileReadError
				        + "[Error code "
				        + String.Format("0x{0:X2}", (byte)this.acsRes.AccessStickWriterResult)
				        + ", "
				        + String.Format("0x{0:X2}", (byte)this.acsRes.AccessProcResult)
				        + "]";

				MessageBox.Show(message, StickWriterMessageResources.MessageBoxTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.DispFlg = true;
				this.ExitFlg = false;
			}
		}

		/// <summary>
		/// Hex file list command error display
		/// </summary>
		private void hexFileLisrCommandMsgDisp()
		{
			string message;

			if (this.acsRes.AccessStickWriterResult != StickwriterResult.NormalEnd)
			{
				message = StickWriterMessageResources.StickWriterHexFileReadError
				        + "[Error code "
				        + String.Format("0x{0:X2}", (byte)this.acsRes.AccessStickWriterResult)
				        + ", "
				        + String.Format("0x{0:X2}", (byte)this.acsRes.AccessProcResult)
				        + "]";

				MessageBox.Show(message, StickWriterMessageResources.MessageBoxTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.DispFlg = true;
				this.ExitFlg = false;
			}
		}

		/// <summary>
		/// Hex file erase command error display
		/// </summary>
		private void hexFileEraseCommandMsgDisp()
		{
		}

		/// <summary>
		/// Hex file checksum command error display
		/// </summary>
		private void calchexFileChecksumCommandMsgDisp()
		{
			string message;

			if (this.acsRes.AccessStickWriterResult != StickwriterResult.NormalEnd)
			{
				message = StickWriterMessageResources.StickWriterHexFileReadError
				        + "[Error code "
				        + String.Format("0x{0:X2}", (byte)this.acsRes.AccessStickWriterResult)
				        + ", "
				        + String.Format("0x{0:X2}", (byte)this.acsRes.AccessProcResult)
				        + "]";

				MessageBox.Show(message, StickWriterMessageResources.MessageBoxTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.DispFlg = true;
				this.ExitFlg = false;
			}
		}
		#endregion HexFile
		#region etc
		/// <summary>
		/// OK/NG count clear command error display
		/// </summary>
		private void clearOkNgCountCommandMsgDisp()
		{
		}

		/// <summary>
		/// NG list command error display
		/// </summary>
		private void getNgListCommandMsgDisp()
		{
		}

		/// <summary>
		/// System information write command error display
		/// </summary>
		private void setSystemInfoCommandMsgDisp()
		{
			string message;

			if (this.acsRes.AccessStickWriterResult != StickwriterResult.NormalEnd)
			{
				message = StickWriterMessageResources.StickWriterCertifiedNumUpdateError
				        + "[Error code "
				        + String.Format("0x{0:X2}", (byte)this.acsRes.AccessStickWriterResult)
				        + ", "
				        + String.Format("0x{0:X2}", (byte)this.acsRes.AccessProcResult)
				        + "]";

				MessageBox.Show(message, StickWriterMessageResources.MessageBoxTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.DispFlg = true;
				this.ExitFlg = false;
			}
		}
		#endregion etc

		private void targetCommandMsgDisp()
		{
			// The text comes from the error message table, keyed by the StickWriter result, with
			// no hex code appended. ExitFlg stays false.
			if (this.acsRes.AccessStickWriterResult != StickwriterResult.NormalEnd)
			{
				MessageBox.Show(LogHistory.StickwriterErrorMessageTable.Instance.GetMessageString(this.acsRes.AccessStickWriterResult), StickWriterMessageResources.MessageBoxTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);

				this.DispFlg = true;
				this.ExitFlg = false;
			}
		}

	}
}
namespace Soldevan.StickWriter.StickWriterAccess
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;

	/// <summary>
	/// Result data of a target command
	/// </summary>
	static class TargetCommandResult
	{
		/// <summary>
		/// Byte offsets into a target response of at least 30 bytes. Bytes 0-3 hold the done
		/// address, 4 the end flag, 5 the running command, 6 the result and 7-8 the error code.
		/// Offsets 9, 13 and 17 start three 4-byte checksums.
		/// </summary>
		static readonly int RESULTDATA_LENGTH = 30;
		static readonly int END_FLAG = 4;
		static readonly int RUNNING_COMMAND = 5;
		static readonly int RESULT = 6;
		static readonly int ERROR_CODE = 7;
		static readonly int CHECKSUM = 9;
		static readonly int DATACHECKSUM = 13;
		static readonly int BOOTCHECKSUM = 17;
		/// <summary>
		/// The signature copy reads 17 bytes from offset 13, that is bytes 13 through 29, which the
		/// 30-byte minimum length still covers.
		/// </summary>
		static readonly int SIGNATURE = 13;

		/// <summary>
		/// Offsets into the shorter read-result packet: byte 0 is the result and bytes 1-2 are the
		/// error code.
		/// </summary>
		static readonly int READ_RESULTDATA_LENGTH = 3;
		static readonly int READ_RESULT = 0;
		static readonly int READ_ERROR_CODE = 1;

		/// <summary>
		/// Done address
		/// </summary>
		static UInt32 doneAddress = 0;

		/// <summary>
		/// Changed only by ResultDataSet. Because the class is static, the value persists across
		/// calls and reflects the last accepted response.
		/// </summary>
		public static UInt32 DoneAddress
		{
			get { return doneAddress; }
		}

		/// <summary>
		/// End flag
		/// </summary>
		static bool endFlag = false;

		public static bool EndFlag
		{
			get { return endFlag; }
		}
		#region runningCommand
		/// <summary>
		/// Running command
		/// </summary>
		static TargetCommandCode runningCommand = TargetCommandCode.None;

		public static TargetCommandCode RunningCommand
		{
			// Writable from outside as well, and overwritten by both decoding methods.
			get { return runningCommand; }
			set { runningCommand = value; }
		}
		#endregion runningCommand

		#region result
		/// <summary>
		/// StickWriter result
		/// </summary>
		private static StickwriterResult stickwriterResult;
		
		public static StickwriterResult StickWriterResult
		{
			get { return stickwriterResult; }
			set { stickwriterResult = value; }
		}
		#endregion result

		#region ERROR
		/// <summary>
		/// Target error code
		/// </summary>
		static ushort errorCode = 0;

		/// <summary>
		/// Keeps only the low byte of the 16-bit code. A raw code of 0x0102 gives the
		/// TargetErrorCode with value 0x02, while RowErrorCode returns 0x0102.
		/// </summary>
		public static TargetErrorCode ErrorCode
		{
			get { return (TargetErrorCode)(byte)errorCode; }
		}

		public static ushort RowErrorCode
		{
			get { return errorCode; }
		}
		#endregion ERROR

		#region boot Check

		/// <summary>
		/// Target checksum
		/// </summary>
		static uint checksum = 0;

		public static uint Checksum
		{
			get { return checksum; }
		}

		/// <summary>
		/// Target data checksum
		/// </summary>
		static uint dataChecksum = 0;

		public static uint DataChecksum
		{
			get { return dataChecksum; }
		}

		/// <summary>
		/// Target boot checksum
		/// </summary>
		static uint bootChecksum = 0;

		public static uint BootChecksum
		{
			get { return bootChecksum; }
		}

		/// <summary>
		/// Target signature
		/// </summary>
		static byte[] signature = new byte[17];

		/// <summary>
		/// Returns the shared array itself, which ResultDataSet overwrites in place on each
		/// accepted response.
		/// </summary>
		public static byte[] Signature
		{
			get { return signature; }
		}
		#endregion boot Check

		#region progress
		public static int Percentage
		{
			get { return 0; }
		}
		#endregion progress

		/// <summary>
		/// Sets the response data
		/// </summary>
		/// <param name="resultData">received data</param>
		public static void ResultDataSet(byte[] resultData)
		{
			// Responses shorter than 30 bytes are ignored without error, and every field keeps its
			// previous value.
			if (resultData.Length < RESULTDATA_LENGTH)
			{
				return;
			}

			// The four address bytes are reversed before BitConverter, so on a little-endian host
			// they are read most significant first: bytes 00 01 02 03 give 0x00010203.
			byte[] tmpData = new byte[4];
			Array.Copy(resultData, 0, tmpData, 0, 4);
			Array.Reverse(tmpData);
			doneAddress = BitConverter.ToUInt32(tmpData, 0);
			// Only a byte equal to 1 counts as ended; 0 or any other value gives false.
			endFlag = (1 == resultData[END_FLAG]);
			runningCommand = (TargetCommandCode)resultData[RUNNING_COMMAND];
			StickWriterResult = (StickwriterResult)resultData[RESULT];

			tmpData = new byte[2];
			Array.Copy(resultData, ERROR_CODE, tmpData, 0, 2);
			Array.Reverse(tmpData);
			errorCode = BitConverter.ToUInt16(tmpData, 0);

			// Unlike the address and error code, the checksums are converted without reversing, so
			// they follow the host byte order.
			checksum = BitConverter.ToUInt32(resultData, CHECKSUM);
			dataChecksum = BitConverter.ToUInt32(resultData, DATACHECKSUM);
			bootChecksum = BitConverter.ToUInt32(resultData, BOOTCHECKSUM);
			Array.Copy(resultData, SIGNATURE, signature, 0, 17);
		}

		/// <summary>
		/// Sets the response data of a data read
		/// </summary>
		/// <param name="resultData">received data</param>
		public static void ReadResultDataSet(byte[] resultData)
		{
			// Packets shorter than 3 bytes are ignored. Otherwise the running command is set to
			// Read, because this packet carries no command byte.
			if (resultData.Length < READ_RESULTDATA_LENGTH)
			{
				return;
			}

			runningCommand = TargetCommandCode.Read;
			StickWriterResult = (StickwriterResult)resultData[READ_RESULT];

			// Uses the same reversed conversion as ResultDataSet: bytes 0x01 0x02 at offsets 1-2
			// give 0x0102.
			byte[] tmpData = new byte[2];
			Array.Copy(resultData, READ_ERROR_CODE, tmpData, 0, 2);
			Array.Reverse(tmpData);
			errorCode = BitConverter.ToUInt16(tmpData, 0);
		}
	}


	#region TargetReadCommand
	/// <summary>
	/// Target read command
	/// </summary>
	public class TargetReadCommand : WorkThread
	{
		TargetCommandCode command;
		byte[] option;
		/// <summary>
		/// Total number of bytes expected across all setting-file address ranges. It is the
		/// denominator of the progress display.
		/// </summary>
		uint countMax;

		/// <summary>
		/// Constructor
		/// </summary>
		private TargetReadCommand()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="name">command name</param>
		/// <param name="cmd">target command code</param>
		/// <param name="cb">result callback</param>
		public TargetReadCommand(string name, TargetCommandCode cmd, CallBack cb)
			: this(name, cmd, cb, new byte[0])
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="name">command name</param>
		/// <param name="cmd">target command code</param>
		/// <param name="cb">result callback</param>
		public TargetReadCommand(string name, TargetCommandCode cmd, CallBack cb, params byte[] opt)
		{
			// The base-class fields set here give the thread its name, callback and command byte.
			// stFlg true marks it as a target command for the error display.
			commandName = name;
			command = cmd;
			callBackMethod = cb;
			option = opt;
			countMax = 0;
			commandCode = (byte)cmd;
			stFlg = true;

			// Reads the address list as consecutive start/end pairs and sums end minus start. For
			// example, {0x0000, 0x1000, 0x2000, 0x2800} gives 0x1000 + 0x800 = 6144 bytes.
			uint[] setFileAddr = (uint[])(MainForm.Instance.GetSetFileAddres());
			for (int index = 0; index < setFileAddr.Length; index += 2)
			{
				countMax += (setFileAddr[index + 1] - setFileAddr[index]);
			}
		}

		/// <summary>
		/// Sends the command, reads one status packet, then receives data packets until one tagged
		/// 0x0F arrives. Results are reported through threadResult and procResult. The callback and
		/// the progress reset run only when the loop ends at that terminator packet.
		/// </summary>
		public override void WorkMethod()
		{
			threadResult = StickwriterResult.NormalEnd;
			procResult = ProcessResult.NormalEnd;

			uint advanceAddr = 0;
			byte answer;

			int lastValue = 0;

			TraceLog.Instance.Clear();
			TraceLog.Instance.Add(">>COMMAND: " + this.commandName);
			stopwatch.Reset();
			stopwatch.Start();

			// The shorter constructor supplies an empty array, so this branch is taken unless a
			// caller passes null explicitly.
			if( null != option)
			{
				if (!Send(this.command, option))
				{
					threadResult = StickwriterResult.OtherError;
					procResult = ProcessResult.USBWriteErr;
				}
			}
			else
			{	
				if (!Send(this.command))
				{
					threadResult = StickwriterResult.OtherError;
					procResult = ProcessResult.USBWriteErr;
				}
			}

			byte targetstatus;
			byte[] recv = null;
			try
			{
                recv = Receive(out targetstatus);
                if (recv == null)
                {
                    threadResult = StickwriterResult.OtherError;
                    procResult = ProcessResult.USBReadErr;
                    return;
                }
			}
			catch (TimeoutException)
			{
				threadResult = StickwriterResult.OtherError;
				procResult = ProcessResult.USBTimeoutErr;
				return;
			}
         
			// The first byte of the status packet is the StickWriter result, and a value outside
			// the enum becomes OtherError. Any result other than NormalEnd ends the method without
			// reading data.
			if (Enum.IsDefined(typeof(StickwriterResult), (Byte)recv[0]))
			{
				threadResult = (StickwriterResult)recv[0];
			}
			else
			{
				threadResult = StickwriterResult.OtherError;
			}
			if( StickwriterResult.NormalEnd != threadResult )
			{
				stopwatch.Stop();
				return;
			}

			// A new list is created on each run, so packets from an earlier run are not mixed in.
			receiveData = new List<byte[]>();
			while (true)
			{	// receive loop
				byte[] receive;
				try
				{
                    // A null packet inside the loop is reported as TargetError with USBReadErr. A
                    // null status packet before the loop gives OtherError instead.
                    receive = Receive(out answer);
                    if (receive == null)
					{
						threadResult = StickwriterResult.TargetError;
						procResult = ProcessResult.USBReadErr;
						return;
					}
				}
				catch (TimeoutException)
				{
					threadResult = StickwriterResult.OtherError;
					procResult = ProcessResult.USBTimeoutErr;
					return;
				}

				// An answer of 0x0F marks the terminator packet, which carries the read result and
				// error code instead of data. It is decoded into TargetCommandResult and not added
				// to receiveData.
				if (answer == 0x0F)
				{
					TargetCommandResult.ReadResultDataSet(receive);
					threadResult = StickwriterResult.NormalEnd;
					break;
				}

				receiveData.Add(receive);
				// Progress counts received bytes against countMax; for example, 3072 of 6144 bytes
				// gives 50 percent.
				advanceAddr += (uint)receive.Length;
				string commandText = Enum.GetName(typeof(TargetCommandCode), TargetCommandCode.Read);
				DisplayProgress(commandText + " " + StickWriterMessageResources.ProgressCommandRunning, advanceAddr, countMax);

				int displayProgressPercent = (int)((double)advanceAddr / (double)countMax * 100d);
				// A byte count past countMax would give more than 100 percent, so such values are
				// logged as 0.
				if (displayProgressPercent > 100)
				{	
					displayProgressPercent = 0;
				}

				// A trace line is written only when the whole-number percentage changes, so there
				// is at most one line per percent step.
				if (displayProgressPercent != lastValue)
				{
					lastValue = displayProgressPercent;
					TraceLog.Instance.Add("Read Command: " + displayProgressPercent.ToString("000") + "% " + stopwatch.ElapsedMilliseconds.ToString() + " msec");
				}
			}

			// receiveData holds only the data packets, in arrival order, without the terminator
			// packet.
			callBackMethod(ThreadResult, receiveData);
			DisplayProgressReset();
			// The completion text depends on the result decoded from the terminator packet, not on
			// threadResult, which was set to NormalEnd just before the loop ended.
			TraceLog.Instance.Add("Command: " + this.commandName + (TargetCommandResult.StickWriterResult == StickwriterResult.NormalEnd ? " Completion " : " failure "));
		}
	}
	#endregion TargetReadCommand
}
