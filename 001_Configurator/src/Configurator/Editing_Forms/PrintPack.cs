/*
 * Collects the recipes chosen for printing in three parallel lists. Recipes, OfflineRecipeData and
 * RecipesToPrint each gain one entry per accepted AddRecipe, so one index selects matching entries
 * in all three. SetOfflineRecipe fills the offline entry at an index, by default the newest one,
 * and Reset empties every list and clears both flags.
 */
using System.Collections.Generic;
using BriveNix.BrasaTecRecipe;

namespace Configurator.Editing_Forms
{
    public class PrintPack
    {
        public bool RecipeEdit; // Confirm we are in edit mode

        public List<StepRecipe> Recipes = new List<StepRecipe>();

        public bool Online = false;

        public List<RawRecipe> OfflineRecipeData = new List<RawRecipe>();

        public PrintPack()
        {
            Reset();
        }

        public void AddRecipe(int RecipeNumber)
        {
            // Numbers outside 1 to 300 are ignored and nothing is added, which keeps the three
            // lists the same length.
            if (RecipeNumber > 0 && RecipeNumber < 301)
            {
                Recipes.Add(new StepRecipe(Global.I.ActiveDevice.data[900]));
                
                OfflineRecipeData.Add(new RawRecipe());

                RecipesToPrint.Add(RecipeNumber);
            }
        }

        /// <summary>
        /// Index of the newest recipe, or -1 while the lists are empty.
        /// </summary>
        public int CurrentRecipeIdx { get { return Recipes.Count - 1; } }

        public void SetOfflineRecipe(RawRecipe OfflineRecipe)
        {
            SetOfflineRecipe(OfflineRecipe, CurrentRecipeIdx);
        }

        /// <summary>
        /// Copies field by field into the entry already in the list, refilling its recipe and
        /// step_description lists element by element so they stay distinct list objects from the
        /// source's lists. The index must already exist, so AddRecipe has to run first.
        /// </summary>
        public void SetOfflineRecipe(RawRecipe OfflineRecipe, int OfflineRecipeIndex)
        {
            OfflineRecipeData[OfflineRecipeIndex].recipe_description = OfflineRecipe.recipe_description;
            OfflineRecipeData[OfflineRecipeIndex].revision = OfflineRecipe.revision;
            OfflineRecipeData[OfflineRecipeIndex].last_editor = OfflineRecipe.last_editor;
            OfflineRecipeData[OfflineRecipeIndex].last_edited = OfflineRecipe.last_edited;
            OfflineRecipeData[OfflineRecipeIndex].recipe.Clear();
            for (int i = 0; i < OfflineRecipe.recipe.Count; i++)
            {
                OfflineRecipeData[OfflineRecipeIndex].recipe.Add(OfflineRecipe.recipe[i]);
            }

            OfflineRecipeData[OfflineRecipeIndex].step_description.Clear();
            for (int i = 0; i < OfflineRecipe.step_description.Count; i++)
            {
                OfflineRecipeData[OfflineRecipeIndex].step_description.Add(OfflineRecipe.step_description[i]);
            }
        }

        public int Count { get { return Recipes.Count; } }

        public List<int> RecipesToPrint = new List<int>();

        public void Reset()
        {
            Online = false;
            RecipeEdit = false;
            Recipes.Clear();
            OfflineRecipeData.Clear();
            RecipesToPrint.Clear();
        }
    }
}
