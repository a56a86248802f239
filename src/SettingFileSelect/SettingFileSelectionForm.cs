using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using Soldevan.StickWriter.Setup;

namespace Soldevan.StickWriter.SettingFileSelect
{
    /// <summary>
    /// Lets the user pick one of the setting-file slots of SettingFileManager's table and writes
    /// the choice into the SelectFileInformation it was given (also returned by SelectedFile).
    /// Upload and Erase need a slot that holds a setting file. In Select mode an empty slot
    /// makes a new setting file: its name and parameter file are taken from the dialog, the
    /// table row is filled with them and NewFlg is set. In Upload mode the file to save to is
    /// asked for with MainForm's saveFileDialog before the dialog closes with OK.
    /// </summary>
    public partial class SettingFileSelectionForm : Form
    {
        private SelectType selectType;
        private SelectFileInformation selectFileInformation;

        public SelectFileInformation SelectedFile
        {
            get { return this.selectFileInformation; }
        }

        public SettingFileSelectionForm(SelectType type, SelectFileInformation info)
        {
            InitializeComponent();

            this.selectType = type;
            this.selectFileInformation = info;
            this.newFilePanel.Visible = (type == SelectType.Select);
            foreach (KeyValuePair<uint, string> pair in StickwriterInfo.Instance.PrmFileNameList)
            {
                this.parameterFileComboBox.Items.Add(pair.Value);
            }
            if (this.parameterFileComboBox.Items.Count > 0)
            {
                this.parameterFileComboBox.SelectedIndex = 0;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // The rows are read when the dialog opens, because callers may change the table
            // between creating the dialog and showing it.
            DataTable table = SettingFileManager.Instance.SettingFileDataTable;
            for (int i = 0; i < this.slotListView.Columns.Count; i++)
            {
                this.slotListView.Columns[i].Text = table.Columns[i].Caption;
            }
            foreach (DataRow row in table.Rows)
            {
                this.slotListView.Items.Add(new ListViewItem(new string[] {
                    (string)row[SettingFileManager.COL_IDX_NO],
                    (string)row[SettingFileManager.COL_IDX_SET_FILE_NAME],
                    (string)row[SettingFileManager.COL_IDX_PRM_FILE_NAME] }));
            }
            int no = this.selectFileInformation.No;
            if ((no >= 0) && (no < this.slotListView.Items.Count))
            {
                this.slotListView.Items[no].Selected = true;
                this.slotListView.EnsureVisible(no);
            }
            base.OnLoad(e);
        }

        /// <summary>
        /// Writes slot no into the SelectFileInformation. newSettingFileName and
        /// parameterFileName are used only for an empty slot in Select mode. Returns false,
        /// leaving the information unchanged, when the slot cannot be taken for this mode.
        /// </summary>
        internal bool SelectSlot(int no, string newSettingFileName, string parameterFileName)
        {
            if ((no < 0) || (no >= SettingFileManager.MAX_RECORD_COUNT))
            {
                return false;
            }

            DataRow row = SettingFileManager.Instance.SettingFileDataTable.Rows[no];
            string settingFileName = (string)row[SettingFileManager.COL_IDX_SET_FILE_NAME];

            if (settingFileName != string.Empty)
            {
                this.selectFileInformation.SetSelectedItem(no, settingFileName, (string)row[SettingFileManager.COL_IDX_PRM_FILE_NAME]);
                return true;
            }

            switch (this.selectType)
            {
                case SelectType.Download:
                    this.selectFileInformation.SetSelectedItem(no, "", "");
                    return true;

                case SelectType.Select:
                    if (string.IsNullOrEmpty(parameterFileName))
                    {
                        return false;
                    }
                    this.selectFileInformation.SetSelectedItem(no, newSettingFileName, parameterFileName, true);
                    SettingFileManager.Instance.UpdateRowData(no, newSettingFileName, parameterFileName);
                    return true;

                default:
                    // Upload and Erase have nothing to work on in an empty slot.
                    return false;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (this.slotListView.SelectedIndices.Count == 0)
            {
                return;
            }
            if (!this.SelectSlot(this.slotListView.SelectedIndices[0], this.settingFileNameTextBox.Text, (string)this.parameterFileComboBox.SelectedItem))
            {
                return;
            }
            // MainForm reads the upload's file name from its saveFileDialog once this dialog
            // returns OK.
            if ((this.selectType == SelectType.Upload) &&
                (MainForm.Instance.saveFileDialog.ShowDialog(this) != DialogResult.OK))
            {
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
