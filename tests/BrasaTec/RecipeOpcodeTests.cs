using System.Collections.Generic;
using BrasaTec.Recipe;
using BriveNix.BrasaTecRecipe;
using Xunit;

namespace Tests.BrasaTec
{
    // Recipe opcode tables: an opcode number names a different opcode on the SPP programmers and
    // on the 9220 vacuum programmer; a step written into a recipe shows by its opcode name; a new
    // vacuum recipe carries its valve decimal places in header word 1.
    public class RecipeOpcodeTests
    {
        [Fact]
        public void OpcodeNumberIsLookedUpInTheModelsTable()
        {
            Interface spp = new Interface(SPPType.CARBON);
            Interface vacuum = new Interface(InterfaceType.vacuum, 0, SPPType.VACUUM);

            Assert.Equal("RAMPR", spp.GetOpcodeData(34)._name);
            Assert.Equal("RAMPR", vacuum.GetOpcodeData(64)._name);
            Assert.Equal("DELAY", vacuum.GetOpcodeData(81)._name);
            Assert.Equal("NO-OP", spp.GetOpcodeData(99)._name);
        }

        [Fact]
        public void NewVacuumRecipeCarriesValveDecimalPlaces()
        {
            Assert.Equal(3 << 6, new SPP9220(3).GetRecipe()[1]);
        }

        [Fact]
        public void StepShowsByOpcodeName()
        {
            StepRecipe recipe = new StepRecipe(9200);
            recipe.RecipeInfo.TemperatureUnits = "°F";
            Assert.True(recipe.CopyStep(2, new List<short> { 34, 1550, -1, 10 }));

            string opcode = "", description = "", atm = "", temp = "", option = "";
            Assert.True(recipe.ShowStep(2, ref opcode, ref description, ref atm, ref temp, ref option));
            Assert.Equal("RAMPR", opcode);
            Assert.Equal("1550 °F", temp);
            Assert.Equal("10", option);
            Assert.True(recipe.ShowStep(1, ref opcode, ref description, ref atm, ref temp, ref option));
            Assert.Equal("NO-OP", opcode);
            Assert.False(recipe.ShowStep(13, ref opcode, ref description, ref atm, ref temp, ref option));
        }
    }
}
