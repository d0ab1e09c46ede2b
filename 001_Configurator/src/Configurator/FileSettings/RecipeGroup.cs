using System.Collections.Generic;
using BrasaTec.Recipe;

namespace Configurator.FileSettings
{
  /// <summary>
  /// A named group of recipes for one controller model, serialized to Recipes\name.Group.
  /// </summary>
  public class RecipeGroup
  {
    public string name = "";
    public int model;
    public SPPType spp_type;
    public List<RawRecipe> recipes = new List<RawRecipe>();
  }
}
