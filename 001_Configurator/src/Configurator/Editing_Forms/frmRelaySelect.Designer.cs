namespace Configurator.Editing_Forms
{
    partial class frmRelaySelect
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.MyCancelButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.cbSelect = new System.Windows.Forms.ComboBox();
            this.chkProgrammerBox = new System.Windows.Forms.CheckBox();
            this.chkAlarm1Box = new System.Windows.Forms.CheckBox();
            this.chkAlarm2Box = new System.Windows.Forms.CheckBox();
            this.chkAlarm3Box = new System.Windows.Forms.CheckBox();
            this.chkTCCheckBox = new System.Windows.Forms.CheckBox();
            this.chkRelayEnergizedNoAlarm = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // MyCancelButton
            // 
            this.MyCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.MyCancelButton.Location = new System.Drawing.Point(220, 172);
            this.MyCancelButton.Name = "MyCancelButton";
            this.MyCancelButton.Size = new System.Drawing.Size(75, 23);
            this.MyCancelButton.TabIndex = 3;
            this.MyCancelButton.Text = "Cancel";
            this.MyCancelButton.UseVisualStyleBackColor = true;
            this.MyCancelButton.Click += new System.EventHandler(this.MyCancelButton_Click);
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(139, 172);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 2;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // cbSelect
            // 
            this.cbSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSelect.FormattingEnabled = true;
            this.cbSelect.Location = new System.Drawing.Point(12, 12);
            this.cbSelect.Name = "cbSelect";
            this.cbSelect.Size = new System.Drawing.Size(285, 21);
            this.cbSelect.TabIndex = 28;
            this.cbSelect.SelectionChangeCommitted += new System.EventHandler(this.cbSelect_ChangeCommitted);
            // 
            // chkProgrammerBox
            // 
            this.chkProgrammerBox.AutoSize = true;
            this.chkProgrammerBox.Location = new System.Drawing.Point(12, 39);
            this.chkProgrammerBox.Name = "chkProgrammerBox";
            this.chkProgrammerBox.Size = new System.Drawing.Size(111, 17);
            this.chkProgrammerBox.TabIndex = 29;
            this.chkProgrammerBox.Text = "Programmer Alarm";
            this.chkProgrammerBox.UseVisualStyleBackColor = true;
            // 
            // chkAlarm1Box
            // 
            this.chkAlarm1Box.AutoSize = true;
            this.chkAlarm1Box.Location = new System.Drawing.Point(12, 62);
            this.chkAlarm1Box.Name = "chkAlarm1Box";
            this.chkAlarm1Box.Size = new System.Drawing.Size(61, 17);
            this.chkAlarm1Box.TabIndex = 30;
            this.chkAlarm1Box.Text = "Alarm 1";
            this.chkAlarm1Box.UseVisualStyleBackColor = true;
            // 
            // chkAlarm2Box
            // 
            this.chkAlarm2Box.AutoSize = true;
            this.chkAlarm2Box.Location = new System.Drawing.Point(12, 85);
            this.chkAlarm2Box.Name = "chkAlarm2Box";
            this.chkAlarm2Box.Size = new System.Drawing.Size(61, 17);
            this.chkAlarm2Box.TabIndex = 31;
            this.chkAlarm2Box.Text = "Alarm 2";
            this.chkAlarm2Box.UseVisualStyleBackColor = true;
            // 
            // chkAlarm3Box
            // 
            this.chkAlarm3Box.AutoSize = true;
            this.chkAlarm3Box.Location = new System.Drawing.Point(12, 108);
            this.chkAlarm3Box.Name = "chkAlarm3Box";
            this.chkAlarm3Box.Size = new System.Drawing.Size(61, 17);
            this.chkAlarm3Box.TabIndex = 32;
            this.chkAlarm3Box.Text = "Alarm 3";
            this.chkAlarm3Box.UseVisualStyleBackColor = true;
            // 
            // chkTCCheckBox
            // 
            this.chkTCCheckBox.AutoSize = true;
            this.chkTCCheckBox.Location = new System.Drawing.Point(12, 131);
            this.chkTCCheckBox.Name = "chkTCCheckBox";
            this.chkTCCheckBox.Size = new System.Drawing.Size(79, 17);
            this.chkTCCheckBox.TabIndex = 33;
            this.chkTCCheckBox.Text = "T/C Check";
            this.chkTCCheckBox.UseVisualStyleBackColor = true;
            // 
            // chkRelayEnergizedNoAlarm
            // 
            this.chkRelayEnergizedNoAlarm.AutoSize = true;
            this.chkRelayEnergizedNoAlarm.Location = new System.Drawing.Point(12, 154);
            this.chkRelayEnergizedNoAlarm.Name = "chkRelayEnergizedNoAlarm";
            this.chkRelayEnergizedNoAlarm.Size = new System.Drawing.Size(160, 17);
            this.chkRelayEnergizedNoAlarm.TabIndex = 34;
            this.chkRelayEnergizedNoAlarm.Text = "Invert Relay State for Alarms";
            this.chkRelayEnergizedNoAlarm.UseVisualStyleBackColor = true;
            // 
            // frmRelaySelect
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.MyCancelButton;
            this.ClientSize = new System.Drawing.Size(307, 207);
            this.Controls.Add(this.chkRelayEnergizedNoAlarm);
            this.Controls.Add(this.chkTCCheckBox);
            this.Controls.Add(this.chkAlarm3Box);
            this.Controls.Add(this.chkAlarm2Box);
            this.Controls.Add(this.chkAlarm1Box);
            this.Controls.Add(this.chkProgrammerBox);
            this.Controls.Add(this.cbSelect);
            this.Controls.Add(this.MyCancelButton);
            this.Controls.Add(this.OKButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmRelaySelect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Relay Assignment Selection";
            this.Load += new System.EventHandler(this.frmRelaySelect_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button MyCancelButton;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.ComboBox cbSelect;
        private System.Windows.Forms.CheckBox chkProgrammerBox;
        private System.Windows.Forms.CheckBox chkAlarm1Box;
        private System.Windows.Forms.CheckBox chkAlarm2Box;
        private System.Windows.Forms.CheckBox chkAlarm3Box;
        private System.Windows.Forms.CheckBox chkTCCheckBox;
        private System.Windows.Forms.CheckBox chkRelayEnergizedNoAlarm;
    }
}
