using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Soldevan.StickWriter;
using Soldevan.StickWriter.ExtensionMethod;
using Soldevan.StickWriter.ExternalFlash.Entity;
using Soldevan.StickWriter.ExternalFlash.UseCase;
using Soldevan.StickWriter.ExternalFlashEX.Entity;
using Soldevan.StickWriter.ExternalFlashEX.UseCase;
using Soldevan.StickWriter.ExternalFlashTempRev.Entity;
using Soldevan.StickWriter.ExternalFlashTempRev.UseCase;
using Soldevan.StickWriter.ExternalFlashTempRev.UseCase.Internal;
using Soldevan.StickWriter.HexFileManagement;
using Soldevan.StickWriter.HexFileSelect;
using Soldevan.StickWriter.Interface.Entity;
using Soldevan.StickWriter.Logger;
using Soldevan.StickWriter.Messaging;
using Soldevan.StickWriter.Progress;
using Soldevan.StickWriter.RevisionForm;
using Soldevan.StickWriter.Setup;
using Soldevan.StickWriter.SettingFileSelect;
using Soldevan.StickWriter.StickWriterAccess;
using Soldevan.StickWriter.UpdateExternalFlash;
using Soldevan.StickWriter.UpdateFirmware;
using Soldevan.Utility.OS;

namespace Soldevan.StickWriter
{
	public partial class MainForm : Form
	{
		#region ヘルプメッセージ処理

