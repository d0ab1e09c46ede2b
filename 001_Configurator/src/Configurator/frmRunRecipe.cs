/*
 * Loads a recipe from the active device, shows its steps for review or one-off editing, and starts
 * it at a chosen step. On Load, the form builds a StepRecipe for the active device type, and
 * ConfigureRecipe sets its temperature, valve and atmosphere formats and its event and alarm
 * texts. The Load button fetches the chosen recipe into that object and fills the list through
 * LoadRunRecipe. Double-clicking a row opens the step editor and marks the recipe as edited. Run
 * first writes an edited recipe to the device program buffer, then encodes the recipe number and
 * step into one command for StartRecipe.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BriveNix.BrasaTecRecipe;
using BrasaTec.Recipe;
using Configurator.Editing_Forms;

namespace Configurator
{
    public partial class frmRunRecipe : Form
    {
        bool _recipe_loaded = false;
        /// <summary>
        /// Set after a step edit is accepted; Run then sends the recipe data before starting.
        /// </summary>
        bool _edited_recipe = false;
        StepRecipe _ri;
        
        
        public frmRunRecipe()
        {
            InitializeComponent();            
        }

        private void frmRunRecipe_Load(object sender, EventArgs e)
        {
           
            _recipe_loaded = false;

            LoadRecipeNumber.Value = 1;
            LoadRecipeStep.Value = 1;

            //define StepRecipe type using the active device type
            _ri = new BriveNix.BrasaTecRecipe.StepRecipe(Global.I.ActiveDevice.type, Global.I.ActiveDevice.CustomOpcodeLibrary);
            ConfigureRecipe(_ri, Global.I.GetSPPType());
            // Lets the start step go up to the step count of this recipe type instead of the
            // designer limit.
            LoadRecipeStep.Maximum = _ri.RecipeInfo.Steps;
      
            //the Run button stays disabled until a recipe is loaded
            RunLoadedRecipe.Enabled = _recipe_loaded;
        }

        /// <summary>
        /// Applies the device's display settings to the recipe: whole-number temperature, the
        /// current degree units, decimal places and descriptions for valves 0 to 3, and atmosphere
        /// format by controller type.
        /// </summary>
        private void ConfigureRecipe(StepRecipe rec, BrasaTec.Recipe.SPPType type)
        {
            if (rec == null)
                rec = new StepRecipe(Global.I.ActiveDevice.type, Global.I.ActiveDevice.CustomOpcodeLibrary);
            rec.RecipeInfo.TemperatureDecimalPlace = 0;
            rec.RecipeInfo.TemperatureFormat = "0";
            BrasaTec.Formatting.Format f = new BrasaTec.Formatting.Format();
            // Units are compared and replaced only when they differ from the current degree
            // setting.
            if (rec.RecipeInfo.TemperatureUnits != f.Temp(Global.I.Degree()))
                rec.RecipeInfo.TemperatureUnits
                    = f.Temp(Global.I.Degree());

            rec.RecipeInfo.Valve1Decimal = (int)Global.I.GetValveDP(0);
            rec.RecipeInfo.Valve2Decimal = (int)Global.I.GetValveDP(1);
            rec.RecipeInfo.Valve3Decimal = (int)Global.I.GetValveDP(2);
            rec.RecipeInfo.Valve4Decimal = (int)Global.I.GetValveDP(3);
            List<string> val_desc = new List<string>();
            for (int i = 0; i < 4; i++)
                val_desc.Add(Global.I.GetValveDescription(i));
            rec.RecipeInfo.SetValveDescriptions(val_desc);

            switch (type)
            {
                case BrasaTec.Recipe.SPPType.ANALOG_SINGLE:
                case BrasaTec.Recipe.SPPType.THERMOX_SINGLE:
                    rec.RecipeInfo.AtmosphereDecimalPlace = 2;
                    rec.RecipeInfo.AtmosphereFormat = "0.00";
                    rec.RecipeInfo.AtmosphereUnits = "%C";
                    break;
                // Uses the temperature units set above, so the temperature step must run before
                // this switch.
                case BrasaTec.Recipe.SPPType.MULTISTREAM_TEMPERATURE:
                    rec.RecipeInfo.AtmosphereDecimalPlace = 0;
                    rec.RecipeInfo.AtmosphereFormat = "0";
                    rec.RecipeInfo.AtmosphereUnits =
                        rec.RecipeInfo.TemperatureUnits;
                    break;
                case BrasaTec.Recipe.SPPType.ANALOG_DUAL:
                    rec.RecipeInfo.AtmosphereDecimalPlace = 1;
                    rec.RecipeInfo.AtmosphereFormat = "0.0";
                    rec.RecipeInfo.AtmosphereUnits = "%O2";
                    break;
                case BrasaTec.Recipe.SPPType.THERMOX4_SINGLE:
                case BrasaTec.Recipe.SPPType.SINGLE_STREAM_TEMPERATURE:
                    rec.RecipeInfo.AtmosphereDecimalPlace = 2;
                    rec.RecipeInfo.AtmosphereFormat = "0.00";
                    rec.RecipeInfo.AtmosphereUnits = "";
                    break;
                default:
                    rec.RecipeInfo.AtmosphereDecimalPlace = 0;
                    rec.RecipeInfo.AtmosphereFormat = "0";
                    rec.RecipeInfo.AtmosphereUnits = "";
                    break;
            }
            // Texts are replaced only when the device has entries; an empty list leaves the
            // recipe's current texts.
            if (Global.I.ActiveDevice.output_events.Count > 0)
            {
                rec.RecipeInfo.UpdateOutputEventText(Global.I.ActiveDevice.output_events);
            }
            if (Global.I.ActiveDevice.input_events.Count > 0)
            {
                rec.RecipeInfo.UpdateInputEventText(Global.I.ActiveDevice.input_events);
            }
            if (Global.I.ActiveDevice.user_alarm.Count > 0)
            {
                rec.RecipeInfo.UpdateAlarmText(Global.I.ActiveDevice.user_alarm);
            }
        }

        private void RunLoadedRecipe_Click(object sender, EventArgs e)
        {

            List<short> buffer = new List<short>();
            short command = 0;
            List<short> recipe_message = null;
            BrasaTec.Instrument.DataPair prgBuf = Global.I.ProgramBuffer();

            if (_edited_recipe)
            {
                // Called before RecipeData is read, so what SetChecksum updates is in the words
                // sent.
                _ri.SetChecksum();
                recipe_message = _ri.RecipeData; //return 50 or 100 long
                // A 100-word recipe is sent as two 50-word requests, the second at the buffer
                // address plus 50. Any other length goes in one request.
                if (recipe_message.Count == 100)
                {
                    List<Int16> recipe = new List<short>();
                    for (int i = 0; i < 50; i++)
                        recipe.Add(recipe_message[i]);
                    Global.I.DC.ConfirmRequest(Convert.ToInt32(prgBuf.name), recipe, 10000);
                    recipe.Clear();
                    for (int i = 0; i < 50; i++)
                        recipe.Add(recipe_message[i + 50]);
                    Global.I.DC.ConfirmRequest(Convert.ToInt32(prgBuf.name) + 50, recipe, 10000);
                }
                else
                    Global.I.DC.ConfirmRequest(Convert.ToInt32(prgBuf.name), recipe_message, 10000);

                // The step sits in multiples of 2048 and edited recipes add 1000. For example,
                // recipe 5 at step 3, edited, gives 5 + 1000 + 6144 = 7149, and 6149 when
                // unedited. The sum fits in a short while it stays below 32768; step 15 with
                // recipe 300, edited, gives 32020.
                command = (short)((short)LoadRecipeNumber.Value + 1000 + (short)LoadRecipeStep.Value*2048);
            }
            else
                command = (short)((short)LoadRecipeNumber.Value + (short)LoadRecipeStep.Value*2048);

            buffer = new List<short>();
            if (command > Int16.MaxValue)
                buffer.Add(Convert.ToInt16(command - UInt16.MaxValue - 1));
            else
                buffer.Add(command);

            Global.I.StartRecipe(command);
            Close();

        }
           
        private void LoadRecipeButton_Click(object sender, EventArgs e)
        {
            //get recipe from device

            this.UseWaitCursor = true;
            List<short> recipe;
            // Run is enabled only after a successful read. The list is refilled from whatever the
            // call returns.
            if (Global.I.LoadRecipeFromDevice((short)LoadRecipeNumber.Value, out recipe))
            {
                _recipe_loaded = true;
                RunLoadedRecipe.Enabled = _recipe_loaded;
            }
            _ri.RecipeData = recipe;
            LoadRunRecipe();
            this.UseWaitCursor = false;
        }

        private void LoadRunRecipe()
        {
            ProgramListView.Items.Clear();
            string[] items = new string[5];
            // Steps are 1-based. Column 0 holds the step number and ShowStep fills the text
            // columns. The array can be reused on each pass because each ListViewItem builds its
            // own subitems from it.
            for (int i = 1; i <= _ri.RecipeInfo.Steps; i++)
            {
                items[0] = i.ToString();
                _ri.ShowStep(i, ref items[1], ref items[2], ref items[3], ref  items[2], ref items[4]);
                ProgramListView.Items.Add(new ListViewItem(items));
            } 
        }
        private void CancelLoadRecipe_Click(object sender, EventArgs e)
        {
            Close();

        }

        private void ProgramListView_DoubleClick(object sender, EventArgs e)
        {
            // The row index is 0-based, while the editor takes a 1-based step number, so it gets
            // ndx + 1.
            int ndx =  ProgramListView.SelectedIndices[0];
            if ((ndx > -1) && (ndx < _ri.RecipeInfo.Steps))
            {
                frmEditStep step = new frmEditStep(ref _ri, ndx + 1, "", Global.FD.AlphabeticOpcode);
                // alpha selection made on edit/view screen gets overridden
                // by the last selection of alpha/numeric mode on editing an older
                // recipe
                step.EditAndRunOnce();

                //load the enabled, descriptions and dp for use with the live atm
                //panel display options in Edit Step
                List<int> valid_dp = new List<int>();
                for (int i = 0; i < 4; i++)
                    valid_dp.Add((int)Global.I.GetValveDP(i));
                step.SetValveDPs(valid_dp);


                // Only an accepted edit refreshes the list and marks the recipe for sending on
                // Run.
                if (step.ShowDialog() == DialogResult.OK)
                {
                    LoadRunRecipe();
                    _edited_recipe = true;
                }
                // The opcode ordering choice is kept whether the dialog was accepted or cancelled.
                Global.FD.AlphabeticOpcode = step.AlphabeticalOrder();
            }
        }
    }
}
