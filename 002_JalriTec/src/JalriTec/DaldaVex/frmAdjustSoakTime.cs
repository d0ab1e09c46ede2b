/*
 * Edits a soak time held as whole minutes. On load it splits the value into hour and minute
 * spinners, and on Update it joins them back. Callers pass the current value to the constructor,
 * show the form modally, and read NewSoakTime after an OK result; it stays zero otherwise.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
	namespace JalriTec.DaldaVex
	{
		public class frmAdjustSoakTime : Form
		{
      short _originalSoakTime = 0;
      short _newSoakTime = 0;

			public frmAdjustSoakTime()
			{
				InitializeComponent();
			}

			public frmAdjustSoakTime(short OriginalSoakTime)
			{
        _originalSoakTime = OriginalSoakTime;
        InitializeComponent();
			}

      private void cmdCancel_Click(object sender, System.EventArgs e)
      {
        this.DialogResult = DialogResult.Cancel;
      }

      private void cmdUpdate_Click(object sender, System.EventArgs e)
      {
        // The spinners allow up to 166*60+59 = 10019 minutes, so this check rejects totals from
        // 10001 up, such as 166 h 41 m, and leaves the dialog open.
        if (Convert.ToInt16(HourNumeric.Value * 60 + MinuteNumeric.Value) > 10000)
        {
          MessageBox.Show("Soak time specified is too long.");
          return;
        }

        _newSoakTime = Convert.ToInt16(HourNumeric.Value * 60 + MinuteNumeric.Value);
        this.DialogResult = DialogResult.OK;
      }

      public short NewSoakTime
      {
        get { return _newSoakTime; }
      }

      protected override void Dispose( bool disposing )
      {
        if( disposing )
        {
          if (components != null)
          {
            components.Dispose();
          }
        }
        base.Dispose( disposing );
      }

      private void InitializeComponent()
      {
        this.cmdUpdate = new System.Windows.Forms.Button();
        this.cmdCancel = new System.Windows.Forms.Button();
        this.MinuteNumeric = new System.Windows.Forms.NumericUpDown();
        this.label2 = new System.Windows.Forms.Label();
        this.HourNumeric = new System.Windows.Forms.NumericUpDown();
        this.label1 = new System.Windows.Forms.Label();
        ((System.ComponentModel.ISupportInitialize)(this.MinuteNumeric)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.HourNumeric)).BeginInit();
        this.SuspendLayout();
        // 
        // cmdUpdate
        // 
        this.cmdUpdate.Location = new System.Drawing.Point(4, 52);
        this.cmdUpdate.Name = "cmdUpdate";
        this.cmdUpdate.Size = new System.Drawing.Size(110, 23);
        this.cmdUpdate.TabIndex = 0;
        this.cmdUpdate.Text = "Update Soak Time";
        this.cmdUpdate.UseVisualStyleBackColor = true;
        this.cmdUpdate.Click += new System.EventHandler(this.cmdUpdate_Click);
        // 
        // cmdCancel
        // 
        this.cmdCancel.Location = new System.Drawing.Point(120, 52);
        this.cmdCancel.Name = "cmdCancel";
        this.cmdCancel.Size = new System.Drawing.Size(114, 23);
        this.cmdCancel.TabIndex = 1;
        this.cmdCancel.Text = "Cancel";
        this.cmdCancel.UseVisualStyleBackColor = true;
        this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
        // 
        // MinuteNumeric
        // 
        this.MinuteNumeric.Location = new System.Drawing.Point(159, 12);
        this.MinuteNumeric.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
        this.MinuteNumeric.Name = "MinuteNumeric";
        this.MinuteNumeric.Size = new System.Drawing.Size(69, 20);
        this.MinuteNumeric.TabIndex = 13;
        // 
        // label2
        // 
        this.label2.AutoSize = true;
        this.label2.Location = new System.Drawing.Point(114, 14);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(39, 13);
        this.label2.TabIndex = 12;
        this.label2.Text = "Minute";
        // 
        // HourNumeric
        // 
        this.HourNumeric.Location = new System.Drawing.Point(33, 12);
        this.HourNumeric.Maximum = new decimal(new int[] {
            166,
            0,
            0,
            0});
        this.HourNumeric.Name = "HourNumeric";
        this.HourNumeric.Size = new System.Drawing.Size(69, 20);
        this.HourNumeric.TabIndex = 11;
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(1, 14);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(30, 13);
        this.label1.TabIndex = 10;
        this.label1.Text = "Hour";
        // 
        // frmAdjustSoakTime
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(241, 87);
        this.Controls.Add(this.MinuteNumeric);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.HourNumeric);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.cmdCancel);
        this.Controls.Add(this.cmdUpdate);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
        this.Name = "frmAdjustSoakTime";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Adjust Soak";
        this.Load += new System.EventHandler(this.frmAdjustSoakTime_Load);
        ((System.ComponentModel.ISupportInitialize)(this.MinuteNumeric)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.HourNumeric)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

      }

      private void frmAdjustSoakTime_Load(object sender, System.EventArgs e)
      {
        // Integer division splits the minutes: 135 gives 2 hours and 15 minutes.
        HourNumeric.Value = Convert.ToDecimal(_originalSoakTime / 60);
        MinuteNumeric.Value = Convert.ToDecimal(_originalSoakTime % 60);
      }

      private System.ComponentModel.IContainer components = null;
      private Button cmdUpdate;
      private Button cmdCancel;
      private NumericUpDown MinuteNumeric;
      private Label label2;
      private NumericUpDown HourNumeric;
      private Label label1;
		}
	}