		private void ControlMouseLeave(object sender, EventArgs e)
		{
			// A hint is cleared only when the label still shows this control's own hint, so a hint
			// already set by the control being entered is not wiped. Names not listed leave the
			// label unchanged.
			if (sender is ToolStripMenuItem)
			{
				ToolStripMenuItem control = (ToolStripMenuItem)sender;

				switch (control.Name)
				{
					case NLicense:
						if (HintLabel.Text == StickWriterMessageResources.MLicense)
						{
							HintLabel.Text = "";
						}
						break;

					case NPrmDownLoad:
						if (HintLabel.Text == StickWriterMessageResources.MPrmDownLoad)
						{
							HintLabel.Text = "";
						}
						break;

					case NHexChecksum:
						if (HintLabel.Text == StickWriterMessageResources.MHexChecksum)
						{
							HintLabel.Text = "";
						}
						break;

					case NHexFileDownload:
						if (HintLabel.Text == StickWriterMessageResources.MHexFileDownload)
						{
							HintLabel.Text = "";
						}
						break;

					case NHexFileUpload:
						if (HintLabel.Text == StickWriterMessageResources.MHexFileUpload)
						{
							HintLabel.Text = "";
						}
						break;

					case NHexFileDelete:
						if (HintLabel.Text == StickWriterMessageResources.MHexFileDelete)
						{
							HintLabel.Text = "";
						}
						break;

					case NSetFileDownload:
						if (HintLabel.Text == StickWriterMessageResources.MSetFileDownload)
						{
							HintLabel.Text = "";
						}
						break;

					case NSetFileUpload:
						if (HintLabel.Text == StickWriterMessageResources.MSetFileUpload)
						{
							HintLabel.Text = "";
						}
						break;

					case NSetFileDelete:
						if (HintLabel.Text == StickWriterMessageResources.MSetFileDelete)
						{
							HintLabel.Text = "";
						}
						break;

					case NExitMenu:
						if (HintLabel.Text == StickWriterMessageResources.MExitMenu)
						{
							HintLabel.Text = "";
						}
						break;

					case NLog:
						if (HintLabel.Text == StickWriterMessageResources.MLog)
						{
							HintLabel.Text = "";
						}
						break;

					case NOption:
						if (HintLabel.Text == StickWriterMessageResources.MOption)
						{
							HintLabel.Text = "";
						}
						break;

					case NFirmwareUpdate:
						if (HintLabel.Text == StickWriterMessageResources.MFirmwareUpdate)
						{
							HintLabel.Text = "";
						}
						break;

					case NBlankCheck:
						if (HintLabel.Text == StickWriterMessageResources.MBlankCheckButton)
						{
							HintLabel.Text = "";
						}
						break;

					case NErase:
						if (HintLabel.Text == StickWriterMessageResources.MEraseButton)
						{
							HintLabel.Text = "";
						}
						break;

					case NProgram:
						if (HintLabel.Text == StickWriterMessageResources.MProgramButton)
						{
							HintLabel.Text = "";
						}
						break;

					case NVerify:
						if (HintLabel.Text == StickWriterMessageResources.MVerifyButton)
						{
							HintLabel.Text = "";
						}
						break;

					case NEpv:
						if (HintLabel.Text == StickWriterMessageResources.MEpvButton)
						{
							HintLabel.Text = "";
						}
						break;

					case NSerialEpv:
						if (HintLabel.Text == StickWriterMessageResources.MEpvButton)
						{
							HintLabel.Text = "";
						}
						break;

					case NRead:
						if (HintLabel.Text == StickWriterMessageResources.MRead)
						{
							HintLabel.Text = "";
						}
						break;

					case NSecurity:
						if (HintLabel.Text == StickWriterMessageResources.MSecurityButton)
						{
							HintLabel.Text = "";
						}
						break;

					case NDeviceChecksum:
						if (HintLabel.Text == StickWriterMessageResources.MChecksumButton)
						{
							HintLabel.Text = "";
						}
						break;

					case NSignature:
						if (HintLabel.Text == StickWriterMessageResources.MSignature)
						{
							HintLabel.Text = "";
						}
						break;

					case NSetup:
						if (HintLabel.Text == StickWriterMessageResources.MSetUpButton)
						{
							HintLabel.Text = "";
						}
						break;

					case NAbout:
						if (HintLabel.Text == StickWriterMessageResources.MAbout)
						{
							HintLabel.Text = "";
						}
						break;

					case MSecureMode:
						if (HintLabel.Text == StickWriterMessageResources.MSecureMode)
						{
							HintLabel.Text = "";
						}
						break;
				}
				// Menu items are fully handled here, so the button check below is skipped.
				return;
			}
			// Toolbar buttons use their own names but share hint texts with the matching menu
			// items.
			if (sender is ToolStripButton)
			{
				ToolStripButton control = (ToolStripButton)sender;

				switch (control.Name)
				{
					case NSetUpButton:
						if (HintLabel.Text == StickWriterMessageResources.MSetUpButton)
						{
							HintLabel.Text = "";
						}
						break;

					case NBlankCheckButton:
						if (HintLabel.Text == StickWriterMessageResources.MBlankCheckButton)
						{
							HintLabel.Text = "";
						}
						break;

					case NEraseButton:
						if (HintLabel.Text == StickWriterMessageResources.MEraseButton)
						{
							HintLabel.Text = "";
						}
						break;

					case NProgramButton:
						if (HintLabel.Text == StickWriterMessageResources.MProgramButton)
						{
							HintLabel.Text = "";
						}
						break;

					case NVerifyButton:
						if (HintLabel.Text == StickWriterMessageResources.MVerifyButton)
						{
							HintLabel.Text = "";
						}
						break;

					case NEpvButton:
						if (HintLabel.Text == StickWriterMessageResources.MEpvButton)
						{
							HintLabel.Text = "";
						}
						break;

					case NSecurityButton:
						if (HintLabel.Text == StickWriterMessageResources.MSecurityButton)
						{
							HintLabel.Text = "";
						}
						break;

					case NChecksumButton:
						if (HintLabel.Text == StickWriterMessageResources.MChecksumButton)
						{
							HintLabel.Text = "";
						}
						break;
				}
			}
		}

