namespace Configurator.Special_Tools
{
    partial class frmVacuumLeakupTests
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
            this.dgData = new System.Windows.Forms.DataGridView();
            this.btnOK = new System.Windows.Forms.Button();
            this.DateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Gauge = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Result = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Tests = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Rate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MaxRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TotalTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StartVacuum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Event = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgData)).BeginInit();
            this.SuspendLayout();
            // 
            // dgData
            // 
            this.dgData.AllowUserToAddRows = false;
            this.dgData.AllowUserToDeleteRows = false;
            this.dgData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DateTime,
            this.Gauge,
            this.Result,
            this.Tests,
            this.Rate,
            this.MaxRate,
            this.TotalTime,
            this.StartVacuum,
            this.Event});
            this.dgData.Location = new System.Drawing.Point(12, 12);
            this.dgData.Name = "dgData";
            this.dgData.RowHeadersWidth = 20;
            this.dgData.Size = new System.Drawing.Size(847, 238);
            this.dgData.TabIndex = 11;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(784, 256);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // DateTime
            // 
            this.DateTime.HeaderText = "DateAndTime";
            this.DateTime.Name = "DateTime";
            // 
            // Gauge
            // 
            this.Gauge.HeaderText = "Gauge";
            this.Gauge.Name = "Gauge";
            // 
            // Result
            // 
            this.Result.HeaderText = "Result";
            this.Result.Name = "Result";
            // 
            // Tests
            // 
            this.Tests.HeaderText = "Tests";
            this.Tests.Name = "Tests";
            // 
            // Rate
            // 
            this.Rate.HeaderText = "Rate µ/hr";
            this.Rate.Name = "Rate";
            // 
            // MaxRate
            // 
            this.MaxRate.HeaderText = "Max Rate µ/hr";
            this.MaxRate.Name = "MaxRate";
            // 
            // TotalTime
            // 
            this.TotalTime.HeaderText = "Total Test Time";
            this.TotalTime.Name = "TotalTime";
            // 
            // StartVacuum
            // 
            this.StartVacuum.HeaderText = "Starting µ";
            this.StartVacuum.Name = "StartVacuum";
            // 
            // Event
            // 
            this.Event.HeaderText = "Event";
            this.Event.Name = "Event";
            // 
            // frmVacuumLeakupTests
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(871, 291);
            this.Controls.Add(this.dgData);
            this.Controls.Add(this.btnOK);
            this.Name = "frmVacuumLeakupTests";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Leak Up Test Data - Gauge n";
            this.Load += new System.EventHandler(this.frmVacuumLeakupTests_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgData)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView dgData;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.DataGridViewTextBoxColumn DateTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn Gauge;
        private System.Windows.Forms.DataGridViewTextBoxColumn Result;
        private System.Windows.Forms.DataGridViewTextBoxColumn Tests;
        private System.Windows.Forms.DataGridViewTextBoxColumn Rate;
        private System.Windows.Forms.DataGridViewTextBoxColumn MaxRate;
        private System.Windows.Forms.DataGridViewTextBoxColumn TotalTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn StartVacuum;
        private System.Windows.Forms.DataGridViewTextBoxColumn Event;
    }
}
