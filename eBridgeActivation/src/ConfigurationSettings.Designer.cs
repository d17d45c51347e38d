namespace eBridgeActivation
{
    partial class ConfigurationSettings
    {
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationSettings));
            this.txtProxyName = new System.Windows.Forms.TextBox();
            this.lblProxyName = new System.Windows.Forms.Label();
            this.txtProxyPwd = new System.Windows.Forms.TextBox();
            this.txtProxyUser = new System.Windows.Forms.TextBox();
            this.lblProxyPwd = new System.Windows.Forms.Label();
            this.lblProxyUser = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.lblProxyDetail = new System.Windows.Forms.Label();
            this.lblLanguageSelection = new System.Windows.Forms.Label();
            this.lblProxySettings = new System.Windows.Forms.Label();
            this.lblLanguages = new System.Windows.Forms.Label();
            this.cmbLanguage = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // txtProxyName
            // 
            this.txtProxyName.Location = new System.Drawing.Point(144, 110);
            this.txtProxyName.Margin = new System.Windows.Forms.Padding(2);
            this.txtProxyName.Name = "txtProxyName";
            this.txtProxyName.Size = new System.Drawing.Size(176, 20);
            this.txtProxyName.TabIndex = 7;
            // 
            // lblProxyName
            // 
            this.lblProxyName.AutoSize = true;
            this.lblProxyName.Location = new System.Drawing.Point(33, 115);
            this.lblProxyName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblProxyName.Name = "lblProxyName";
            this.lblProxyName.Size = new System.Drawing.Size(70, 13);
            this.lblProxyName.TabIndex = 6;
            this.lblProxyName.Text = "Proxy Server:";
            this.lblProxyName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtProxyPwd
            // 
            this.txtProxyPwd.Location = new System.Drawing.Point(144, 155);
            this.txtProxyPwd.Margin = new System.Windows.Forms.Padding(2);
            this.txtProxyPwd.Name = "txtProxyPwd";
            this.txtProxyPwd.Size = new System.Drawing.Size(176, 20);
            this.txtProxyPwd.TabIndex = 11;
            this.txtProxyPwd.UseSystemPasswordChar = true;
            this.txtProxyPwd.WordWrap = false;
            // 
            // txtProxyUser
            // 
            this.txtProxyUser.Location = new System.Drawing.Point(144, 133);
            this.txtProxyUser.Margin = new System.Windows.Forms.Padding(2);
            this.txtProxyUser.Name = "txtProxyUser";
            this.txtProxyUser.Size = new System.Drawing.Size(176, 20);
            this.txtProxyUser.TabIndex = 9;
            // 
            // lblProxyPwd
            // 
            this.lblProxyPwd.AutoSize = true;
            this.lblProxyPwd.Location = new System.Drawing.Point(33, 159);
            this.lblProxyPwd.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblProxyPwd.Name = "lblProxyPwd";
            this.lblProxyPwd.Size = new System.Drawing.Size(85, 13);
            this.lblProxyPwd.TabIndex = 10;
            this.lblProxyPwd.Text = "Proxy Password:";
            this.lblProxyPwd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblProxyUser
            // 
            this.lblProxyUser.AutoSize = true;
            this.lblProxyUser.Location = new System.Drawing.Point(33, 137);
            this.lblProxyUser.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblProxyUser.Name = "lblProxyUser";
            this.lblProxyUser.Size = new System.Drawing.Size(61, 13);
            this.lblProxyUser.TabIndex = 8;
            this.lblProxyUser.Text = "Proxy User:";
            this.lblProxyUser.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.okButton.Location = new System.Drawing.Point(153, 197);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 12;
            this.okButton.Text = "&OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(246, 197);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 13;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // lblProxyDetail
            // 
            this.lblProxyDetail.AutoSize = true;
            this.lblProxyDetail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProxyDetail.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblProxyDetail.Location = new System.Drawing.Point(32, 90);
            this.lblProxyDetail.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblProxyDetail.Name = "lblProxyDetail";
            this.lblProxyDetail.Size = new System.Drawing.Size(208, 15);
            this.lblProxyDetail.TabIndex = 5;
            this.lblProxyDetail.Text = "Enter proxy details in the fields below";
            this.lblProxyDetail.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLanguageSelection
            // 
            this.lblLanguageSelection.AutoSize = true;
            this.lblLanguageSelection.Location = new System.Drawing.Point(33, 42);
            this.lblLanguageSelection.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblLanguageSelection.Name = "lblLanguageSelection";
            this.lblLanguageSelection.Size = new System.Drawing.Size(105, 13);
            this.lblLanguageSelection.TabIndex = 2;
            this.lblLanguageSelection.Text = "Language Selection:";
            this.lblLanguageSelection.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblProxySettings
            // 
            this.lblProxySettings.AutoSize = true;
            this.lblProxySettings.Location = new System.Drawing.Point(33, 71);
            this.lblProxySettings.Name = "lblProxySettings";
            this.lblProxySettings.Size = new System.Drawing.Size(74, 13);
            this.lblProxySettings.TabIndex = 4;
            this.lblProxySettings.Text = "Proxy Settings";
            this.lblProxySettings.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLanguages
            // 
            this.lblLanguages.AutoSize = true;
            this.lblLanguages.Location = new System.Drawing.Point(33, 23);
            this.lblLanguages.Name = "lblLanguages";
            this.lblLanguages.Size = new System.Drawing.Size(60, 13);
            this.lblLanguages.TabIndex = 1;
            this.lblLanguages.Text = "Languages";
            this.lblLanguages.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbLanguage
            // 
            this.cmbLanguage.FormattingEnabled = true;
            this.cmbLanguage.Location = new System.Drawing.Point(144, 40);
            this.cmbLanguage.Name = "cmbLanguage";
            this.cmbLanguage.Size = new System.Drawing.Size(176, 21);
            this.cmbLanguage.TabIndex = 3;
            this.cmbLanguage.SelectedIndexChanged += new System.EventHandler(this.cmbLanguage_SelectedIndexChanged);
            // 
            // ConfigurationSettings
            // 
            this.AcceptButton = this.okButton;
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.Dialog;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(354, 241);
            this.ControlBox = false;
            this.Controls.Add(this.cmbLanguage);
            this.Controls.Add(this.lblLanguages);
            this.Controls.Add(this.lblProxySettings);
            this.Controls.Add(this.lblLanguageSelection);
            this.Controls.Add(this.lblProxyDetail);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.txtProxyName);
            this.Controls.Add(this.lblProxyName);
            this.Controls.Add(this.txtProxyPwd);
            this.Controls.Add(this.txtProxyUser);
            this.Controls.Add(this.lblProxyPwd);
            this.Controls.Add(this.lblProxyUser);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigurationSettings";
            this.Text = "Configure Settings";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblLanguages;
        private System.Windows.Forms.Label lblLanguageSelection;
        private System.Windows.Forms.Label lblProxySettings;
        private System.Windows.Forms.Label lblProxyName;
        private System.Windows.Forms.Label lblProxyPwd;
        private System.Windows.Forms.Label lblProxyUser;
        private System.Windows.Forms.Label lblProxyDetail;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        public System.Windows.Forms.TextBox txtProxyName;
        public System.Windows.Forms.TextBox txtProxyPwd;
        public System.Windows.Forms.TextBox txtProxyUser;
        private System.Windows.Forms.ComboBox cmbLanguage;
    }
}
