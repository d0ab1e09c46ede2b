namespace Configurator.Editing_Forms
{
    partial class frmEditRecipe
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
            this.lblRecipe = new System.Windows.Forms.Label();
            this.nudRecipe = new System.Windows.Forms.NumericUpDown();
            this.cmdLoadDevice = new System.Windows.Forms.Button();
            this.cboGroup = new System.Windows.Forms.ComboBox();
            this.cmdLoadGroup = new System.Windows.Forms.Button();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.lvwSteps = new System.Windows.Forms.ListView();
            this.colStep = new System.Windows.Forms.ColumnHeader();
            this.colOpcode = new System.Windows.Forms.ColumnHeader();
            this.colComment = new System.Windows.Forms.ColumnHeader();
            this.colAtmosphere = new System.Windows.Forms.ColumnHeader();
            this.colTemperature = new System.Windows.Forms.ColumnHeader();
            this.colOption = new System.Windows.Forms.ColumnHeader();
            this.cmdSaveDevice = new System.Windows.Forms.Button();
            this.cmdDistribute = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudRecipe)).BeginInit();
            this.SuspendLayout();
            // 
            // lblRecipe
            // 
            this.lblRecipe.AutoSize = true;
            this.lblRecipe.Location = new System.Drawing.Point(12, 15);
            this.lblRecipe.Name = "lblRecipe";
            this.lblRecipe.Text = "Recipe";
            // 
            // nudRecipe
            // 
            this.nudRecipe.Location = new System.Drawing.Point(60, 12);
            this.nudRecipe.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            this.nudRecipe.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudRecipe.Name = "nudRecipe";
            this.nudRecipe.Size = new System.Drawing.Size(60, 20);
            this.nudRecipe.TabIndex = 0;
            this.nudRecipe.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // cmdLoadDevice
            // 
            this.cmdLoadDevice.Location = new System.Drawing.Point(130, 10);
            this.cmdLoadDevice.Name = "cmdLoadDevice";
            this.cmdLoadDevice.Size = new System.Drawing.Size(130, 23);
            this.cmdLoadDevice.TabIndex = 1;
            this.cmdLoadDevice.Text = "Load from controller";
            this.cmdLoadDevice.UseVisualStyleBackColor = true;
            this.cmdLoadDevice.Click += new System.EventHandler(this.cmdLoadDevice_Click);
            // 
            // cboGroup
            // 
            this.cboGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGroup.Location = new System.Drawing.Point(280, 11);
            this.cboGroup.Name = "cboGroup";
            this.cboGroup.Size = new System.Drawing.Size(160, 21);
            this.cboGroup.TabIndex = 2;
            // 
            // cmdLoadGroup
            // 
            this.cmdLoadGroup.Location = new System.Drawing.Point(446, 10);
            this.cmdLoadGroup.Name = "cmdLoadGroup";
            this.cmdLoadGroup.Size = new System.Drawing.Size(110, 23);
            this.cmdLoadGroup.TabIndex = 3;
            this.cmdLoadGroup.Text = "Load from group";
            this.cmdLoadGroup.UseVisualStyleBackColor = true;
            this.cmdLoadGroup.Click += new System.EventHandler(this.cmdLoadGroup_Click);
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(12, 45);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Text = "Description";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(80, 42);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(476, 20);
            this.txtDescription.TabIndex = 4;
            // 
            // lvwSteps
            // 
            this.lvwSteps.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colStep,
            this.colOpcode,
            this.colComment,
            this.colAtmosphere,
            this.colTemperature,
            this.colOption});
            this.lvwSteps.FullRowSelect = true;
            this.lvwSteps.HideSelection = false;
            this.lvwSteps.Location = new System.Drawing.Point(12, 72);
            this.lvwSteps.MultiSelect = false;
            this.lvwSteps.Name = "lvwSteps";
            this.lvwSteps.Size = new System.Drawing.Size(544, 330);
            this.lvwSteps.TabIndex = 5;
            this.lvwSteps.UseCompatibleStateImageBehavior = false;
            this.lvwSteps.View = System.Windows.Forms.View.Details;
            this.lvwSteps.DoubleClick += new System.EventHandler(this.lvwSteps_DoubleClick);
            // 
            // colStep
            // 
            this.colStep.Text = "Step";
            this.colStep.Width = 40;
            // 
            // colOpcode
            // 
            this.colOpcode.Text = "Opcode";
            this.colOpcode.Width = 100;
            // 
            // colComment
            // 
            this.colComment.Text = "Comment";
            this.colComment.Width = 140;
            // 
            // colAtmosphere
            // 
            this.colAtmosphere.Text = "Atmosphere";
            this.colAtmosphere.Width = 80;
            // 
            // colTemperature
            // 
            this.colTemperature.Text = "Temperature";
            this.colTemperature.Width = 80;
            // 
            // colOption
            // 
            this.colOption.Text = "Option";
            this.colOption.Width = 80;
            // 
            // cmdSaveDevice
            // 
            this.cmdSaveDevice.Location = new System.Drawing.Point(12, 412);
            this.cmdSaveDevice.Name = "cmdSaveDevice";
            this.cmdSaveDevice.Size = new System.Drawing.Size(130, 23);
            this.cmdSaveDevice.TabIndex = 6;
            this.cmdSaveDevice.Text = "Save to controller";
            this.cmdSaveDevice.UseVisualStyleBackColor = true;
            this.cmdSaveDevice.Click += new System.EventHandler(this.cmdSaveDevice_Click);
            // 
            // cmdDistribute
            // 
            this.cmdDistribute.Location = new System.Drawing.Point(148, 412);
            this.cmdDistribute.Name = "cmdDistribute";
            this.cmdDistribute.Size = new System.Drawing.Size(130, 23);
            this.cmdDistribute.TabIndex = 7;
            this.cmdDistribute.Text = "Save / Distribute...";
            this.cmdDistribute.UseVisualStyleBackColor = true;
            this.cmdDistribute.Click += new System.EventHandler(this.cmdDistribute_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdClose.Location = new System.Drawing.Point(481, 412);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(75, 23);
            this.cmdClose.TabIndex = 8;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            // 
            // frmEditRecipe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdClose;
            this.ClientSize = new System.Drawing.Size(568, 447);
            this.Controls.Add(this.lblRecipe);
            this.Controls.Add(this.nudRecipe);
            this.Controls.Add(this.cmdLoadDevice);
            this.Controls.Add(this.cboGroup);
            this.Controls.Add(this.cmdLoadGroup);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.lvwSteps);
            this.Controls.Add(this.cmdSaveDevice);
            this.Controls.Add(this.cmdDistribute);
            this.Controls.Add(this.cmdClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmEditRecipe";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Recipe";
            this.Load += new System.EventHandler(this.frmEditRecipe_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudRecipe)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblRecipe;
        private System.Windows.Forms.NumericUpDown nudRecipe;
        private System.Windows.Forms.Button cmdLoadDevice;
        private System.Windows.Forms.ComboBox cboGroup;
        private System.Windows.Forms.Button cmdLoadGroup;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.ListView lvwSteps;
        private System.Windows.Forms.ColumnHeader colStep;
        private System.Windows.Forms.ColumnHeader colOpcode;
        private System.Windows.Forms.ColumnHeader colComment;
        private System.Windows.Forms.ColumnHeader colAtmosphere;
        private System.Windows.Forms.ColumnHeader colTemperature;
        private System.Windows.Forms.ColumnHeader colOption;
        private System.Windows.Forms.Button cmdSaveDevice;
        private System.Windows.Forms.Button cmdDistribute;
        private System.Windows.Forms.Button cmdClose;
    }
}
