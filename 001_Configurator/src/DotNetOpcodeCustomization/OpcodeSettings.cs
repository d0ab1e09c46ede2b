/*
 * Shows an OpcodeConfiguration's SetVals list as an editable grid on a single tab. Setting
 * Configuration to a non-null value binds the grid to that list through a BindingSource. The four
 * columns map to Register, Description, Decimals and Units. Rows the user adds are created by the
 * AddingNew handler with placeholder values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BriveNix.BrasaTecRecipe;

namespace DotNetOpcodeCustomization
{
    public class OpcodeSettings : UserControl
    {
        #region Fields
        private System.ComponentModel.IContainer components;
        private TabControl tabControl1;
        private TabPage tabPLC;
        private DataGridView dgPLCSetVal;
        private BindingSource PLCSetValBindingSource;
        private DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn colRegister;
        private DataGridViewTextBoxColumn colDescription;
        private DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn colDecimals;
        private DataGridViewTextBoxColumn colUnits;
        private OpcodeConfiguration _config;
        #endregion

        #region Constructors
        public OpcodeSettings()
        {
            InitializeComponent();
        }
        #endregion

        #region Designer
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
            this.components = new System.ComponentModel.Container();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPLC = new System.Windows.Forms.TabPage();
            this.dgPLCSetVal = new System.Windows.Forms.DataGridView();
            this.colRegister = new DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn();
            this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDecimals = new DataGridViewNumericUpDownElements.DataGridViewNumericUpDownColumn();
            this.colUnits = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PLCSetValBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tabControl1.SuspendLayout();
            this.tabPLC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgPLCSetVal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PLCSetValBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPLC);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(675, 506);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPLC
            // 
            this.tabPLC.Controls.Add(this.dgPLCSetVal);
            this.tabPLC.Location = new System.Drawing.Point(4, 22);
            this.tabPLC.Name = "tabPLC";
            this.tabPLC.Padding = new System.Windows.Forms.Padding(3);
            this.tabPLC.Size = new System.Drawing.Size(667, 480);
            this.tabPLC.TabIndex = 1;
            this.tabPLC.Text = "PLC_SETVAL";
            this.tabPLC.UseVisualStyleBackColor = true;
            // 
            // dgPLCSetVal
            // 
            this.dgPLCSetVal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgPLCSetVal.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgPLCSetVal.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colRegister,
            this.colDescription,
            this.colDecimals,
            this.colUnits});
            this.dgPLCSetVal.Location = new System.Drawing.Point(3, 6);
            this.dgPLCSetVal.Name = "dgPLCSetVal";
            this.dgPLCSetVal.Size = new System.Drawing.Size(655, 468);
            this.dgPLCSetVal.TabIndex = 0;
            // 
            // colRegister
            // 
            this.colRegister.HeaderText = "PLC Address";
            this.colRegister.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.colRegister.Name = "colRegister";
            // 
            // colDescription
            // 
            this.colDescription.HeaderText = "Description";
            this.colDescription.Name = "colDescription";
            // 
            // colDecimals
            // 
            this.colDecimals.HeaderText = "Decimals";
            this.colDecimals.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.colDecimals.Name = "colDecimals";
            // 
            // colUnits
            // 
            this.colUnits.HeaderText = "Units";
            this.colUnits.Name = "colUnits";
            // 
            // PLCSetValBindingSource
            // 
            this.PLCSetValBindingSource.AddingNew += new System.ComponentModel.AddingNewEventHandler(this.PLCSetValBindingSource_AddingNew);
            // 
            // OpcodeSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "OpcodeSettings";
            this.Size = new System.Drawing.Size(675, 506);
            this.Load += new System.EventHandler(this.OpcodeSettings_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPLC.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgPLCSetVal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PLCSetValBindingSource)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region Form Related Methods
        #region Event handlers
        private void OpcodeSettings_Load(object sender, EventArgs e)
        {
        }
        #endregion

        #endregion

        #region Properties

        public OpcodeConfiguration Configuration
        {
            get { return _config; }
            // A null value is stored but does not rebind, so the grid stays bound to whatever list
            // it was last given.
            set
            {
                _config = value;

                if (_config != null)
                {
                    BindPLCSetVals();
                }
            }
        }
        #endregion

        #region Public Methods
        #endregion

        #region Other Methods
        #region Databinding
        private void BindPLCSetVals()
        {
            // Turning off auto-generation stops the grid from adding its own columns for the
            // items' properties. Only the four designer columns appear, and their DataPropertyName
            // values must match property names on the list's items.
            dgPLCSetVal.AutoGenerateColumns = false;
            colRegister.DataPropertyName = "Register";
            colDescription.DataPropertyName = "Description";
            colDecimals.DataPropertyName = "Decimals";
            colUnits.DataPropertyName = "Units";
            PLCSetValBindingSource.DataSource = _config.SetVals;
            // The grid binds to the BindingSource rather than to the list directly, so that adding
            // a row goes through its AddingNew event.
            dgPLCSetVal.DataSource = PLCSetValBindingSource;
        }
        #endregion
        #endregion

        #region Child controls

        #region PLC_SETVAL
        /// <summary>
        /// Supplies the object behind a newly added grid row, so the user starts from placeholder
        /// values instead of an empty item.
        /// </summary>
        private void PLCSetValBindingSource_AddingNew(object sender, AddingNewEventArgs e)
        {
            PLCSETVALDescriptor desc = new PLCSETVALDescriptor(0, "New PLC Value", 0, "Units");
            e.NewObject = desc;
        }
        #endregion

        #endregion
    }
}
