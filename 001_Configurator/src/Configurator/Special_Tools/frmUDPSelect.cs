/*
 * A dialog that lists the devices found by a UDP scan and lets the user pick one. Scan clears the
 * list and starts E.GetRabbits. When E raises SearchComplete, each entry in E.Rabbits becomes a
 * row showing its response text, IP address and MAC address. Selecting or double-clicking a row
 * copies the Rabbit at the same index in E.Rabbits into _selected, and SelectedRabbit returns that
 * object. The rows and E.Rabbits must stay in the same order for this index lookup to work.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Configurator.Special_Tools
{
    /// <summary>
    /// Form to see and select all the Rabbit's on the network:
    /// </summary>
    public class frmUDPSelect : Form
    {
        private IContainer components;
        private Button SettingsCancelButton;
        private Button SettingsOKButton;
        private ListBox RabbitListBox;
        private Button ScanButton;

        /// <summary>
        /// The instance for BrasaTec.Elmer class that performs the UDP broadcast en count the devices.
        /// </summary>
        private BrasaTec.Elmer E = new BrasaTec.Elmer();
        /// <summary>
        /// Contain the selecte Rabbit from the UI controls:
        /// </summary>
        private BrasaTec.Rabbit _selected = new BrasaTec.Rabbit();

        public frmUDPSelect()
        {
            InitializeComponent();

            // Listen to Elmer class events:
            E.SearchComplete += new BrasaTec.Elmer.FinishedSearching(E_SearchComplete);
        }
        private void SettingsCancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void SettingsOKButton_Click(object sender, EventArgs e)
        {
            // The designer also gives this button an OK result. With no row selected, the result
            // here becomes Cancel instead.
            if (RabbitListBox.SelectedIndices.Count > 0)
            {
                this.DialogResult = DialogResult.OK;
                return;
            }

            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Fired when the form is Load:
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmUDPSelect_Load(object sender, EventArgs e)
        {
            RabbitListBox.Items.Clear();
            RabbitListBox.Items.Add("Click Scan to list BrasaTec devices...");
        }
        /// <summary>
        /// Fired when the Elmer class is done scanning
        /// </summary>
        /// <param name="rabbit_count"></param>
        public void E_SearchComplete(int rabbit_count)
        {
            if (E != null)
            {
                // The list was cleared in ScanButton_Click, so row positions match E.Rabbits. For
                // example, the second Rabbit lands at row 1.
                foreach (BrasaTec.Rabbit r in E.Rabbits)
                {
                    RabbitListBox.Items.Add(r.fullTextResponse + " [" + r.IPAddress + "]" + " [" + r.macAddress + "]");
                }
            }

            // This resets the wait cursor set in ScanButton_Click.
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Fired when theSelectedIndex changes on the RabbitListBox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RabbitListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelectDevice();
        }
        /// <summary>
        /// Returns the selected BrasaTec device in the list.
        /// </summary>
        /// <returns></returns>
        public BrasaTec.Rabbit SelectedRabbit()
        {
            return _selected;
        }

        /// <summary>
        /// Fired when the Scan buttom is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScanButton_Click(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            // Clearing first removes the load placeholder and old rows, so new rows start at index
            // 0.
            RabbitListBox.Items.Clear();
            E.GetRabbits(false);
        }
        /// <summary>
        /// Fired when the user double click on an item in the list.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RabbitListBox_DoubleClick(object sender, EventArgs e)
        {
            SelectDevice();
            // SelectDevice runs first, so _selected is set before the dialog reports OK.
            this.DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Allows the user to choose
        /// </summary>
        private void SelectDevice()
        {
            // An index outside E.Rabbits leaves _selected unchanged. For example, with 0 entries,
            // selecting row 0 copies nothing.
            if (RabbitListBox.SelectedIndex > -1 && RabbitListBox.SelectedIndex < E.Rabbits.Count)
            {
                _selected = E.Rabbits[RabbitListBox.SelectedIndex];
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// SettingsOKButton and SettingsCancelButton are the AcceptButton and CancelButton, so
        /// Enter and Esc trigger them.
        /// </summary>
        private void InitializeComponent()
        {
            this.SettingsCancelButton = new System.Windows.Forms.Button();
            this.SettingsOKButton = new System.Windows.Forms.Button();
            this.RabbitListBox = new System.Windows.Forms.ListBox();
            this.ScanButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // SettingsCancelButton
            // 
            this.SettingsCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.SettingsCancelButton.Location = new System.Drawing.Point(553, 273);
            this.SettingsCancelButton.Name = "SettingsCancelButton";
            this.SettingsCancelButton.Size = new System.Drawing.Size(75, 23);
            this.SettingsCancelButton.TabIndex = 3;
            this.SettingsCancelButton.Text = "Cancel";
            this.SettingsCancelButton.UseVisualStyleBackColor = true;
            this.SettingsCancelButton.Click += new System.EventHandler(this.SettingsCancelButton_Click);
            // 
            // SettingsOKButton
            // 
            this.SettingsOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.SettingsOKButton.Location = new System.Drawing.Point(472, 273);
            this.SettingsOKButton.Name = "SettingsOKButton";
            this.SettingsOKButton.Size = new System.Drawing.Size(75, 23);
            this.SettingsOKButton.TabIndex = 2;
            this.SettingsOKButton.Text = "OK";
            this.SettingsOKButton.UseVisualStyleBackColor = true;
            this.SettingsOKButton.Click += new System.EventHandler(this.SettingsOKButton_Click);
            // 
            // RabbitListBox
            // 
            this.RabbitListBox.FormattingEnabled = true;
            this.RabbitListBox.Location = new System.Drawing.Point(12, 12);
            this.RabbitListBox.Name = "RabbitListBox";
            this.RabbitListBox.Size = new System.Drawing.Size(617, 251);
            this.RabbitListBox.TabIndex = 4;
            this.RabbitListBox.DoubleClick += new System.EventHandler(this.RabbitListBox_DoubleClick);
            this.RabbitListBox.SelectedIndexChanged += new System.EventHandler(this.RabbitListBox_SelectedIndexChanged);
            // 
            // ScanButton
            // 
            this.ScanButton.Location = new System.Drawing.Point(12, 273);
            this.ScanButton.Name = "ScanButton";
            this.ScanButton.Size = new System.Drawing.Size(75, 23);
            this.ScanButton.TabIndex = 5;
            this.ScanButton.Text = "Scan";
            this.ScanButton.UseVisualStyleBackColor = true;
            this.ScanButton.Click += new System.EventHandler(this.ScanButton_Click);
            // 
            // frmUDPSelect
            // 
            this.AcceptButton = this.SettingsOKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.SettingsCancelButton;
            this.ClientSize = new System.Drawing.Size(641, 308);
            this.Controls.Add(this.ScanButton);
            this.Controls.Add(this.RabbitListBox);
            this.Controls.Add(this.SettingsCancelButton);
            this.Controls.Add(this.SettingsOKButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmUDPSelect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "BrasaTec Device Selector";
            this.Load += new System.EventHandler(this.frmUDPSelect_Load);
            this.ResumeLayout(false);

        }
    }
}
