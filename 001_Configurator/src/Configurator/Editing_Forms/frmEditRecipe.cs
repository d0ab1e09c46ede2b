using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BriveNix.BrasaTecRecipe;
using Configurator.FileSettings;

namespace Configurator.Editing_Forms
{
    /// <summary>
    /// Recipe editor: loads a recipe from the active controller or from an offline recipe group
    /// (Recipes\*.Group), edits its steps with frmEditStep, and saves it back to the controller or
    /// hands it to frmDistributeRecipes to save to any controllers and groups.
    /// </summary>
    public partial class frmEditRecipe : Form
    {
        private StepRecipe _r;
        private List<string> _comments = new List<string>();
        private List<RecipeGroup> _groups = new List<RecipeGroup>();

        public frmEditRecipe()
        {
            InitializeComponent();
        }

        private void frmEditRecipe_Load(object sender, EventArgs e)
        {
            if (Global.RGD == null)
                Global.RGD = Global.FD.ReadRecipeData();
            // Only groups of the active controller's model are offered.
            foreach (RecipeGroup g in Global.RGD.groups)
            {
                if (g.model == Global.I.ActiveDevice.type)
                {
                    _groups.Add(g);
                    cboGroup.Items.Add(g.name);
                }
            }
            if (cboGroup.Items.Count > 0)
                cboGroup.SelectedIndex = 0;
            cmdLoadDevice.Enabled = Global.I.IsConnected();
            NewRecipe(Global.I.GetSPPType());
            ShowRecipe();
        }

        private void NewRecipe(BrasaTec.Recipe.SPPType type)
        {
            _r = new StepRecipe(Global.I.ActiveDevice.type, Global.I.ActiveDevice.CustomOpcodeLibrary);
            _r.ProgrammerType = type;
            _comments = new List<string>();
        }

        /// <summary>
        /// Lists one row per step, numbered from 1, with the step's comment.
        /// </summary>
        private void ShowRecipe()
        {
            lvwSteps.Items.Clear();
            string[] items = new string[6];
            for (int i = 1; i <= _r.RecipeInfo.Steps; i++)
            {
                items[0] = i.ToString();
                _r.ShowStep(i, ref items[1], ref items[2], ref items[3], ref items[4], ref items[5]);
                items[2] = i - 1 < _comments.Count ? _comments[i - 1] : "";
                lvwSteps.Items.Add(new ListViewItem(items));
            }
            cmdSaveDevice.Enabled = Global.I.IsConnected();
        }

        private void cmdLoadDevice_Click(object sender, EventArgs e)
        {
            List<short> recipe;
            Cursor = Cursors.WaitCursor;
            bool ok = Global.I.LoadRecipeFromDevice((short)nudRecipe.Value, out recipe);
            Cursor = Cursors.Default;
            if (!ok)
            {
                MessageBox.Show("Unable to read recipe " + nudRecipe.Value.ToString() + " from the controller.");
                return;
            }
            NewRecipe(Global.I.GetSPPType());
            _r.RecipeData = recipe;
            txtDescription.Text = "";
            ShowRecipe();
        }

        private void cmdLoadGroup_Click(object sender, EventArgs e)
        {
            if (cboGroup.SelectedIndex < 0)
                return;
            RecipeGroup g = _groups[cboGroup.SelectedIndex];
            int idx = (int)nudRecipe.Value - 1;
            if (idx >= g.recipes.Count || g.recipes[idx].recipe.Count == 0)
            {
                MessageBox.Show("Recipe " + nudRecipe.Value.ToString() + " is not stored in " + g.name + ".");
                return;
            }
            NewRecipe(g.spp_type);
            // A copy, so that edits reach the group only through a save.
            _r.RecipeData = new List<short>(g.recipes[idx].recipe);
            _comments = new List<string>(g.recipes[idx].step_description);
            txtDescription.Text = g.recipes[idx].recipe_description;
            ShowRecipe();
        }

        private void lvwSteps_DoubleClick(object sender, EventArgs e)
        {
            if (lvwSteps.SelectedIndices.Count == 0)
                return;
            int step = lvwSteps.SelectedIndices[0] + 1;
            while (_comments.Count < _r.RecipeInfo.Steps)
                _comments.Add("");
            frmEditStep f = new frmEditStep(ref _r, step, _comments[step - 1], Global.FD.AlphabeticOpcode);
            List<int> valve_dp = new List<int>();
            for (int i = 0; i < 4; i++)
                valve_dp.Add((int)Global.I.GetValveDP(i));
            f.SetValveDPs(valve_dp);
            if (f.ShowDialog() == DialogResult.OK)
            {
                _comments[step - 1] = f.GetComment();
                ShowRecipe();
            }
            Global.FD.AlphabeticOpcode = f.AlphabeticalOrder();
        }

        private void cmdSaveDevice_Click(object sender, EventArgs e)
        {
            _r.SetChecksum();
            Cursor = Cursors.WaitCursor;
            bool ok = Global.I.SaveRecipeToDevice((short)nudRecipe.Value, _r.RecipeData);
            Cursor = Cursors.Default;
            MessageBox.Show(ok ? "Recipe " + nudRecipe.Value.ToString() + " saved." : "Unable to save recipe " + nudRecipe.Value.ToString() + " to the controller.");
        }

        private void cmdDistribute_Click(object sender, EventArgs e)
        {
            _r.SetChecksum();
            frmDistributeRecipes f = new frmDistributeRecipes(_r, (int)nudRecipe.Value, Global.RGD, _comments, txtDescription.Text);
            f.ShowDialog();
        }
    }
}
