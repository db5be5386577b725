using System.Drawing;
using System.Windows.Forms;

namespace SystemDiagnosticTool
{
    partial class SettingsForm
    {
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private TextBox targetIpBox;
        private Button saveBtn;
        private Label label2;
        private TextBox logFolderBox;
        private CheckBox loggingCheckbox;
        private CheckBox offlineCheckbox;
        private TextBox offlineDriveBox;
        private Label label3;
        private CheckBox disableFastStartupCheck;
        private Label label4;
        private Label label5;
        private ComboBox eventLogTimeCombo;
        private Label label6;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
            label1 = new System.Windows.Forms.Label();
            targetIpBox = new System.Windows.Forms.TextBox();
            saveBtn = new System.Windows.Forms.Button();
            label2 = new System.Windows.Forms.Label();
            logFolderBox = new System.Windows.Forms.TextBox();
            loggingCheckbox = new System.Windows.Forms.CheckBox();
            offlineCheckbox = new System.Windows.Forms.CheckBox();
            offlineDriveBox = new System.Windows.Forms.TextBox();
            label3 = new System.Windows.Forms.Label();
            disableFastStartupCheck = new System.Windows.Forms.CheckBox();
            label4 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            eventLogTimeCombo = new System.Windows.Forms.ComboBox();
            label6 = new System.Windows.Forms.Label();
            SuspendLayout();
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(14, 13);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(151, 20);
            label1.TabIndex = 0;
            label1.Text = "Default Ping Address:";
            targetIpBox.Location = new System.Drawing.Point(171, 7);
            targetIpBox.Name = "targetIpBox";
            targetIpBox.Size = new System.Drawing.Size(125, 27);
            targetIpBox.TabIndex = 1;
            targetIpBox.Text = "8.8.8.8";
            saveBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            saveBtn.Location = new System.Drawing.Point(12, 289);
            saveBtn.Name = "saveBtn";
            saveBtn.Size = new System.Drawing.Size(241, 29);
            saveBtn.TabIndex = 2;
            saveBtn.Text = "Save and Close";
            saveBtn.UseVisualStyleBackColor = true;
            saveBtn.Click += saveBtn_Click;
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(14, 44);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(115, 20);
            label2.TabIndex = 3;
            label2.Text = "Log Folder Path:";
            logFolderBox.Location = new System.Drawing.Point(135, 37);
            logFolderBox.Name = "logFolderBox";
            logFolderBox.Size = new System.Drawing.Size(125, 27);
            logFolderBox.TabIndex = 4;
            loggingCheckbox.AutoSize = true;
            loggingCheckbox.Location = new System.Drawing.Point(14, 70);
            loggingCheckbox.Name = "loggingCheckbox";
            loggingCheckbox.Size = new System.Drawing.Size(160, 24);
            loggingCheckbox.TabIndex = 5;
            loggingCheckbox.Text = "Save Scans to Drive";
            loggingCheckbox.UseVisualStyleBackColor = true;
            offlineCheckbox.AutoSize = true;
            offlineCheckbox.Location = new System.Drawing.Point(12, 100);
            offlineCheckbox.Name = "offlineCheckbox";
            offlineCheckbox.Size = new System.Drawing.Size(324, 24);
            offlineCheckbox.TabIndex = 6;
            offlineCheckbox.Text = "Enable Offline Mode (Repairing Another PC)";
            offlineCheckbox.UseVisualStyleBackColor = true;
            offlineDriveBox.Location = new System.Drawing.Point(112, 124);
            offlineDriveBox.Name = "offlineDriveBox";
            offlineDriveBox.Size = new System.Drawing.Size(51, 27);
            offlineDriveBox.TabIndex = 7;
            offlineDriveBox.Text = "D:\\";
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(14, 127);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(92, 20);
            label3.TabIndex = 8;
            label3.Text = "Target Drive:";
            disableFastStartupCheck.AutoSize = true;
            disableFastStartupCheck.Location = new System.Drawing.Point(12, 157);
            disableFastStartupCheck.Name = "disableFastStartupCheck";
            disableFastStartupCheck.Size = new System.Drawing.Size(162, 24);
            disableFastStartupCheck.TabIndex = 17;
            disableFastStartupCheck.Text = "Disable Fast Startup";
            disableFastStartupCheck.UseVisualStyleBackColor = true;
            disableFastStartupCheck.CheckedChanged += disableFastStartupCheck_CheckedChanged;
            label4.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(12, 321);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(280, 20);
            label4.TabIndex = 18;
            label4.Text = "© 2026 Sample Software. All Rights Reserved.";
            label5.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(377, 321);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(94, 20);
            label5.TabIndex = 19;
            label5.Text = "Version: 1.0.0";
            eventLogTimeCombo.FormattingEnabled = true;
            eventLogTimeCombo.Items.AddRange(new object[] { "1", "24", "72", "168", "720" });
            eventLogTimeCombo.Location = new System.Drawing.Point(259, 181);
            eventLogTimeCombo.Name = "eventLogTimeCombo";
            eventLogTimeCombo.Size = new System.Drawing.Size(151, 28);
            eventLogTimeCombo.TabIndex = 20;
            eventLogTimeCombo.SelectedIndexChanged += eventLogTimeCombo_SelectedIndexChanged;
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(12, 184);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(241, 20);
            label6.TabIndex = 21;
            label6.Text = "Event Log Scan Timeframe (Hours):";
            AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(483, 350);
            Controls.Add(label6);
            Controls.Add(eventLogTimeCombo);
            Controls.Add(label5);
            Controls.Add(label4);
            Controls.Add(disableFastStartupCheck);
            Controls.Add(label3);
            Controls.Add(offlineDriveBox);
            Controls.Add(offlineCheckbox);
            Controls.Add(loggingCheckbox);
            Controls.Add(logFolderBox);
            Controls.Add(label2);
            Controls.Add(saveBtn);
            Controls.Add(targetIpBox);
            Controls.Add(label1);
            Icon = ((System.Drawing.Icon)resources.GetObject("$this.Icon"));
            Name = "SettingsForm";
            Text = "DevToolkit - SettingsForm";
            Load += SettingsForm_Load;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
