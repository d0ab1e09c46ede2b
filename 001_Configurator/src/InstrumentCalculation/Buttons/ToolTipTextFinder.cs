/*
 * Maps a button's label to the help text shown as its tool tip in the calculation editor.
 */
namespace InstrumentCalculation.Buttons
{
  /// <summary>
  /// Holds no state besides a constant, so one instance can serve every button.
  /// </summary>
  public class ToolTipTextFinder
  {  
    /// <summary>
    /// Starts with a colon and a newline, so appending it to "&gt;=" gives "greater than or
    /// equals:" with the note on the next line.
    /// </summary>
    const string logicOps = ":\nThe logic operators return a result of 0 for false and 1 for true.";

    /// <summary>
    /// Each test is an exact, case-sensitive string match, so "=" never matches "==" and "&lt;"
    /// never matches "&lt;&lt;", and the order of the tests does not change the result. Some labels
    /// share text: "(" and ")" get one message, and so do ELSE and ENDIF.
    /// </summary>
    public string GetToolTip(string buttonText)
    {
      // Because the default is the label itself, any unlisted label, such as a digit, shows itself
      // as its tip; a null label matches nothing and returns null.
      string toolTip = buttonText;
           
      // Arithmetic operators and function names get short fixed text. Only the six comparison
      // operators >, <, ==, >=, <= and != get logicOps appended.
      if (buttonText == "V")
        toolTip = "Program variables allow for storage on intermediate results of calculation: Vx";
      else if (buttonText == "M")
        toolTip = "instrument Modbus registers: Mx";
      else if (buttonText == "A")
        toolTip = "external analog input boards: Ax";
      else if (buttonText == "D")
        toolTip = "slave inst data slots: Dx";
      else if (buttonText == "FSIN")
        toolTip = "sine needs the parameter to be in radians: FSIN(x)";
      else if (buttonText == "FCOS")
        toolTip = "cosine needs the parameter to be in radians: FCOS(x)";
      else if (buttonText == "FLOG")
        toolTip = "Log function: FLOG(x)";
      else if (buttonText == "FLN")
        toolTip = "natural log: FLN(x)";
      else if (buttonText == "FSQRT")
        toolTip = "square root: FSQRT(x)";
      else if (buttonText == "FABS")
        toolTip = "absolute value: FABS(x)";   
      else if (buttonText == "+")
        toolTip = "addition";
      else if (buttonText == "-")
        toolTip = "subtraction";
      else if (buttonText == "*")
        toolTip = "multiplication";
      else if (buttonText == "/")
        toolTip = "division";
      else if (buttonText == "%")
        toolTip = "modulo";   
      else if (buttonText == ">")
        toolTip = "greater than" + logicOps;
      else if (buttonText == "<")
        toolTip = "less than" + logicOps;
      else if (buttonText == "=")
        toolTip = "assignment:\nThe parser used in the instrument calculation is limited to variable, operation, then variable. i.e V1 = 12.25 * V2  or m128 = v1 / 100";
      else if (buttonText == "==")
        toolTip = "equals" + logicOps;
      else if (buttonText == ">=")
        toolTip = "greater than or equals" + logicOps;
      else if (buttonText == "<=")
        toolTip = "less than or equals" + logicOps;
      else if (buttonText == "!=")
        toolTip = "not equals" + logicOps;
      else if (buttonText == "<<")
        toolTip = "<< is a left shift operator i.e V3 = V1 << V2 is V3 equals (int)V1 shifted left by (int)V2 bits.";
      else if (buttonText == ">>")
        toolTip = ">> is a right shift operator i.e V3 = V1 >> V2 is V3 equals (int)V1 shifted right by (int)V2 bits.";
      else if (buttonText == ".")
        toolTip = "decimal point";      
      else if (buttonText == " ")
        toolTip = "space";            
      else if (buttonText == "Next")
        toolTip = "next line";   
      else if (buttonText == "Back")
        toolTip = "back space";
      else if (buttonText == "QUE")
        toolTip = "The QUE is used to send data to a slave instrument and must have three variables separated by spaces.  The first is the slave instrument number, the second is the register number, and the third is the data.  The instrument number must be from 1 to num_inst and the reg number must be positive.  QUE x y z";      
      else if (buttonText == "RLY")
        toolTip = "RLY is used to control a relay if the relay assignment is 999. The RLY must be followed by a variable which is the relay number (1 to 8) and a relationship expression like the IF. For example REL 5 M554 <  2  would turn ON relay 5 if communication status for inst 5 was bad.";
      else if (buttonText == "IF")
        toolTip = "IF must be followed by an expresion which is variable, relationship operator, then variable. Valid relationship operators are : >, <, =, >=, <=, !=, and ==.   Note = and == are identical.";
      else if (buttonText == "ELSE")
        toolTip = "The ELSE and ENDIF must be on a line by themselves and toggle or terminate the IF relationship result.  Every IF must have an ENDIF; however, the ELSE is optional.";
      else if (buttonText == "ENDIF")
        toolTip = "The ELSE and ENDIF must be on a line by themselves and toggle or terminate the IF relationship result.  Every IF must have an ENDIF; however, the ELSE is optional.";
      else if (buttonText == "END")
        toolTip = "The END keyword stop the incrementing of the line number and start over.  Therefore, if you had a short program of maybe 3 lines and would like it to execute every second; then put the END on line 10 and set the Inst calc_enable to 100. Ten lines executing at 100 ms each would take 1 second.";
      else if (buttonText == "(" || buttonText == ")")
        toolTip = "(variable operator variable) inside parentheses creates a new variable, therefore V1 = (V2 * 1.35) + (V3 * V4) is valid and will be computed correctly.";
      else if (buttonText == "FEXP")
        toolTip = "FEXP(V2) is e^V2";
      else if (buttonText == "FPOW")
        toolTip = "FPOW(V1 , V2) is V1^V2";

      // The result is either the matched text or the unchanged input.
      return toolTip;
    }
  }
}
