namespace Soldevan.StickWriter.SettingFileSelect
{
    partial class SettingFileSelectionForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.slotListView = new System.Windows.Forms.ListView();
            this.noColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.settingFileColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.parameterFileColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.newFilePanel = new System.Windows.Forms.Panel();
            this.settingFileNameLabel = new System.Windows.Forms.Label();
            this.settingFileNameTextBox = new System.Windows.Forms.TextBox();
            this.parameterFileLabel = new System.Windows.Forms.Label();
            this.parameterFileComboBox = new System.Windows.Forms.ComboBox();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.newFilePanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // slotListView
            // 
            this.slotListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.noColumnHeader,
            this.settingFileColumnHeader,
            this.parameterFileColumnHeader});
            this.slotListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slotListView.FullRowSelect = true;
            this.slotListView.HideSelection = false;
            this.slotListView.MultiSelect = false;
            this.slotListView.Name = "slotListView";
            this.slotListView.View = System.Windows.Forms.View.Details;
            this.slotListView.DoubleClick += new System.EventHandler(this.okButton_Click);
            // 
            // noColumnHeader
            // 
            this.noColumnHeader.Width = 40;
            // 
            // settingFileColumnHeader
            // 
            this.settingFileColumnHeader.Width = 240;
            // 
            // parameterFileColumnHeader
            // 
            this.parameterFileColumnHeader.Width = 240;
            // 
            // newFilePanel
            // 
            this.newFilePanel.Controls.Add(this.settingFileNameLabel);
            this.newFilePanel.Controls.Add(this.settingFileNameTextBox);
            this.newFilePanel.Controls.Add(this.parameterFileLabel);
            this.newFilePanel.Controls.Add(this.parameterFileComboBox);
            this.newFilePanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.newFilePanel.Name = "newFilePanel";
            this.newFilePanel.Size = new System.Drawing.Size(560, 64);
            // 
            // settingFileNameLabel
            // 
            this.settingFileNameLabel.AutoSize = true;
            this.settingFileNameLabel.Location = new System.Drawing.Point(12, 10);
            this.settingFileNameLabel.Name = "settingFileNameLabel";
            this.settingFileNameLabel.Text = "New setting file name:";
            // 
            // settingFileNameTextBox
            // 
            this.settingFileNameTextBox.Location = new System.Drawing.Point(180, 7);
            this.settingFileNameTextBox.Name = "settingFileNameTextBox";
            this.settingFileNameTextBox.Size = new System.Drawing.Size(368, 20);
            // 
            // parameterFileLabel
            // 
            this.parameterFileLabel.AutoSize = true;
            this.parameterFileLabel.Location = new System.Drawing.Point(12, 38);
            this.parameterFileLabel.Name = "parameterFileLabel";
            this.parameterFileLabel.Text = "Parameter file:";
            // 
            // parameterFileComboBox
            // 
            this.parameterFileComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.parameterFileComboBox.Location = new System.Drawing.Point(180, 35);
            this.parameterFileComboBox.Name = "parameterFileComboBox";
            this.parameterFileComboBox.Size = new System.Drawing.Size(368, 21);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.okButton);
            this.bottomPanel.Controls.Add(this.cancelButton);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(560, 40);
            // 
            // okButton
            // 
            this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.okButton.Location = new System.Drawing.Point(392, 8);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(473, 8);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.Text = "Cancel";
            // 
            // SettingFileSelectionForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(560, 420);
            this.Controls.Add(this.slotListView);
            this.Controls.Add(this.newFilePanel);
            this.Controls.Add(this.bottomPanel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingFileSelectionForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Setting file";
            this.newFilePanel.ResumeLayout(false);
            this.newFilePanel.PerformLayout();
            this.bottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListView slotListView;
        private System.Windows.Forms.ColumnHeader noColumnHeader;
        private System.Windows.Forms.ColumnHeader settingFileColumnHeader;
        private System.Windows.Forms.ColumnHeader parameterFileColumnHeader;
        private System.Windows.Forms.Panel newFilePanel;
        private System.Windows.Forms.Label settingFileNameLabel;
        private System.Windows.Forms.TextBox settingFileNameTextBox;
        private System.Windows.Forms.Label parameterFileLabel;
        private System.Windows.Forms.ComboBox parameterFileComboBox;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
