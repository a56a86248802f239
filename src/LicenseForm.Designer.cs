namespace Soldevan.StickWriter
{
    partial class LicenseForm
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
            this.serialKeyLabel = new System.Windows.Forms.Label();
            this.serialKeyValueLabel = new System.Windows.Forms.Label();
            this.entryCountLabel = new System.Windows.Forms.Label();
            this.entryCountValueLabel = new System.Windows.Forms.Label();
            this.licenseCountLabel = new System.Windows.Forms.Label();
            this.licenseCountValueLabel = new System.Windows.Forms.Label();
            this.codeLabel = new System.Windows.Forms.Label();
            this.codeTextBox = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // serialKeyLabel
            // 
            this.serialKeyLabel.AutoSize = true;
            this.serialKeyLabel.Location = new System.Drawing.Point(12, 15);
            this.serialKeyLabel.Name = "serialKeyLabel";
            this.serialKeyLabel.Text = "Serial key:";
            // 
            // serialKeyValueLabel
            // 
            this.serialKeyValueLabel.AutoSize = true;
            this.serialKeyValueLabel.Location = new System.Drawing.Point(140, 15);
            this.serialKeyValueLabel.Name = "serialKeyValueLabel";
            // 
            // entryCountLabel
            // 
            this.entryCountLabel.AutoSize = true;
            this.entryCountLabel.Location = new System.Drawing.Point(12, 40);
            this.entryCountLabel.Name = "entryCountLabel";
            this.entryCountLabel.Text = "Registered files:";
            // 
            // entryCountValueLabel
            // 
            this.entryCountValueLabel.AutoSize = true;
            this.entryCountValueLabel.Location = new System.Drawing.Point(140, 40);
            this.entryCountValueLabel.Name = "entryCountValueLabel";
            // 
            // licenseCountLabel
            // 
            this.licenseCountLabel.AutoSize = true;
            this.licenseCountLabel.Location = new System.Drawing.Point(12, 65);
            this.licenseCountLabel.Name = "licenseCountLabel";
            this.licenseCountLabel.Text = "Licences:";
            // 
            // licenseCountValueLabel
            // 
            this.licenseCountValueLabel.AutoSize = true;
            this.licenseCountValueLabel.Location = new System.Drawing.Point(140, 65);
            this.licenseCountValueLabel.Name = "licenseCountValueLabel";
            // 
            // codeLabel
            // 
            this.codeLabel.AutoSize = true;
            this.codeLabel.Location = new System.Drawing.Point(12, 95);
            this.codeLabel.Name = "codeLabel";
            this.codeLabel.Text = "Licence code:";
            // 
            // codeTextBox
            // 
            this.codeTextBox.Location = new System.Drawing.Point(140, 92);
            this.codeTextBox.Name = "codeTextBox";
            this.codeTextBox.Size = new System.Drawing.Size(248, 20);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(232, 125);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(313, 125);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.Text = "Cancel";
            // 
            // LicenseForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(400, 160);
            this.Controls.Add(this.serialKeyLabel);
            this.Controls.Add(this.serialKeyValueLabel);
            this.Controls.Add(this.entryCountLabel);
            this.Controls.Add(this.entryCountValueLabel);
            this.Controls.Add(this.licenseCountLabel);
            this.Controls.Add(this.licenseCountValueLabel);
            this.Controls.Add(this.codeLabel);
            this.Controls.Add(this.codeTextBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LicenseForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Licence code";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label serialKeyLabel;
        private System.Windows.Forms.Label serialKeyValueLabel;
        private System.Windows.Forms.Label entryCountLabel;
        private System.Windows.Forms.Label entryCountValueLabel;
        private System.Windows.Forms.Label licenseCountLabel;
        private System.Windows.Forms.Label licenseCountValueLabel;
        private System.Windows.Forms.Label codeLabel;
        private System.Windows.Forms.TextBox codeTextBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
