using System;
using System.Collections.Generic;

namespace Configurator
{
  /// <summary>
  /// One stored recipe: its register values, descriptions and edit history, as kept in a recipe group.
  /// </summary>
  public class RawRecipe
  {
    public List<short> recipe = new List<short>();
    public string recipe_description = "";
    public List<string> step_description = new List<string>();
    public string last_editor = "";
    public DateTime last_edited;
    public int revision;
  }
}
