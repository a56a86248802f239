/*
 * Tests two dialogs against singletons shared with the Device collection: the secure-mode unlock
 * form, given a default setup that holds a key, and the setting-file selection form in Upload and
 * Select modes. Each test changes shared state, a private MainForm field or table rows 7 and 8,
 * and restores it in a finally block.
 */
using System.Reflection;
using Soldevan.StickWriter;
using Soldevan.StickWriter.Setup;
using Soldevan.StickWriter.SettingFileSelect;
using Xunit;

namespace StickWriter.Tests
{
    [Collection("Device")]
    public class DialogTests
    {
        [Fact]
        public void UnlockFormTakesOnlyTheKeyHeldInTheDefaultSettingFile()
        {
            SETFile setFile = new SETFileCALVILOR();
            // Only the exact string that went through ToSecureByte is accepted below; a change of
            // letter case and an empty string are both refused.
            setFile.SetScByte(SecureModeForm.ToSecureByte("secret"));
            // MainForm keeps the default setup in a private field, filled from the device.
            FieldInfo field = typeof(MainForm).GetField("defaultSetupInformation", BindingFlags.NonPublic | BindingFlags.Instance);
            object saved = field.GetValue(MainForm.Instance);
            field.SetValue(MainForm.Instance, new SetupInfo(setFile, null, null));
            try
            {
                Assert.True(SecureModeUnlockForm.Instance.CheckKey("secret"));
                Assert.False(SecureModeUnlockForm.Instance.CheckKey("secreT"));
                Assert.False(SecureModeUnlockForm.Instance.CheckKey(""));
            }
            finally
            {
                field.SetValue(MainForm.Instance, saved);
            }
        }

        [Fact]
        public void SelectionFillsTheInformationAndRefusesAnEmptySlotForUpload()
        {
            SettingFileManager table = SettingFileManager.Instance;
            table.UpdateRowData(7, "LINE A", "PRM_A");
            try
            {
                SelectFileInformation info = new SelectFileInformation();
                using (SettingFileSelectionForm upload = new SettingFileSelectionForm(SelectType.Upload, info))
                {
                    // Slot 8 has an empty row, so Upload refuses it; slot 7 was filled just above
                    // and is accepted, and the names in info come from its table row, not from the
                    // empty strings passed in.
                    Assert.False(upload.SelectSlot(8, "", ""));
                    Assert.True(upload.SelectSlot(7, "", ""));
                }
                Assert.Equal(7, info.No);
                Assert.Equal("LINE A", info.SettingFileName);
                Assert.Equal("PRM_A", info.ParameterFileName);
                Assert.False(info.NewFlg);

                // Select on an empty slot makes a new setting file and shows it in the table.
                using (SettingFileSelectionForm select = new SettingFileSelectionForm(SelectType.Select, info))
                {
                    // In Select mode an empty slot is accepted with the names passed in, NewFlg is
                    // set and the new name is written into the shared table row.
                    Assert.True(select.SelectSlot(8, "NEW", "PRM_B"));
                    Assert.Same(info, select.SelectedFile);
                }
                Assert.Equal(8, info.No);
                Assert.Equal("PRM_B", info.ParameterFileName);
                Assert.True(info.NewFlg);
                Assert.Equal("NEW", table.SettingFileDataTable.Rows[8][SettingFileManager.COL_IDX_SET_FILE_NAME]);
            }
            finally
            {
                table.UpdateRowData(7, "", "");
                table.UpdateRowData(8, "", "");
            }
        }
    }
}
