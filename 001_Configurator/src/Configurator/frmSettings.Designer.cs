namespace Configurator
{
    partial class frmSettings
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
            this.grpController = new System.Windows.Forms.GroupBox();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblType = new System.Windows.Forms.Label();
            this.cboType = new System.Windows.Forms.ComboBox();
            this.lblMedia = new System.Windows.Forms.Label();
            this.cboMedia = new System.Windows.Forms.ComboBox();
            this.lblIP = new System.Windows.Forms.Label();
            this.txtIP = new System.Windows.Forms.TextBox();
            this.lblEthernetPort = new System.Windows.Forms.Label();
            this.nudEthernetPort = new System.Windows.Forms.NumericUpDown();
            this.lblPort = new System.Windows.Forms.Label();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.lblBaud = new System.Windows.Forms.Label();
            this.cboBaud = new System.Windows.Forms.ComboBox();
            this.lblAddress = new System.Windows.Forms.Label();
            this.nudAddress = new System.Windows.Forms.NumericUpDown();
            this.cmdScan = new System.Windows.Forms.Button();
            this.cboMenuLevel = new System.Windows.Forms.ComboBox();
            this.cmdDefaultMenu = new System.Windows.Forms.Button();
            this.clbMenu = new System.Windows.Forms.CheckedListBox();
            this.lstControllers = new System.Windows.Forms.ListBox();
            this.cmdAdd = new System.Windows.Forms.Button();
            this.cmdRemove = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudEthernetPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAddress)).BeginInit();
            this.grpController.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpController
            // 
            this.grpController.Controls.Add(this.lblName);
            this.grpController.Controls.Add(this.txtName);
            this.grpController.Controls.Add(this.lblType);
            this.grpController.Controls.Add(this.cboType);
            this.grpController.Controls.Add(this.lblMedia);
            this.grpController.Controls.Add(this.cboMedia);
            this.grpController.Controls.Add(this.lblIP);
            this.grpController.Controls.Add(this.txtIP);
            this.grpController.Controls.Add(this.lblEthernetPort);
            this.grpController.Controls.Add(this.nudEthernetPort);
            this.grpController.Controls.Add(this.lblPort);
            this.grpController.Controls.Add(this.txtPort);
            this.grpController.Controls.Add(this.lblBaud);
            this.grpController.Controls.Add(this.cboBaud);
            this.grpController.Controls.Add(this.lblAddress);
            this.grpController.Controls.Add(this.nudAddress);
            this.grpController.Controls.Add(this.cmdScan);
            this.grpController.Controls.Add(this.cboMenuLevel);
            this.grpController.Controls.Add(this.cmdDefaultMenu);
            this.grpController.Controls.Add(this.clbMenu);
            this.grpController.Location = new System.Drawing.Point(183, 6);
            this.grpController.Name = "grpController";
            this.grpController.Size = new System.Drawing.Size(255, 429);
            this.grpController.TabIndex = 3;
            this.grpController.TabStop = false;
            this.grpController.Text = "Controller";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(10, 25);
            this.lblName.Name = "lblName";
            this.lblName.Text = "Name";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(95, 22);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(150, 20);
            this.txtName.TabIndex = 0;
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(10, 51);
            this.lblType.Name = "lblType";
            this.lblType.Text = "Model";
            // 
            // cboType
            // 
            this.cboType.Location = new System.Drawing.Point(95, 48);
            this.cboType.Name = "cboType";
            this.cboType.Size = new System.Drawing.Size(150, 20);
            this.cboType.TabIndex = 1;
            this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType.SelectedIndexChanged += new System.EventHandler(this.cboType_SelectedIndexChanged);
            // 
            // lblMedia
            // 
            this.lblMedia.AutoSize = true;
            this.lblMedia.Location = new System.Drawing.Point(10, 77);
            this.lblMedia.Name = "lblMedia";
            this.lblMedia.Text = "Media";
            // 
            // cboMedia
            // 
            this.cboMedia.Location = new System.Drawing.Point(95, 74);
            this.cboMedia.Name = "cboMedia";
            this.cboMedia.Size = new System.Drawing.Size(150, 20);
            this.cboMedia.TabIndex = 2;
            this.cboMedia.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lblIP
            // 
            this.lblIP.AutoSize = true;
            this.lblIP.Location = new System.Drawing.Point(10, 103);
            this.lblIP.Name = "lblIP";
            this.lblIP.Text = "IP address";
            // 
            // txtIP
            // 
            this.txtIP.Location = new System.Drawing.Point(95, 100);
            this.txtIP.Name = "txtIP";
            this.txtIP.Size = new System.Drawing.Size(100, 20);
            this.txtIP.TabIndex = 3;
            // 
            // lblEthernetPort
            // 
            this.lblEthernetPort.AutoSize = true;
            this.lblEthernetPort.Location = new System.Drawing.Point(10, 129);
            this.lblEthernetPort.Name = "lblEthernetPort";
            this.lblEthernetPort.Text = "Ethernet port";
            // 
            // nudEthernetPort
            // 
            this.nudEthernetPort.Location = new System.Drawing.Point(95, 126);
            this.nudEthernetPort.Name = "nudEthernetPort";
            this.nudEthernetPort.Size = new System.Drawing.Size(150, 20);
            this.nudEthernetPort.TabIndex = 4;
            this.nudEthernetPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.nudEthernetPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudEthernetPort.Value = new decimal(new int[] { 502, 0, 0, 0 });
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(10, 155);
            this.lblPort.Name = "lblPort";
            this.lblPort.Text = "Serial port";
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(95, 152);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(150, 20);
            this.txtPort.TabIndex = 5;
            // 
            // lblBaud
            // 
            this.lblBaud.AutoSize = true;
            this.lblBaud.Location = new System.Drawing.Point(10, 181);
            this.lblBaud.Name = "lblBaud";
            this.lblBaud.Text = "Baud";
            // 
            // cboBaud
            // 
            this.cboBaud.Location = new System.Drawing.Point(95, 178);
            this.cboBaud.Name = "cboBaud";
            this.cboBaud.Size = new System.Drawing.Size(150, 20);
            this.cboBaud.TabIndex = 6;
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new System.Drawing.Point(10, 207);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Text = "Address";
            // 
            // nudAddress
            // 
            this.nudAddress.Location = new System.Drawing.Point(95, 204);
            this.nudAddress.Name = "nudAddress";
            this.nudAddress.Size = new System.Drawing.Size(150, 20);
            this.nudAddress.TabIndex = 7;
            this.nudAddress.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudAddress.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudAddress.Value = new decimal(new int[] { 250, 0, 0, 0 });
            // 
            // cmdScan
            // 
            this.cmdScan.Location = new System.Drawing.Point(200, 99);
            this.cmdScan.Name = "cmdScan";
            this.cmdScan.Size = new System.Drawing.Size(45, 22);
            this.cmdScan.TabIndex = 20;
            this.cmdScan.Text = "Scan";
            this.cmdScan.UseVisualStyleBackColor = true;
            this.cmdScan.Click += new System.EventHandler(this.cmdScan_Click);
            // 
            // cboMenuLevel
            // 
            this.cboMenuLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMenuLevel.Location = new System.Drawing.Point(10, 232);
            this.cboMenuLevel.Name = "cboMenuLevel";
            this.cboMenuLevel.Size = new System.Drawing.Size(130, 21);
            this.cboMenuLevel.TabIndex = 21;
            this.cboMenuLevel.SelectedIndexChanged += new System.EventHandler(this.cboMenuLevel_SelectedIndexChanged);
            // 
            // cmdDefaultMenu
            // 
            this.cmdDefaultMenu.Location = new System.Drawing.Point(150, 231);
            this.cmdDefaultMenu.Name = "cmdDefaultMenu";
            this.cmdDefaultMenu.Size = new System.Drawing.Size(95, 23);
            this.cmdDefaultMenu.TabIndex = 22;
            this.cmdDefaultMenu.Text = "Default menus";
            this.cmdDefaultMenu.UseVisualStyleBackColor = true;
            this.cmdDefaultMenu.Click += new System.EventHandler(this.cmdDefaultMenu_Click);
            // 
            // clbMenu
            // 
            this.clbMenu.CheckOnClick = true;
            this.clbMenu.Location = new System.Drawing.Point(10, 260);
            this.clbMenu.Name = "clbMenu";
            this.clbMenu.Size = new System.Drawing.Size(235, 154);
            this.clbMenu.TabIndex = 23;
            this.clbMenu.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbMenu_ItemCheck);
            // 
            // lstControllers
            // 
            this.lstControllers.Location = new System.Drawing.Point(12, 12);
            this.lstControllers.Name = "lstControllers";
            this.lstControllers.Size = new System.Drawing.Size(160, 394);
            this.lstControllers.TabIndex = 0;
            this.lstControllers.SelectedIndexChanged += new System.EventHandler(this.lstControllers_SelectedIndexChanged);
            // 
            // cmdAdd
            // 
            this.cmdAdd.Location = new System.Drawing.Point(12, 412);
            this.cmdAdd.Name = "cmdAdd";
            this.cmdAdd.Size = new System.Drawing.Size(75, 23);
            this.cmdAdd.TabIndex = 1;
            this.cmdAdd.Text = "Add";
            this.cmdAdd.UseVisualStyleBackColor = true;
            this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
            // 
            // cmdRemove
            // 
            this.cmdRemove.Location = new System.Drawing.Point(97, 412);
            this.cmdRemove.Name = "cmdRemove";
            this.cmdRemove.Size = new System.Drawing.Size(75, 23);
            this.cmdRemove.TabIndex = 2;
            this.cmdRemove.Text = "Remove";
            this.cmdRemove.UseVisualStyleBackColor = true;
            this.cmdRemove.Click += new System.EventHandler(this.cmdRemove_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(282, 445);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 4;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(363, 445);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 5;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // frmSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(450, 480);
            this.Controls.Add(this.grpController);
            this.Controls.Add(this.lstControllers);
            this.Controls.Add(this.cmdAdd);
            this.Controls.Add(this.cmdRemove);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.Load += new System.EventHandler(this.frmSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudEthernetPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAddress)).EndInit();
            this.grpController.ResumeLayout(false);
            this.grpController.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox grpController;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.ComboBox cboType;
        private System.Windows.Forms.Label lblMedia;
        private System.Windows.Forms.ComboBox cboMedia;
        private System.Windows.Forms.Label lblIP;
        private System.Windows.Forms.TextBox txtIP;
        private System.Windows.Forms.Label lblEthernetPort;
        private System.Windows.Forms.NumericUpDown nudEthernetPort;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.Label lblBaud;
        private System.Windows.Forms.ComboBox cboBaud;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.NumericUpDown nudAddress;
        private System.Windows.Forms.Button cmdScan;
        private System.Windows.Forms.ComboBox cboMenuLevel;
        private System.Windows.Forms.Button cmdDefaultMenu;
        private System.Windows.Forms.CheckedListBox clbMenu;
        private System.Windows.Forms.ListBox lstControllers;
        private System.Windows.Forms.Button cmdAdd;
        private System.Windows.Forms.Button cmdRemove;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdCancel;
    }
}
