/*
 * Holds the loaded controllers and hands out identifiers: AddController replaces an ID of
 * Int32.MaxValue with a random ID that no controller in the list already has.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrasaTec;

namespace Configurator.FileSettings
{
  public class ControllerData
  {
    public List<Controller> controllers = new List<Controller>();
    public ControllerData()
    {
    }
    public int NewUniqueID()
    {
      /* no controller index is shared by controllers
       * */
      int new_id = 0;
      // Seeded with the day of the year, so instances made on the same day draw the same sequence;
      // the loop retries until a draw matches no existing ID.
      Random ri = new Random(DateTime.Now.DayOfYear);

      bool unique_id = false;
      bool found_duplicate = false;
      while (!unique_id)
      {
        found_duplicate = false;
        new_id = ri.Next(2147483646);

        foreach (Controller cd in controllers)
        {
          if (cd.ID == new_id)
          {
            found_duplicate = true;
            break;
          }
        }
        if (!found_duplicate)
        {
          unique_id = true;
        }
      }
      return new_id;
    }
    public int GetController(int MyID)
    {
      int result = -1;

      for (int i = 0; i < controllers.Count; i++)
      {
        if (controllers[i].ID == MyID)
        {
          result = i;
          break;
        }
      }

      return result;
    }
    public bool AddController(Controller cr)
    {
      // Int32.MaxValue marks an unassigned ID; Next(2147483646) returns at most 2147483645, so a
      // generated ID never equals it.
      if (cr.ID == Int32.MaxValue)
      {
        cr.ID = NewUniqueID();
      }
      controllers.Add(cr);
      return true;
    }

  }
}
