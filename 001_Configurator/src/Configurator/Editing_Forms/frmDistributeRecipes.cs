/*
 * Copies recipes to targets the user checks in a grid: controllers from the device list and
 * offline recipe groups, limited to models that ControllerModelIsCompatible accepts for the source
 * model. The first constructor opens save mode, where one in-memory recipe goes to each checked
 * row's Save As number. The other two open transfer mode, where a run of recipes is first loaded
 * from an online device or an offline group and then written shifted by each row's offset. Devices
 * whose media is RDS get an OnlineRecipeDeliverySystem that runs on its own and reports back
 * through callbacks marshaled onto the UI thread. Other devices are written one recipe at a time,
 * and offline groups are changed in memory and then written once with WriteRecipeData. The rds
 * list is the shared state: a new run is refused while any entry in it is unfinished, and the form
 * resets and closes only when its last delivery completes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using BrasaTec;
using BriveNix;
using BriveNix.BrasaTecRecipe;

using Configurator.FileSettings;

namespace Configurator.Editing_Forms
{
    public class frmDistributeRecipes : Form
    {
        /// <summary>
        /// Has the same signature as RDSProgressUpdate, so that method can post itself back through
        /// BeginInvoke when a delivery calls it from another thread.
        /// </summary>
        private delegate void UpdateProgressDelegate(string Name, int RecipesTransferred);
        /// <summary>
        /// Has the same signature as RDSTransferComplete, so that method can post itself to the UI
        /// thread in the same way.
        /// </summary>
        private delegate void TransferCompleteDelegate(string Name);

        /// <summary>
        /// Recipe written in save mode. Only the save-mode constructor sets it, and it is read by
        /// SaveRecipe and the two-argument SaveOfflineRecipe, which run only in save mode.
        /// </summary>
        private StepRecipe _r;
        /// <summary>
        /// Offline groups. They are changed in place by the SaveOfflineRecipe overloads and written
        /// to disk as a whole. Rows map back to them by name through FindGroup.
        /// </summary>
        private RecipeGroupData _offlineGroups;
        /// <summary>
        /// In both modes this is the starting Save As value for each row. In transfer mode it is
        /// also the first source recipe number to load, counted from 1. For example, 5 with
        /// _recipesToSend 3 loads recipes 5, 6 and 7.
        /// </summary>
        private int _saveAs;
        private bool _savedActive;
        /// <summary>
        /// Also sets the button caption in Load and the status wording in the RDS callbacks.
        /// </summary>
        private bool _recipeTransferMode;   // true if this is for recipe transfer, not save recipe
        /// <summary>
        /// When true, _sourceIdx indexes the controller list; otherwise it indexes
        /// _offlineGroups.groups. It also decides which SaveOfflineRecipe overload TransferRecipe
        /// uses.
        /// </summary>
        private bool _onlineSource;
        private int _sourceIdx;
        /// <summary>
        /// Active device index taken when the form is created. FormClosing restores it, because
        /// loading and serial saving switch ActiveDeviceIdx to other devices.
        /// </summary>
        private int _saveDeviceIdx = Global.I.ActiveDeviceIdx;
        /// <summary>
        /// Connection state when the form opened. FormClosing disconnects only if this was false
        /// and a connection exists, which undoes a Connect made by TransferRecipe.
        /// </summary>
        private bool _connected;
        private List<string> _recipeComments = new List<string>();
        private string _description = "";
        /// <summary>
        /// Number of consecutive recipes loaded in transfer mode. It stays 1 unless the
        /// four-argument constructor sets it.
        /// </summary>
        private int _recipesToSend = 1;
        /// <summary>
        /// Source model used to filter the targets listed in Load. Every constructor replaces the
        /// 9010 default.
        /// </summary>
        private int _sourceModel = 9010;
        /// <summary>
        /// Progress bar value at the moment asynchronous deliveries start. RDSProgressUpdate adds
        /// their completed count on top of it, so earlier offline progress is not lost.
        /// </summary>
        private int baseProgressValue = 0;
        /// <summary>
        /// Lines separated by newlines. It is cleared on each Save/Transfer click, and it must be
        /// empty for the dialog to close with OK.
        /// </summary>
        private string _errorLog = "";
        /// <summary>
        /// Deliveries started for RDS-media targets in the current run. While any entry is
        /// unfinished, new runs are refused and Cancel asks each one to stop.
        /// </summary>
        private List<OnlineRecipeDeliverySystem> rds = new List<OnlineRecipeDeliverySystem>();

        private IContainer components;
        private Button cmdSave;
        private Button cmdCancel;
        private ProgressBar pbProgress;
        private Label lblStatus;
        private DataGridView dgData;
        private Label lblMessage;
        private CheckBox chkSmartSend;
        private Button cmdViewLog;
        private DataGridViewCheckBoxColumn colEnabled;
        private DataGridViewTextBoxColumn colX;
        private DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn colY;
        private Button chkSelectAll;
        private Button chkClearAll;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn dataGridViewNumericUpDownColumn1;

        /// <summary>
        /// Disposes the designer container only on the explicit disposing path, then lets the base
        /// form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The grid's columns are, in order, the enabled check box, the
        /// read-only target name and a Save As number limited to 1 to 300. The rest of the code
        /// reads cells by these positions 0, 1 and 2, so the order must not change.
        /// </summary>
        private void InitializeComponent()
        {
            cmdSave = new Button();
            cmdCancel = new Button();
            pbProgress = new ProgressBar();
            lblStatus = new Label();
            dgData = new DataGridView();
            colEnabled = new DataGridViewCheckBoxColumn();
            lblMessage = new Label();
            chkSmartSend = new CheckBox();
            cmdViewLog = new Button();
            chkSelectAll = new System.Windows.Forms.Button();
            chkClearAll = new System.Windows.Forms.Button();
            dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewNumericUpDownColumn1 = new DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn();
            colX = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colY = new DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn();
            ((System.ComponentModel.ISupportInitialize)(dgData)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdSave
            // 
            cmdSave.BackColor = Color.Green;
            cmdSave.ForeColor = Color.White;
            cmdSave.Location = new Point(230, 485);
            cmdSave.Name = "cmdSave";
            cmdSave.Size = new Size(75, 23);
            cmdSave.TabIndex = 1;
            cmdSave.Text = "Save";
            cmdSave.UseVisualStyleBackColor = false;
            cmdSave.Click += new EventHandler(cmdSave_Click);
            // 
            // cmdCancel
            // 
            cmdCancel.Location = new Point(311, 485);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new Size(75, 23);
            cmdCancel.TabIndex = 2;
            cmdCancel.Text = "Cancel";
            cmdCancel.UseVisualStyleBackColor = true;
            cmdCancel.Click += new EventHandler(cmdCancel_Click);
            // 
            // pbProgress
            // 
            pbProgress.Location = new Point(11, 456);
            pbProgress.Name = "pbProgress";
            pbProgress.Size = new Size(375, 23);
            pbProgress.TabIndex = 3;
            // 
            // lblStatus
            // 
            lblStatus.AutoSize = true;
            lblStatus.Location = new Point(12, 440);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new Size(24, 13);
            lblStatus.TabIndex = 4;
            lblStatus.Text = "Idle";
            // 
            // dgData
            // 
            dgData.AllowUserToAddRows = false;
            dgData.AllowUserToDeleteRows = false;
            dgData.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgData.Columns.AddRange(new DataGridViewColumn[] {
            colEnabled,
            colX,
            colY});
            dgData.Location = new Point(12, 29);
            dgData.Name = "dgData";
            dgData.RowHeadersWidth = 20;
            dgData.Size = new Size(374, 379);
            dgData.TabIndex = 8;
            // 
            // colEnabled
            // 
            colEnabled.HeaderText = "";
            colEnabled.Name = "colEnabled";
            colEnabled.Width = 20;
            // 
            // lblMessage
            // 
            lblMessage.AutoSize = true;
            lblMessage.Location = new Point(12, 9);
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new Size(158, 13);
            lblMessage.TabIndex = 9;
            lblMessage.Text = "Compatible devices and groups:";
            // 
            // chkSmartSend
            // 
            chkSmartSend.AutoSize = true;
            chkSmartSend.Checked = true;
            chkSmartSend.CheckState = CheckState.Checked;
            chkSmartSend.Location = new Point(11, 491);
            chkSmartSend.Name = "chkSmartSend";
            chkSmartSend.Size = new Size(135, 17);
            chkSmartSend.TabIndex = 41;
            chkSmartSend.Text = "Send only valid recipes";
            chkSmartSend.UseVisualStyleBackColor = true;
            // 
            // cmdViewLog
            // 
            cmdViewLog.Location = new Point(149, 485);
            cmdViewLog.Name = "cmdViewLog";
            cmdViewLog.Size = new Size(75, 23);
            cmdViewLog.TabIndex = 42;
            cmdViewLog.Text = "View Log";
            cmdViewLog.UseVisualStyleBackColor = true;
            cmdViewLog.Visible = false;
            cmdViewLog.Click += new EventHandler(cmdViewLog_Click);
            // 
            // chkSelectAll
            // 
            chkSelectAll.Location = new Point(11, 414);
            chkSelectAll.Name = "chkSelectAll";
            chkSelectAll.Size = new Size(110, 23);
            chkSelectAll.TabIndex = 43;
            chkSelectAll.Text = "Select All";
            chkSelectAll.UseVisualStyleBackColor = true;
            chkSelectAll.Click += new EventHandler(chkSelectAll_Click);
            // 
            // chkClearAll
            // 
            chkClearAll.Location = new Point(127, 414);
            chkClearAll.Name = "chkClearAll";
            chkClearAll.Size = new Size(110, 23);
            chkClearAll.TabIndex = 44;
            chkClearAll.Text = "Clear All Selections";
            chkClearAll.UseVisualStyleBackColor = true;
            chkClearAll.Click += new EventHandler(chkClearAll_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewTextBoxColumn1.HeaderText = "Target";
            dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            dataGridViewTextBoxColumn1.Resizable = DataGridViewTriState.True;
            dataGridViewTextBoxColumn1.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridViewTextBoxColumn1.Width = 200;
            // 
            // dataGridViewNumericUpDownColumn1
            // 
            dataGridViewNumericUpDownColumn1.HeaderText = "Save As";
            dataGridViewNumericUpDownColumn1.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            dataGridViewNumericUpDownColumn1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            dataGridViewNumericUpDownColumn1.Name = "dataGridViewNumericUpDownColumn1";
            dataGridViewNumericUpDownColumn1.Width = 90;
            // 
            // colX
            // 
            colX.HeaderText = "Target";
            colX.Name = "colX";
            colX.Resizable = DataGridViewTriState.True;
            colX.SortMode = DataGridViewColumnSortMode.NotSortable;
            colX.Width = 200;
            // 
            // colY
            // 
            colY.HeaderText = "Save As";
            colY.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            colY.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            colY.Name = "colY";
            colY.Width = 90;
            // 
            // frmDistributeRecipes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(398, 520);
            this.Controls.Add(chkClearAll);
            this.Controls.Add(chkSelectAll);
            this.Controls.Add(cmdViewLog);
            this.Controls.Add(chkSmartSend);
            this.Controls.Add(lblMessage);
            this.Controls.Add(dgData);
            this.Controls.Add(lblStatus);
            this.Controls.Add(pbProgress);
            this.Controls.Add(cmdCancel);
            this.Controls.Add(cmdSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmDistributeRecipes";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Distribute Recipes";
            this.Load += new System.EventHandler(this.frmDistributeRecipes_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDistributeRecipes_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgData)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Save-mode constructor. It stores the recipe, its step comments and its description,
        /// which SaveOfflineRecipe(group, recipe) copies into offline groups. _recipeTransferMode
        /// stays false. The grid is filled later, in Load.
        /// </summary>
        public frmDistributeRecipes(StepRecipe SaveRecipe, int SaveRecipeNumber, RecipeGroupData OfflineGroupData, List<string> Comments, string Description)
        {
            _r = SaveRecipe;
            // The source model chosen here decides which targets Load lists.
            _sourceModel = Convert.ToInt32(_r.Model);

            _recipeComments = Comments;
            _description = Description;

            _offlineGroups = OfflineGroupData;
            _saveAs = SaveRecipeNumber;

            // Records whether a connection already existed, so closing does not drop a connection
            // the form did not open.
            _connected = Global.I.IsConnected();

            InitializeComponent();
        }

        /// <summary>
        /// Transfer-mode constructor for a single recipe. SourceIdx is a combined index: values
        /// below the controller count select a controller, and larger values select an offline
        /// group after that count is subtracted.
        /// </summary>
        public frmDistributeRecipes(int SourceIdx, int SaveRecipeOffset, RecipeGroupData OfflineGroupData)
        {
            _offlineGroups = OfflineGroupData;

            _saveAs = SaveRecipeOffset;

            if (SourceIdx < Global.I.CD.controllers.Count)
            {
                _onlineSource = true;
                _sourceIdx = SourceIdx;
                _sourceModel = Convert.ToInt32(Global.I.CD.controllers[_sourceIdx].type);
            }
            else
            {
                _onlineSource = false;
                // Example: with 3 controllers, a SourceIdx of 4 selects offline group 1.
                _sourceIdx = SourceIdx - Global.I.CD.controllers.Count;
                _sourceModel = _offlineGroups.groups[_sourceIdx].model;
            }

            _recipeTransferMode = true;
            _connected = Global.I.IsConnected();

            InitializeComponent();
        }

        /// <summary>
        /// Same as the previous constructor, plus RecipesToSend, the number of consecutive source
        /// recipes to load starting at SaveRecipeOffset.
        /// </summary>
        public frmDistributeRecipes(int SourceIdx, int SaveRecipeOffset, RecipeGroupData OfflineGroupData, int RecipesToSend)
        {
            _offlineGroups = OfflineGroupData;

            _saveAs = SaveRecipeOffset;
            _recipesToSend = RecipesToSend;

            if (SourceIdx < Global.I.CD.controllers.Count)
            {
                _onlineSource = true;
                _sourceIdx = SourceIdx;
                _sourceModel = Convert.ToInt32(Global.I.CD.controllers[_sourceIdx].type);
            }
            else
            {
                _onlineSource = false;
                _sourceIdx = SourceIdx - Global.I.CD.controllers.Count;
                _sourceModel = _offlineGroups.groups[_sourceIdx].model;
            }

            _recipeTransferMode = true;
            _connected = Global.I.IsConnected();


            InitializeComponent();
        }

        #region " Event Handlers "

        /// <summary>
        /// Adds compatible controllers first, in blue with a " (Device)" suffix, then compatible
        /// offline groups with " (Offline Group)". SaveRecipe and TransferRecipe use these suffixes
        /// to tell target kinds apart and to recover the names, so the row text must keep them.
        /// Every row starts checked, with Save As set to _saveAs.
        /// </summary>
        private void frmDistributeRecipes_Load(object sender, EventArgs e)
        {
            dgData.Rows.Clear();

            foreach (Controller c in Global.I.CD.controllers)
            {
                if (ControllerModelIsCompatible(c.type))
                    AddRow(c.common_name + " (Device)", Color.Blue);
            }

            foreach (RecipeGroup r in _offlineGroups.groups)
            {
                if (ControllerModelIsCompatible(r.model))
                    AddRow(r.name + " (Offline Group)");
            }

            // Save mode hides the smart-send box because SaveRecipe never reads it.
            if (_recipeTransferMode)
                cmdSave.Text = "Transfer";
            else
                chkSmartSend.Visible = false;
        }

        /// <summary>
        /// Runs however the dialog closes, including when a result is set by a save, a transfer or
        /// Cancel.
        /// </summary>
        private void frmDistributeRecipes_FormClosing(object sender, FormClosingEventArgs e)
        {
            Global.I.ActiveDeviceIdx = _saveDeviceIdx;
            if (!_connected && Global.I.IsConnected())
                Global.I.Disconnect();
        }

        /// <summary>
        /// Asks each unfinished run of deliveries to stop, then sets Cancel, which closes the modal
        /// dialog.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            if (RDSTransferInProgress)
            {
                for (int i = 0; i < rds.Count; i++)
                {
                    rds[i].CancelTransfer();
                }
            }
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// Clears the log, asks for confirmation, then runs the chosen mode on the UI thread.
        /// Errors found here come only from synchronous work. Deliveries that are still running
        /// report their own errors later, in RDSTransferComplete.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            _errorLog = "";

            if (_recipeTransferMode)
            {
                // Button2 makes No the default, so pressing Enter does not start a transfer.
                if (MessageBox.Show("Transfer recipes.  Are you sure?", "Transfer recipes", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.No) return;
                TransferRecipe();
            }
            else
            {
                if (MessageBox.Show("Save recipes.  Are you sure?", "Save recipes", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.No) return;
                SaveRecipe();
            }

            // A non-empty log shows the View Log button. The dialog was already closed with OK
            // only when the log was empty.
            if (_errorLog.Length > 0)
            {
                if (_recipeTransferMode)
                    lblStatus.Text = "Recipe transfer completed with errors.";
                else
                    lblStatus.Text = "Recipe save completed with errors.";
                cmdViewLog.Visible = true;
            }
            else
                cmdViewLog.Visible = false;

        }

        /// <summary>
        /// Shows the accumulated log in a modal window.
        /// </summary>
        private void cmdViewLog_Click(object sender, EventArgs e)
        {
            frmShowLog f = new frmShowLog(_errorLog);
            f.ShowDialog();
        }
        /// <summary>
        /// Checks the enabled cell (column 0) of every row.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dgData.Rows.Count; i++)
                dgData.Rows[i].Cells[0].Value = true;
        }
        /// <summary>
        /// Clears the enabled cell (column 0) of every row.
        /// </summary>
        private void chkClearAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dgData.Rows.Count; i++)
                dgData.Rows[i].Cells[0].Value = false;
        }
        #endregion

        /// <summary>
        /// Offline group rows use the form's own text color, so only device rows stand out in blue.
        /// </summary>
        private void AddRow(string Name)
        {
            AddRow(Name, this.ForeColor);
        }

        /// <summary>
        /// Adds one row and fills its three cells by index. New rows cannot be added by the user,
        /// so the last row is always the one just added.
        /// </summary>
        private void AddRow(string Name, Color ForegroundColor)
        {
            dgData.Rows.Add(1);

            DataGridViewCheckBoxCell cbCell = (DataGridViewCheckBoxCell)dgData.Rows[dgData.Rows.Count - 1].Cells[0];
            cbCell.Value = true;

            DataGridViewTextBoxCell txtCell = (DataGridViewTextBoxCell)dgData.Rows[dgData.Rows.Count - 1].Cells[1];
            txtCell.Value = Name;
            txtCell.Style.ForeColor = ForegroundColor;
            txtCell.ReadOnly = true;

            DataGridViewNumericUpDownElements.DataGridViewNumericUpDownCell numCell = (DataGridViewNumericUpDownElements.DataGridViewNumericUpDownCell)dgData.Rows[dgData.Rows.Count - 1].Cells[2];
            // The numeric cell holds a decimal and accepts values from 1 to 300.
            numCell.Value = Convert.ToDecimal(_saveAs);
        }

        /// <summary>
        /// Writes _r to every checked row. Offline groups are updated in memory during the loop.
        /// Each RDS-media device gets its own delivery, started after the loop. Other devices are
        /// queued and written one by one through SaveRecipeToDevice. The UI is re-enabled here only
        /// when no delivery was started; otherwise RDSTransferComplete does it.
        /// </summary>
        private void SaveRecipe()
        {
            int count = 0;
            List<OnlineSerialDelivery> rds_local = new List<OnlineSerialDelivery>();

            try
            {
                // Refuses to start while deliveries from an earlier run are still unfinished.
                if (!RDSTransferInProgress)
                {
                    this.Cursor = Cursors.WaitCursor;

                    // Drops the previous run's deliveries so the progress and completion checks
                    // see only this run.
                    rds.Clear();
                    dgData.Enabled = false;
                    List<TransferRecipe> recipesToSave = new List<TransferRecipe>();

                    if (dgData.Rows.Count > 0)
                        foreach (DataGridViewRow r in dgData.Rows)
                            if (Convert.ToBoolean(r.Cells[0].Value)) count++;

                    if (count > 0)
                    {
                        // Prepare locals
                        string sTarget = "";
                        short RecipeTarget = 0;
                        int TargetIdx = 0;
                        bool SaveOfflineData = false;

                        // Prepare recipe data
                        RawRecipe recipeToSave = new RawRecipe();
                        recipeToSave.recipe = _r.RecipeData;

                        // Update progress bar
                        pbProgress.Minimum = 0;
                        // One step per checked row, since a single recipe goes to each target.
                        pbProgress.Maximum = count;

                        // Collect recipes to save.  Save locally as necessary.
                        foreach (DataGridViewRow r in dgData.Rows)
                        {
                            if (Convert.ToBoolean(r.Cells[0].Value))
                            {
                                sTarget = Convert.ToString(r.Cells[1].Value);
                                RecipeTarget = Convert.ToInt16(r.Cells[2].Value);

                                // Device rows are recognized by their suffix. LastIndexOf removes
                                // only the final suffix, so a device name that itself contains the
                                // text keeps it.
                                if (sTarget.EndsWith(" (Device)"))
                                {
                                    // Determine the target
                                    recipesToSave.Clear();
                                    recipesToSave.Add(new TransferRecipe(RecipeTarget, recipeToSave));

                                    TargetIdx = FindIdx(sTarget.Substring(0, sTarget.LastIndexOf(" (Device)")));

                                    // A row is skipped without any log entry when its name is not
                                    // found or its Save As number is outside 1 to 300.
                                    if ((TargetIdx > -1) && (RecipeTarget > 0) && (RecipeTarget <= 300))
                                    {
                                        // RDS-media devices are written asynchronously through a
                                        // delivery object. The callbacks are attached before
                                        // BeginTransfer is called below.
                                        if (Global.I.CD.controllers[TargetIdx].media == Media.RDS)
                                        {
                                            rds.Add(new OnlineRecipeDeliverySystem(Global.I.CD.controllers[TargetIdx], recipesToSave));

                                            rds[rds.Count - 1].ProgressUpdateFn = new OnlineRecipeDeliverySystem.ProgressUpdateDelegate(RDSProgressUpdate);
                                            rds[rds.Count - 1].TransferCompleteFn = new OnlineRecipeDeliverySystem.TransferCompleteDelegate(RDSTransferComplete);
                                        }
                                        else
                                        {
                                            // Any other device is queued by index for the
                                            // synchronous loop below.
                                            rds_local.Add(new OnlineSerialDelivery(TargetIdx, recipesToSave));
                                        }
                                    }
                                }

                                else
                                {
                                    // Any row without the device suffix is treated as an offline
                                    // group.
                                    TargetIdx = FindGroup(sTarget.Substring(0, sTarget.LastIndexOf(" (Offline Group)")));

                                    if ((TargetIdx > -1) && (RecipeTarget > 0) && (RecipeTarget <= 300))
                                    {
                                        lblStatus.Text = "Saving recipe " + RecipeTarget.ToString() + " to " + sTarget.Substring(0, sTarget.LastIndexOf(" (Offline Group)"));
                                        lblStatus.Refresh();
                                        // SaveOfflineRecipe always returns true, so any saved
                                        // group sets the flag that writes the offline data after
                                        // the loop.
                                        if (SaveOfflineRecipe(TargetIdx, RecipeTarget))
                                            SaveOfflineData = true;
                                        pbProgress.Value += 1;
                                    }
                                }
                            }
                        }

                        // Save local data, if applicable
                        if (SaveOfflineData) Global.FD.WriteRecipeData(_offlineGroups);
                    }

                    // Save online
                    if (rds.Count > 0)
                    {
                        // Taken after the offline saves, so the delivery progress counts up from
                        // there.
                        baseProgressValue = pbProgress.Value;
                        for (int i = 0; i < rds.Count; i++)
                        {
                            rds[i].BeginTransfer();
                        }
                    }
                    // Makes each queued device active in turn before saving its recipes to it.
                    for (int Device = 0; Device < rds_local.Count; Device++)
                    {
                        Global.I.ActiveDeviceIdx = rds_local[Device].DeviceIDX;
                        for (int RecipeIdx = 0; RecipeIdx < rds_local[Device].RecipesToTransfer.Count; RecipeIdx++)
                        {
                            lblStatus.Text = "Saving recipe " + rds_local[Device].RecipesToTransfer[RecipeIdx].SaveAs.ToString() + " to " + Global.I.ActiveDevice.common_name;
                            lblStatus.Refresh();
                            // On the first failure for a device, the error is logged and the rest
                            // of that device's recipes are skipped; the loop moves on to the next
                            // device.
                            if (!Global.I.SaveRecipeToDevice(rds_local[Device].RecipesToTransfer[RecipeIdx].SaveAs, rds_local[Device].RecipesToTransfer[RecipeIdx].Recipe.recipe))
                            {
                                _errorLog = _errorLog + "Unable to save recipe " + rds_local[Device].RecipesToTransfer[RecipeIdx].SaveAs.ToString() + " to " + Global.I.ActiveDevice.common_name + ".  Cancelling further transfers to this device.\n";
                                break;
                            }
                            // Stops one short of the maximum, so the bar never fills before the
                            // run ends.
                            if ((pbProgress.Value + 1) < pbProgress.Maximum) pbProgress.Value += 1;
                        }
                    }

                    // With no delivery running, the run is finished, so the UI is reset here.
                    if (rds.Count == 0)
                    {
                        this.Cursor = Cursors.Default;
                        dgData.Enabled = true;
                        pbProgress.Value = 0;
                        lblStatus.Text = "Idle";

                        if (_errorLog.Length < 1)
                        {
                            if (_savedActive)
                                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                            else
                                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                        }
                    }
                }
                else MessageBox.Show("Recipe Transfer in progress");
            }
            catch (Exception ex)
            {
                // Any exception ends the run. The UI is re-enabled and the message is logged, so
                // cmdSave_Click then shows the log button.
                this.Cursor = Cursors.Default;
                dgData.Enabled = true;
                _errorLog = _errorLog + "Recipe save failed: " + ex.Message + "\n";
            }
        }

        /// <summary>
        /// Works in two phases. First it loads _recipesToSend recipes from the source, starting at
        /// _saveAs. Then, for each checked row, it shifts every loaded recipe by that row's offset
        /// and dispatches the results as SaveRecipe does. A failed online load cancels the save
        /// phase. When smart send is on, recipes rejected by RecipeOKNotNOOP are dropped.
        /// </summary>
        private void TransferRecipe()
        {
            // This function transfers recipes to other devices or to offline data

            List<OnlineSerialDelivery> serialSystems = new List<OnlineSerialDelivery>();
            if (!RDSTransferInProgress)
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;                   // set some UI settings
                    rds.Clear();                                        // Just in case something happened

                    int count = 0;
                    if (dgData.Rows.Count > 0)                          // Count the number of selected rows
                        foreach (DataGridViewRow r in dgData.Rows)
                            if (Convert.ToBoolean(r.Cells[0].Value)) count++;

                    if (count > 0)                                      // If we have rows to save to
                    {
                        // Prepare the progress bar control
                        pbProgress.Minimum = 0;
                        // The first maximum assumes every recipe goes to every checked row.
                        pbProgress.Maximum = count * _recipesToSend;

                        // Prepare temporary variables
                        RawRecipe r = new RawRecipe();                              // The basic recipe information
                        string sTarget = "";                                        // Where are we saving to?
                        short RecipeTarget = 0;                                     // What is the recipe it saves to?
                        int TargetIdx = 0;                                          // Index reference to the target
                        int SaveRecipeCount = 0;                                    // How many recipes have been loaded so far
                        bool loadFailure = false;                                   // Did we successfully load all recipes from source?
                        bool SaveOfflineData = false;                               // Should we save the offline data to disk at the end?
                        List<TransferRecipe> cachedRecipes = new List<TransferRecipe>();    // The actual recipes (and some information) that we loaded from the device and have to save

                        // Load the source recipes
                        for (int loadRecipeNumber = _saveAs; loadRecipeNumber < (_saveAs + _recipesToSend); loadRecipeNumber++)
                        {
                            lblStatus.Text = "Loading recipe " + loadRecipeNumber.ToString() + " from source.";
                            lblStatus.Refresh();

                            // For an online source, the source device is made active, connected if
                            // needed, and the recipe is read by its number.
                            if (_onlineSource)
                            {
                                Global.I.ActiveDeviceIdx = _sourceIdx;
                                if (!Global.I.IsConnected()) Global.I.Connect();
                                if (!Global.I.LoadRecipeFromDevice(Convert.ToInt16(loadRecipeNumber), out r.recipe))
                                {
                                    MessageBox.Show("Unable to load recipe from online source.  Please verify communications.", "Recipe Load Error");
                                    loadFailure = true;
                                    // Leaves loadFailure set, so the save phase is skipped
                                    // completely.
                                    break;
                                }
                                r.last_edited = DateTime.Now;
                                r.last_editor = "online";
                            }
                            else
                            {
                                // Recipe numbers start at 1 and the list starts at 0, so recipe 1
                                // is recipes[0].
                                r = _offlineGroups.groups[_sourceIdx].recipes[loadRecipeNumber - 1];
                            }

                            // A rejected recipe is not cached. The bar instead skips the count
                            // steps that recipe would have taken across all rows, but only while
                            // that stays below the maximum.
                            if ((chkSmartSend.CheckState == CheckState.Checked) && (!Global.RecipeOKNotNOOP(Convert.ToInt16(_sourceModel), r.recipe)))
                            {
                                // If we only send valid rows, and this is an invalid row, do nothing and skip ahead
                                if ((pbProgress.Value + count) < pbProgress.Maximum)
                                {
                                    pbProgress.Value += count;
                                    pbProgress.Refresh();
                                }
                            }
                            else
                            {
                                // Cached under its source number, which the save phase uses as the
                                // base for each row's offset.
                                cachedRecipes.Add(new TransferRecipe(Convert.ToInt16(loadRecipeNumber), r));
                                pbProgress.Value += 1;
                                pbProgress.Refresh();

                            }
                            SaveRecipeCount += 1;
                        }

                        // if we succeeded loading all recipes, save them to their targets
                        if ((!loadFailure) && (cachedRecipes.Count > 0))
                        {
                            // Readjust the progress bar
                            pbProgress.Maximum = (cachedRecipes.Count * count) + _recipesToSend;
                            // The bar is rescaled to the recipes actually cached. Example: 4
                            // cached, 2 rows and _recipesToSend 5 give a maximum of 13, starting
                            // at 4.
                            pbProgress.Value = cachedRecipes.Count;
                            pbProgress.Refresh();

                            // sending window
                            List<TransferRecipe> sendRecipes = new List<TransferRecipe>();
                            short RecipeOffset = 0;

                            foreach (DataGridViewRow dr in dgData.Rows)
                            {
                                lblStatus.Text = "Saving recipes";
                                lblStatus.Refresh();

                                if (Convert.ToBoolean(dr.Cells[0].Value))
                                {
                                    // Save the data to the target
                                    sTarget = Convert.ToString(dr.Cells[1].Value);
                                    // Offset = row's Save As minus the first cached number.
                                    // Example: cached 5, 6, 7 and a row set to 20 give an offset
                                    // of 15 and targets 20, 21, 22. A row set to 3 gives an offset
                                    // of -2, and targets below 1 are dropped.
                                    RecipeOffset = Convert.ToInt16(Convert.ToInt16(dr.Cells[2].Value) - cachedRecipes[0].SaveAs);

                                    if (sTarget.EndsWith(" (Device)"))
                                    {
                                        TargetIdx = FindIdx(sTarget.Substring(0, sTarget.LastIndexOf(" (Device)")));

                                        if (TargetIdx > -1)
                                        {
                                            sendRecipes.Clear();
                                            for (int i = 0; i < cachedRecipes.Count; i++)
                                            {
                                                RecipeTarget = Convert.ToInt16(RecipeOffset + cachedRecipes[i].SaveAs);
                                                // Only shifted targets from 1 to 300 are kept; the
                                                // rest are dropped without being logged.
                                                if ((RecipeTarget > 0) && (RecipeTarget < 301))
                                                    sendRecipes.Add(new TransferRecipe(RecipeTarget, cachedRecipes[i].Recipe));
                                            }
                                            // Dispatches each device the same way SaveRecipe does:
                                            // RDS media through a delivery, anything else through
                                            // the serial queue.
                                            if (Global.I.CD.controllers[TargetIdx].media == Media.RDS)
                                            {
                                                rds.Add(new OnlineRecipeDeliverySystem(Global.I.CD.controllers[TargetIdx], sendRecipes));

                                                rds[rds.Count - 1].ProgressUpdateFn = new OnlineRecipeDeliverySystem.ProgressUpdateDelegate(RDSProgressUpdate);
                                                rds[rds.Count - 1].TransferCompleteFn = new OnlineRecipeDeliverySystem.TransferCompleteDelegate(RDSTransferComplete);
                                            }
                                            else
                                            {
                                                serialSystems.Add(new OnlineSerialDelivery(TargetIdx, sendRecipes));
                                            }
                                        }
                                    }

                                    else
                                    {
                                        // Offline group rows are written directly into the
                                        // in-memory group.
                                        TargetIdx = FindGroup(sTarget.Substring(0, sTarget.LastIndexOf(" (Offline Group)")));

                                        if (TargetIdx > -1)
                                        {
                                            sendRecipes.Clear();
                                            for (int i = 0; i < cachedRecipes.Count; i++)
                                            {
                                                RecipeTarget = Convert.ToInt16(RecipeOffset + cachedRecipes[i].SaveAs);
                                                if ((RecipeTarget > 0) && (RecipeTarget < 301))
                                                    sendRecipes.Add(new TransferRecipe(RecipeTarget, cachedRecipes[i].Recipe));
                                            }
                                            for (int i = 0; i < sendRecipes.Count; i++)
                                            {
                                                // A recipe loaded online is written as raw step data
                                                // only, so the slot keeps its existing descriptions.
                                                // An offline-source recipe is copied whole,
                                                // descriptions included.
                                                if (_onlineSource)
                                                { if (SaveOfflineRecipe(TargetIdx, Convert.ToInt32(sendRecipes[i].SaveAs), sendRecipes[i].Recipe.recipe)) SaveOfflineData = true; }
                                                else
                                                { if (SaveOfflineRecipe(TargetIdx, Convert.ToInt32(sendRecipes[i].SaveAs), sendRecipes[i].Recipe)) SaveOfflineData = true; }
                                                if ((pbProgress.Value + 1) < pbProgress.Maximum)
                                                {
                                                    pbProgress.Value += 1;
                                                    pbProgress.Refresh();
                                                }
                                            }
                                        }
                                    }
                                }

                            }

                            // Writes the changed offline groups once, after every row is done.
                            if (SaveOfflineData) Global.FD.WriteRecipeData(_offlineGroups);

                            // Save online
                            if (rds.Count > 0)
                            {
                                // Taken after the offline saves, so delivery progress adds to it.
                                baseProgressValue = pbProgress.Value;

                                for (int i = 0; i < rds.Count; i++)
                                {
                                    rds[i].BeginTransfer();
                                }
                            }
                            // Same synchronous device loop as in SaveRecipe: each device is made
                            // active, saving stops at its first failure and the error is logged.
                            for (int Device = 0; Device < serialSystems.Count; Device++)
                            {
                                Global.I.ActiveDeviceIdx = serialSystems[Device].DeviceIDX;
                                for (int RecipeIdx = 0; RecipeIdx < serialSystems[Device].RecipesToTransfer.Count; RecipeIdx++)
                                {
                                    lblStatus.Text = "Saving recipe " + serialSystems[Device].RecipesToTransfer[RecipeIdx].SaveAs.ToString() + " to " + Global.I.ActiveDevice.common_name;
                                    lblStatus.Refresh();
                                    if (!Global.I.SaveRecipeToDevice(serialSystems[Device].RecipesToTransfer[RecipeIdx].SaveAs, serialSystems[Device].RecipesToTransfer[RecipeIdx].Recipe.recipe))
                                    {
                                        _errorLog = _errorLog + "Unable to save recipe " + serialSystems[Device].RecipesToTransfer[RecipeIdx].SaveAs.ToString() + " to " + Global.I.ActiveDevice.common_name + ".  Cancelling further transfers to this device.\n";
                                        break;
                                    }
                                    if ((pbProgress.Value + 1) < pbProgress.Maximum) pbProgress.Value += 1;
                                }
                            }

                            // With no delivery running, the run is finished here, and the dialog
                            // closes with OK only if nothing was logged.
                            if (rds.Count == 0)
                            {
                                this.Cursor = Cursors.Default;
                                dgData.Enabled = true;
                                pbProgress.Value = 0;
                                lblStatus.Text = "Idle";

                                if (_errorLog.Length < 1)
                                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                            }

                        }

                    }
                }
                catch (Exception ex)
                {
                    // Any exception ends the run. The UI is re-enabled and the message is logged
                    // for cmdSave_Click to show.
                    this.Cursor = Cursors.Default;
                    dgData.Enabled = true;
                    _errorLog = _errorLog + "Recipe transfer failed: " + ex.Message + "\n";
                }
            }
            else MessageBox.Show("Recipe Transfer in progress");
        }

        /// <summary>
        /// Deliveries may call this from another thread; in that case it posts itself through
        /// BeginInvoke without waiting. Progress is baseProgressValue plus the completed counts of
        /// all deliveries. Example: a base of 3 and deliveries with 2 and 4 done give 9.
        /// </summary>
        private void RDSProgressUpdate(string Name, int RecipesTransferred)
        {
            if (lblStatus.InvokeRequired)
            {
                UpdateProgressDelegate d = new UpdateProgressDelegate(RDSProgressUpdate);
                this.BeginInvoke(d, Name, RecipesTransferred);
            }
            else
            {
                if (_recipeTransferMode)
                    lblStatus.Text = "Transferring recipe " + RecipesTransferred.ToString() + " to " + Name;
                else
                    lblStatus.Text = "Saving recipe to " + Name;
                lblStatus.Refresh();
                // Anything at or past the maximum sets the bar to full instead of overflowing.
                if ((RDSTransfersComplete + baseProgressValue) < pbProgress.Maximum)
                {
                    pbProgress.Value = RDSTransfersComplete + baseProgressValue;
                    pbProgress.Refresh();
                }
                else
                    pbProgress.Value = pbProgress.Maximum;
            }
        }

        /// <summary>
        /// Every delivery calls this when it finishes, but only the last one, once
        /// RDSTransferInProgress is false, resets the UI. It then rebuilds the log from each
        /// delivery's Error flag and either closes with OK or shows the log button.
        /// </summary>
        private void RDSTransferComplete(string Name)
        {
            if (lblStatus.InvokeRequired)
            {
                TransferCompleteDelegate d = new TransferCompleteDelegate(RDSTransferComplete);
                this.BeginInvoke(d, Name);
            }
            else
            {
                if (!RDSTransferInProgress)
                {
                    pbProgress.Value = 0;
                    this.Cursor = Cursors.Default;
                    dgData.Enabled = true;
                    pbProgress.Value = 0;
                    lblStatus.Text = "Idle";
                    _errorLog = "";

                    for (int i = 0; i < rds.Count; i++)
                    {
                        if (rds[i].Error)
                        {
                            if (_recipeTransferMode)
                                lblStatus.Text = "Recipe transfer completed with errors.";
                            else
                                lblStatus.Text = "Recipe save completed with errors.";
                            // Each failed delivery is named by its ToString result.
                            _errorLog = _errorLog + "Unable to connect to " + rds[i].ToString() + ".\n";
                        }
                    }

                    if (_errorLog.Length < 1)
                        this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    else
                        cmdViewLog.Visible = true;
                }
            }
        }

        #region " Misc "

        /// <summary>
        /// True while any delivery in the current run has not reported TransferComplete. An empty
        /// list gives false.
        /// </summary>
        private bool RDSTransferInProgress
        {
            get
            {
                if (rds.Count > 0)
                    for (int i = 0; i < rds.Count; i++)
                        if (!rds[i].TransferComplete) return true;
                return false;
            }
        }

        /// <summary>
        /// Finished deliveries count their full recipe list, and running ones count
        /// TransfersCompleted. Example: one finished with 3 recipes and one running with 1 done
        /// give 4.
        /// </summary>
        private int RDSTransfersComplete
        {
            get
            {
                int Total = 0;
                if (rds.Count > 0)
                {
                    for (int i = 0; i < rds.Count; i++)
                    {
                        if (!rds[i].TransferComplete)
                            Total += rds[i].TransfersCompleted;
                        else
                            Total += rds[i].RecipesToTransfer.Count;
                    }
                }
                return Total;
            }
        }

        /// <summary>
        /// Returns the index of the first controller whose common_name matches exactly, or -1 if
        /// none does. With duplicate names, every matching row resolves to the first controller.
        /// </summary>
        private int FindIdx(string DeviceName)
        {
            int i = 0;
            foreach (Controller c in Global.I.CD.controllers)
            {
                if (DeviceName == c.common_name) return i;
                i++;
            }
            return -1;
        }

        /// <summary>
        /// Returns the index of the first offline group whose name matches exactly, or -1 if none
        /// does. Duplicate names resolve to the first group.
        /// </summary>
        private int FindGroup(string GroupName)
        {
            int i = 0;
            foreach (RecipeGroup r in _offlineGroups.groups)
            {
                if (GroupName == r.name) return i;
                i++;
            }

            return -1;
        }

        /// <summary>
        /// Save-mode write. It replaces the step data, step comments and description in slot
        /// recipe-1 with those of _r, then stamps the time and editor and raises the revision by
        /// one. Callers pass only numbers from 1 to 300. It always returns true.
        /// </summary>
        private bool SaveOfflineRecipe(int group, int recipe)
        {
            // transfer to local group
            int recipeIdx = recipe - 1;
            lblStatus.Text = "Saving recipe " + recipe.ToString() + " to " + _offlineGroups.groups[group].name;
            lblStatus.Refresh();

            _offlineGroups.groups[group].recipes[recipeIdx].recipe.Clear();
            foreach (short s in _r.RecipeData)
                _offlineGroups.groups[group].recipes[recipeIdx].recipe.Add(s);
            _offlineGroups.groups[group].recipes[recipeIdx].step_description.Clear();
            foreach (string s in _recipeComments)
                _offlineGroups.groups[group].recipes[recipeIdx].step_description.Add(s);
            _offlineGroups.groups[group].recipes[recipeIdx].recipe_description = _description;
            _offlineGroups.groups[group].recipes[recipeIdx].last_edited = DateTime.Now;
            // A negative ActiveUser writes a fixed editor label instead of looking up the user
            // list.
            if (Global.ActiveUser < 0) _offlineGroups.groups[group].recipes[recipeIdx].last_editor = "Special Admin";
            else _offlineGroups.groups[group].recipes[recipeIdx].last_editor = Global.UD.users[Global.ActiveUser].name;
            _offlineGroups.groups[group].recipes[recipeIdx].revision += 1;
            return true;
        }

        /// <summary>
        /// Copies a whole RawRecipe into slot recipe-1: step data, step descriptions and recipe
        /// description, then stamps the time and editor and raises the revision.
        /// </summary>
        private bool SaveOfflineRecipe(int group, int recipe, RawRecipe SourceRecipe)
        {
            int recipeIdx = recipe - 1;
            lblStatus.Text = "Saving recipe " + recipe.ToString() + " to " + _offlineGroups.groups[group].name;
            lblStatus.Refresh();

            _offlineGroups.groups[group].recipes[recipeIdx].recipe.Clear();
            foreach (short s in SourceRecipe.recipe)
                _offlineGroups.groups[group].recipes[recipeIdx].recipe.Add(s);
            _offlineGroups.groups[group].recipes[recipeIdx].step_description.Clear();
            foreach (string s in SourceRecipe.step_description)
                _offlineGroups.groups[group].recipes[recipeIdx].step_description.Add(s);
            _offlineGroups.groups[group].recipes[recipeIdx].recipe_description = SourceRecipe.recipe_description;
            _offlineGroups.groups[group].recipes[recipeIdx].last_edited = DateTime.Now;
            if (Global.ActiveUser < 0) _offlineGroups.groups[group].recipes[recipeIdx].last_editor = "Special Admin";
            else _offlineGroups.groups[group].recipes[recipeIdx].last_editor = Global.UD.users[Global.ActiveUser].name;
            _offlineGroups.groups[group].recipes[recipeIdx].revision += 1;

            return true;
        }

        /// <summary>
        /// Replaces only the step data in slot recipe-1 and keeps the slot's existing descriptions,
        /// then stamps the time and editor and raises the revision.
        /// </summary>
        private bool SaveOfflineRecipe(int group, int recipe, List<short> SourceRecipe)
        {
            int recipeIdx = recipe - 1;
            lblStatus.Text = "Saving recipe " + recipe.ToString() + " to " + _offlineGroups.groups[group].name;
            lblStatus.Refresh();

            _offlineGroups.groups[group].recipes[recipeIdx].recipe.Clear();
            foreach (short s in SourceRecipe)
                _offlineGroups.groups[group].recipes[recipeIdx].recipe.Add(s);
            _offlineGroups.groups[group].recipes[recipeIdx].last_edited = DateTime.Now;
            if (Global.ActiveUser < 0) _offlineGroups.groups[group].recipes[recipeIdx].last_editor = "Special Admin";
            else _offlineGroups.groups[group].recipes[recipeIdx].last_editor = Global.UD.users[Global.ActiveUser].name;
            _offlineGroups.groups[group].recipes[recipeIdx].revision += 1;

            return true;
        }

        /// <summary>
        /// Any source model from the first set accepts only models from that same set. 9210 and
        /// 9220 accept only themselves. Every other source model accepts 9000, 9010, 9200, 9210 and
        /// 9220. The relation is one-way: a 9010 source lists 9220 devices, but a 9220 source does
        /// not list 9010.
        /// </summary>
        private bool ControllerModelIsCompatible(int Model)
        {
            switch (_sourceModel)
            {
                case 9005:
                case 9130:
                case 9205:
                case 9215:
                    switch (Model)
                    {
                        case 9005:
                        case 9130:
                        case 9205:
                        case 9215:
                            return true;
                        default:
                            return false;
                    }
                case 9210:
                    if (Model == 9210) return true;
                    else return false;
                case 9220:
                    if (Model == 9220) return true;
                    else return false;
                default:
                    switch (Model)
                    {
                        case 9000:
                        case 9010:
                        case 9200:
                        case 9220:
                        case 9210:
                            return true;
                        default:
                            return false;
                    }
            }
        }

        #endregion
    }
}
