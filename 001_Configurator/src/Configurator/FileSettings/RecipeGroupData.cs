/*
 * Container for the recipe groups that FileData reads and writes; those readers leave logo unset.
 */
using System.Collections.Generic;

using BrasaTec.Recipe;

namespace Configurator.FileSettings
{
#region Recipe Data
  public class RecipeGroupData
  {
    public string logo;
    public List<RecipeGroup> groups = new List<RecipeGroup>();
    public RecipeGroupData()
    {
    }
    
  }

#endregion
}
