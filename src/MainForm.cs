/*
 * Opens the launcher window: the constructor builds two buttons and then loads saved settings into
 * AppSettings, and each click opens a new modeless DriverForm or SettingsForm.
 */
using System;
using System.Windows.Forms;

namespace SystemDiagnosticTool
{
    public class MainForm : Form
    {
        private System.ComponentModel.IContainer components;
        private Button driverBtn;
        private Button settingsBtn;

        public MainForm()
        {
            InitializeComponent();
            // Settings are loaded once, after the controls exist and before either child window
            // can be opened.
            AppSettings.Load();
        }

        private void driverBtn_Click(object sender, EventArgs e)
        {
            new DriverForm().Show();
        }

        private void settingsBtn_Click(object sender, EventArgs e)
        {
            new SettingsForm().Show();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            driverBtn = new Button();
            settingsBtn = new Button();
            SuspendLayout();
            // 
            // driverBtn
            // 
            driverBtn.Location = new System.Drawing.Point(12, 12);
            driverBtn.Name = "driverBtn";
            driverBtn.Size = new System.Drawing.Size(241, 29);
            driverBtn.TabIndex = 0;
            driverBtn.Text = "Driver Triage";
            driverBtn.UseVisualStyleBackColor = true;
            driverBtn.Click += driverBtn_Click;
            // 
            // settingsBtn
            // 
            settingsBtn.Location = new System.Drawing.Point(12, 47);
            settingsBtn.Name = "settingsBtn";
            settingsBtn.Size = new System.Drawing.Size(241, 29);
            settingsBtn.TabIndex = 1;
            settingsBtn.Text = "Settings";
            settingsBtn.UseVisualStyleBackColor = true;
            settingsBtn.Click += settingsBtn_Click;
            // 
            // MainForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(265, 88);
            Controls.Add(driverBtn);
            Controls.Add(settingsBtn);
            Name = "MainForm";
            Text = "DevToolkit - MainForm";
            ResumeLayout(false);
        }
    }
}
