namespace Configurator
{
    partial class frmRWRawData
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SettingsCancelButton = new System.Windows.Forms.Button();
            this.DataListView = new System.Windows.Forms.ListView();
            this.Placeholder = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.Ten = new System.Windows.Forms.ColumnHeader();
            this.Opcode = new System.Windows.Forms.ColumnHeader();
            this.OpcodeDescription = new System.Windows.Forms.ColumnHeader();
            this.Temp = new System.Windows.Forms.ColumnHeader();
            this.Atm = new System.Windows.Forms.ColumnHeader();
            this.Option = new System.Windows.Forms.ColumnHeader();
            this.Comment = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.OffsetNumeric = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.NumericWriteOffset = new System.Windows.Forms.NumericUpDown();
            this.write1 = new System.Windows.Forms.NumericUpDown();
            this.write2 = new System.Windows.Forms.NumericUpDown();
            this.write3 = new System.Windows.Forms.NumericUpDown();
            this.write4 = new System.Windows.Forms.NumericUpDown();
            this.write5 = new System.Windows.Forms.NumericUpDown();
            this.write6 = new System.Windows.Forms.NumericUpDown();
            this.write7 = new System.Windows.Forms.NumericUpDown();
            this.write8 = new System.Windows.Forms.NumericUpDown();
            this.write10 = new System.Windows.Forms.NumericUpDown();
            this.write9 = new System.Windows.Forms.NumericUpDown();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkwrite10 = new System.Windows.Forms.CheckBox();
            this.chkwrite9 = new System.Windows.Forms.CheckBox();
            this.chkwrite8 = new System.Windows.Forms.CheckBox();
            this.chkwrite7 = new System.Windows.Forms.CheckBox();
            this.chkwrite6 = new System.Windows.Forms.CheckBox();
            this.chkwrite5 = new System.Windows.Forms.CheckBox();
            this.chkwrite4 = new System.Windows.Forms.CheckBox();
            this.chkwrite3 = new System.Windows.Forms.CheckBox();
            this.chkwrite2 = new System.Windows.Forms.CheckBox();
            this.chkwrite1 = new System.Windows.Forms.CheckBox();
            this.MWWriteButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.OffsetNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericWriteOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.write1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.write2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.write3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.write4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.write5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.write6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.write7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.write8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.write10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.write9)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // SettingsCancelButton
            // 
            this.SettingsCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.SettingsCancelButton.Location = new System.Drawing.Point(452, 353);
            this.SettingsCancelButton.Name = "SettingsCancelButton";
            this.SettingsCancelButton.Size = new System.Drawing.Size(75, 23);
            this.SettingsCancelButton.TabIndex = 3;
            this.SettingsCancelButton.Text = "Done";
            this.SettingsCancelButton.UseVisualStyleBackColor = true;
            this.SettingsCancelButton.Click += new System.EventHandler(this.SettingsCancelButton_Click);
            // 
            // DataListView
            // 
            this.DataListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Placeholder,
            this.columnHeader3,
            this.Ten,
            this.Opcode,
            this.OpcodeDescription,
            this.Temp,
            this.Atm,
            this.Option,
            this.Comment,
            this.columnHeader1,
            this.columnHeader2});
            this.DataListView.FullRowSelect = true;
            this.DataListView.GridLines = true;
            this.DataListView.Location = new System.Drawing.Point(6, 33);
            this.DataListView.Name = "DataListView";
            this.DataListView.Size = new System.Drawing.Size(521, 197);
            this.DataListView.TabIndex = 18;
            this.DataListView.UseCompatibleStateImageBehavior = false;
            this.DataListView.View = System.Windows.Forms.View.Details;
            this.DataListView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DataListView_MouseMove);
            this.DataListView.Click += new System.EventHandler(this.DataListView_Click);
            // 
            // Placeholder
            // 
            this.Placeholder.Text = "";
            this.Placeholder.Width = 0;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "0";
            this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader3.Width = 50;
            // 
            // Ten
            // 
            this.Ten.Text = "10";
            this.Ten.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Ten.Width = 50;
            // 
            // Opcode
            // 
            this.Opcode.Text = "20";
            this.Opcode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Opcode.Width = 50;
            // 
            // OpcodeDescription
            // 
            this.OpcodeDescription.Text = "30";
            this.OpcodeDescription.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.OpcodeDescription.Width = 50;
            // 
            // Temp
            // 
            this.Temp.Text = "40";
            this.Temp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Temp.Width = 50;
            // 
            // Atm
            // 
            this.Atm.Text = "50";
            this.Atm.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Atm.Width = 50;
            // 
            // Option
            // 
            this.Option.Text = "60";
            this.Option.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Option.Width = 50;
            // 
            // Comment
            // 
            this.Comment.Text = "70";
            this.Comment.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Comment.Width = 50;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "80";
            this.columnHeader1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader1.Width = 50;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "90";
            this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader2.Width = 50;
            // 
            // timer1
            // 
            this.timer1.Interval = 1337;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // OffsetNumeric
            // 
            this.OffsetNumeric.Location = new System.Drawing.Point(82, 7);
            this.OffsetNumeric.Maximum = new decimal(new int[] {
            32000,
            0,
            0,
            0});
            this.OffsetNumeric.Name = "OffsetNumeric";
            this.OffsetNumeric.Size = new System.Drawing.Size(70, 20);
            this.OffsetNumeric.TabIndex = 19;
            this.OffsetNumeric.ValueChanged += new System.EventHandler(this.OffsetNumeric_ValueChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 9);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(64, 13);
            this.label9.TabIndex = 21;
            this.label9.Text = "Read Offset";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 13);
            this.label1.TabIndex = 23;
            this.label1.Text = "Write Offset";
            // 
            // NumericWriteOffset
            // 
            this.NumericWriteOffset.Location = new System.Drawing.Point(76, 14);
            this.NumericWriteOffset.Maximum = new decimal(new int[] {
            32000,
            0,
            0,
            0});
            this.NumericWriteOffset.Name = "NumericWriteOffset";
            this.NumericWriteOffset.Size = new System.Drawing.Size(70, 20);
            this.NumericWriteOffset.TabIndex = 22;
            // 
            // write1
            // 
            this.write1.Location = new System.Drawing.Point(152, 14);
            this.write1.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.write1.Minimum = new decimal(new int[] {
            32768,
            0,
            0,
            -2147483648});
            this.write1.Name = "write1";
            this.write1.Size = new System.Drawing.Size(54, 20);
            this.write1.TabIndex = 24;
            // 
            // write2
            // 
            this.write2.Location = new System.Drawing.Point(212, 14);
            this.write2.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.write2.Minimum = new decimal(new int[] {
            32768,
            0,
            0,
            -2147483648});
            this.write2.Name = "write2";
            this.write2.Size = new System.Drawing.Size(54, 20);
            this.write2.TabIndex = 25;
            // 
            // write3
            // 
            this.write3.Location = new System.Drawing.Point(272, 14);
            this.write3.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.write3.Minimum = new decimal(new int[] {
            32768,
            0,
            0,
            -2147483648});
            this.write3.Name = "write3";
            this.write3.Size = new System.Drawing.Size(54, 20);
            this.write3.TabIndex = 26;
            // 
            // write4
            // 
            this.write4.Location = new System.Drawing.Point(332, 14);
            this.write4.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.write4.Minimum = new decimal(new int[] {
            32768,
            0,
            0,
            -2147483648});
            this.write4.Name = "write4";
            this.write4.Size = new System.Drawing.Size(54, 20);
            this.write4.TabIndex = 27;
            // 
            // write5
            // 
            this.write5.Location = new System.Drawing.Point(392, 14);
            this.write5.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.write5.Minimum = new decimal(new int[] {
            32768,
            0,
            0,
            -2147483648});
            this.write5.Name = "write5";
            this.write5.Size = new System.Drawing.Size(54, 20);
            this.write5.TabIndex = 28;
            // 
            // write6
            // 
            this.write6.Location = new System.Drawing.Point(152, 63);
            this.write6.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.write6.Minimum = new decimal(new int[] {
            32768,
            0,
            0,
            -2147483648});
            this.write6.Name = "write6";
            this.write6.Size = new System.Drawing.Size(54, 20);
            this.write6.TabIndex = 29;
            // 
            // write7
            // 
            this.write7.Location = new System.Drawing.Point(212, 63);
            this.write7.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.write7.Minimum = new decimal(new int[] {
            32768,
            0,
            0,
            -2147483648});
            this.write7.Name = "write7";
            this.write7.Size = new System.Drawing.Size(54, 20);
            this.write7.TabIndex = 30;
            // 
            // write8
            // 
            this.write8.Location = new System.Drawing.Point(272, 63);
            this.write8.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.write8.Minimum = new decimal(new int[] {
            32768,
            0,
            0,
            -2147483648});
            this.write8.Name = "write8";
            this.write8.Size = new System.Drawing.Size(54, 20);
            this.write8.TabIndex = 31;
            // 
            // write10
            // 
            this.write10.Location = new System.Drawing.Point(392, 63);
            this.write10.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.write10.Minimum = new decimal(new int[] {
            32768,
            0,
            0,
            -2147483648});
            this.write10.Name = "write10";
            this.write10.Size = new System.Drawing.Size(54, 20);
            this.write10.TabIndex = 32;
            // 
            // write9
            // 
            this.write9.Location = new System.Drawing.Point(332, 63);
            this.write9.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.write9.Minimum = new decimal(new int[] {
            32768,
            0,
            0,
            -2147483648});
            this.write9.Name = "write9";
            this.write9.Size = new System.Drawing.Size(54, 20);
            this.write9.TabIndex = 33;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkwrite10);
            this.groupBox1.Controls.Add(this.chkwrite9);
            this.groupBox1.Controls.Add(this.chkwrite8);
            this.groupBox1.Controls.Add(this.chkwrite7);
            this.groupBox1.Controls.Add(this.chkwrite6);
            this.groupBox1.Controls.Add(this.chkwrite5);
            this.groupBox1.Controls.Add(this.chkwrite4);
            this.groupBox1.Controls.Add(this.chkwrite3);
            this.groupBox1.Controls.Add(this.chkwrite2);
            this.groupBox1.Controls.Add(this.chkwrite1);
            this.groupBox1.Controls.Add(this.MWWriteButton);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.write9);
            this.groupBox1.Controls.Add(this.NumericWriteOffset);
            this.groupBox1.Controls.Add(this.write10);
            this.groupBox1.Controls.Add(this.write1);
            this.groupBox1.Controls.Add(this.write8);
            this.groupBox1.Controls.Add(this.write2);
            this.groupBox1.Controls.Add(this.write7);
            this.groupBox1.Controls.Add(this.write3);
            this.groupBox1.Controls.Add(this.write6);
            this.groupBox1.Controls.Add(this.write4);
            this.groupBox1.Controls.Add(this.write5);
            this.groupBox1.Location = new System.Drawing.Point(6, 236);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(521, 110);
            this.groupBox1.TabIndex = 34;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Multi-word Write";
            // 
            // chkwrite10
            // 
            this.chkwrite10.AutoSize = true;
            this.chkwrite10.Location = new System.Drawing.Point(392, 89);
            this.chkwrite10.Name = "chkwrite10";
            this.chkwrite10.Size = new System.Drawing.Size(59, 17);
            this.chkwrite10.TabIndex = 45;
            this.chkwrite10.Text = "disable";
            this.chkwrite10.UseVisualStyleBackColor = true;
            this.chkwrite10.CheckedChanged += new System.EventHandler(this.chkwrite10_CheckedChanged);
            // 
            // chkwrite9
            // 
            this.chkwrite9.AutoSize = true;
            this.chkwrite9.Location = new System.Drawing.Point(332, 89);
            this.chkwrite9.Name = "chkwrite9";
            this.chkwrite9.Size = new System.Drawing.Size(59, 17);
            this.chkwrite9.TabIndex = 44;
            this.chkwrite9.Text = "disable";
            this.chkwrite9.UseVisualStyleBackColor = true;
            this.chkwrite9.CheckStateChanged += new System.EventHandler(this.chkwrite9_CheckStateChanged);
            // 
            // chkwrite8
            // 
            this.chkwrite8.AutoSize = true;
            this.chkwrite8.Location = new System.Drawing.Point(272, 89);
            this.chkwrite8.Name = "chkwrite8";
            this.chkwrite8.Size = new System.Drawing.Size(59, 17);
            this.chkwrite8.TabIndex = 43;
            this.chkwrite8.Text = "disable";
            this.chkwrite8.UseVisualStyleBackColor = true;
            this.chkwrite8.CheckStateChanged += new System.EventHandler(this.chkwrite8_CheckStateChanged);
            // 
            // chkwrite7
            // 
            this.chkwrite7.AutoSize = true;
            this.chkwrite7.Location = new System.Drawing.Point(212, 89);
            this.chkwrite7.Name = "chkwrite7";
            this.chkwrite7.Size = new System.Drawing.Size(59, 17);
            this.chkwrite7.TabIndex = 42;
            this.chkwrite7.Text = "disable";
            this.chkwrite7.UseVisualStyleBackColor = true;
            this.chkwrite7.CheckStateChanged += new System.EventHandler(this.chkwrite7_CheckStateChanged);
            // 
            // chkwrite6
            // 
            this.chkwrite6.AutoSize = true;
            this.chkwrite6.Location = new System.Drawing.Point(152, 89);
            this.chkwrite6.Name = "chkwrite6";
            this.chkwrite6.Size = new System.Drawing.Size(59, 17);
            this.chkwrite6.TabIndex = 41;
            this.chkwrite6.Text = "disable";
            this.chkwrite6.UseVisualStyleBackColor = true;
            this.chkwrite6.CheckStateChanged += new System.EventHandler(this.chkwrite6_CheckStateChanged);
            // 
            // chkwrite5
            // 
            this.chkwrite5.AutoSize = true;
            this.chkwrite5.Location = new System.Drawing.Point(392, 40);
            this.chkwrite5.Name = "chkwrite5";
            this.chkwrite5.Size = new System.Drawing.Size(59, 17);
            this.chkwrite5.TabIndex = 40;
            this.chkwrite5.Text = "disable";
            this.chkwrite5.UseVisualStyleBackColor = true;
            this.chkwrite5.CheckStateChanged += new System.EventHandler(this.chkwrite5_CheckStateChanged);
            // 
            // chkwrite4
            // 
            this.chkwrite4.AutoSize = true;
            this.chkwrite4.Location = new System.Drawing.Point(332, 40);
            this.chkwrite4.Name = "chkwrite4";
            this.chkwrite4.Size = new System.Drawing.Size(59, 17);
            this.chkwrite4.TabIndex = 39;
            this.chkwrite4.Text = "disable";
            this.chkwrite4.UseVisualStyleBackColor = true;
            this.chkwrite4.CheckStateChanged += new System.EventHandler(this.chkwrite4_CheckStateChanged);
            // 
            // chkwrite3
            // 
            this.chkwrite3.AutoSize = true;
            this.chkwrite3.Location = new System.Drawing.Point(272, 40);
            this.chkwrite3.Name = "chkwrite3";
            this.chkwrite3.Size = new System.Drawing.Size(59, 17);
            this.chkwrite3.TabIndex = 38;
            this.chkwrite3.Text = "disable";
            this.chkwrite3.UseVisualStyleBackColor = true;
            this.chkwrite3.CheckStateChanged += new System.EventHandler(this.chkwrite3_CheckStateChanged);
            // 
            // chkwrite2
            // 
            this.chkwrite2.AutoSize = true;
            this.chkwrite2.Location = new System.Drawing.Point(212, 40);
            this.chkwrite2.Name = "chkwrite2";
            this.chkwrite2.Size = new System.Drawing.Size(59, 17);
            this.chkwrite2.TabIndex = 37;
            this.chkwrite2.Text = "disable";
            this.chkwrite2.UseVisualStyleBackColor = true;
            this.chkwrite2.CheckStateChanged += new System.EventHandler(this.chkwrite2_CheckStateChanged);
            // 
            // chkwrite1
            // 
            this.chkwrite1.AutoSize = true;
            this.chkwrite1.Location = new System.Drawing.Point(152, 40);
            this.chkwrite1.Name = "chkwrite1";
            this.chkwrite1.Size = new System.Drawing.Size(59, 17);
            this.chkwrite1.TabIndex = 36;
            this.chkwrite1.Text = "disable";
            this.chkwrite1.UseVisualStyleBackColor = true;
            this.chkwrite1.CheckStateChanged += new System.EventHandler(this.chkwrite1_CheckStateChanged);
            // 
            // MWWriteButton
            // 
            this.MWWriteButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.MWWriteButton.Location = new System.Drawing.Point(9, 60);
            this.MWWriteButton.Name = "MWWriteButton";
            this.MWWriteButton.Size = new System.Drawing.Size(75, 23);
            this.MWWriteButton.TabIndex = 35;
            this.MWWriteButton.Text = "Write";
            this.MWWriteButton.UseVisualStyleBackColor = true;
            this.MWWriteButton.Click += new System.EventHandler(this.MWWriteButton_Click);
            // 
            // frmRWRawData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.SettingsCancelButton;
            this.ClientSize = new System.Drawing.Size(539, 388);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.OffsetNumeric);
            this.Controls.Add(this.DataListView);
            this.Controls.Add(this.SettingsCancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmRWRawData";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Read/Write Raw Data";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.RWData_Closing);
            this.Load += new System.EventHandler(this.frmRWRawData_Load);
            ((System.ComponentModel.ISupportInitialize)(this.OffsetNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NumericWriteOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.write1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.write2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.write3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.write4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.write5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.write6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.write7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.write8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.write10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.write9)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button SettingsCancelButton;
        private System.Windows.Forms.ListView DataListView;
        private System.Windows.Forms.ColumnHeader Ten;
        private System.Windows.Forms.ColumnHeader Opcode;
        private System.Windows.Forms.ColumnHeader OpcodeDescription;
        private System.Windows.Forms.ColumnHeader Temp;
        private System.Windows.Forms.ColumnHeader Atm;
        private System.Windows.Forms.ColumnHeader Option;
        private System.Windows.Forms.ColumnHeader Comment;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.NumericUpDown OffsetNumeric;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader Placeholder;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown NumericWriteOffset;
        private System.Windows.Forms.NumericUpDown write1;
        private System.Windows.Forms.NumericUpDown write2;
        private System.Windows.Forms.NumericUpDown write3;
        private System.Windows.Forms.NumericUpDown write4;
        private System.Windows.Forms.NumericUpDown write5;
        private System.Windows.Forms.NumericUpDown write6;
        private System.Windows.Forms.NumericUpDown write7;
        private System.Windows.Forms.NumericUpDown write8;
        private System.Windows.Forms.NumericUpDown write10;
        private System.Windows.Forms.NumericUpDown write9;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkwrite1;
        private System.Windows.Forms.Button MWWriteButton;
        private System.Windows.Forms.CheckBox chkwrite10;
        private System.Windows.Forms.CheckBox chkwrite9;
        private System.Windows.Forms.CheckBox chkwrite8;
        private System.Windows.Forms.CheckBox chkwrite7;
        private System.Windows.Forms.CheckBox chkwrite6;
        private System.Windows.Forms.CheckBox chkwrite5;
        private System.Windows.Forms.CheckBox chkwrite4;
        private System.Windows.Forms.CheckBox chkwrite3;
        private System.Windows.Forms.CheckBox chkwrite2;
    }
}
