using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Configurator.Special_Tools
{
    partial class frmMessageQueueViewer
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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

        private ListView QueueListView;
        private ColumnHeader ID;
        private ColumnHeader Opcode;
        private ColumnHeader OpcodeDescription;
        private ColumnHeader Temp;
        private ColumnHeader Comment;
        private System.Windows.Forms.Timer timer1;
        private Interface _i;

        #region Windows Forms Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.QueueListView = new System.Windows.Forms.ListView();
            this.ID = new System.Windows.Forms.ColumnHeader();
            this.Opcode = new System.Windows.Forms.ColumnHeader();
            this.OpcodeDescription = new System.Windows.Forms.ColumnHeader();
            this.Temp = new System.Windows.Forms.ColumnHeader();
            this.Comment = new System.Windows.Forms.ColumnHeader();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // QueueListView
            // 
            this.QueueListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ID,
            this.Opcode,
            this.OpcodeDescription,
            this.Temp,
            this.Comment});
            this.QueueListView.FullRowSelect = true;
            this.QueueListView.GridLines = true;
            this.QueueListView.Location = new System.Drawing.Point(12, 12);
            this.QueueListView.Name = "QueueListView";
            this.QueueListView.Size = new System.Drawing.Size(797, 250);
            this.QueueListView.TabIndex = 18;
            this.QueueListView.UseCompatibleStateImageBehavior = false;
            this.QueueListView.View = System.Windows.Forms.View.Details;
            // 
            // ID
            // 
            this.ID.Text = "";
            this.ID.Width = 100;
            // 
            // Opcode
            // 
            this.Opcode.Text = "Type";
            this.Opcode.Width = 75;
            // 
            // OpcodeDescription
            // 
            this.OpcodeDescription.Text = "Offset";
            this.OpcodeDescription.Width = 50;
            // 
            // Temp
            // 
            this.Temp.Text = "Count";
            this.Temp.Width = 75;
            // 
            // Comment
            // 
            this.Comment.Text = "Comment";
            this.Comment.Width = 450;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 250;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // frmMessageQueueViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(821, 274);
            this.Controls.Add(this.QueueListView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmMessageQueueViewer";
            this.Text = "Message Queue";
            this.Load += new System.EventHandler(this.frmMessageQueueViewer_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
