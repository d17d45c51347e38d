namespace eBridgeActivation
{
    partial class frmMain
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblMsg = new System.Windows.Forms.Label();
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.tsbActivateOnline = new System.Windows.Forms.ToolStripButton();
            this.tsbActivateOfflineExport = new System.Windows.Forms.ToolStripButton();
            this.tsbActivateOfflineImport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbDeactivateOnline = new System.Windows.Forms.ToolStripButton();
            this.tsbDeactivateOfflineExport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbLogfile = new System.Windows.Forms.ToolStripButton();
            this.tsbConfiguration = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbHelp = new System.Windows.Forms.ToolStripButton();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.lvProducts = new System.Windows.Forms.ListView();
            this.chProduct = new System.Windows.Forms.ColumnHeader();
            this.chStatus = new System.Windows.Forms.ColumnHeader();
            this.chRemaining = new System.Windows.Forms.ColumnHeader();
            this.lblLicenseMessage = new System.Windows.Forms.Label();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.tcMain = new System.Windows.Forms.TabControl();
            this.tpSiteDetails = new System.Windows.Forms.TabPage();
            this.numNoOfMfps = new System.Windows.Forms.NumericUpDown();
            this.numNoOfComputers = new System.Windows.Forms.NumericUpDown();
            this.txtInstallationId = new System.Windows.Forms.TextBox();
            this.txtSdRegion = new System.Windows.Forms.TextBox();
            this.txtRkSerialNumber = new System.Windows.Forms.TextBox();
            this.txtSdAdditionalData = new System.Windows.Forms.TextBox();
            this.txtSdConfirmEmail = new System.Windows.Forms.TextBox();
            this.txtSdEmail = new System.Windows.Forms.TextBox();
            this.txtSdPhone = new System.Windows.Forms.TextBox();
            this.txtSdPostcode = new System.Windows.Forms.TextBox();
            this.txtSdState = new System.Windows.Forms.TextBox();
            this.txtSdCity = new System.Windows.Forms.TextBox();
            this.txtSdAddress1 = new System.Windows.Forms.TextBox();
            this.txtSdContact = new System.Windows.Forms.TextBox();
            this.txtSdCompany = new System.Windows.Forms.TextBox();
            this.lblInstallationId = new System.Windows.Forms.Label();
            this.lblAdditionalData = new System.Windows.Forms.Label();
            this.lblMandatoryMsg = new System.Windows.Forms.Label();
            this.lblRegion = new System.Windows.Forms.Label();
            this.lblRkSerialNumber = new System.Windows.Forms.Label();
            this.lblNoOfMfps = new System.Windows.Forms.Label();
            this.lblSdAdditionalData = new System.Windows.Forms.Label();
            this.lblSdNoOfComputers = new System.Windows.Forms.Label();
            this.lblSdConfirmEmail = new System.Windows.Forms.Label();
            this.lblSdEmail = new System.Windows.Forms.Label();
            this.lblSdPhone = new System.Windows.Forms.Label();
            this.lblSdPostcode = new System.Windows.Forms.Label();
            this.lblSdState = new System.Windows.Forms.Label();
            this.lblSdCity = new System.Windows.Forms.Label();
            this.lblSdAddress1 = new System.Windows.Forms.Label();
            this.lblSdContact = new System.Windows.Forms.Label();
            this.lblSdCompany = new System.Windows.Forms.Label();
            this.pnlTop.SuspendLayout();
            this.tsMain.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.tcMain.SuspendLayout();
            this.tpSiteDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numNoOfMfps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numNoOfComputers)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.Gainsboro;
            this.pnlTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlTop.Controls.Add(this.lblMsg);
            this.pnlTop.Controls.Add(this.tsMain);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Margin = new System.Windows.Forms.Padding(2);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(975, 42);
            this.pnlTop.TabIndex = 0;
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsg.ForeColor = System.Drawing.Color.Red;
            this.lblMsg.Location = new System.Drawing.Point(270, 14);
            this.lblMsg.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(0, 13);
            this.lblMsg.TabIndex = 1;
            // 
            // tsMain
            // 
            this.tsMain.AllowMerge = false;
            this.tsMain.BackColor = System.Drawing.Color.Gainsboro;
            this.tsMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tsMain.Dock = System.Windows.Forms.DockStyle.Left;
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbActivateOnline,
            this.tsbActivateOfflineExport,
            this.tsbActivateOfflineImport,
            this.toolStripSeparator1,
            this.tsbDeactivateOnline,
            this.tsbDeactivateOfflineExport,
            this.toolStripSeparator2,
            this.tsbLogfile,
            this.tsbConfiguration,
            this.toolStripSeparator3,
            this.tsbHelp});
            this.tsMain.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.tsMain.Location = new System.Drawing.Point(0, 0);
            this.tsMain.Name = "tsMain";
            this.tsMain.Size = new System.Drawing.Size(257, 40);
            this.tsMain.TabIndex = 0;
            // 
            // tsbActivateOnline
            // 
            this.tsbActivateOnline.BackColor = System.Drawing.Color.Gainsboro;
            this.tsbActivateOnline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbActivateOnline.Image = ((System.Drawing.Image)(resources.GetObject("tsbActivateOnline.Image")));
            this.tsbActivateOnline.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbActivateOnline.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbActivateOnline.Name = "tsbActivateOnline";
            this.tsbActivateOnline.Size = new System.Drawing.Size(28, 37);
            this.tsbActivateOnline.ToolTipText = "Activate Online";
            this.tsbActivateOnline.Click += new System.EventHandler(this.tsbActivateOnline_Click);
            // 
            // tsbActivateOfflineExport
            // 
            this.tsbActivateOfflineExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbActivateOfflineExport.Image = ((System.Drawing.Image)(resources.GetObject("tsbActivateOfflineExport.Image")));
            this.tsbActivateOfflineExport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbActivateOfflineExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbActivateOfflineExport.Name = "tsbActivateOfflineExport";
            this.tsbActivateOfflineExport.Size = new System.Drawing.Size(28, 37);
            this.tsbActivateOfflineExport.ToolTipText = "Create Offline Activation Request File";
            this.tsbActivateOfflineExport.Click += new System.EventHandler(this.tsbActivateOfflineExport_Click);
            // 
            // tsbActivateOfflineImport
            // 
            this.tsbActivateOfflineImport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbActivateOfflineImport.Image = ((System.Drawing.Image)(resources.GetObject("tsbActivateOfflineImport.Image")));
            this.tsbActivateOfflineImport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbActivateOfflineImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbActivateOfflineImport.Name = "tsbActivateOfflineImport";
            this.tsbActivateOfflineImport.Size = new System.Drawing.Size(28, 37);
            this.tsbActivateOfflineImport.Text = "Import Offline Activation Response File";
            this.tsbActivateOfflineImport.Click += new System.EventHandler(this.tsbActivateOfflineImport_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 40);
            // 
            // tsbDeactivateOnline
            // 
            this.tsbDeactivateOnline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDeactivateOnline.Image = ((System.Drawing.Image)(resources.GetObject("tsbDeactivateOnline.Image")));
            this.tsbDeactivateOnline.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbDeactivateOnline.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDeactivateOnline.Name = "tsbDeactivateOnline";
            this.tsbDeactivateOnline.Size = new System.Drawing.Size(28, 37);
            this.tsbDeactivateOnline.ToolTipText = "Deactivate Online";
            this.tsbDeactivateOnline.Click += new System.EventHandler(this.tsbDeactivateOnline_Click);
            // 
            // tsbDeactivateOfflineExport
            // 
            this.tsbDeactivateOfflineExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDeactivateOfflineExport.Image = ((System.Drawing.Image)(resources.GetObject("tsbDeactivateOfflineExport.Image")));
            this.tsbDeactivateOfflineExport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbDeactivateOfflineExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDeactivateOfflineExport.Name = "tsbDeactivateOfflineExport";
            this.tsbDeactivateOfflineExport.Size = new System.Drawing.Size(29, 37);
            this.tsbDeactivateOfflineExport.ToolTipText = "Create Offline Deactivation Request File";
            this.tsbDeactivateOfflineExport.Click += new System.EventHandler(this.tsbDeactivateOfflineExport_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 40);
            // 
            // tsbLogfile
            // 
            this.tsbLogfile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbLogfile.Image = ((System.Drawing.Image)(resources.GetObject("tsbLogfile.Image")));
            this.tsbLogfile.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbLogfile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbLogfile.Name = "tsbLogfile";
            this.tsbLogfile.Size = new System.Drawing.Size(28, 37);
            this.tsbLogfile.ToolTipText = "Open Log File";
            this.tsbLogfile.Click += new System.EventHandler(this.tsbLogfile_Click);
            // 
            // tsbConfiguration
            // 
            this.tsbConfiguration.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbConfiguration.Image = ((System.Drawing.Image)(resources.GetObject("tsbConfiguration.Image")));
            this.tsbConfiguration.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbConfiguration.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbConfiguration.Name = "tsbConfiguration";
            this.tsbConfiguration.Size = new System.Drawing.Size(29, 37);
            this.tsbConfiguration.ToolTipText = "Configure Proxy Settings";
            this.tsbConfiguration.Click += new System.EventHandler(this.tsbConfiguration_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 40);
            // 
            // tsbHelp
            // 
            this.tsbHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbHelp.Image = ((System.Drawing.Image)(resources.GetObject("tsbHelp.Image")));
            this.tsbHelp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbHelp.Name = "tsbHelp";
            this.tsbHelp.Size = new System.Drawing.Size(29, 37);
            this.tsbHelp.ToolTipText = "Help";
            this.tsbHelp.Click += new System.EventHandler(this.tsbHelp_Click);
            // 
            // pnlLeft
            // 
            this.pnlLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlLeft.Controls.Add(this.lvProducts);
            this.pnlLeft.Controls.Add(this.lblLicenseMessage);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 42);
            this.pnlLeft.Margin = new System.Windows.Forms.Padding(2);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(477, 444);
            this.pnlLeft.TabIndex = 1;
            // 
            // lvProducts
            // 
            this.lvProducts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chProduct,
            this.chStatus,
            this.chRemaining});
            this.lvProducts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvProducts.FullRowSelect = true;
            this.lvProducts.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvProducts.HideSelection = false;
            this.lvProducts.Location = new System.Drawing.Point(0, 22);
            this.lvProducts.Margin = new System.Windows.Forms.Padding(2);
            this.lvProducts.MultiSelect = false;
            this.lvProducts.Name = "lvProducts";
            this.lvProducts.Size = new System.Drawing.Size(475, 420);
            this.lvProducts.TabIndex = 1;
            this.lvProducts.UseCompatibleStateImageBehavior = false;
            this.lvProducts.View = System.Windows.Forms.View.Details;
            this.lvProducts.SelectedIndexChanged += new System.EventHandler(this.lvProducts_SelectedIndexChanged);
            // 
            // chProduct
            // 
            this.chProduct.Text = "Product";
            this.chProduct.Width = 189;
            // 
            // chStatus
            // 
            this.chStatus.Text = "License State";
            this.chStatus.Width = 128;
            // 
            // chRemaining
            // 
            this.chRemaining.Text = "Status";
            this.chRemaining.Width = 153;
            // 
            // lblLicenseMessage
            // 
            this.lblLicenseMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLicenseMessage.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblLicenseMessage.Location = new System.Drawing.Point(0, 0);
            this.lblLicenseMessage.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblLicenseMessage.Name = "lblLicenseMessage";
            this.lblLicenseMessage.Size = new System.Drawing.Size(475, 22);
            this.lblLicenseMessage.TabIndex = 0;
            this.lblLicenseMessage.Text = "Select the product to Activate or Deactivate";
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(477, 42);
            this.splitter1.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 444);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // 
            // pnlRight
            // 
            this.pnlRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlRight.Controls.Add(this.tcMain);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRight.Location = new System.Drawing.Point(480, 42);
            this.pnlRight.Margin = new System.Windows.Forms.Padding(2);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(495, 444);
            this.pnlRight.TabIndex = 3;
            // 
            // tcMain
            // 
            this.tcMain.Controls.Add(this.tpSiteDetails);
            this.tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcMain.Location = new System.Drawing.Point(0, 0);
            this.tcMain.Margin = new System.Windows.Forms.Padding(2);
            this.tcMain.Name = "tcMain";
            this.tcMain.SelectedIndex = 0;
            this.tcMain.Size = new System.Drawing.Size(493, 442);
            this.tcMain.TabIndex = 0;
            // 
            // tpSiteDetails
            // 
            this.tpSiteDetails.AutoScroll = true;
            this.tpSiteDetails.BackColor = System.Drawing.Color.Gainsboro;
            this.tpSiteDetails.Controls.Add(this.numNoOfMfps);
            this.tpSiteDetails.Controls.Add(this.numNoOfComputers);
            this.tpSiteDetails.Controls.Add(this.txtInstallationId);
            this.tpSiteDetails.Controls.Add(this.txtSdRegion);
            this.tpSiteDetails.Controls.Add(this.txtRkSerialNumber);
            this.tpSiteDetails.Controls.Add(this.txtSdAdditionalData);
            this.tpSiteDetails.Controls.Add(this.txtSdConfirmEmail);
            this.tpSiteDetails.Controls.Add(this.txtSdEmail);
            this.tpSiteDetails.Controls.Add(this.txtSdPhone);
            this.tpSiteDetails.Controls.Add(this.txtSdPostcode);
            this.tpSiteDetails.Controls.Add(this.txtSdState);
            this.tpSiteDetails.Controls.Add(this.txtSdCity);
            this.tpSiteDetails.Controls.Add(this.txtSdAddress1);
            this.tpSiteDetails.Controls.Add(this.txtSdContact);
            this.tpSiteDetails.Controls.Add(this.txtSdCompany);
            this.tpSiteDetails.Controls.Add(this.lblInstallationId);
            this.tpSiteDetails.Controls.Add(this.lblAdditionalData);
            this.tpSiteDetails.Controls.Add(this.lblMandatoryMsg);
            this.tpSiteDetails.Controls.Add(this.lblRegion);
            this.tpSiteDetails.Controls.Add(this.lblRkSerialNumber);
            this.tpSiteDetails.Controls.Add(this.lblNoOfMfps);
            this.tpSiteDetails.Controls.Add(this.lblSdAdditionalData);
            this.tpSiteDetails.Controls.Add(this.lblSdNoOfComputers);
            this.tpSiteDetails.Controls.Add(this.lblSdConfirmEmail);
            this.tpSiteDetails.Controls.Add(this.lblSdEmail);
            this.tpSiteDetails.Controls.Add(this.lblSdPhone);
            this.tpSiteDetails.Controls.Add(this.lblSdPostcode);
            this.tpSiteDetails.Controls.Add(this.lblSdState);
            this.tpSiteDetails.Controls.Add(this.lblSdCity);
            this.tpSiteDetails.Controls.Add(this.lblSdAddress1);
            this.tpSiteDetails.Controls.Add(this.lblSdContact);
            this.tpSiteDetails.Controls.Add(this.lblSdCompany);
            this.tpSiteDetails.Location = new System.Drawing.Point(4, 22);
            this.tpSiteDetails.Margin = new System.Windows.Forms.Padding(2);
            this.tpSiteDetails.Name = "tpSiteDetails";
            this.tpSiteDetails.Padding = new System.Windows.Forms.Padding(2);
            this.tpSiteDetails.Size = new System.Drawing.Size(485, 416);
            this.tpSiteDetails.TabIndex = 1;
            this.tpSiteDetails.Text = "Site Details";
            // 
            // numNoOfMfps
            // 
            this.numNoOfMfps.Location = new System.Drawing.Point(221, 260);
            this.numNoOfMfps.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numNoOfMfps.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numNoOfMfps.Name = "numNoOfMfps";
            this.numNoOfMfps.Size = new System.Drawing.Size(244, 20);
            this.numNoOfMfps.TabIndex = 11;
            this.numNoOfMfps.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numNoOfComputers
            // 
            this.numNoOfComputers.Location = new System.Drawing.Point(221, 282);
            this.numNoOfComputers.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numNoOfComputers.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numNoOfComputers.Name = "numNoOfComputers";
            this.numNoOfComputers.Size = new System.Drawing.Size(244, 20);
            this.numNoOfComputers.TabIndex = 12;
            this.numNoOfComputers.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // txtInstallationId
            // 
            this.txtInstallationId.Enabled = false;
            this.txtInstallationId.Location = new System.Drawing.Point(221, 374);
            this.txtInstallationId.Margin = new System.Windows.Forms.Padding(2);
            this.txtInstallationId.Name = "txtInstallationId";
            this.txtInstallationId.ReadOnly = true;
            this.txtInstallationId.Size = new System.Drawing.Size(244, 20);
            this.txtInstallationId.TabIndex = 14;
            // 
            // txtSdRegion
            // 
            this.txtSdRegion.Location = new System.Drawing.Point(221, 172);
            this.txtSdRegion.Margin = new System.Windows.Forms.Padding(2);
            this.txtSdRegion.Name = "txtSdRegion";
            this.txtSdRegion.Size = new System.Drawing.Size(244, 20);
            this.txtSdRegion.TabIndex = 7;
            // 
            // txtRkSerialNumber
            // 
            this.txtRkSerialNumber.Location = new System.Drawing.Point(221, 18);
            this.txtRkSerialNumber.Margin = new System.Windows.Forms.Padding(2);
            this.txtRkSerialNumber.Name = "txtRkSerialNumber";
            this.txtRkSerialNumber.Size = new System.Drawing.Size(244, 20);
            this.txtRkSerialNumber.TabIndex = 0;
            this.txtRkSerialNumber.TextChanged += new System.EventHandler(this.txtRkSerialNumber_TextChanged);
            // 
            // txtSdAdditionalData
            // 
            this.txtSdAdditionalData.Location = new System.Drawing.Point(221, 304);
            this.txtSdAdditionalData.Margin = new System.Windows.Forms.Padding(2);
            this.txtSdAdditionalData.Name = "txtSdAdditionalData";
            this.txtSdAdditionalData.Size = new System.Drawing.Size(244, 20);
            this.txtSdAdditionalData.TabIndex = 13;
            // 
            // txtSdConfirmEmail
            // 
            this.txtSdConfirmEmail.Location = new System.Drawing.Point(221, 238);
            this.txtSdConfirmEmail.Margin = new System.Windows.Forms.Padding(2);
            this.txtSdConfirmEmail.Name = "txtSdConfirmEmail";
            this.txtSdConfirmEmail.Size = new System.Drawing.Size(244, 20);
            this.txtSdConfirmEmail.TabIndex = 10;
            // 
            // txtSdEmail
            // 
            this.txtSdEmail.Location = new System.Drawing.Point(221, 216);
            this.txtSdEmail.Margin = new System.Windows.Forms.Padding(2);
            this.txtSdEmail.Name = "txtSdEmail";
            this.txtSdEmail.Size = new System.Drawing.Size(244, 20);
            this.txtSdEmail.TabIndex = 9;
            // 
            // txtSdPhone
            // 
            this.txtSdPhone.Location = new System.Drawing.Point(221, 194);
            this.txtSdPhone.Margin = new System.Windows.Forms.Padding(2);
            this.txtSdPhone.Name = "txtSdPhone";
            this.txtSdPhone.Size = new System.Drawing.Size(244, 20);
            this.txtSdPhone.TabIndex = 8;
            this.txtSdPhone.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSdPhone_KeyDown);
            this.txtSdPhone.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSdPhone_KeyPress);
            // 
            // txtSdPostcode
            // 
            this.txtSdPostcode.Location = new System.Drawing.Point(221, 150);
            this.txtSdPostcode.Margin = new System.Windows.Forms.Padding(2);
            this.txtSdPostcode.Name = "txtSdPostcode";
            this.txtSdPostcode.Size = new System.Drawing.Size(244, 20);
            this.txtSdPostcode.TabIndex = 6;
            // 
            // txtSdState
            // 
            this.txtSdState.Location = new System.Drawing.Point(221, 128);
            this.txtSdState.Margin = new System.Windows.Forms.Padding(2);
            this.txtSdState.Name = "txtSdState";
            this.txtSdState.Size = new System.Drawing.Size(244, 20);
            this.txtSdState.TabIndex = 5;
            // 
            // txtSdCity
            // 
            this.txtSdCity.Location = new System.Drawing.Point(221, 106);
            this.txtSdCity.Margin = new System.Windows.Forms.Padding(2);
            this.txtSdCity.Name = "txtSdCity";
            this.txtSdCity.Size = new System.Drawing.Size(244, 20);
            this.txtSdCity.TabIndex = 4;
            // 
            // txtSdAddress1
            // 
            this.txtSdAddress1.Location = new System.Drawing.Point(221, 84);
            this.txtSdAddress1.Margin = new System.Windows.Forms.Padding(2);
            this.txtSdAddress1.Name = "txtSdAddress1";
            this.txtSdAddress1.Size = new System.Drawing.Size(244, 20);
            this.txtSdAddress1.TabIndex = 3;
            // 
            // txtSdContact
            // 
            this.txtSdContact.Location = new System.Drawing.Point(221, 62);
            this.txtSdContact.Margin = new System.Windows.Forms.Padding(2);
            this.txtSdContact.Name = "txtSdContact";
            this.txtSdContact.Size = new System.Drawing.Size(244, 20);
            this.txtSdContact.TabIndex = 2;
            // 
            // txtSdCompany
            // 
            this.txtSdCompany.Location = new System.Drawing.Point(221, 40);
            this.txtSdCompany.Margin = new System.Windows.Forms.Padding(2);
            this.txtSdCompany.Name = "txtSdCompany";
            this.txtSdCompany.Size = new System.Drawing.Size(244, 20);
            this.txtSdCompany.TabIndex = 1;
            // 
            // lblInstallationId
            // 
            this.lblInstallationId.AutoSize = true;
            this.lblInstallationId.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblInstallationId.Location = new System.Drawing.Point(5, 377);
            this.lblInstallationId.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblInstallationId.Name = "lblInstallationId";
            this.lblInstallationId.Size = new System.Drawing.Size(74, 13);
            this.lblInstallationId.TabIndex = 31;
            this.lblInstallationId.Text = "Installation ID:";
            this.lblInstallationId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAdditionalData
            // 
            this.lblAdditionalData.AutoSize = true;
            this.lblAdditionalData.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblAdditionalData.Location = new System.Drawing.Point(221, 330);
            this.lblAdditionalData.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblAdditionalData.Name = "lblAdditionalData";
            this.lblAdditionalData.Size = new System.Drawing.Size(0, 13);
            this.lblAdditionalData.TabIndex = 29;
            this.lblAdditionalData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMandatoryMsg
            // 
            this.lblMandatoryMsg.AutoSize = true;
            this.lblMandatoryMsg.ForeColor = System.Drawing.Color.Red;
            this.lblMandatoryMsg.Location = new System.Drawing.Point(5, 349);
            this.lblMandatoryMsg.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMandatoryMsg.Name = "lblMandatoryMsg";
            this.lblMandatoryMsg.Size = new System.Drawing.Size(94, 13);
            this.lblMandatoryMsg.TabIndex = 28;
            this.lblMandatoryMsg.Text = "* Mandatory Fields";
            this.lblMandatoryMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRegion
            // 
            this.lblRegion.AutoSize = true;
            this.lblRegion.Location = new System.Drawing.Point(5, 175);
            this.lblRegion.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblRegion.Name = "lblRegion";
            this.lblRegion.Size = new System.Drawing.Size(44, 13);
            this.lblRegion.TabIndex = 21;
            this.lblRegion.Text = "Region:";
            this.lblRegion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRkSerialNumber
            // 
            this.lblRkSerialNumber.AutoSize = true;
            this.lblRkSerialNumber.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblRkSerialNumber.Location = new System.Drawing.Point(5, 21);
            this.lblRkSerialNumber.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblRkSerialNumber.Name = "lblRkSerialNumber";
            this.lblRkSerialNumber.Size = new System.Drawing.Size(144, 13);
            this.lblRkSerialNumber.TabIndex = 14;
            this.lblRkSerialNumber.Text = "* License Certificate Number:";
            this.lblRkSerialNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNoOfMfps
            // 
            this.lblNoOfMfps.AutoSize = true;
            this.lblNoOfMfps.Location = new System.Drawing.Point(5, 263);
            this.lblNoOfMfps.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblNoOfMfps.Name = "lblNoOfMfps";
            this.lblNoOfMfps.Size = new System.Drawing.Size(71, 13);
            this.lblNoOfMfps.TabIndex = 25;
            this.lblNoOfMfps.Text = "* No of Mfp's:";
            this.lblNoOfMfps.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSdAdditionalData
            // 
            this.lblSdAdditionalData.AutoSize = true;
            this.lblSdAdditionalData.Location = new System.Drawing.Point(5, 307);
            this.lblSdAdditionalData.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSdAdditionalData.Name = "lblSdAdditionalData";
            this.lblSdAdditionalData.Size = new System.Drawing.Size(121, 13);
            this.lblSdAdditionalData.TabIndex = 27;
            this.lblSdAdditionalData.Text = "* License Specific Data:";
            this.lblSdAdditionalData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSdNoOfComputers
            // 
            this.lblSdNoOfComputers.AutoSize = true;
            this.lblSdNoOfComputers.Location = new System.Drawing.Point(5, 285);
            this.lblSdNoOfComputers.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSdNoOfComputers.Name = "lblSdNoOfComputers";
            this.lblSdNoOfComputers.Size = new System.Drawing.Size(96, 13);
            this.lblSdNoOfComputers.TabIndex = 26;
            this.lblSdNoOfComputers.Text = "* No of Computers:";
            this.lblSdNoOfComputers.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSdConfirmEmail
            // 
            this.lblSdConfirmEmail.AutoSize = true;
            this.lblSdConfirmEmail.Location = new System.Drawing.Point(5, 241);
            this.lblSdConfirmEmail.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSdConfirmEmail.Name = "lblSdConfirmEmail";
            this.lblSdConfirmEmail.Size = new System.Drawing.Size(80, 13);
            this.lblSdConfirmEmail.TabIndex = 24;
            this.lblSdConfirmEmail.Text = "* Confirm Email:";
            this.lblSdConfirmEmail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSdEmail
            // 
            this.lblSdEmail.AutoSize = true;
            this.lblSdEmail.Location = new System.Drawing.Point(5, 219);
            this.lblSdEmail.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSdEmail.Name = "lblSdEmail";
            this.lblSdEmail.Size = new System.Drawing.Size(42, 13);
            this.lblSdEmail.TabIndex = 23;
            this.lblSdEmail.Text = "* Email:";
            this.lblSdEmail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSdPhone
            // 
            this.lblSdPhone.AutoSize = true;
            this.lblSdPhone.Location = new System.Drawing.Point(5, 197);
            this.lblSdPhone.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSdPhone.Name = "lblSdPhone";
            this.lblSdPhone.Size = new System.Drawing.Size(48, 13);
            this.lblSdPhone.TabIndex = 22;
            this.lblSdPhone.Text = "* Phone:";
            this.lblSdPhone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSdPostcode
            // 
            this.lblSdPostcode.AutoSize = true;
            this.lblSdPostcode.Location = new System.Drawing.Point(5, 153);
            this.lblSdPostcode.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSdPostcode.Name = "lblSdPostcode";
            this.lblSdPostcode.Size = new System.Drawing.Size(55, 13);
            this.lblSdPostcode.TabIndex = 20;
            this.lblSdPostcode.Text = "Postcode:";
            this.lblSdPostcode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSdState
            // 
            this.lblSdState.AutoSize = true;
            this.lblSdState.Location = new System.Drawing.Point(5, 131);
            this.lblSdState.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSdState.Name = "lblSdState";
            this.lblSdState.Size = new System.Drawing.Size(35, 13);
            this.lblSdState.TabIndex = 19;
            this.lblSdState.Text = "State:";
            this.lblSdState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSdCity
            // 
            this.lblSdCity.AutoSize = true;
            this.lblSdCity.Location = new System.Drawing.Point(5, 109);
            this.lblSdCity.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSdCity.Name = "lblSdCity";
            this.lblSdCity.Size = new System.Drawing.Size(27, 13);
            this.lblSdCity.TabIndex = 18;
            this.lblSdCity.Text = "City:";
            this.lblSdCity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSdAddress1
            // 
            this.lblSdAddress1.AutoSize = true;
            this.lblSdAddress1.Location = new System.Drawing.Point(5, 87);
            this.lblSdAddress1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSdAddress1.Name = "lblSdAddress1";
            this.lblSdAddress1.Size = new System.Drawing.Size(38, 13);
            this.lblSdAddress1.TabIndex = 17;
            this.lblSdAddress1.Text = "Street:";
            this.lblSdAddress1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSdContact
            // 
            this.lblSdContact.AutoSize = true;
            this.lblSdContact.Location = new System.Drawing.Point(5, 65);
            this.lblSdContact.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSdContact.Name = "lblSdContact";
            this.lblSdContact.Size = new System.Drawing.Size(47, 13);
            this.lblSdContact.TabIndex = 16;
            this.lblSdContact.Text = "Contact:";
            this.lblSdContact.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSdCompany
            // 
            this.lblSdCompany.AutoSize = true;
            this.lblSdCompany.Location = new System.Drawing.Point(5, 43);
            this.lblSdCompany.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSdCompany.Name = "lblSdCompany";
            this.lblSdCompany.Size = new System.Drawing.Size(61, 13);
            this.lblSdCompany.TabIndex = 15;
            this.lblSdCompany.Text = "* Company:";
            this.lblSdCompany.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(975, 486);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "frmMain";
            this.Text = "e-BRIDGE License Activation";
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.pnlLeft.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.tcMain.ResumeLayout(false);
            this.tpSiteDetails.ResumeLayout(false);
            this.tpSiteDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numNoOfMfps)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numNoOfComputers)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel pnlRight;
        private System.Windows.Forms.ToolStrip tsMain;
        private System.Windows.Forms.ToolStripButton tsbActivateOnline;
        private System.Windows.Forms.ToolStripButton tsbActivateOfflineExport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbDeactivateOnline;
        private System.Windows.Forms.ToolStripButton tsbDeactivateOfflineExport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbHelp;
        private System.Windows.Forms.Label lblLicenseMessage;
        private System.Windows.Forms.ListView lvProducts;
        private System.Windows.Forms.ColumnHeader chProduct;
        private System.Windows.Forms.ColumnHeader chStatus;
        private System.Windows.Forms.ColumnHeader chRemaining;
        private System.Windows.Forms.ToolStripButton tsbActivateOfflineImport;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.ToolStripButton tsbConfiguration;
        private System.Windows.Forms.TabControl tcMain;
        private System.Windows.Forms.TabPage tpSiteDetails;
        private System.Windows.Forms.TextBox txtInstallationId;
        private System.Windows.Forms.TextBox txtSdRegion;
        private System.Windows.Forms.TextBox txtRkSerialNumber;
        private System.Windows.Forms.TextBox txtSdAdditionalData;
        private System.Windows.Forms.TextBox txtSdConfirmEmail;
        private System.Windows.Forms.TextBox txtSdEmail;
        private System.Windows.Forms.TextBox txtSdPhone;
        private System.Windows.Forms.TextBox txtSdPostcode;
        private System.Windows.Forms.TextBox txtSdState;
        private System.Windows.Forms.TextBox txtSdCity;
        private System.Windows.Forms.TextBox txtSdAddress1;
        private System.Windows.Forms.TextBox txtSdContact;
        private System.Windows.Forms.TextBox txtSdCompany;
        private System.Windows.Forms.Label lblInstallationId;
        private System.Windows.Forms.Label lblAdditionalData;
        private System.Windows.Forms.Label lblMandatoryMsg;
        private System.Windows.Forms.Label lblRegion;
        private System.Windows.Forms.Label lblRkSerialNumber;
        private System.Windows.Forms.Label lblNoOfMfps;
        private System.Windows.Forms.Label lblSdAdditionalData;
        private System.Windows.Forms.Label lblSdNoOfComputers;
        private System.Windows.Forms.Label lblSdConfirmEmail;
        private System.Windows.Forms.Label lblSdEmail;
        private System.Windows.Forms.Label lblSdPhone;
        private System.Windows.Forms.Label lblSdPostcode;
        private System.Windows.Forms.Label lblSdState;
        private System.Windows.Forms.Label lblSdCity;
        private System.Windows.Forms.Label lblSdAddress1;
        private System.Windows.Forms.Label lblSdContact;
        private System.Windows.Forms.Label lblSdCompany;
        private System.Windows.Forms.NumericUpDown numNoOfComputers;
        private System.Windows.Forms.NumericUpDown numNoOfMfps;
        private System.Windows.Forms.ToolStripButton tsbLogfile;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    }
}
