/*
 * Handles the main form's hint label, secure-mode switching, read access to the default setting
 * file, and the hex-file slot commands. Secure-mode changes edit the loaded setting file in
 * memory, serialize it and write it to the device's default setting slot on a BackgroundWorker. A
 * hex download turns a hex file into a block list: a name block, a header block, then the image in
 * pages. StickwriterAccess sends that list to a slot. An upload returns the same layout through
 * hexFileUploadPageCallback, which writes S3 records to the path still held in saveFileDialog.
 * Most accessors read defaultSetupInformation, so a setting file must be loaded first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using Soldevan.StickWriter;
using Soldevan.StickWriter.HexFileManagement;
using Soldevan.StickWriter.HexFileManagement.HexFileConverter;
using Soldevan.StickWriter.Messaging;
using Soldevan.StickWriter.Setup;
using Soldevan.StickWriter.SettingFileSelect;
using Soldevan.StickWriter.StickWriterAccess;

namespace Soldevan.StickWriter
{
	public partial class MainForm : Form
	{
		#region ヘルプメッセージ処理

		/// <summary>
		/// Clears HintLabel only while it still shows the hint that belongs to the control being
		/// left, so a hint already replaced by another control stays. Names with no case, and
		/// senders that are neither ToolStripMenuItem nor ToolStripButton, leave the label
		/// unchanged.
		/// </summary>
		private void ControlMouseLeave(object sender, EventArgs e)
		{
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

					// The serial variant shares the EPV button's hint, so leaving either item
					// clears the same text.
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
				// Menu items are finished here, so the button switch below only ever sees
				// ToolStripButton senders.
				return;
			}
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

		/// <summary>
		/// Does nothing until a setting file is loaded. Otherwise it shows the lock or unlock
		/// dialog depending on the current scMode.
		/// </summary>
		private void secureModeMenuItem_Click(object sender, EventArgs e)
		{
			if (defaultSetupInformation == null)
			{
				return;
			}

			if (defaultSetupInformation.SETFile.scMode == false)
			{
				//	Secure Mode OFFなら、ONにする
				SecureModeForm.Instance.StartPosition = FormStartPosition.Manual;
				// Centres the dialog horizontally on this form and places its top one
				// dialog-height below this form's top.
				SecureModeForm.Instance.Location = new System.Drawing.Point(
					Location.X + Size.Width / 2 - SecureModeForm.Instance.Size.Width / 2,
					Location.Y + SecureModeForm.Instance.Size.Height);
				DialogResult result = SecureModeForm.Instance.ShowDialog();

				if (result == DialogResult.OK)
				{
					// The in-memory setting file is changed first and then serialized, so the
					// bytes written to the device carry the new mode and secure bytes.
					defaultSetupInformation.SETFile.scMode = true;
					defaultSetupInformation.SETFile.SetScByte(SecureModeForm.Instance.GetSecureByte());
					// Buttons stay disabled until the write finishes; SetFileDownloadCompleted
					// receives the worker's completion.
					this.ButtonEnable(false);
					SettingFileDownloadData data = new SettingFileDownloadData();
					// The write targets the default setting slot, whose number comes from
					// StickwriterInfo.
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
					// The unlock writes back 32 zero bytes as the secure bytes, alongside scMode =
					// false.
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
					// Ignore from the unlock dialog wipes all four hex slots and the default
					// setting file, clears that file's row in the list, then runs startup again so
					// the form reflects the empty state.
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
		/// Returns an empty array rather than throwing when no setting file, or no SETFile, is
		/// loaded.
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
		/// Dereferences defaultSetupInformation directly, so it needs a loaded setting file.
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
			// Tests whether the chosen path can be written by creating a four-byte file and
			// deleting it again. A path that already exists is not probed and counts as valid.
			try
			{
				string path = saveFileDialog.FileName;
				byte[] data = new byte[]{ 0x54, 0x45, 0x53, 0x54 };

				if (!File.Exists(path))
				{
					File.WriteAllBytes(path, data);
					File.Delete(path);
				}

				return true;
			}
			catch (Exception e)
			{
				// Any failure, such as a missing directory or denied access, is shown with the
				// exception's message and reported as false.
				MessageBox.Show(e.Message,
								StickWriterMessageResources.MessageBoxTitleError,
								MessageBoxButtons.OK,
								MessageBoxIcon.Error);
				return false;
			}
		}

		/// <summary>
		/// Same probe as the parameterless overload, but on the dialog passed in instead of the
		/// form's saveFileDialog.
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

		/// <summary>
		/// Reads the loaded setting file without a null check, so a setting file must be loaded.
		/// </summary>
		internal Setup.EnumType.ManufactureType GetManufacture()
		{
			   // The manufacturer code is bits 8 to 15 of SettingFileVersion. For example, 0x0312
			   // masks to 0x0300 and shifts to 0x03. A code that is not a defined ManufactureType
			   // falls back to Calvilor rather than throwing.
			   byte manufacture = (byte)((defaultSetupInformation.SETFile.SettingFileVersion & 0xFF00) >> 8);
			   if (Enum.IsDefined(typeof(Setup.EnumType.ManufactureType), manufacture))
			   {
				   Setup.EnumType.ManufactureType type = (Setup.EnumType.ManufactureType)manufacture;
				   return type;
			   }
			   else
			   {
				   return Setup.EnumType.ManufactureType.Calvilor;
			   }
		}

		/// <summary>
		/// This accessor and those below forward to the loaded SETFile without null checks. Callers
		/// must make sure a setting file is loaded, unlike GetSetFileAddres.
		/// </summary>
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
			// The boot size is what SETFile reports as GetUMemSize.
			return defaultSetupInformation.SETFile.GetUMemSize();
		}

		internal SETFile GetDefaultSetthingFileInfo()
		{
			return this.defaultSetupInformation.SETFile;
		}

		#region HEXファイル処理

		/// <summary>
		/// The hex slot of a menu item or button; their names end in the slot number 1 to 4.
		/// </summary>
		private static HexFileSaveSlotNo GetHexFileSlotNo(object sender)
		{
			// Any sender that is not a Control is cast to ToolStripItem; another type throws
			// InvalidCastException.
			string name = (sender is Control) ? ((Control)sender).Name : ((ToolStripItem)sender).Name;
			// Subtracts '1' from the last character, e.g. "…3" gives 2. A different final
			// character yields a number outside the slots without any error.
			return (HexFileSaveSlotNo)(name[name.Length - 1] - '1');
		}

		/// <summary>
		/// Blocks for StickwriterAccess.HexFileDownload: block 0 the file name (ASCII, zero-terminated),
		/// block 1 the header (byte 0 = 0, bytes 9-12 the image size big-endian, as the upload reads
		/// it), then the image from address 0 in 512-byte pages, 0xFF where the file has no data.
		/// Throws FileConvertException for a file that is not a hex file.
		/// </summary>
		internal static List<byte[]> GetHexFileDownloadData(string path)
		{
			HexFileConvert convert = new HexFileConvert();
			byte[] data = convert.ConvertHexFileToBinaryData(path);
			// Images whose highest address reaches HEX_FILE_MAX_SIZE are rejected before any
			// buffer is allocated.
			if (convert.MaximumAddress >= HexFileConvert.HEX_FILE_MAX_SIZE)
			{
				throw new FileConvertException(StickWriterMessageResources.FileConverterMaxSizeOverError);
			}
			// The image spans address 0 to the highest used address, e.g. a highest address of
			// 0x1FF gives 512 bytes.
			byte[] image = new byte[convert.MaximumAddress + 1];
			BinaryDataManager.Fill(image, 0xFF);
			int pos = 0;
			// The converter's output is packed with no gaps, in the order of MemoryAddressList.
			// Each inclusive range Key..Value is copied from the running offset to its own
			// address. E.g. ranges 0x000–0x0FF and 0x200–0x27F: 256 bytes go to 0, the next 128
			// bytes (from offset 256) go to 0x200, and pos ends at 384.
			foreach (KeyValuePair<uint, uint> block in convert.MemoryAddressList)
			{
				int length = (int)(block.Value - block.Key + 1);
				Array.Copy(data, pos, image, block.Key, length);
				pos += length;
			}

			List<byte[]> blocks = new List<byte[]>();
			// Encoding.ASCII turns non-ASCII characters of the file name into '?'.
			byte[] name = Encoding.ASCII.GetBytes(Path.GetFileName(path));
			blocks.Add(new byte[512]);
			// At most 511 name bytes are copied, so the last byte of the zeroed block always stays
			// 0 as the terminator.
			Array.Copy(name, blocks[0], Math.Min(name.Length, 511));
			byte[] size = BitConverter.GetBytes(image.Length);
			// BitConverter gives little-endian bytes on a little-endian machine, so the reversal
			// makes them big-endian, e.g. 0x00012000 is stored as 00 01 20 00 in bytes 9 to 12.
			Array.Reverse(size);
			blocks.Add(new byte[512]);
			Array.Copy(size, 0, blocks[1], 9, size.Length);
			blocks.AddRange(StickwriterAccess.ByteArrayToByteArrayList(image));
			return blocks;
		}

		/// <summary>
		/// The image as Motorola S-records (S3), from the blocks a hex upload returns: the name and
		/// header blocks are dropped and the rest is the image from address 0.
		/// </summary>
		internal static string GetHexFileUploadText(List<byte[]> receiveData)
		{
			List<byte> image = new List<byte>();
			// Starts at index 2 to drop the name and header blocks. With two blocks or fewer the
			// image is empty.
			for (int i = 2; i < receiveData.Count; i++)
			{
				image.AddRange(receiveData[i]);
			}
			string text = "";
			SrecordEncoder.Instance.ConvertBinaryDataToSMotorolaRecord(new uint[0], image.ToArray(), MotorolaHexFormatTypes.S_MOTOROLA_FORMAT_32, ref text);
			return text;
		}

		private void HexFileDownloadClick(object sender, EventArgs e)
		{
			DisplayClear();
			this.openFileDialog.FileName = "";
			// Removes '&' so the menu's mnemonic marker does not show in the dialog title.
			this.openFileDialog.Title = HexFileDownloadMenuItem.Text.Replace("&", "");
			this.openFileDialog.Filter = StickWriterMessageResources.FilterHexFile;

			if (DialogResult.OK != this.openFileDialog.ShowDialog())
			{
				return;
			}

			List<byte[]> hexFileData;
			try
			{
				// The file is converted before the buttons are disabled, so a conversion error
				// leaves the form usable.
				hexFileData = GetHexFileDownloadData(this.openFileDialog.FileName);
			}
			catch (FileConvertException ex)
			{
				MessageBox.Show(ex.Message, StickWriterMessageResources.MessageBoxTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// StickwriterAccess re-reads the slot information and enables the buttons when done.
			ButtonEnable(false);
			StickwriterAccess.Instance.HexFileDownload(GetHexFileSlotNo(sender), hexFileData);
		}

		private void HexFileUploadClick(object sender, EventArgs e)
		{
			DisplayClear();
			this.saveFileDialog.FileName = "";
			// Chooses the S-record extension to match the text hexFileUploadPageCallback writes.
			this.saveFileDialog.DefaultExt = "s";
			this.saveFileDialog.Title = HexFileUploadMenuItem.Text.Replace("&", "");
			this.saveFileDialog.Filter = StickWriterMessageResources.FilterSRecord2;

			// The path probe runs only after OK, because && stops at a cancelled dialog.
			if (DialogResult.OK == this.saveFileDialog.ShowDialog() && CheckDialogInputFileName(this.saveFileDialog))
			{
				// An empty slot is answered with HexFileNotFound, which the completion shows.
				ButtonEnable(false);
				// The callback later writes to saveFileDialog.FileName, so that dialog's file name
				// must stay unchanged until the upload completes.
				StickwriterAccess.Instance.HexFileUpload((int)GetHexFileSlotNo(sender), new CallBack(hexFileUploadPageCallback));
			}
		}

		/// <summary>
		/// Saves an uploaded hex slot to the file chosen in saveFileDialog. Runs on the worker thread;
		/// called with null data after a failure that has already been shown.
		/// </summary>
		internal void hexFileUploadPageCallback(StickwriterResult result, List<byte[]> receiveData)
		{
			if (result == StickwriterResult.NormalEnd && receiveData != null)
			{
				// WriteAllText replaces any existing file. An IO error here is not caught in this
				// method.
				File.WriteAllText(this.saveFileDialog.FileName, GetHexFileUploadText(receiveData));
			}
		}

		private void HexFileEraseClick(object sender, EventArgs e)
		{
			DisplayClear();
			// HexFileManager records the slot as empty, which clears its boxes.
			HexFileManager.Instance.EraseHexFile(GetHexFileSlotNo(sender));
		}

		private void HexChecksumMenuItem_Click(object sender, EventArgs e)
		{
			DisplayClear();
			// The slot is the one the default setting file programs, so a setting file must be loaded.
			if (defaultSetupInformation == null)
			{
				return;
			}

			ButtonEnable(false);
			BackgroundWorker bgWorker = new BackgroundWorker();
			bgWorker.DoWork += new DoWorkEventHandler(StickwriterAccess.Instance.GetHexFileChecksum);
			bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(HexChecksumCompleted);
			// The slot number is passed as the worker's argument, which GetHexFileChecksum
			// receives as its DoWork argument.
			bgWorker.RunWorkerAsync(defaultSetupInformation.SETFile.GetProgramFlashUseHexFileSlotNo());
		}

		private void HexChecksumCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// GetHexFileChecksum shows its own errors; null means the slot could not be read.
			HexFileChecksumValue checksum = (HexFileChecksumValue)e.Result;
			if (checksum != null)
			{
				TraceLog.Instance.AddForce("Program flash : " + checksum.ProgramChecksum);
				TraceLog.Instance.AddForce("Data flash : " + checksum.DataChecksum);
				TraceLog.Instance.AddForce("Boot flash : " + checksum.UserBootChecksum);
				// The sum is printed as eight hex digits, e.g. 0x1234 shows as 00001234.
				TraceLog.Instance.AddForce("HEX file sum : " + checksum.Value.ToString("X8"));
				TraceLog.Instance.AddForce("HEX file CRC 1MB : " + checksum.Crc1Mbyte);
				TraceLog.Instance.AddForce("HEX file CRC 2MB : " + checksum.Crc2Mbyte);
			}
			// Buttons are re-enabled whether or not a checksum came back, ending the state set in
			// HexChecksumMenuItem_Click.
			ButtonEnable(true);
		}

		private void ParameterFileDownloadMenuItemClick(object sender, EventArgs e)
		{
			DisplayClear();
			this.openFileDialog.FileName = "";
			this.openFileDialog.Title = PrmFileDownloadMenuItem.Text.Replace("&", "");
			this.openFileDialog.Filter = StickWriterMessageResources.FilterPrmFile;

			if (DialogResult.OK == this.openFileDialog.ShowDialog())
			{
				// A cancelled dialog skips the download, and nothing on the form changes apart
				// from DisplayClear.
				ParameterFileDownLoad(this.openFileDialog.FileName);
			}
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Disposes the designer's component container only on an explicit Dispose, not from a
		/// finalizer call with disposing false.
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
