namespace JalriTec.DaldaVex
{
    partial class frmRecipeControl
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
            this.cmdCommand1 = new System.Windows.Forms.Button();
            this.cmdAdvance = new System.Windows.Forms.Button();
            this.cmdStop = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdSoak = new System.Windows.Forms.Button();
            this.cmdAck = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cmdCommand1
            // 
            this.cmdCommand1.Location = new System.Drawing.Point(23, 23);
            this.cmdCommand1.Name = "cmdCommand1";
            this.cmdCommand1.Size = new System.Drawing.Size(75, 23);
            this.cmdCommand1.TabIndex = 0;
            this.cmdCommand1.Text = "Command1";
            this.cmdCommand1.UseVisualStyleBackColor = true;
            this.cmdCommand1.Click += new System.EventHandler(this.cmdCommand1_Click);
            // 
            // cmdAdvance
            // 
            this.cmdAdvance.BackColor = System.Drawing.Color.Green;
            this.cmdAdvance.ForeColor = System.Drawing.Color.White;
            this.cmdAdvance.Location = new System.Drawing.Point(129, 23);
            this.cmdAdvance.Name = "cmdAdvance";
            this.cmdAdvance.Size = new System.Drawing.Size(75, 23);
            this.cmdAdvance.TabIndex = 1;
            this.cmdAdvance.Text = "Advance Recipe";
            this.cmdAdvance.UseVisualStyleBackColor = false;
            this.cmdAdvance.Click += new System.EventHandler(this.cmdAdvance_Click);
            // 
            // cmdStop
            // 
            this.cmdStop.BackColor = System.Drawing.Color.Maroon;
            this.cmdStop.ForeColor = System.Drawing.Color.White;
            this.cmdStop.Location = new System.Drawing.Point(23, 52);
            this.cmdStop.Name = "cmdStop";
            this.cmdStop.Size = new System.Drawing.Size(75, 23);
            this.cmdStop.TabIndex = 2;
            this.cmdStop.Text = "Stop Recipe";
            this.cmdStop.UseVisualStyleBackColor = false;
            this.cmdStop.Click += new System.EventHandler(this.cmdStop_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(210, 52);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 3;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdSoak
            // 
            this.cmdSoak.BackColor = System.Drawing.Color.Blue;
            this.cmdSoak.ForeColor = System.Drawing.Color.White;
            this.cmdSoak.Location = new System.Drawing.Point(210, 23);
            this.cmdSoak.Name = "cmdSoak";
            this.cmdSoak.Size = new System.Drawing.Size(75, 23);
            this.cmdSoak.TabIndex = 4;
            this.cmdSoak.Text = "Soak Adjust";
            this.cmdSoak.UseVisualStyleBackColor = false;
            this.cmdSoak.Click += new System.EventHandler(this.cmdSoak_Click);
            // 
            // cmdAck
            // 
            this.cmdAck.BackColor = System.Drawing.Color.Red;
            this.cmdAck.ForeColor = System.Drawing.Color.White;
            this.cmdAck.Location = new System.Drawing.Point(129, 52);
            this.cmdAck.Name = "cmdAck";
            this.cmdAck.Size = new System.Drawing.Size(75, 23);
            this.cmdAck.TabIndex = 5;
            this.cmdAck.Text = "Ack Alarm";
            this.cmdAck.UseVisualStyleBackColor = false;
            this.cmdAck.Click += new System.EventHandler(this.cmdAck_Click);
            // 
            // frmRecipeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(372, 107);
            this.ControlBox = false;
            this.Controls.Add(this.cmdAck);
            this.Controls.Add(this.cmdSoak);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdStop);
            this.Controls.Add(this.cmdAdvance);
            this.Controls.Add(this.cmdCommand1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmRecipeControl";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "frmRecipeControl";
            this.Load += new System.EventHandler(this.frmRecipeControl_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button cmdCommand1;
        private System.Windows.Forms.Button cmdAdvance;
        private System.Windows.Forms.Button cmdStop;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdSoak;
        private System.Windows.Forms.Button cmdAck;
    }
}
