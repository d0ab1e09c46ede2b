/*
 * An on-screen keypad for building expression text. It creates one button per token and enables
 * only the tokens the current ButtonArrayHelper allows. Each press is reported through
 * TextAddRequested or BackSpaceRequested, and the produced text is left for GetLastText. Hovering
 * a button shows its tip in a label below the grid. The form refuses to close until CloseForm is
 * called.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using InstrumentCalculation.MVP;

namespace InstrumentCalculation.Buttons
{
	public partial class ButtonView : Form, IButtonView
	{
		public event EventDelegate TextAddRequested;
		public event EventDelegate BackSpaceRequested;
		string[] operators = new string[]{"+", "-", "*", "/", "%", ">", "<", "=", "==", ">=", "<=", "!=",
			"<<", ">>", "&", "|", "^"};

		string[] functions = new string[] {"FSIN", "FCOS", "FEXP", "FLOG", "FLN", "FSQRT", 
			                  "FABS", "FPOW"};

		public ButtonView()
		{
			InitializeComponent();
			List<string> texts = new List<string>();
			texts.AddRange(new string[] {"V", "D", "M", "A"});
			texts.AddRange(operators);
			texts.AddRange(functions);
			texts.AddRange(new string[] {"QUE", "RLY", "IF", "ELSE", "ENDIF", "END" });
			texts.AddRange(new string[] {"1","2","3", "4", "5",
			"6", "7", "8", "9","0", ".", "(", ")"});
			texts.Add(",");
			texts.Add("Next");
			texts.Add("Back");
			texts.Add(" ");
			// With 52 tokens, xcount is 7 and ycount is 52 / 7 + 1 = 8, giving a grid of 7 columns
			// by 8 rows of 60-pixel buttons spaced 10 apart.
			int i = texts.Count;
			int buttonsize = 60;
			int buttonarea = 10;
			int xcount = (int)Math.Sqrt(i);
			int ycount = i / xcount + 1;
			for (int j = 0; j < texts.Count; j++)
			{
				Button b = new Button();
				// The name equals the label text, which is how EnableButton finds a button by its
				// token.
				b.Name = texts[j];
				b.Text = texts[j];
				this.Controls.Add(b);
				buttons.Add(b);
				b.Click += ButtonClick;
				b.MouseEnter += ButtonMouseEnter;
				b.Size = new Size(buttonsize, buttonsize);
				b.UseMnemonic = false;
				int x = (j % xcount);
				int y = j / xcount;
				b.Location = new Point(buttonarea + x * (buttonarea + buttonsize),
				buttonarea + y * (buttonarea + buttonsize));
			}
			// For 52 tokens this gives a width of 20 + 7 * 70 = 510 and a height of 150 + 8 * 70 =
			// 710. The extra height leaves room for the tip label at y = 10 + 8 * 70 = 570.
			this.Size = new System.Drawing.Size(buttonarea * 2 + xcount * (buttonarea + buttonsize),
			buttonarea * 15 + ycount * (buttonarea + buttonsize));

			this.Controls.Add(tipLabel);
			tipLabel.Location = new Point(buttonarea, buttonarea + (texts.Count / xcount + 1) * (buttonarea + buttonsize));
			tipLabel.Size = new Size(Size.Width - buttonarea, Size.Height);
			tipLabel.Font = new Font("Microsoft Sans Serif", 12);
			this.MouseMove += Form1_MouseMove;
		}

		void ButtonMouseEnter(object sender, EventArgs e)
		{
			String s = toolTipTextFinder.GetToolTip((sender as Control).Text);
			tipLabel.Text = s;
		}

		/// <summary>
		/// Disabled buttons raise no MouseEnter, so the form's own mouse move looks up the button
		/// under the pointer to show tips for those buttons as well.
		/// </summary>
		void Form1_MouseMove(object sender, MouseEventArgs e)
		{
			Control c = GetChildAtPoint(e.Location);;
			if (c != null && c is Button)
			{
				String s = toolTipTextFinder.GetToolTip(c.Text);
				tipLabel.Text = s;
			}
		}

		public string GetLastText()
		{
			return lastText;
		}

		void DisableButtons()
		{
			foreach (Button b in buttons)
			{
				b.Enabled = false;
			}
		}

		void EnableButton(string buttonName)
		{
			foreach (Button b in buttons)
			{
				if (b.Name == buttonName)
				{
					b.Enabled = true;
					break;
				}
			}
		}

		/// <summary>
		/// Replaces the helper and enables only its allowed buttons. Next and Back stay enabled
		/// whatever the list holds.
		/// </summary>
		public void SetAllowedText(string[] texts)
		{
			helper = new ButtonArrayHelper(texts);
			EnableGoodButtons(helper.GetAllowedButtons());
			EnableButton("Next");
			EnableButton("Back");
		}

		private void EnableGoodButtons(string[] texts)
		{
			DisableButtons();
			foreach (string s in texts)
			{
				EnableButton(s);
			}
		}

		void ButtonClick(object sender, EventArgs e)
		{
			lastText = (sender as Button).Text;
			// Next and Back bypass the helper, and every other token is passed through it. Next is
			// then sent as a newline, and Back fires the backspace event instead of adding text.
			if (lastText != "Next" && lastText != "Back")
			{
				lastText = helper.GetNewLastText(lastText);
			}
			if (lastText == "Next")
			{
				lastText = "\n";
			}
			if (lastText == "Back")
			{
				EventSender.FireEvent(BackSpaceRequested);
			}
			else
			{
				EventSender.FireEvent(TextAddRequested);
			}
		}

		private bool closeForm = false;

		public void CloseForm()
		{
			closeForm = true;
			this.Close();
		}

		private void ButtonView_FormClosing(object sender, FormClosingEventArgs e)
		{
			// A close started by the user is cancelled, so the keypad stays open until CloseForm
			// sets the flag.
			if (!closeForm)
			{
				e.Cancel = true;
			}
		}

		string lastText = "";
		readonly List<Button> buttons = new List<Button>();
		readonly ToolTipTextFinder toolTipTextFinder = new ToolTipTextFinder();
		readonly Label tipLabel = new Label();
		/// <summary>
		/// Allows no tokens until SetAllowedText supplies some.
		/// </summary>
		ButtonArrayHelper helper = new ButtonArrayHelper(new string[] {});

	}
}
