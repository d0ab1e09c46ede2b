namespace Configurator
{
    partial class frmRunRecipe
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
            this.label1 = new System.Windows.Forms.Label();
            this.CancelLoadRecipe = new System.Windows.Forms.Button();
            this.RunLoadedRecipe = new System.Windows.Forms.Button();
            this.LoadRecipeButton = new System.Windows.Forms.Button();
            this.LoadRecipeStep = new System.Windows.Forms.NumericUpDown();
            this.LoadRecipeNumber = new System.Windows.Forms.NumericUpDown();
            this.ProgramListView = new System.Windows.Forms.ListView();
            this.Step = new System.Windows.Forms.ColumnHeader();
            this.Opcode = new System.Windows.Forms.ColumnHeader();
            this.Temp = new System.Windows.Forms.ColumnHeader();
            this.Atm = new System.Windows.Forms.ColumnHeader();
            this.Option = new System.Windows.Forms.ColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.LoadRecipeStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LoadRecipeNumber)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 13);
            this.label1.TabIndex = 29;
            this.label1.Text = "Recipe";
            // 
            // CancelLoadRecipe
            // 
            this.CancelLoadRecipe.Location = new System.Drawing.Point(258, 12);
            this.CancelLoadRecipe.Name = "CancelLoadRecipe";
            this.CancelLoadRecipe.Size = new System.Drawing.Size(50, 23);
            this.CancelLoadRecipe.TabIndex = 28;
            this.CancelLoadRecipe.Text = "Cancel";
            this.CancelLoadRecipe.UseVisualStyleBackColor = true;
            this.CancelLoadRecipe.Click += new System.EventHandler(this.CancelLoadRecipe_Click);
            // 
            // RunLoadedRecipe
            // 
            this.RunLoadedRecipe.Enabled = false;
            this.RunLoadedRecipe.Location = new System.Drawing.Point(193, 12);
            this.RunLoadedRecipe.Name = "RunLoadedRecipe";
            this.RunLoadedRecipe.Size = new System.Drawing.Size(43, 23);
            this.RunLoadedRecipe.TabIndex = 27;
            this.RunLoadedRecipe.Text = "Run";
            this.RunLoadedRecipe.UseVisualStyleBackColor = true;
            this.RunLoadedRecipe.Click += new System.EventHandler(this.RunLoadedRecipe_Click);
            // 
            // LoadRecipeButton
            // 
            this.LoadRecipeButton.Location = new System.Drawing.Point(101, 12);
            this.LoadRecipeButton.Name = "LoadRecipeButton";
            this.LoadRecipeButton.Size = new System.Drawing.Size(44, 23);
            this.LoadRecipeButton.TabIndex = 26;
            this.LoadRecipeButton.Text = "Load";
            this.LoadRecipeButton.UseVisualStyleBackColor = true;
            this.LoadRecipeButton.Click += new System.EventHandler(this.LoadRecipeButton_Click);
            // 
            // LoadRecipeStep
            // 
            this.LoadRecipeStep.Location = new System.Drawing.Point(151, 15);
            this.LoadRecipeStep.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.LoadRecipeStep.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.LoadRecipeStep.Name = "LoadRecipeStep";
            this.LoadRecipeStep.Size = new System.Drawing.Size(36, 20);
            this.LoadRecipeStep.TabIndex = 25;
            this.LoadRecipeStep.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // LoadRecipeNumber
            // 
            this.LoadRecipeNumber.Location = new System.Drawing.Point(55, 15);
            this.LoadRecipeNumber.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.LoadRecipeNumber.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.LoadRecipeNumber.Name = "LoadRecipeNumber";
            this.LoadRecipeNumber.Size = new System.Drawing.Size(40, 20);
            this.LoadRecipeNumber.TabIndex = 24;
            this.LoadRecipeNumber.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ProgramListView
            // 
            this.ProgramListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Step,
            this.Opcode,
            this.Temp,
            this.Atm,
            this.Option});
            this.ProgramListView.FullRowSelect = true;
            this.ProgramListView.GridLines = true;
            this.ProgramListView.Location = new System.Drawing.Point(8, 41);
            this.ProgramListView.Name = "ProgramListView";
            this.ProgramListView.Size = new System.Drawing.Size(300, 361);
            this.ProgramListView.TabIndex = 30;
            this.ProgramListView.UseCompatibleStateImageBehavior = false;
            this.ProgramListView.View = System.Windows.Forms.View.Details;
            this.ProgramListView.DoubleClick += new System.EventHandler(this.ProgramListView_DoubleClick);
            // 
            // Step
            // 
            this.Step.Text = "";
            this.Step.Width = 20;
            // 
            // Opcode
            // 
            this.Opcode.Text = "Opcode";
            this.Opcode.Width = 75;
            // 
            // Temp
            // 
            this.Temp.Text = "";
            // 
            // Atm
            // 
            this.Atm.Text = "";
            // 
            // Option
            // 
            this.Option.Text = "Option";
            this.Option.Width = 80;
            // 
            // frmRunRecipe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(315, 415);
            this.Controls.Add(this.ProgramListView);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.CancelLoadRecipe);
            this.Controls.Add(this.RunLoadedRecipe);
            this.Controls.Add(this.LoadRecipeButton);
            this.Controls.Add(this.LoadRecipeStep);
            this.Controls.Add(this.LoadRecipeNumber);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmRunRecipe";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Run Recipe";
            this.Load += new System.EventHandler(this.frmRunRecipe_Load);
            ((System.ComponentModel.ISupportInitialize)(this.LoadRecipeStep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LoadRecipeNumber)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button CancelLoadRecipe;
        private System.Windows.Forms.Button RunLoadedRecipe;
        private System.Windows.Forms.Button LoadRecipeButton;
        private System.Windows.Forms.NumericUpDown LoadRecipeStep;
        private System.Windows.Forms.NumericUpDown LoadRecipeNumber;
        private System.Windows.Forms.ListView ProgramListView;
        private System.Windows.Forms.ColumnHeader Step;
        private System.Windows.Forms.ColumnHeader Opcode;
        private System.Windows.Forms.ColumnHeader Temp;
        private System.Windows.Forms.ColumnHeader Atm;
        private System.Windows.Forms.ColumnHeader Option;
    }
}