		private void secureModeMenuItem_Click(object sender, EventArgs e)
		{
			// Without loaded settings there is no secure mode to toggle, so the click does
			// nothing.
			if (defaultSetupInformation == null)
			{
				return;
			}

			if (defaultSetupInformation.SETFile.scMode == false)
			{
				//	Secure Mode OFFなら、ONにする
				SecureModeForm.Instance.StartPosition = FormStartPosition.Manual;
				// Centres the dialog horizontally on the main form and places it one dialog height
				// below the form's top. For example, form X=100 and width 800 with dialog width
				// 300 give X=100+400-150=350.
				SecureModeForm.Instance.Location = new System.Drawing.Point(
					Location.X + Size.Width / 2 - SecureModeForm.Instance.Size.Width / 2,
					Location.Y + SecureModeForm.Instance.Size.Height);
				DialogResult result = SecureModeForm.Instance.ShowDialog();

				if (result == DialogResult.OK)
				{
					// The flag and secure bytes are changed in memory first, because ToByteArray
					// below must carry the new values to the device.
					defaultSetupInformation.SETFile.scMode = true;
					defaultSetupInformation.SETFile.SetScByte(SecureModeForm.Instance.GetSecureByte());
					// Buttons are disabled before the background write starts so no other device
					// operation begins while the settings file is being sent.
					this.ButtonEnable(false);
					SettingFileDownloadData data = new SettingFileDownloadData();
					data.No = StickwriterInfo.Instance.DefaultSetFileNo;
					data.Data = defaultSetupInformation.SETFile.ToByteArray();
					BackgroundWorker bw = new BackgroundWorker();

					bw.DoWork +=
								new DoWorkEventHandler(StickwriterAccess.Instance.SetSettingFileData);

					bw.RunWorkerCompleted +=
								new RunWorkerCompletedEventHandler(SetFileDownloadCompleted);

					bw.RunWorkerAsync(data);
				}
			}
			else
			{
				//	Secure Mode ONなら、secret keyを求めてOFFにする
				SecureModeUnlockForm.Instance.StartPosition = FormStartPosition.Manual;
				SecureModeUnlockForm.Instance.Location = new System.Drawing.Point(
									Location.X + Size.Width / 2 - SecureModeUnlockForm.Instance.Size.Width / 2,
									Location.Y + SecureModeUnlockForm.Instance.Size.Height);
				DialogResult result = SecureModeUnlockForm.Instance.ShowDialog();

				if (result == DialogResult.OK)
				{
					// Turning secure mode off stores 32 zero bytes in place of the secure bytes
					// before writing the settings file back.
					byte[] data = new byte[32];

					for (int i = 0; i < data.Length; i++)
					{
						data[i] = 0x00;
					}
					defaultSetupInformation.SETFile.scMode = false;
					defaultSetupInformation.SETFile.SetScByte(data);
					this.ButtonEnable(false);

					SettingFileDownloadData writeData = new SettingFileDownloadData();
					writeData.No = StickwriterInfo.Instance.DefaultSetFileNo;
					writeData.Data = defaultSetupInformation.SETFile.ToByteArray();

					BackgroundWorker bw = new BackgroundWorker();

					bw.DoWork +=
								new DoWorkEventHandler(StickwriterAccess.Instance.SetSettingFileData);

					bw.RunWorkerCompleted +=
								new RunWorkerCompletedEventHandler(SetFileDownloadCompleted);

					bw.RunWorkerAsync(writeData);
				}
				else if (result == DialogResult.Ignore)
				{
					//ファイル削除
					HexFileManager.Instance.EraseHexFile(HexFileSaveSlotNo.Slot1);
					HexFileManager.Instance.EraseHexFile(HexFileSaveSlotNo.Slot2);
					HexFileManager.Instance.EraseHexFile(HexFileSaveSlotNo.Slot3);
					HexFileManager.Instance.EraseHexFile(HexFileSaveSlotNo.Slot4);
					StickwriterAccess.Instance.EraseSettingFile(StickwriterInfo.Instance.DefaultSetFileNo);
					SettingFileManager.Instance.UpdateRowData(StickwriterInfo.Instance.DefaultSetFileNo, "", "");

					StickwriterStartup();
				}
			}
		}
		#endregion



