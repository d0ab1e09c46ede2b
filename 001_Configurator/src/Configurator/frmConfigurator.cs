using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using BriveNix;
using BrasaTec.Instrument;
using System.Diagnostics;

namespace Configurator {
    public class frmConfigurator : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripButton ConnectButton;
        private System.Windows.Forms.ToolStripButton LoginButton;
        private System.Windows.Forms.ToolStripButton ToolbarOverview;
        private System.Windows.Forms.ToolStripButton SettingsButton;
        private System.Windows.Forms.ToolStripButton ProgramEditButton;
        private System.Windows.Forms.ImageList LoginImageList;
        private System.Windows.Forms.ImageList ConnectImageList;
        private System.Windows.Forms.ImageList GeneralImageList;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripComboBox Selector;
        private System.Windows.Forms.ToolStripButton CfgHelpButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ComboBox SelectorCombo;
        private System.Windows.Forms.ComboBox MenuCombo;
        private System.Windows.Forms.Panel RecipePanel;
        private QUATEREN.BrasaTecRecipeCtrl BrasaTecRecipeControl;
        private System.Windows.Forms.Button AlarmAckButton;
        private System.Windows.Forms.Button RecipeAdvance;
        private System.Windows.Forms.Button RecipeStart;
        private System.Windows.Forms.Button RecipeHold;
        private System.Windows.Forms.Button RecipeStop;
        private System.Windows.Forms.Button RecipeSoakAdjust;
        private System.Windows.Forms.ListView DetailListView;
        private System.Windows.Forms.ColumnHeader Parameter;
        private System.Windows.Forms.ColumnHeader Value;
        private System.Windows.Forms.Panel DataPanel;
        private System.Windows.Forms.ListView InputListView;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        private System.Windows.Forms.ColumnHeader columnHeader13;
        private System.Windows.Forms.ColumnHeader columnHeader18;
        private System.Windows.Forms.ListView OutputListView;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader17;
        private System.Windows.Forms.ListView ControllerDetailListView;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private JalriTec.LoopInterface loop3;
        private JalriTec.LoopInterface loop2;
        private JalriTec.LoopInterface loop1;
        private System.Windows.Forms.SplitContainer splitOuter;
        private System.Windows.Forms.SplitContainer splitInnerTop;
        private System.Windows.Forms.SplitContainer splitInnerBottom;
        private System.Windows.Forms.ListView UserAlarmsListView;
        private System.Windows.Forms.ColumnHeader columnHeader14;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem checkForUpdatesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;

        public string[] Args;
        public bool UserConnect;
        private bool _menu_data_initialized;
        private SizeF _last_size;
        private bool _loaded;

