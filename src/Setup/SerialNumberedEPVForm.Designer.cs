namespace Soldevan.StickWriter.Setup
{
    partial class SerialNumberedEPVForm
    {
        /// <summary>必要なデザイナー変数</summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SerialNumberedEPVForm));
            this.algorithmGroupBox = new System.Windows.Forms.GroupBox();
            this.customRadioButton = new System.Windows.Forms.RadioButton();
            this.decrementRadioButton = new System.Windows.Forms.RadioButton();
            this.incrementRadioButton = new System.Windows.Forms.RadioButton();
            this.EpvButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.addressLabel = new System.Windows.Forms.Label();
            this.sizeLabel = new System.Windows.Forms.Label();
            this.dataLabel = new System.Windows.Forms.Label();
            this.addressTextBox = new System.Windows.Forms.TextBox();
            this.dataTextBox = new System.Windows.Forms.TextBox();
            this.sizeComboBox = new System.Windows.Forms.ComboBox();
            this.algorithmGroupBox.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // algorithmGroupBox
            // 
            this.algorithmGroupBox.Controls.Add(this.customRadioButton);
            this.algorithmGroupBox.Controls.Add(this.decrementRadioButton);
            this.algorithmGroupBox.Controls.Add(this.incrementRadioButton);
            resources.ApplyResources(this.algorithmGroupBox, "algorithmGroupBox");
            this.algorithmGroupBox.Name = "algorithmGroupBox";
            this.algorithmGroupBox.TabStop = false;
            // 
            // customRadioButton
            // 
            resources.ApplyResources(this.customRadioButton, "customRadioButton");
            this.customRadioButton.Name = "customRadioButton";
            this.customRadioButton.UseVisualStyleBackColor = true;
            // 
            // decrementRadioButton
            // 
            resources.ApplyResources(this.decrementRadioButton, "decrementRadioButton");
            this.decrementRadioButton.Name = "decrementRadioButton";
            this.decrementRadioButton.TabStop = true;
            this.decrementRadioButton.UseVisualStyleBackColor = true;
            this.decrementRadioButton.CheckedChanged += new System.EventHandler(this.decrementRadioButton_CheckedChanged);
            // 
            // incrementRadioButton
            // 
            resources.ApplyResources(this.incrementRadioButton, "incrementRadioButton");
            this.incrementRadioButton.Name = "incrementRadioButton";
            this.incrementRadioButton.TabStop = true;
            this.incrementRadioButton.UseVisualStyleBackColor = true;
            this.incrementRadioButton.CheckedChanged += new System.EventHandler(this.incrementRadioButton_CheckedChanged);
            // 
            // EpvButton
            // 
            resources.ApplyResources(this.EpvButton, "EpvButton");
            this.EpvButton.Name = "EpvButton";
            this.EpvButton.UseVisualStyleBackColor = true;
            this.EpvButton.Click += new System.EventHandler(this.epvButtonClick);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButtonClick);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.addressLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.sizeLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.dataLabel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.addressTextBox, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.dataTextBox, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.sizeComboBox, 1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // addressLabel
            // 
            resources.ApplyResources(this.addressLabel, "addressLabel");
            this.addressLabel.Name = "addressLabel";
            // 
            // sizeLabel
            // 
            resources.ApplyResources(this.sizeLabel, "sizeLabel");
            this.sizeLabel.Name = "sizeLabel";
            // 
            // dataLabel
            // 
            resources.ApplyResources(this.dataLabel, "dataLabel");
            this.dataLabel.Name = "dataLabel";
            // 
            // addressTextBox
            // 
            resources.ApplyResources(this.addressTextBox, "addressTextBox");
            this.addressTextBox.Name = "addressTextBox";
            // 
            // dataTextBox
            // 
            resources.ApplyResources(this.dataTextBox, "dataTextBox");
            this.dataTextBox.Name = "dataTextBox";
            // 
            // sizeComboBox
            // 
            resources.ApplyResources(this.sizeComboBox, "sizeComboBox");
            this.sizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sizeComboBox.FormattingEnabled = true;
            this.sizeComboBox.Name = "sizeComboBox";
            // 
            // SerialNumberedEPVForm
            // 
            this.AcceptButton = this.EpvButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ControlBox = false;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.EpvButton);
            this.Controls.Add(this.algorithmGroupBox);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SerialNumberedEPVForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SerialNumberedEPVForm_FormClosing);
            this.algorithmGroupBox.ResumeLayout(false);
            this.algorithmGroupBox.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox algorithmGroupBox;
        private System.Windows.Forms.RadioButton customRadioButton;
        private System.Windows.Forms.RadioButton decrementRadioButton;
        private System.Windows.Forms.RadioButton incrementRadioButton;
        private System.Windows.Forms.Button EpvButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label addressLabel;
        private System.Windows.Forms.Label sizeLabel;
        private System.Windows.Forms.Label dataLabel;
        private System.Windows.Forms.TextBox addressTextBox;
        private System.Windows.Forms.TextBox dataTextBox;
        private System.Windows.Forms.ComboBox sizeComboBox;
    }
}
