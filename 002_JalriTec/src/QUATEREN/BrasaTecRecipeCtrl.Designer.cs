namespace QUATEREN
{
    partial class BrasaTecRecipeCtrl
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
            this.SuspendLayout();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "BrasaTecRecipeCtrl";
            this.Size = new System.Drawing.Size(280, 320);
            this.ResumeLayout(false);
        }
    }
}