        private bool _isRunningXPOrLater = OSFeature.Feature.IsPresent(OSFeature.Themes);
        private DataEx _last_dex = new DataEx();
        private List<DataPair> _menu = new List<DataPair>();
        private List<DataPair> _detail_data = new List<DataPair>();
        private List<short> _recipe_data = new List<short>();
        private List<List<int>> _group_idx = new List<List<int>>();
        private string _startup_device = "";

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfigurator));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.ConnectButton = new System.Windows.Forms.ToolStripButton();
            this.LoginButton = new System.Windows.Forms.ToolStripButton();
            this.ToolbarOverview = new System.Windows.Forms.ToolStripButton();
            this.SettingsButton = new System.Windows.Forms.ToolStripButton();
            this.ProgramEditButton = new System.Windows.Forms.ToolStripButton();
            this.CfgHelpButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.Selector = new System.Windows.Forms.ToolStripComboBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.LoginImageList = new System.Windows.Forms.ImageList(this.components);
            this.ConnectImageList = new System.Windows.Forms.ImageList(this.components);
            this.GeneralImageList = new System.Windows.Forms.ImageList(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.SelectorCombo = new System.Windows.Forms.ComboBox();
            this.MenuCombo = new System.Windows.Forms.ComboBox();
            this.RecipePanel = new System.Windows.Forms.Panel();
            this.BrasaTecRecipeControl = new QUATEREN.BrasaTecRecipeCtrl();
            this.AlarmAckButton = new System.Windows.Forms.Button();
            this.RecipeAdvance = new System.Windows.Forms.Button();
            this.RecipeStart = new System.Windows.Forms.Button();
            this.RecipeHold = new System.Windows.Forms.Button();
            this.RecipeStop = new System.Windows.Forms.Button();
            this.RecipeSoakAdjust = new System.Windows.Forms.Button();
            this.DetailListView = new System.Windows.Forms.ListView();
            this.Parameter = new System.Windows.Forms.ColumnHeader();
            this.Value = new System.Windows.Forms.ColumnHeader();
            this.DataPanel = new System.Windows.Forms.Panel();
            this.splitOuter = new System.Windows.Forms.SplitContainer();
            this.splitInnerTop = new System.Windows.Forms.SplitContainer();
            this.ControllerDetailListView = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.UserAlarmsListView = new System.Windows.Forms.ListView();
            this.columnHeader14 = new System.Windows.Forms.ColumnHeader();
            this.splitInnerBottom = new System.Windows.Forms.SplitContainer();
            this.OutputListView = new System.Windows.Forms.ListView();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader17 = new System.Windows.Forms.ColumnHeader();
            this.InputListView = new System.Windows.Forms.ListView();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader18 = new System.Windows.Forms.ColumnHeader();
            this.loop3 = new JalriTec.LoopInterface();
            this.loop2 = new JalriTec.LoopInterface();
            this.loop1 = new JalriTec.LoopInterface();
            this.checkForUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.RecipePanel.SuspendLayout();
            this.DataPanel.SuspendLayout();
            this.splitOuter.Panel1.SuspendLayout();
            this.splitOuter.Panel2.SuspendLayout();
            this.splitOuter.SuspendLayout();
            this.splitInnerTop.Panel1.SuspendLayout();
            this.splitInnerTop.Panel2.SuspendLayout();
            this.splitInnerTop.SuspendLayout();
            this.splitInnerBottom.Panel1.SuspendLayout();
            this.splitInnerBottom.Panel2.SuspendLayout();
            this.splitInnerBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.optionsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(739, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.closeToolStripMenuItem,
            this.closeToolStripMenuItem1});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.closeToolStripMenuItem.Text = "Connect";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // closeToolStripMenuItem1
            // 
            this.closeToolStripMenuItem1.Name = "closeToolStripMenuItem1";
            this.closeToolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
            this.closeToolStripMenuItem1.Text = "&Close";
            this.closeToolStripMenuItem1.Click += new System.EventHandler(this.closeToolStripMenuItem1_Click);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.settingsToolStripMenuItem});
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.optionsToolStripMenuItem.Text = "&Options";
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.Enabled = false;
            this.settingsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("settingsToolStripMenuItem.Image")));
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.settingsToolStripMenuItem.Text = "&Settings";
            this.settingsToolStripMenuItem.Click += new System.EventHandler(this.Settings_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.checkForUpdatesToolStripMenuItem,
            this.toolStripSeparator2,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.aboutToolStripMenuItem.Text = "&About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ConnectButton,
            this.LoginButton,
            this.ToolbarOverview,
            this.SettingsButton,
            this.ProgramEditButton,
            this.CfgHelpButton,
            this.toolStripSeparator1,
            this.Selector});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(739, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // ConnectButton
            // 
            this.ConnectButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ConnectButton.Image = ((System.Drawing.Image)(resources.GetObject("ConnectButton.Image")));
            this.ConnectButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ConnectButton.Name = "ConnectButton";
            this.ConnectButton.Size = new System.Drawing.Size(23, 22);
            this.ConnectButton.Text = "Connect";
            this.ConnectButton.Click += new System.EventHandler(this.Connect_Clicked);
            // 
            // LoginButton
            // 
            this.LoginButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.LoginButton.Image = ((System.Drawing.Image)(resources.GetObject("LoginButton.Image")));
            this.LoginButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.LoginButton.Name = "LoginButton";
            this.LoginButton.Size = new System.Drawing.Size(23, 22);
            this.LoginButton.Text = "Login";
            this.LoginButton.Click += new System.EventHandler(this.Login_Clicked);
            // 
            // ToolbarOverview
            // 
            this.ToolbarOverview.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolbarOverview.Enabled = false;
            this.ToolbarOverview.Image = ((System.Drawing.Image)(resources.GetObject("ToolbarOverview.Image")));
            this.ToolbarOverview.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolbarOverview.Name = "ToolbarOverview";
            this.ToolbarOverview.Size = new System.Drawing.Size(23, 22);
            this.ToolbarOverview.Text = "Overview";
            this.ToolbarOverview.ToolTipText = "Overview Display";
            this.ToolbarOverview.Click += new System.EventHandler(this.ToolbarOverview_Click);
            // 
            // SettingsButton
            // 
            this.SettingsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SettingsButton.Enabled = false;
            this.SettingsButton.Image = ((System.Drawing.Image)(resources.GetObject("SettingsButton.Image")));
            this.SettingsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SettingsButton.Name = "SettingsButton";
            this.SettingsButton.Size = new System.Drawing.Size(23, 22);
            this.SettingsButton.Text = "Settings";
            this.SettingsButton.ToolTipText = "Settings";
            this.SettingsButton.Click += new System.EventHandler(this.Settings_Click);
            // 
            // ProgramEditButton
            // 
            this.ProgramEditButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ProgramEditButton.Image = ((System.Drawing.Image)(resources.GetObject("ProgramEditButton.Image")));
            this.ProgramEditButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ProgramEditButton.Name = "ProgramEditButton";
            this.ProgramEditButton.Size = new System.Drawing.Size(23, 22);
            this.ProgramEditButton.Text = "Recipe Edit";
            this.ProgramEditButton.ToolTipText = "Recipe Editor";
            this.ProgramEditButton.Click += new System.EventHandler(this.EditRecipe);
            // 
            // CfgHelpButton
            // 
            this.CfgHelpButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.CfgHelpButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CfgHelpButton.Image = ((System.Drawing.Image)(resources.GetObject("CfgHelpButton.Image")));
            this.CfgHelpButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.CfgHelpButton.Name = "CfgHelpButton";
            this.CfgHelpButton.Size = new System.Drawing.Size(23, 22);
            this.CfgHelpButton.Text = "Help";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // Selector
            // 
            this.Selector.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.Selector.DropDownHeight = 400;
            this.Selector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Selector.IntegralHeight = false;
            this.Selector.Name = "Selector";
            this.Selector.Size = new System.Drawing.Size(200, 25);
            this.Selector.SelectedIndexChanged += new System.EventHandler(this.Selector_SelectedIndexChanged);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 997;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // LoginImageList
            // 
            this.LoginImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("LoginImageList.ImageStream")));
            this.LoginImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.LoginImageList.Images.SetKeyName(0, "blue_lock.ico");
            this.LoginImageList.Images.SetKeyName(1, "black_lock.ico");
            this.LoginImageList.Images.SetKeyName(2, "green_lock.ico");
            this.LoginImageList.Images.SetKeyName(3, "red_lock.ico");
            // 
            // ConnectImageList
            // 
            this.ConnectImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ConnectImageList.ImageStream")));
            this.ConnectImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.ConnectImageList.Images.SetKeyName(0, "prog_disconnect.ico");
            this.ConnectImageList.Images.SetKeyName(1, "prog_connect.ico");
            this.ConnectImageList.Images.SetKeyName(2, "prog_connect_good.ico");
            this.ConnectImageList.Images.SetKeyName(3, "servicestopped.ico");
            this.ConnectImageList.Images.SetKeyName(4, "serviceunknown.ico");
            this.ConnectImageList.Images.SetKeyName(5, "servicerunning.ico");
            // 
            // GeneralImageList
            // 
            this.GeneralImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("GeneralImageList.ImageStream")));
            this.GeneralImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.GeneralImageList.Images.SetKeyName(0, "");
            this.GeneralImageList.Images.SetKeyName(1, "");
            this.GeneralImageList.Images.SetKeyName(2, "");
            this.GeneralImageList.Images.SetKeyName(3, "help.ico");
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 554);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(739, 22);
            this.statusStrip1.TabIndex = 19;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(39, 17);
            this.toolStripStatusLabel1.Text = "Status";
            // 
            // SelectorCombo
            // 
            this.SelectorCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SelectorCombo.FormattingEnabled = true;
            this.SelectorCombo.Location = new System.Drawing.Point(5, 76);
            this.SelectorCombo.Name = "SelectorCombo";
            this.SelectorCombo.Size = new System.Drawing.Size(352, 21);
            this.SelectorCombo.TabIndex = 26;
            this.SelectorCombo.Visible = false;
            this.SelectorCombo.SelectionChangeCommitted += new System.EventHandler(this.SelectorCombo_SelectionChangeCommitted);
            // 
            // MenuCombo
            // 
            this.MenuCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MenuCombo.FormattingEnabled = true;
            this.MenuCombo.ItemHeight = 13;
            this.MenuCombo.Location = new System.Drawing.Point(5, 55);
            this.MenuCombo.MaxDropDownItems = 40;
            this.MenuCombo.Name = "MenuCombo";
            this.MenuCombo.Size = new System.Drawing.Size(352, 21);
            this.MenuCombo.TabIndex = 25;
            this.MenuCombo.SelectionChangeCommitted += new System.EventHandler(this.MenuCombo_SelectionChangeCommitted);
            // 
            // RecipePanel
            // 
            this.RecipePanel.Controls.Add(this.BrasaTecRecipeControl);
            this.RecipePanel.Controls.Add(this.AlarmAckButton);
            this.RecipePanel.Controls.Add(this.RecipeAdvance);
            this.RecipePanel.Controls.Add(this.RecipeStart);
            this.RecipePanel.Controls.Add(this.RecipeHold);
            this.RecipePanel.Controls.Add(this.RecipeStop);
            this.RecipePanel.Controls.Add(this.RecipeSoakAdjust);
            this.RecipePanel.Location = new System.Drawing.Point(0, 76);
            this.RecipePanel.Name = "RecipePanel";
            this.RecipePanel.Size = new System.Drawing.Size(357, 475);
            this.RecipePanel.TabIndex = 28;
            // 
            // BrasaTecRecipeControl
            // 
            this.BrasaTecRecipeControl.AlarmFillColor = System.Drawing.Color.Red;
            this.BrasaTecRecipeControl.AlarmTextColor = System.Drawing.Color.White;
            this.BrasaTecRecipeControl.AutoFontSize = false;
            this.BrasaTecRecipeControl.EvenBackgroundFill = System.Drawing.Color.White;
            this.BrasaTecRecipeControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.BrasaTecRecipeControl.GridlineFill = System.Drawing.Color.Black;
            this.BrasaTecRecipeControl.HoldStepFillColor = System.Drawing.Color.Yellow;
            this.BrasaTecRecipeControl.HoldStepTextColor = System.Drawing.Color.Black;
            this.BrasaTecRecipeControl.IncludeEstimatedRemainingTime = false;
            this.BrasaTecRecipeControl.Location = new System.Drawing.Point(12, 40);
            this.BrasaTecRecipeControl.Margin = new System.Windows.Forms.Padding(4);
            this.BrasaTecRecipeControl.Model = 9200;
            this.BrasaTecRecipeControl.Name = "BrasaTecRecipeControl";
            this.BrasaTecRecipeControl.OddBackgroundFill = System.Drawing.Color.Beige;
            this.BrasaTecRecipeControl.OpcodeCustomizationPath = "";
            this.BrasaTecRecipeControl.ProcessVariableAtm = 0;
            this.BrasaTecRecipeControl.ProcessVariableTemp = 0;
            this.BrasaTecRecipeControl.RecipeInformation = QUATEREN._RecipeInfoLocation.Bottom;
            this.BrasaTecRecipeControl.RecipeText = "";
            this.BrasaTecRecipeControl.RecipeType = QUATEREN._RecipeType.m9x00type;
            this.BrasaTecRecipeControl.RunStepFillColor = System.Drawing.Color.Green;
            this.BrasaTecRecipeControl.RunStepTextColor = System.Drawing.Color.White;
            this.BrasaTecRecipeControl.Size = new System.Drawing.Size(334, 235);
            this.BrasaTecRecipeControl.SPPType = default(BrasaTec.Recipe.SPPType);
            this.BrasaTecRecipeControl.TabIndex = 19;
            this.BrasaTecRecipeControl.UseMark = false;
            // 
            // AlarmAckButton
            // 
            this.AlarmAckButton.Location = new System.Drawing.Point(253, 10);
            this.AlarmAckButton.Name = "AlarmAckButton";
            this.AlarmAckButton.Size = new System.Drawing.Size(44, 23);
            this.AlarmAckButton.TabIndex = 17;
            this.AlarmAckButton.Text = "Ack";
            this.AlarmAckButton.UseVisualStyleBackColor = true;
            this.AlarmAckButton.Click += new System.EventHandler(this.AlarmAckButton_Click);
            // 
            // RecipeAdvance
            // 
            this.RecipeAdvance.Location = new System.Drawing.Point(162, 10);
            this.RecipeAdvance.Name = "RecipeAdvance";
            this.RecipeAdvance.Size = new System.Drawing.Size(44, 23);
            this.RecipeAdvance.TabIndex = 16;
            this.RecipeAdvance.Text = "Adv";
            this.RecipeAdvance.UseVisualStyleBackColor = true;
            this.RecipeAdvance.Click += new System.EventHandler(this.RecipeAdvance_Click);
            // 
            // RecipeStart
            // 
            this.RecipeStart.Location = new System.Drawing.Point(12, 10);
            this.RecipeStart.Name = "RecipeStart";
            this.RecipeStart.Size = new System.Drawing.Size(44, 23);
            this.RecipeStart.TabIndex = 12;
            this.RecipeStart.Text = "Run";
            this.RecipeStart.UseVisualStyleBackColor = true;
            this.RecipeStart.Click += new System.EventHandler(this.RecipeStart_Click);
            // 
            // RecipeHold
            // 
            this.RecipeHold.Location = new System.Drawing.Point(62, 10);
            this.RecipeHold.Name = "RecipeHold";
            this.RecipeHold.Size = new System.Drawing.Size(44, 23);
            this.RecipeHold.TabIndex = 13;
            this.RecipeHold.Text = "Hold";
            this.RecipeHold.UseVisualStyleBackColor = true;
            this.RecipeHold.Click += new System.EventHandler(this.RecipeHold_Click);
            // 
            // RecipeStop
            // 
            this.RecipeStop.Location = new System.Drawing.Point(112, 10);
            this.RecipeStop.Name = "RecipeStop";
            this.RecipeStop.Size = new System.Drawing.Size(44, 23);
            this.RecipeStop.TabIndex = 14;
            this.RecipeStop.Text = "Stop";
            this.RecipeStop.UseVisualStyleBackColor = true;
            this.RecipeStop.Click += new System.EventHandler(this.RecipeStop_Click);
            // 
            // RecipeSoakAdjust
            // 
            this.RecipeSoakAdjust.Location = new System.Drawing.Point(303, 10);
            this.RecipeSoakAdjust.Name = "RecipeSoakAdjust";
            this.RecipeSoakAdjust.Size = new System.Drawing.Size(44, 23);
            this.RecipeSoakAdjust.TabIndex = 15;
            this.RecipeSoakAdjust.Text = "Soak";
            this.RecipeSoakAdjust.UseVisualStyleBackColor = true;
            this.RecipeSoakAdjust.Click += new System.EventHandler(this.RecipeSoakAdjust_Click);
            // 
            // DetailListView
            // 
            this.DetailListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Parameter,
            this.Value});
            this.DetailListView.FullRowSelect = true;
            this.DetailListView.GridLines = true;
            this.DetailListView.Location = new System.Drawing.Point(5, 103);
            this.DetailListView.Name = "DetailListView";
            this.DetailListView.Size = new System.Drawing.Size(351, 444);
            this.DetailListView.TabIndex = 27;
            this.DetailListView.UseCompatibleStateImageBehavior = false;
            this.DetailListView.View = System.Windows.Forms.View.Details;
            this.DetailListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DetailListView_KeyDown);
            this.DetailListView.Click += new System.EventHandler(this.DetailListView_Click);
            // 
            // Parameter
            // 
            this.Parameter.Text = "Parameter";
            this.Parameter.Width = 140;
            // 
            // Value
            // 
            this.Value.Text = "Value";
            this.Value.Width = 173;
            // 
            // DataPanel
            // 
            this.DataPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.DataPanel.Controls.Add(this.splitOuter);
            this.DataPanel.Controls.Add(this.loop3);
            this.DataPanel.Controls.Add(this.loop2);
            this.DataPanel.Controls.Add(this.loop1);
            this.DataPanel.Location = new System.Drawing.Point(358, 55);
            this.DataPanel.Name = "DataPanel";
            this.DataPanel.Size = new System.Drawing.Size(381, 492);
            this.DataPanel.TabIndex = 24;
            // 
            // splitOuter
            // 
            this.splitOuter.Location = new System.Drawing.Point(3, 134);
            this.splitOuter.Name = "splitOuter";
            this.splitOuter.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitOuter.Panel1.Controls.Add(this.splitInnerTop);
            this.splitOuter.Panel2.Controls.Add(this.splitInnerBottom);
            this.splitOuter.Size = new System.Drawing.Size(374, 351);
            this.splitOuter.SplitterDistance = 160;
            this.splitOuter.TabIndex = 25;
            // 
            // splitInnerTop
            // 
            this.splitInnerTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitInnerTop.Location = new System.Drawing.Point(0, 0);
            this.splitInnerTop.Name = "splitInnerTop";
            this.splitInnerTop.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitInnerTop.Panel1.Controls.Add(this.ControllerDetailListView);
            this.splitInnerTop.Panel2.Controls.Add(this.UserAlarmsListView);
            this.splitInnerTop.Size = new System.Drawing.Size(374, 160);
            this.splitInnerTop.SplitterDistance = 72;
            this.splitInnerTop.TabIndex = 26;
            // 
            // ControllerDetailListView
            // 
            this.ControllerDetailListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6});
            this.ControllerDetailListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ControllerDetailListView.FullRowSelect = true;
            this.ControllerDetailListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.ControllerDetailListView.Location = new System.Drawing.Point(0, 0);
            this.ControllerDetailListView.MultiSelect = false;
            this.ControllerDetailListView.Name = "ControllerDetailListView";
            this.ControllerDetailListView.Size = new System.Drawing.Size(374, 72);
            this.ControllerDetailListView.TabIndex = 20;
            this.ControllerDetailListView.UseCompatibleStateImageBehavior = false;
            this.ControllerDetailListView.View = System.Windows.Forms.View.Details;
            this.ControllerDetailListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ControllerDetailListView_MouseDoubleClick_1);
            this.ControllerDetailListView.Resize += new System.EventHandler(this.ControllerDetailListView_Resize);
            // 
            // columnHeader4
            // 
            this.columnHeader4.Width = 110;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Width = 110;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Width = 110;
            // 
            // UserAlarmsListView
            // 
            this.UserAlarmsListView.BackColor = System.Drawing.Color.MistyRose;
            this.UserAlarmsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader14});
            this.UserAlarmsListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.UserAlarmsListView.FullRowSelect = true;
            this.UserAlarmsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.UserAlarmsListView.Location = new System.Drawing.Point(0, 0);
            this.UserAlarmsListView.MultiSelect = false;
            this.UserAlarmsListView.Name = "UserAlarmsListView";
            this.UserAlarmsListView.Size = new System.Drawing.Size(374, 84);
            this.UserAlarmsListView.TabIndex = 24;
            this.UserAlarmsListView.UseCompatibleStateImageBehavior = false;
            this.UserAlarmsListView.View = System.Windows.Forms.View.Details;
            this.UserAlarmsListView.Resize += new System.EventHandler(this.UserAlarmsListView_Resize);
            // 
            // columnHeader14
            // 
            this.columnHeader14.Width = 300;
            // 
            // splitInnerBottom
            // 
            this.splitInnerBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitInnerBottom.Location = new System.Drawing.Point(0, 0);
            this.splitInnerBottom.Name = "splitInnerBottom";
            this.splitInnerBottom.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitInnerBottom.Panel1.Controls.Add(this.OutputListView);
            this.splitInnerBottom.Panel2.Controls.Add(this.InputListView);
            this.splitInnerBottom.Size = new System.Drawing.Size(374, 187);
            this.splitInnerBottom.SplitterDistance = 83;
            this.splitInnerBottom.TabIndex = 27;
            // 
            // OutputListView
            // 
            this.OutputListView.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            this.OutputListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader8,
            this.columnHeader9,
            this.columnHeader10,
            this.columnHeader17});
            this.OutputListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.OutputListView.FullRowSelect = true;
            this.OutputListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.OutputListView.Location = new System.Drawing.Point(0, 0);
            this.OutputListView.MultiSelect = false;
            this.OutputListView.Name = "OutputListView";
            this.OutputListView.Size = new System.Drawing.Size(374, 83);
            this.OutputListView.TabIndex = 21;
            this.OutputListView.UseCompatibleStateImageBehavior = false;
            this.OutputListView.View = System.Windows.Forms.View.Details;
            this.OutputListView.Resize += new System.EventHandler(this.OutputListView_Resize);
            // 
            // columnHeader8
            // 
            this.columnHeader8.Width = 92;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Width = 92;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Width = 92;
            // 
            // columnHeader17
            // 
            this.columnHeader17.Width = 92;
            // 
            // InputListView
            // 
            this.InputListView.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.InputListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader11,
            this.columnHeader12,
            this.columnHeader13,
            this.columnHeader18});
            this.InputListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.InputListView.FullRowSelect = true;
            this.InputListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.InputListView.Location = new System.Drawing.Point(0, 0);
            this.InputListView.MultiSelect = false;
            this.InputListView.Name = "InputListView";
            this.InputListView.Size = new System.Drawing.Size(374, 100);
            this.InputListView.TabIndex = 24;
            this.InputListView.UseCompatibleStateImageBehavior = false;
            this.InputListView.View = System.Windows.Forms.View.Details;
            this.InputListView.Resize += new System.EventHandler(this.InputListView_Resize);
            // 
            // columnHeader11
            // 
            this.columnHeader11.Width = 92;
            // 
            // columnHeader12
            // 
            this.columnHeader12.Width = 92;
            // 
            // columnHeader13
            // 
            this.columnHeader13.Width = 92;
            // 
            // columnHeader18
            // 
            this.columnHeader18.Width = 92;
            // 
            // loop3
            // 
            this.loop3.CustomPVT = 11;
            this.loop3.Device = JalriTec.Model.m9072and74and80and90and92and94and95;
            this.loop3.DisplayLoop = JalriTec.Data.Loop3;
            this.loop3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.loop3.Location = new System.Drawing.Point(255, 3);
            this.loop3.Name = "loop3";
            this.loop3.ProcessVariableSizeFactor = 2F;
            this.loop3.PVT = default(JalriTec.PVTType);
            this.loop3.PVT9100 = default(JalriTec.PVT9100Type);
            this.loop3.PVT9120 = default(JalriTec.PVT9120Type);
            this.loop3.SetpointSizeFactor = 1.5F;
            this.loop3.ShowAutoMan = true;
            this.loop3.ShowOutput = true;
            this.loop3.ShowSetpoint = true;
            this.loop3.Size = new System.Drawing.Size(125, 125);
            this.loop3.TabIndex = 18;
            this.loop3.TemperatureUnits = default(JalriTec.Degree);
            this.loop3.SetpointClick += new JalriTec.LoopInterface.SetpointClickHandler(this.loop3SP_Click);
            this.loop3.OutputClick += new JalriTec.LoopInterface.OutputClickHandler(this.loop3Out_Click);
            this.loop3.AutomanClick += new JalriTec.LoopInterface.AutomanClickHandler(this.loop3_AutomanClick);
            // 
            // loop2
            // 
            this.loop2.CustomPVT = 11;
            this.loop2.Device = JalriTec.Model.m9072and74and80and90and92and94and95;
            this.loop2.DisplayLoop = JalriTec.Data.Loop2;
            this.loop2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.loop2.Location = new System.Drawing.Point(129, 3);
            this.loop2.Name = "loop2";
            this.loop2.ProcessVariableSizeFactor = 2F;
            this.loop2.PVT = default(JalriTec.PVTType);
            this.loop2.PVT9100 = default(JalriTec.PVT9100Type);
            this.loop2.PVT9120 = default(JalriTec.PVT9120Type);
            this.loop2.SetpointSizeFactor = 1.5F;
            this.loop2.ShowAutoMan = true;
            this.loop2.ShowOutput = true;
            this.loop2.ShowSetpoint = true;
            this.loop2.Size = new System.Drawing.Size(125, 125);
            this.loop2.TabIndex = 17;
            this.loop2.TemperatureUnits = default(JalriTec.Degree);
            this.loop2.SetpointClick += new JalriTec.LoopInterface.SetpointClickHandler(this.loop2SP_Click);
            this.loop2.OutputClick += new JalriTec.LoopInterface.OutputClickHandler(this.loop2Out_Click);
            this.loop2.AutomanClick += new JalriTec.LoopInterface.AutomanClickHandler(this.loop2_AutomanClick);
            // 
            // loop1
            // 
            this.loop1.CustomPVT = 11;
            this.loop1.Device = JalriTec.Model.m9072and74and80and90and92and94and95;
            this.loop1.DisplayLoop = JalriTec.Data.Loop1;
            this.loop1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.loop1.Location = new System.Drawing.Point(3, 3);
            this.loop1.Name = "loop1";
            this.loop1.ProcessVariableSizeFactor = 2F;
            this.loop1.PVT = default(JalriTec.PVTType);
            this.loop1.PVT9100 = default(JalriTec.PVT9100Type);
            this.loop1.PVT9120 = default(JalriTec.PVT9120Type);
            this.loop1.SetpointSizeFactor = 1.5F;
            this.loop1.ShowAutoMan = true;
            this.loop1.ShowOutput = true;
            this.loop1.ShowSetpoint = true;
            this.loop1.Size = new System.Drawing.Size(125, 125);
            this.loop1.TabIndex = 16;
            this.loop1.TemperatureUnits = default(JalriTec.Degree);
            this.loop1.SetpointClick += new JalriTec.LoopInterface.SetpointClickHandler(this.loop1SP_Click);
            this.loop1.OutputClick += new JalriTec.LoopInterface.OutputClickHandler(this.loop1Out_Click);
            this.loop1.AutomanClick += new JalriTec.LoopInterface.AutomanClickHandler(this.loop1AM_Click);
            // 
            // checkForUpdatesToolStripMenuItem
            // 
            this.checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
            this.checkForUpdatesToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.checkForUpdatesToolStripMenuItem.Text = "C&heck for Updates";
            this.checkForUpdatesToolStripMenuItem.Click += new System.EventHandler(this.checkForUpdatesToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(168, 6);
            // 
            // frmConfigurator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(739, 576);
            this.Controls.Add(this.SelectorCombo);
            this.Controls.Add(this.RecipePanel);
            this.Controls.Add(this.MenuCombo);
            this.Controls.Add(this.DataPanel);
            this.Controls.Add(this.DetailListView);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmConfigurator";
            this.Text = "BrasaTec Instrument Configuration Utility";
            this.Load += new System.EventHandler(this.frmConfigurator_Load);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.frmConfigurator_Layout);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmConfigurator_Closing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.RecipePanel.ResumeLayout(false);
            this.DataPanel.ResumeLayout(false);
            this.splitOuter.Panel1.ResumeLayout(false);
            this.splitOuter.Panel2.ResumeLayout(false);
            this.splitOuter.ResumeLayout(false);
            this.splitInnerTop.Panel1.ResumeLayout(false);
            this.splitInnerTop.Panel2.ResumeLayout(false);
            this.splitInnerTop.ResumeLayout(false);
            this.splitInnerBottom.Panel1.ResumeLayout(false);
            this.splitInnerBottom.Panel2.ResumeLayout(false);
            this.splitInnerBottom.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public frmConfigurator(string StartupDevice)
        {
            try
            {
                Framework lib = new Framework();
                try
                {
                    BriveNix.IO.ShareCollection shares = new BriveNix.IO.ShareCollection();
                    string test_directory = BriveNix.IO.ShareCollection.PathToUnc(Path.Combine(Application.StartupPath, "6rteytr.hjf"));
                    FileStream file = File.Create(test_directory);
                    if (file != null)
                    {
                        file.Close();
                    }
                    if (File.Exists(test_directory))
                        File.Delete(test_directory);
                    else
                        EnableNetwork();
                }
                catch
                {
                    EnableNetwork();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error initializing Configurator form: " + ex.ToString());
            }
            if (StartupDevice != null) _startup_device = StartupDevice;
            InitializeComponent();
        }

        private void EnableNetwork()
        {
            Framework f = new Framework();
            Process p = new Process();
            string _network_path = BriveNix.IO.ShareCollection.PathToUnc(Application.StartupPath);
            _network_path = "\"file:" + _network_path.Replace(@"\", "/") + "/*\"";
            p.EnableRaisingEvents = false;
            p.StartInfo.FileName = Path.Combine(f.Installed[Convert.ToDecimal(2.0)].ToString(), "caspol.exe");
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.Arguments = " -m -q -ag 1.2 -url " + _network_path + " FullTrust";
            p.Start();
            p.WaitForExit();
        }

        private bool InitializeData()
        {
            if (Global.FD.ReadConfigurationData() == false)
                return false;
            if (GetDevicesFromDisk() == false)
                return false;

            Global.UD = Global.FD.ReadUserData();
            Global.RecipeSecurity = Global.UD.recipe_security;
            return true;
        }

        private void ResizeMe()
        {
            // Only on a change of size: under Mono a Scale by 1 is not a no-op, it grows the menu strip at every layout
            if (WindowState != FormWindowState.Minimized && Size != _last_size)
            {
                SizeF resize_ratio = new SizeF(this.Width / (float)_last_size.Width, this.Height / (float)_last_size.Height);
                foreach (Control c in Controls)
                {
                    c.Scale(resize_ratio);
                }

                _last_size = Size;
                ResizeFonts(this, resize_ratio.Height);
            }
        }

        private void ResizeFonts(Control c, float ratio)
        {
            if (!c.HasChildren)
            {
                c.Font = new Font(c.Font.FontFamily, c.Font.Size * ratio);
            }
            else if (c is JalriTec.LoopInterface)
            {
                c.Font = new Font(c.Font.FontFamily, c.Font.Size * ratio);
            }
            foreach (Control child in c.Controls)
            {
                ResizeFonts(child, ratio);
            }
        }

        private void frmConfigurator_Load(object sender, EventArgs e)
        {
            try
            {
                _last_size = new SizeF(this.Width, this.Height);
                Global.FD = new Configurator.FileSettings.FileData();

                PreloadGraphics();
                BrasaTecRecipeControl.Visible = false;
                Global.FD.MajorRevisionUpgrade(Application.ProductVersion);
                if (InitializeData() == false)
                {
                    Close();
                }
                Location = Global.FD.Location;
                Size = Global.FD.FormSize;
                ResizeMe();   // scales from the designer size now, so the saved distances below are not scaled again
                try
                {
                    splitOuter.SplitterDistance = Global.FD.DataSplitterDistance;
                    splitInnerTop.SplitterDistance = Global.FD.DataTopSplitterDistance;
                    splitInnerBottom.SplitterDistance = Global.FD.DataBottomSplitterDistance;
                }
                catch
                { }
                Global.I.SetAccel(Global.FD.Speed);
                Global.I.SetTCPDicsconnectCount(Global.FD.DisconnectCount);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error loading Configurator form: " + ex.ToString());
            }
            _loaded = true;
        }

        private bool GetDevicesFromDisk()
        {
            Global.I.CD = Global.FD.ReadDevices();
            Selector.Items.Clear();
            foreach (Controller ctrl in Global.I.CD.controllers)
            {
                Selector.Items.Add(ctrl.common_name);
            }
            if (!_loaded && _startup_device != null && _startup_device.Length > 0)
            {
                for (int i = 0; i < Selector.Items.Count; i++)
                {
                    if (Selector.Items[i].ToString().ToUpper() == _startup_device.ToUpper())
                    {
                        Global.I.ActiveDeviceIdx = i;
                        Selector.SelectedIndex = Global.I.ActiveDeviceIdx;
                        return true;
                    }
                }
            }
            int index = Global.I.CD.GetController(Global.FD.LastActiveController);
            if (index == -1) Global.I.ActiveDeviceIdx = 0;
            else Global.I.ActiveDeviceIdx = index;
            if (Global.I.ActiveDeviceIdx > Selector.Items.Count - 1) Selector.SelectedIndex = 0;
            else Selector.SelectedIndex = Global.I.ActiveDeviceIdx;
            return true;
        }

        private void PreloadGraphics()
        {
            toolStrip1.Items[0].Image = ConnectImageList.Images[3];
            toolStrip1.Items[1].Image = LoginImageList.Images[0];
        }

        private void frmConfigurator_Closing(object sender, FormClosingEventArgs e)
        {
            Shutdown();
        }

        private void Shutdown()
        {
            if (WindowState != FormWindowState.Minimized)
            {
                Global.FD.FormSize = Size;
                Global.FD.Location = Location;
                Global.FD.DataSplitterDistance = splitOuter.SplitterDistance;
                Global.FD.DataTopSplitterDistance = splitInnerTop.SplitterDistance;
                Global.FD.DataBottomSplitterDistance = splitInnerBottom.SplitterDistance;
            }
            Global.FD.SaveConfigurationData();
            Global.I.Dispose();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                if (Global.I.CD.controllers.Count < 1)
                {
                    if (Global.I.IsConnected())
                    {
                        Global.I.Disconnect();
                        toolStrip1.Items[0].ToolTipText = "Click to connect to device";
                        toolStrip1.Items[0].Image = ConnectImageList.Images[3];
                    }
                    if ((bool)ConnectButton.Enabled)
                        ConnectButton.Enabled = false;
                }
                else
                    if (!ConnectButton.Enabled)
                        ConnectButton.Enabled = true;

                timer1.Enabled = false;
                if (Global.I.IsConnected())
                {
                    if (Global.I.ComsGood())
                    {
                        if (toolStrip1.Items[0].Image != ConnectImageList.Images[5])
                            toolStrip1.Items[0].Image = ConnectImageList.Images[5];
                    }
                    else
                    {
                        if (toolStrip1.Items[0].Image != ConnectImageList.Images[4])
                            toolStrip1.Items[0].Image = ConnectImageList.Images[4];
                    }
                }
                if (Global.I.Version != Global.I.ActiveDevice.data[0])
                {
                    Global.I.Version = Global.I.ActiveDevice.data[0];
                }
                
                // Get the process values for each loop bar

                int active_loops = Global.I.ActiveLoops();
                if ((active_loops & 0x01) == 0x01)
                {
                    if (loop1.Visible != true) loop1.Visible = true;
                }
                else
                {
                    if (loop1.Visible != false) loop1.Visible = false;
                }
                if ((active_loops & 0x02) == 0x02)
                {
                    if (loop2.Visible != true) loop2.Visible = true;
                }
                else
                {
                    if (loop2.Visible != false) loop2.Visible = false;
                }
                if ((active_loops & 0x04) == 0x04)
                {
                    if (loop3.Visible != true) loop3.Visible = true;
                }
                else
                {
                    if (loop3.Visible != false) loop3.Visible = false;
                }

                JalriTec.Degree d = (JalriTec.Degree)Global.I.Degree();
                if (loop1.TemperatureUnits != d)
                {
                    loop1.TemperatureUnits = d;
                    loop2.TemperatureUnits = d;
                    loop3.TemperatureUnits = d;
                }

                JalriTec.PVT9100Type pvt9100;
                JalriTec.PVT9120Type pvt9120;
                JalriTec.PVTType pvt;
                short cpvt;
                switch (Global.I.ActiveDevice.type)
                {
                    case 9100:      // special case for 910x
                        if (loop1.Device != JalriTec.Model.m9100)
                        {
                            loop1.Device = JalriTec.Model.m9100;
                            loop2.Device = JalriTec.Model.m9100;
                            loop3.Device = JalriTec.Model.m9100;
                        }
                        pvt9100 = (JalriTec.PVT9100Type)Global.I.GetPVTType();
                        if (loop1.PVT9100 != pvt9100 || loop2.PVT9100 != pvt9100 || loop3.PVT9100 != pvt9100)
                        {
                            loop1.PVT9100 = pvt9100;
                            loop2.PVT9100 = pvt9100;
                            loop3.PVT9100 = pvt9100;
                        }
                        break;
                    case 9120:
                        pvt9120 = (JalriTec.PVT9120Type)Global.I.GetPVTType();
                        if (loop1.Device != JalriTec.Model.m9120)
                        {
                            loop1.Device = JalriTec.Model.m9120;
                            loop2.Device = JalriTec.Model.m9120;
                            loop3.Device = JalriTec.Model.m9120;
                        }
                        if (loop1.PVT9120 != pvt9120 || loop2.PVT9120 != pvt9120 || loop3.PVT9120 != pvt9120)
                        {
                            loop1.PVT9120 = pvt9120;
                            loop2.PVT9120 = pvt9120;
                            loop3.PVT9120 = pvt9120;
                        }
                        break;
                    case 9000:
                    case 9010:
                        Global.I.GetData(252, 4);
                        loop1.Device = JalriTec.Model.m9000and10;
                        loop2.Device = JalriTec.Model.m9000and10;
                        loop3.Device = JalriTec.Model.m9000and10;
                        pvt = Global.I.GetPVTType();
                        if (loop1.PVT != pvt || loop2.PVT != pvt || loop3.PVT != pvt)
                        {
                            loop1.PVT = pvt;
                            loop2.PVT = pvt;
                            loop3.PVT = pvt;
                        }
                        break;
                    case 9215:
                        if (loop1.Device != JalriTec.Model.mSub1)
                        {
                            loop1.Device = JalriTec.Model.mSub1;
                            loop2.Device = JalriTec.Model.mSub1;
                            loop3.Device = JalriTec.Model.mSub1;
                        }
                        
                        cpvt = Global.I.ActiveDevice.data[12];
                        if (loop1.CustomPVT != cpvt)
                        {
                            loop1.CustomPVT = cpvt;
                            loop2.CustomPVT = cpvt;
                            loop3.CustomPVT = cpvt;
                        }
                        // deal with 9210 implied ATM_O2_field
                        if (Global.I.ActiveDevice.data[0] > 208)
                        {
                            if (loop1.Option != (short)Global.I.ActiveDevice.data[13])
                            {
                                loop1.Option = (short)Global.I.ActiveDevice.data[13];
                            }
                        }
                        else    // for older revisions the space for Option field can already be enabled although it doesn't do anything
                         {
                            if (loop1.Option != 2)
                            {
                                loop1.Option = 2;
                            }
                        }
                        break;
                    case 9020:
                        break;
                    default:
                        if (loop1.Device != JalriTec.Model.m9072and74and80and90and92and94and95)
                        {
                            loop1.Device = JalriTec.Model.m9072and74and80and90and92and94and95;
                            loop2.Device = JalriTec.Model.m9072and74and80and90and92and94and95;
                            loop3.Device = JalriTec.Model.m9072and74and80and90and92and94and95;
                        }
                        pvt = Global.I.GetPVTType();
                        if (loop1.PVT != pvt || loop2.PVT != pvt || loop3.PVT != pvt)
                        {
                            loop1.PVT = pvt;
                            loop2.PVT = pvt;
                            loop3.PVT = pvt;
                        }
                        break;
                }

                // get the loopbar value sets - PV, SP, Output, AutoManual
                List<short> loop1_data = Global.I.GetProcessData(1);
                if (loop1_data.Count > 0)
                {               
                    if (Global.I.ActiveDevice.type == 9100 || Global.I.ActiveDevice.type == 9120)
                    {
                        if (loop1_data.Count > 4)   // 9100/9120 has O2 Mode in the process control
                            loop1.SetO2Mode(loop1_data[4]);
                    }
                    loop1.Update(loop1_data[0], loop1_data[1], loop1_data[2], loop1_data[3]);
                }
                List<short> loop2_data = Global.I.GetProcessData(2);
                if (loop2_data.Count > 0)
                {
                    //gather and save temperature to build for recipe control
                    BrasaTecRecipeControl.ProcessVariableTemp = loop2_data[0];
                }
                if (loop2_data.Count > 0)
                {
                    loop2.Update(loop2_data[0], loop2_data[1], loop2_data[2], loop2_data[3]);
                }

                List<short> loop3_data = Global.I.GetProcessData(3);
                if (loop3_data.Count > 0)
                {
                    if (Global.I.ActiveDevice.type == 9210)
                        if (loop3_data.Count > 4)   // 9210 has LP-3 Mode in the process control
                            loop3.SetLP3Mode(loop3_data[4]);
                    loop3.Update(loop3_data[0], loop3_data[1], loop3_data[2], loop3_data[3]);
                }
                
                // get the little section of the display as configured
                List<DataPair> detail_data;
                if (MenuCombo.SelectedIndex > -1)
                {
                    if (SelectorCombo.Visible == true)
                    {
                        detail_data = Global.I.GetMenuDetails(_menu[MenuCombo.SelectedIndex].value, SelectorCombo.SelectedIndex.ToString());
                    }
                    else
                    {
                        detail_data = Global.I.GetMenuDetails(_menu[MenuCombo.SelectedIndex].value, "0");
                    }
                    if (!Match(_detail_data, detail_data))
                    {
                        _detail_data = detail_data;
                        RefreshDetailData();
                    }
                }


                // Now do the recipe control(if visible)
                if (RecipePanel.Visible)
                {
                    // the temperature is not downloaded from the controller,
                    //    but saved from the loop2(2nd Temp.) value.
                    BrasaTec.Formatting.Format tf = new BrasaTec.Formatting.Format();

                    // Units conversion is needed to display the correct unit from the processed data
                    if (BrasaTecRecipeControl.Recipe.RecipeInfo.TemperatureUnits != tf.Temp(Global.I.Degree()))
                        BrasaTecRecipeControl.Recipe.RecipeInfo.TemperatureUnits = tf.Temp(Global.I.Degree());

                    _recipe_data = Global.I.GetRecipeControlData();   // get the recipe data readback from the Controller

                    List<Int16> recipe_report = new List<Int16>();

                    if (_recipe_data.Count > 58)   // Rel 1.4 and newer controllers (aka 9005) have additional recipe data
                    {
                        // For the base recipe control 50%, for the full size is 90%.
                        if (BrasaTecRecipeControl.Height != (int)((float)RecipePanel.Height * .90))
                            BrasaTecRecipeControl.Height = (int)((float)RecipePanel.Height * .90);

                        if (Global.I.ActiveDevice.type == 9220)
                        {
                            if (BrasaTecRecipeControl.RecipeType != QUATEREN._RecipeType.m9220type)
                            {
                                BrasaTecRecipeControl.RecipeType = QUATEREN._RecipeType.m9220type;
                            }

                            if (BrasaTecRecipeControl.SPPType != BrasaTec.Recipe.SPPType.m9220type)
                            {
                                BrasaTecRecipeControl.SPPType = BrasaTec.Recipe.SPPType.m9220type;
                            }
                        }
                        else if (Global.I.ActiveDevice.type == 9005 ||
                            Global.I.ActiveDevice.type == 9205 || Global.I.ActiveDevice.type == 9215)
                        {
                            if (BrasaTecRecipeControl.RecipeType != QUATEREN._RecipeType.moverthrottype)
                            {
                                BrasaTecRecipeControl.RecipeType = QUATEREN._RecipeType.moverthrottype;
                            }

                            if ((int)Global.I.GetSPPType() != (int)BrasaTecRecipeControl.SPPType)
                            {
                                BrasaTecRecipeControl.SPPType = Global.I.GetSPPType();
                            }
                        }
                        else
                        {
                            if (BrasaTecRecipeControl.RecipeType != QUATEREN._RecipeType.moverv1type)
                            {
                                BrasaTecRecipeControl.RecipeType = QUATEREN._RecipeType.moverv1type;
                            }

                            if ((int)Global.I.GetSPPType() != (int)BrasaTecRecipeControl.SPPType)
                            {
                                BrasaTecRecipeControl.SPPType = Global.I.GetSPPType();
                            }
                        }
                        if (Global.I.ActiveDevice.type == 9210 || Global.I.ActiveDevice.type == 9215)
                        {
                            BrasaTecRecipeControl.Recipe.RecipeInfo.Valve1Decimal = (int)Global.I.GetValveDP(0);
                            BrasaTecRecipeControl.Recipe.RecipeInfo.Valve2Decimal = (int)Global.I.GetValveDP(1);
                            BrasaTecRecipeControl.Recipe.RecipeInfo.Valve3Decimal = (int)Global.I.GetValveDP(2);
                            BrasaTecRecipeControl.Recipe.RecipeInfo.Valve4Decimal = (int)Global.I.GetValveDP(3);
                            List<string> valve_descriptions = new List<string>();
                            for (int i = 0; i < 4; i++)
                                valve_descriptions.Add(Global.I.GetValveDescription(i));
                            BrasaTecRecipeControl.Recipe.RecipeInfo.SetValveDescriptions(valve_descriptions);
                        }
                        if (Global.I.ActiveDevice.type == 9005) // issues with backward compatibility with Valve_Description keep old set point methodology
                        {
                            BrasaTecRecipeControl.Recipe.RecipeInfo.Valve1Description = Global.I.GetValveDescription(0);
                            BrasaTecRecipeControl.Recipe.RecipeInfo.Valve2Description = Global.I.GetValveDescription(1);
                            BrasaTecRecipeControl.Recipe.RecipeInfo.Valve3Description = Global.I.GetValveDescription(2);
                            BrasaTecRecipeControl.Recipe.RecipeInfo.Valve4Description = Global.I.GetValveDescription(3);
                        }


                    }
                    else    // rel 1.3.26 has a fixed recipe size
                    {
                        // For the base recipe control 50%, for the full size is 90%.
                        if (BrasaTecRecipeControl.Height != (int)((float)RecipePanel.Height * .50))
                            BrasaTecRecipeControl.Height = (int)((float)RecipePanel.Height * .50);

                        if (BrasaTecRecipeControl.RecipeType != QUATEREN._RecipeType.m9x00type)
                        {
                            BrasaTecRecipeControl.RecipeType = QUATEREN._RecipeType.m9x00type;
                        }

                        if ((int)Global.I.GetSPPType() != (int)BrasaTecRecipeControl.SPPType)
                        {
                            BrasaTecRecipeControl.SPPType = Global.I.GetSPPType();
                        }
                    }

                    // Setup the alarm acknowledge button
                    if (Global.I.ProgrammerAlarm() != 0)
                    {
                        if (!AlarmAckButton.Visible) AlarmAckButton.Visible = true;
                    }
                    else
                    {
                        if (AlarmAckButton.Visible) AlarmAckButton.Visible = false;
                    }

                    // get the event text
                    if (Global.I.ActiveDevice.output_events.Count > 0)  // new way and newer revisions
                        BrasaTecRecipeControl.Recipe.RecipeInfo.UpdateOutputEventText(Global.I.ActiveDevice.output_events);
                    if (Global.I.ActiveDevice.input_events.Count > 0)   // new way and newer revisions
                        BrasaTecRecipeControl.Recipe.RecipeInfo.UpdateInputEventText(Global.I.ActiveDevice.input_events);

                    // get the alarm text
                    if (Global.I.ActiveDevice.user_alarm.Count > 0)   // new way and newer revisions
                        BrasaTecRecipeControl.Recipe.RecipeInfo.UpdateAlarmText(Global.I.ActiveDevice.user_alarm);                    

                    // copy the list to another for centralized computing
                    foreach (Int16 number in _recipe_data)
                    {
                        recipe_report.Add(number);
                    }

                    // update the recipe control
                    BrasaTecRecipeControl.Update(recipe_report);

                    // enable or disable the recipe manipulator buttons
                    if (Global.I.RecipeRunning())
                    {
                        if (!RecipeAdvance.Enabled) RecipeAdvance.Enabled = true;
                        if (!RecipeHold.Enabled) RecipeHold.Enabled = true;
                        if (!RecipeSoakAdjust.Enabled) RecipeSoakAdjust.Enabled = true;
                        if (!RecipeStop.Enabled) RecipeStop.Enabled = true;
                        if (Global.I.RecipeInHold())
                        {
                            if (RecipeHold.Text == "Hold") RecipeHold.Text = "Cont";
                        }
                        else
                        {
                            if (RecipeHold.Text == "Cont") RecipeHold.Text = "Hold";
                        }
                    }
                    else
                    {
                        if (RecipeAdvance.Enabled) RecipeAdvance.Enabled = false;
                        if (RecipeHold.Enabled) RecipeHold.Enabled = false;
                        if (RecipeSoakAdjust.Enabled) RecipeSoakAdjust.Enabled = false;
                        if (RecipeStop.Enabled) RecipeStop.Enabled = false;
                    }
                }
                DataEx dex = Global.I.DisplayDataEx();
                bool new_data = false;
                if (dex.data_ex.Count > 0)
                {
                    new_data = true;
                    ListViewItem lvi = null;
                    for (int i = 0; i < dex.data_ex.Count; i++)
                    {
                        if (ControllerDetailListView.Items.Count <= i)
                        {
                            string[] items = new string[2];
                            items[0] = dex.data_ex[i].name;
                            items[1] = dex.data_ex[i].value;
                            lvi = new ListViewItem(items);
                            lvi.ForeColor = dex.data_ex[i].forecolor;
                            lvi.SubItems[1].ForeColor = dex.data_ex[i].forecolor;
                            ControllerDetailListView.Items.Add(lvi);
                            ControllerDetailListView.Items[i].UseItemStyleForSubItems = false;
                        }
                        else
                        {
                            if (ControllerDetailListView.Items[i].SubItems[0].Text != dex.data_ex[i].name)
                                ControllerDetailListView.Items[i].SubItems[0].Text = dex.data_ex[i].name;
                            if (ControllerDetailListView.Items[i].SubItems[1].Text != dex.data_ex[i].value)
                                ControllerDetailListView.Items[i].SubItems[1].Text = dex.data_ex[i].value;
                            if (ControllerDetailListView.Items[i].SubItems[0].ForeColor != dex.data_ex[i].forecolor)
                                ControllerDetailListView.Items[i].SubItems[0].ForeColor = dex.data_ex[i].forecolor;
                            if (ControllerDetailListView.Items[i].SubItems[1].ForeColor != dex.data_ex[i].forecolor)
                                ControllerDetailListView.Items[i].SubItems[1].ForeColor = dex.data_ex[i].forecolor;
                        }
                    }
                    while (ControllerDetailListView.Items.Count > dex.data_ex.Count)
                    {
                        ControllerDetailListView.Items.RemoveAt(ControllerDetailListView.Items.Count - 1);
                    }
                }
                else
                {
                    if (ControllerDetailListView.Items.Count > 0)
                        ControllerDetailListView.Items.Clear();
                }

                if (!Match(dex.output_events, _last_dex.output_events))
                {
                    List<string> ios = new List<string>();
                    foreach (DataPair data in dex.output_events)
                    {
                        ios.Add(data.name);
                    }
                    new_data = UpdateGroup(ios, OutputListView);
                }
                if (!Match(dex.input_events, _last_dex.input_events))
                {
                    List<string> ios = new List<string>();
                    foreach (DataPair data in dex.input_events)
                        ios.Add(data.name);
                    new_data = UpdateGroup(ios, InputListView);
                }
                if (dex.user_alarms.Count != 0)
                {
                    if (!Match(dex.user_alarms, _last_dex.user_alarms))
                    {
                        UserAlarmsListView.Items.Clear();
                        foreach (DataPair data in dex.user_alarms)
                        {
                            UserAlarmsListView.Items.Add(data.name);
                        }
                    }
                }
                else
                {
                    if (UserAlarmsListView.Items.Count > 0)
                        UserAlarmsListView.Items.Clear();
                }
                if (new_data)
                {
                    _last_dex = dex;
                }
                if (Global.I.IsConnected())
                {
                    if (Global.I.ComsGood())
                    {
                        toolStripStatusLabel1.Text = "coms good";
                    }
                    else
                    {
                        toolStripStatusLabel1.Text = "coms bad";
                    }
                }
                else
                {
                    toolStripStatusLabel1.Text = "disconnected";
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            timer1.Enabled = true;
        }

        private bool UpdateGroup(List<string> _ldp, ListView _lv)
        {
            int i = 0;
            _lv.Items.Clear();
            string[] strs;
            for (int j = 0; j < _ldp.Count / 4; j++)
            {
                strs = new string[4];
                for (int k = 0; k < 4; k++)
                    strs[k] = _ldp[i+k];
                _lv.Items.Add(new ListViewItem(strs));
                i += 4;
            }
            strs = new string[(int)(_ldp.Count % 4)];
            for (int j = 0; j < (int)(_ldp.Count % 4); j++)
            {
                strs[j] = _ldp[i + j];
            }
            if (strs.GetUpperBound(0) > -1)
            {
                _lv.Items.Add(new ListViewItem(strs));
            }
            return true;
        }
        // change from direct compare to count and compare
        private bool Match(List<Int16> s1, List<Int16> s2)
        {
            if (s1.Count == s2.Count)
            {
                int index = 0;
                for (; index < s1.Count; index++)
                {
                    if (s1[index] != s2[index])
                        break;
                }
                if (index == s1.Count)
                    return true;
            }
            return false;
        }

        private bool Match(List<DataPair> dp1, List<DataPair> dp2)
        {
            if (dp1.Count == dp2.Count)
            {
                int index = 0;
                for (; index < dp1.Count; index++)
                {
                    if (dp1[index].name != dp2[index].name || dp1[index].value != dp2[index].value)
                        break;
                }
                if (index == dp1.Count)
                    return true;
            }
            return false;
        }
        private void LoadControllerMenu()
        {
            if (Global.I.CD.controllers.Count > 0)
            {
                MenuCombo.Items.Clear();
                _menu = Global.I.GetMenuItems(Global.Login);
                foreach (DataPair item in _menu)
                {
                    MenuCombo.Items.Add(item.name);
                }
                if (MenuCombo.Items.Count > 0)
                    MenuCombo.SelectedIndex = 0;
            }
        }

        private void Login_Clicked(object sender, EventArgs e)
        {
            if (Global.Login > LoginLevel.NLI)
            {
                Global.Login = LoginLevel.NLI;
                toolStrip1.Items[1].ToolTipText = "Click to log in";
            }
            else
            {
                frmLogin fl = new frmLogin();
                switch (fl.ShowDialog())
                {
                    case DialogResult.OK:
                        Global.Login = fl._new_login;
                        Global.ActiveUser = fl._new_login_idx;
                        toolStrip1.Items[1].ToolTipText = "Click to log out";
                        break;
                    case DialogResult.Retry:
                        MessageBox.Show("Login failed");
                        break;
                    default:
                        break;
                }
            }
            LoadControllerMenu();
            toolStrip1.Items[1].Image = LoginImageList.Images[(int)Global.Login];
            switch (Global.Login)
            {
                case LoginLevel.NLI:
                    toolStrip1.Items[3].Enabled = false;
                    break;
                case LoginLevel.supervisor:
                    toolStrip1.Items[3].Enabled = false;
                    break;
                case LoginLevel.administrator:
                    toolStrip1.Items[3].Enabled = true;
                    break;
                case LoginLevel.uberuser:
                    toolStrip1.Items[3].Enabled = true;
                    break;
                default:
                    break;
            }
            settingsToolStripMenuItem.Enabled = toolStrip1.Items[3].Enabled;
        }

        private void Connect_Clicked(object sender, EventArgs e) {ConnectDisconnect();}
        
        private void ConnectDisconnect()
        {
            if (Global.I.IsConnected())
            {
                Global.I.Disconnect();
                toolStrip1.Items[0].ToolTipText = "Click to connect to device";
                toolStrip1.Items[0].Image = ConnectImageList.Images[3];
                closeToolStripMenuItem.Text = "Connect";
            }
            else
            {
                Global.I.Connect();
                toolStrip1.Items[0].ToolTipText = "Click to disconnect from device";
                toolStrip1.Items[0].Image = ConnectImageList.Images[4];
                closeToolStripMenuItem.Text = "Disconnect";
            }
        }

        private void ChangeMenu()
        {
            _menu_data_initialized = false;
            if (MenuCombo.SelectedIndex > -1)
            {
                SelectorCombo.Items.Clear();
                List<string> submenu = Global.I.GetSubmenuDetails(_menu[MenuCombo.SelectedIndex].value);
                if (submenu.Count > 0)
                {
                    foreach (string subitem in submenu)
                    {
                        SelectorCombo.Items.Add(subitem);
                    }
                    SelectorCombo.SelectedIndex = 0;
                    SelectorCombo.Visible = true;
                }
                else
                {
                    SelectorCombo.Visible = false;
                }
                if (SelectorCombo.Visible == false)
                {
                    _detail_data = Global.I.GetMenuDetails(_menu[MenuCombo.SelectedIndex].value, "0");
                    RefreshDetailData();
                }
            }
        }

        private void RefreshDetailData()
        {
            if (Global.I.Programmable())
            {
                if (_detail_data.Count > 0)
                {
                    if (RecipePanel.Visible)
                        RecipePanel.Visible = false;
                }
                else
                {
                    if (!RecipePanel.Visible)
                        RecipePanel.Visible = true;
                }
            }
            else
            {
                if (RecipePanel.Visible)
                    RecipePanel.Visible = false;
            }
            if (_detail_data.Count > 0)
            {
                if (!DetailListView.Visible)
                    DetailListView.Visible = true;
                if (!_menu_data_initialized)
                {
                    DetailListView.Items.Clear();
                    int i = 0;
                    string[] items = new string[2];
                    ListViewItem lvi;
                    foreach (DataPair data in _detail_data)
                    {
                        items[0] = data.name;
                        items[1] = data.value;
                        lvi = new ListViewItem(items);
                        lvi.ForeColor = data.forecolor;
                        lvi.SubItems[1].ForeColor = data.forecolor;
                        DetailListView.Items.Add(lvi);
                        DetailListView.Items[i].UseItemStyleForSubItems = false;
                        i++;
                    }
                    _menu_data_initialized = true;
                }
                else
                {
                    if (_detail_data.Count <= DetailListView.Items.Count)
                    {
                        for (int i = 0; i < _detail_data.Count; i++)
                        {
                            if (_detail_data[i].name != DetailListView.Items[i].Text)
                                DetailListView.Items[i].Text = _detail_data[i].name;
                            if (_detail_data[i].value != DetailListView.Items[i].SubItems[1].Text)
                                DetailListView.Items[i].SubItems[1].Text = _detail_data[i].value;
                            if (_detail_data[i].forecolor != DetailListView.Items[i].ForeColor)
                                DetailListView.Items[i].ForeColor = _detail_data[i].forecolor;
                            if (_detail_data[i].forecolor != DetailListView.Items[i].SubItems[1].ForeColor)
                                DetailListView.Items[i].SubItems[1].ForeColor = _detail_data[i].forecolor;
                        }
                    }
                }
            }
            else
            {
                if (DetailListView.Visible)
                    DetailListView.Visible = false;
            }
        }

        private void Settings_Click(object sender, EventArgs e) { ChangeSettings(); }
        private void ChangeSettings()
        {
            frmSettings settings_form = new Configurator.frmSettings(this);
            
            Global.I.StopPolling();

            if (settings_form.ShowDialog() == DialogResult.OK)      // if the settings change, you need to reconnect to the new device
            {
                GetDevicesFromDisk();
                bool was_Connected = false;
                timer1.Enabled = false;
                if (Global.I.IsConnected())
                {
                    Global.I.Disconnect();
                    was_Connected = true;
                }
                if (was_Connected)
                {
                    Global.I.Connect();
                }
                timer1.Enabled = true;
                Global.I.PollmapInitialized = false;
                ChangeMenu();
            }
            Global.I.Poll();
        }

        private void RecipeStart_Click(object sender, EventArgs e)
        {
            Global.I.StopPolling();
            frmRunRecipe rr = new frmRunRecipe();
            rr.ShowDialog();
            Global.I.Poll();
        }

        private void RecipeHold_Click(object sender, EventArgs e)
        {
            if (RecipeHold.Text == "Hold")
            {
                if (MessageBox.Show("Hold the current running recipe.  Are you sure?", "Recipe Hold", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    RecipeHold.Text = "Cont";
                    Global.I.HoldRecipe();
                }
            }
            else
            {
                if (MessageBox.Show("Continue the current recipe.  Are you sure?", "Recipe Resume", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    RecipeHold.Text = "Hold";
                    Global.I.ResumeRecipe();
                }
            }
        }

        private void RecipeStop_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Stop the current running recipe.  Are you sure?", "Recipe Stop", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Global.I.StopRecipe();
            }
        }

        private void RecipeSoakAdjust_Click(object sender, EventArgs e)
        {
            if (Global.I.SoakTime() > 0)
            {
                Editing_Forms.frmEditSoak fes = new Configurator.Editing_Forms.frmEditSoak(Global.I.SoakTime());
                fes.ShowDialog();
            }
            else
            {
                MessageBox.Show("Soak timer not running.");
            }
        }

        private void EditRecipe(object sender, EventArgs e)
        {
            Editing_Forms.frmEditRecipe efr = new Configurator.Editing_Forms.frmEditRecipe();
            Global.I.StopPolling();
            efr.ShowDialog();
            Global.I.Poll();
        }

        private void ToolbarOverview_Click(object sender, EventArgs e)
        {
            bool show_form = false;
            foreach (Controller c in Global.I.CD.controllers)
            {
                if (c.overview)
                {
                    show_form = true;
                    break;
                }
            }
            if (show_form && Global.I.IsConnected())
            {
                frmOverview o = new frmOverview(Global.I);
                
                o.ShowDialog();
            }
        }

        private void DetailListItem_Click(object sender, EventArgs e) { DetailListItemClick(); }
        
        private void DetailListItemClick()
        {
            if (DetailListView.SelectedIndices.Count > 0)
            {
                Global.I.PutData(Global.I.EditMenuItem(_menu[MenuCombo.SelectedIndex].value, SelectorCombo.SelectedIndex.ToString(), DetailListView.SelectedIndices[0], Global.Login));
            }
        }

        private void RecipeAdvance_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Advance recipe to the next step.  Are you sure?",
                            "Advance Recipe", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                Global.I.AdvanceRecipe();
            }
        }

        private void loop1SP_Click(string message) { Global.I.EditSetpoint(1); }
        private void loop2SP_Click(string message) { Global.I.EditSetpoint(2); }
        private void loop3SP_Click(string message) { Global.I.EditSetpoint(3); }
        private void loop1Out_Click(string message) { Global.I.EditOutput(1); }
        private void loop2Out_Click(string message) { Global.I.EditOutput(2); }
        private void loop3Out_Click(string message) { Global.I.EditOutput(3); }
        private void loop1AM_Click(string message) { Global.I.EditAutoManual(1); }
        private void loop2_AutomanClick(string message) { Global.I.EditAutoManual(2); }
        private void loop3_AutomanClick(string message) { Global.I.EditAutoManual(3); }

        private void AlarmAckButton_Click(object sender, EventArgs e)
        {
            Global.I.ClearProgrammerAlarm();
        }

        private void ControllerDetailListView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (ControllerDetailListView.SelectedIndices.Count > 0 && ControllerDetailListView.SelectedIndices[0]>- 1 && ControllerDetailListView.SelectedIndices[0] < ControllerDetailListView.Items.Count)
            {
                
                Global.I.EditDataEx(_last_dex.data_ex[ControllerDetailListView.SelectedIndices[0]]);
            }
        }

        private void DetailListView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                DetailListItemClick();
            }   
            
        }

        private void Selector_SelectedIndexChanged(object sender, EventArgs e)
        {
            Global.I.StopPolling();
            Global.I.ActiveDeviceIdx = Selector.SelectedIndex;
            Global.FD.LastActiveController = Global.I.ActiveDevice.ID;

            if (Global.I.Programmable())
            {
                BrasaTecRecipeControl.Model = Global.I.ActiveDevice.type;
                BrasaTecRecipeControl.Visible = true;
                BrasaTecRecipeControl.IncludeEstimatedRemainingTime = true;
                BrasaTecRecipeControl.ResetAlarms();
                int i = 0;
                foreach (string alarms in Global.I.ActiveDevice.user_alarm)
                {
                    if (alarms.Length > 0)
                    {
                        BrasaTecRecipeControl.UseCustomAlarm(alarms, i);
                    }
                    i++;
                }
                RecipePanel.Visible = true;
                ProgramEditButton.Visible = true;
                BrasaTecRecipeControl.OpcodeCustomizationPath = Global.I.ActiveDevice.CustomOpcodeLibrary;
            }
            else
            {
                RecipePanel.Visible = false;
                ProgramEditButton.Visible = false;
            }
            LoadControllerMenu();
            ChangeMenu();
            Global.I.Poll();
        }

        private void AutoUpdate()
        {
            

        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConnectDisconnect();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmAbout a = new frmAbout(ref Global.FD);
            a.ShowDialog();
            
        }

        private void SelectorCombo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            _menu_data_initialized = false;
            _detail_data = Global.I.GetMenuDetails(_menu[MenuCombo.SelectedIndex].value, SelectorCombo.SelectedIndex.ToString());
            RefreshDetailData();
        }

        private void DetailListView_Click(object sender, EventArgs e)
        {
            DetailListItemClick();
        }

        private void MenuCombo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            Global.I.PollmapInitialized = false;
            ChangeMenu();
        }

        private void ControllerDetailListView_MouseDoubleClick_1(object sender, MouseEventArgs e)
        {
            if (ControllerDetailListView.SelectedIndices.Count > 0 && ControllerDetailListView.SelectedIndices[0] > -1 && ControllerDetailListView.SelectedIndices[0] < ControllerDetailListView.Items.Count)
            {

                Global.I.EditDataEx(_last_dex.data_ex[ControllerDetailListView.SelectedIndices[0]]);
            }
        }


        private void frmConfigurator_Resize(object sender, EventArgs e)
        {
        }

        private void ControllerDetailListView_Resize(object sender, EventArgs e)
        {
            ControllerDetailListView.Columns[0].Width = (int)(ControllerDetailListView.Width * .45);
            ControllerDetailListView.Columns[1].Width = (int)(ControllerDetailListView.Width * .30);
            ControllerDetailListView.Columns[2].Width = ControllerDetailListView.Width - ControllerDetailListView.Columns[0].Width - ControllerDetailListView.Columns[1].Width - 5;
        }

        private void UserAlarmsListView_Resize(object sender, EventArgs e)
        {
            UserAlarmsListView.Columns[0].Width = (int)(UserAlarmsListView.Width * .95);
        }

        private void OutputListView_Resize(object sender, EventArgs e)
        {
            OutputListView.Columns[0].Width =
                (int)(OutputListView.Width * .24);
            OutputListView.Columns[1].Width =
                OutputListView.Columns[0].Width;
            OutputListView.Columns[2].Width =
                OutputListView.Columns[0].Width;
            OutputListView.Columns[3].Width =
                OutputListView.Columns[0].Width;
        }

        private void InputListView_Resize(object sender, EventArgs e)
        {
            InputListView.Columns[0].Width =
                (int)(InputListView.Width * .24);
            InputListView.Columns[1].Width =
                InputListView.Columns[0].Width;
            InputListView.Columns[2].Width =
                InputListView.Columns[0].Width;
            InputListView.Columns[3].Width =
                InputListView.Columns[0].Width;

        }

        private void frmConfigurator_Layout(object sender, LayoutEventArgs e)
        {
            if (_loaded)
                ResizeMe();
        }
        public delegate void ProcessParametersDelegate(object sender, string[] args);

        public void ProcessParameters(object sender, string[] args)
        {
            //bring the form to the foreground
            TopMost = true;
            Activate();
            this.BringToFront();
            TopMost = false;


        }

        private void closeToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Shutdown();
            this.Close();
              
        }

        private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            devX.AutoUpgrade _au = devX.AutoUpgrade.Create("http://www.updates.example/SoftwareUpdates/ConfiguratorUpdates/manifest.xml");

            if (_au.IsUpgradeAvailable(false) == true)
            {
                if (MessageBox.Show("An update is available.  Would you like to install it now?", "Configurator Automatic Updates", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    _au.IsUpgradeAvailable(true);
                    Application.Exit();
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("No updates are available at this time.", "Configurator Automatic Updates");
            }
        }
    }
}
