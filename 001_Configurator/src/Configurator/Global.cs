/*
 * Holds the configurator's shared state as static fields: file, controller, recipe-group and user
 * data, one Interface instance, and the login and recipe security levels. Alongside are stateless
 * helpers that format durations, plan register polling, check recipes, find controllers and split
 * log-scaled pressures. The namespace also has a plain poll-message record and list-view column
 * headers; the editable header hides and tags its editing control when one is attached.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrasaTecRecipe = BriveNix.BrasaTecRecipe;
using JalriTec;
using System.Linq;

namespace Configurator
{ 
  #region Global class

  public static class Global
  {
    /// <summary>
    /// These four start as null, so any reader must check them before use.
    /// </summary>
    public static FileSettings.FileData FD = null;
    public static FileSettings.ControllerData CD = null;
    public static FileSettings.RecipeGroupData RGD = null;
    public static FileSettings.XmlUserData UD = null;

    public static Configurator.Interface I = new Configurator.Interface();

    public static LoginLevel Login = LoginLevel.NLI;
    public static LoginLevel RecipeSecurity = LoginLevel.supervisor;

    public static int ActiveUser = 0;

    /// <summary>
    /// Splits the seconds with integer division; e.g. 125 gives mins 2 and secs 5 and returns "2
    /// minutes  5 seconds", with two spaces because the minutes text already ends in one. An input
    /// of 0 returns an empty string.
    /// </summary>
    public static string FormatMinSec(short TimeInSeconds)
    {
      int mins, secs;

      mins = TimeInSeconds / 60;
      secs = TimeInSeconds % 60;
      string retVal = "";
      switch (mins)
      {
        case 1: retVal = "1 minute "; break;
        case 0: break;
        default: retVal = mins.ToString() + " minutes "; break;
      }
      if (secs < 1) return retVal;
      if (secs == 1) return retVal + " 1 second";
      return retVal + " " + secs.ToString() + " seconds";
    }

    /// <summary>
    /// Flattens the current messages into single registers, adds any scan register not yet listed,
    /// sorts, then groups greedily: a register joins the open block while it is below offset + 100,
    /// and count stretches over any gap up to it. E.g. 5, 6, 7, 150 gives (5,3) and (150,1); 5 and
    /// 50 give (5,46). With no registers the result is an empty list.
    /// </summary>
    public static List<Collection.PollMessage> UpdatePoll(string device, List<Collection.PollMessage> CurrentPoll, List<int> ScanRegisters)
    {
      List<int> PollRegisters = new List<int>();
      List<Collection.PollMessage> NewPoll = new List<Collection.PollMessage>();


      foreach (Collection.PollMessage p in CurrentPoll)
      {
        for (int i = 0; i < p.Count; i++) PollRegisters.Add(p.Offset + i);
      }
      foreach (int r in ScanRegisters)
      {
        if (!PollRegisters.Contains(r)) PollRegisters.Add(r);
      }

      if (PollRegisters.Count > 0)
      {
        PollRegisters.Sort();
        int i = 0, count = 1, offset;
        offset = PollRegisters[i];
        while (i + 1 < PollRegisters.Count)
        {
          if ((offset + 100) > PollRegisters[++i]) count = PollRegisters[i] - offset + 1;
          else
          {
            NewPoll.Add(new Collection.PollMessage(device, offset, count));
            offset = PollRegisters[i];
            count = 1;
          }
        }
        NewPoll.Add(new Collection.PollMessage(device, offset, count));
      }
      return NewPoll;
    }
  
    
    public static bool RecipeOKNotNOOP(short model, List<short> RecipeToTest)
    {
      BrasaTecRecipe.StepRecipe r = new BrasaTecRecipe.StepRecipe(model);
       // Index 3 is treated as the stored checksum, so the list needs at least four elements; a
       // mismatch rejects the recipe.
       if (r.Checksum(RecipeToTest) != RecipeToTest[3]) return false;

       // A stored checksum equal to the no-op recipe's marks the recipe as the no-op one, which is
       // also rejected.
       r.LoadNoOp();
       if (RecipeToTest[3] == r.RecipeData[3]) return false;
       return true;
      
    }


    /// <summary>
    /// Returns the first controller whose common_name equals the name exactly (case-sensitive), or
    /// null; it searches I.CD, not Global.CD.
    /// </summary>
    public static Controller GetControllerByName(string ControllerName) // find the controller based on the saved name in initialization
    {
      for (int c = 0; c < I.CD.controllers.Count; c++)
      {
        if (I.CD.controllers[c].common_name == ControllerName) return I.CD.controllers[c];
      }
      return null;
    }

    /// <summary>
    /// LogTorr is 1000 times the log10 of the pressure. E.g. -2500 gives a pressure of 10^-2.5 ≈
    /// 0.003162, an exponent of floor(-2.5) = -3, and a mantissa of about 3.162.
    /// </summary>
    public static double GetMantissaFromLogTorr(short LogTorr)
    {
      double PressureTorr = Math.Pow(10, (double)LogTorr / 1000);
      double Exp = Global.GetExponentFromLogTorr(LogTorr);
      return PressureTorr / Math.Pow(10, Exp);
    }
    public static double GetExponentFromLogTorr(short LogTorr)
    {
      return Math.Floor(Math.Log10(Math.Pow(10, (double)LogTorr / 1000)));
    }

 }
  public class PollMessage
  {
    public string DeviceID = "";
    public int Offset = 0;
    public int Count = 0;

    public PollMessage()
    {
    }
    public PollMessage(string device, int offset, int count)
    {
      DeviceID = device;
      Offset = offset;
      Count = count;
    }
  }

  #endregion
}

namespace EXControls
{
  #region EXColumnHeader classes

  public class EXColumnHeader : System.Windows.Forms.ColumnHeader
  {
    public EXColumnHeader()
    {
    }
    public EXColumnHeader(string text)
    {
      this.Text = text;
    }
    public EXColumnHeader(string text, int width)
    {
      this.Text = text;
      this.Width = width;
    }
  }

  public class EXEditableColumnHeader : EXColumnHeader
  {
    public EXEditableColumnHeader()
    {
    }
    public EXEditableColumnHeader(string text)
    {
      this.Text = text;
    }
    public EXEditableColumnHeader(string text, int width)
    {
      this.Text = text;
      this.Width = width;
    }
    public EXEditableColumnHeader(string text, System.Windows.Forms.Control control)
    {
      this.Text = text;
      this.MyControl = control;
    }
    public EXEditableColumnHeader(string text, System.Windows.Forms.Control control, int width)
    {
      this.Text = text;
      this.MyControl = control;
      this.Width = width;
    }
    private System.Windows.Forms.Control _control;
    public System.Windows.Forms.Control MyControl
    {
      get
      {
        return _control;
      }
      set
      {
        _control = value;
        // Attaching hides the control and tags it "not_init"; a null value throws here.
        _control.Visible = false;
        _control.Tag = "not_init";
      }
    }
  }
  #endregion
}