		private void progressJobNameTextBox_TextChanged(object sender, EventArgs e)
		{

		}


		/// <summary>
		/// Returns an empty array, never null, when no settings or settings file is loaded, so
		/// callers can loop over the result without checking.
		/// </summary>
		internal uint[] GetSetFileAddres()
		{
			if (defaultSetupInformation == null)
			{
				return new uint[0];
			}
			if (defaultSetupInformation.SETFile == null)
			{
				return new uint[0];
			}
			return defaultSetupInformation.SETFile.GetAddressList();
		}

		/// <summary>
		/// Unlike GetSetFileAddres, this and the getters below do not check for null, so a settings
		/// file must already be loaded before they are called.
		/// </summary>
		internal bool CheckSecureByte(byte[] secureByte)
		{
			return defaultSetupInformation.SETFile.CheckScByte(secureByte);
		}

		/// <summary>
		/// エディットボックスで指定されたファイル名チェック
		/// </summary>
		/// <returns>チェック結果 true:正常　false:異常</returns>
		internal bool CheckDialogInputFileName()
		{
			try
			{
				string path = saveFileDialog.FileName;
				byte[] data = new byte[]{ 0x54, 0x45, 0x53, 0x54 };

				// Only a path that does not exist yet is probed: a small file is written and
				// deleted straight away to prove it can be created. An existing file is left
				// untouched and accepted without checking that it can be overwritten.
				if (!File.Exists(path))
				{
					File.WriteAllBytes(path, data);
					File.Delete(path);
				}

				return true;
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message,
								StickWriterMessageResources.MessageBoxTitleError,
								MessageBoxButtons.OK,
								MessageBoxIcon.Error);
				return false;
			}
		}

		/// <summary>
		/// Same check as the overload above, but for a dialog the caller passes in.
		/// </summary>
		internal bool CheckDialogInputFileName(SaveFileDialog sfd)
		{
			try
			{
				string path = sfd.FileName;
				byte[] data = new byte[] { 0x54, 0x45, 0x53, 0x54 };

				if (!File.Exists(path))
				{
					File.WriteAllBytes(path, data);
					File.Delete(path);
				}

				return true;
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message,
								StickWriterMessageResources.MessageBoxTitleError,
								MessageBoxButtons.OK,
								MessageBoxIcon.Error);
				return false;
			}
		}

		internal EnumType.ManufactureType GetManufacture()
		{
			   // The manufacturer code is bits 8 to 15 of SettingFileVersion. For example, 0x0312
			   // masks to 0x0300 and shifts to 0x03. A code that is not a defined ManufactureType
			   // falls back to Calvilor rather than throwing.
			   byte manufacture = (byte)((defaultSetupInformation.SETFile.SettingFileVersion & 0xFF00) >> 8);
			   if (Enum.IsDefined(typeof(EnumType.ManufactureType), manufacture))
			   {
				   EnumType.ManufactureType type = (EnumType.ManufactureType)manufacture;
				   return type;
			   }
			   else
			   {
				   return EnumType.ManufactureType.Calvilor;
			   }
		}

		internal FlowType GetFlowType()
		{
			return defaultSetupInformation.SETFile.GetFlowType();
		}

		internal uint GetProgramMemSize()
		{
			return defaultSetupInformation.SETFile.GetPMemSize();
		}

		internal uint[] GetAddressList()
		{
			return defaultSetupInformation.SETFile.GetAddressList();
		}

		internal uint GetDataMemSize()
		{
			return defaultSetupInformation.SETFile.GetDMemSize();
		}

		internal uint GetBootMemSize()
		{
			return defaultSetupInformation.SETFile.GetUMemSize();
		}

		internal SETFile GetDefaultSetthingFileInfo()
		{
			return this.defaultSetupInformation.SETFile;
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Releases designer components before the base form disposes itself.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
	}
}
