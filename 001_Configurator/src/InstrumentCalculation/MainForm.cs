/*
 * Implements the editor view for an instrument calculation. A rich text box holds the text, and
 * IMainView getters expose its lines, the caret position and the character under the mouse to
 * presenters. Changes are announced through six EventDelegate events raised from control handlers,
 * and presenters answer through setters such as SetError, SetToolTip, SetTotalSeconds, AddText and
 * DoBackSpace. Handlers are wired in MainForm_Load, not in the constructor, so events start
 * flowing only once the form loads; the initial lines are also loaded there, and the ButtonView is
 * shown last.
 */
namespace InstrumentCalculation {
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using Buttons;
	using MVP;

    public partial class MainForm : Form, IMainView {
		/// <summary>
		/// Holds the tooltip for the rich text box, kept apart from millisecondsToolTip so that
		/// each control keeps its own text.
		/// </summary>
		private readonly ToolTip toolTip1 = new ToolTip();
		private readonly ToolTip millisecondsToolTip = new ToolTip();
		/// <summary>
		/// Applied to all loaded text and reapplied after every text change, so typed or pasted
		/// text takes the same font.
		/// </summary>
		private readonly Font font = new Font("New Times Roman", 20);
		private readonly ButtonView buttonView;
        private EventDelegate LineChangedEvent;
        private EventDelegate ViewCursorChangedEvent;
        private EventDelegate SelectedCharIndexChangedEvent;
        private EventDelegate MillisecondsPerLineChangedEvent;
        private EventDelegate InsertSelectedEvent;
        private EventDelegate ViewClosedEvent;
		/// <summary>
		/// Defaults to 10; the ProcessMilliseconds setter lets only positive values replace it.
		/// </summary>
		private int processMs = 10;
		private int oldSelectionStart;
		private int oldSelectionLength;
		/// <summary>
		/// Last character index under the mouse pointer, not the caret; GetCursorLineIndex and
		/// GetCursorCharIndex read it.
		/// </summary>
		private int charIndex;
		/// <summary>
		/// True only while SetError moves the selection, so those moves do not raise
		/// SelectedCharIndexChanged.
		/// </summary>
		private bool settingError;
        private readonly String[] initialLines;

        /// <summary>
        /// The lines are only stored here; they reach the text box in MainForm_Load, after handlers
        /// are attached.
        /// </summary>
        public MainForm(ButtonView buttonView, string[] lines) {
            this.buttonView = buttonView;
            this.initialLines = lines;
			InitializeComponent();
		}

        public event EventDelegate LineChanged
        {
            add { this.LineChangedEvent += value; }
            remove { this.LineChangedEvent -= value; }
        }

        public event EventDelegate ViewCursorChanged
        {
            add { this.ViewCursorChangedEvent += value; }
            remove { this.ViewCursorChangedEvent -= value; }
        }

        public event EventDelegate SelectedCharIndexChanged
        {
            add { this.SelectedCharIndexChangedEvent += value; }
            remove { this.SelectedCharIndexChangedEvent -= value; }
        }

        public event EventDelegate MillisecondsPerLineChanged
        {
            add { this.MillisecondsPerLineChangedEvent += value; }
            remove { this.MillisecondsPerLineChangedEvent -= value; }
        }

        public event EventDelegate InsertSelected
        {
            add { this.InsertSelectedEvent += value; }
            remove { this.InsertSelectedEvent -= value; }
        }

        public event EventDelegate ViewClosed
        {
            add { this.ViewClosedEvent += value; }
            remove { this.ViewClosedEvent -= value; }
        }

        public int ProcessMilliseconds {
			get {
				return processMs;
			}
			set {
				// Zero or negative values are ignored, and the previous value stays.
				if (value > 0) {
                    this.processMs = value;
				}
			}
		}

		private void MainForm_Load(object sender, EventArgs e) {
		    this.FormClosed += this.TheFormClosed;
		    // Lines wrap only past 99999 pixels, so for ordinary line lengths the display lines
		    // counted by GetLineFromCharIndex match the entries of Lines.
		    this.richTextBox1.RightMargin = 99999;
			this.richTextBox1.TextChanged += this.RtbTextChanged;
            this.richTextBox1.MouseMove += this.RtbMouseMove;
			this.richTextBox1.SelectionChanged += this.SelectionChanged;
			this.txtMilliseconds.TextChanged += this.MillisecondsChanged;
			// MillisecondsChanged is already attached, so setting this text raises
			// MillisecondsPerLineChanged once.
			this.txtMilliseconds.Text = this.ProcessMilliseconds.ToString();
			this.toolStripStatusLabel1.Text = "Current Line: " + 1;
		    // Presenters subscribe before Load runs, so this first call already reaches them.
		    this.LineChangedEvent.FireEvent();

		    var menu = new ContextMenu();
		    var miCut = new MenuItem("Cut");
		    miCut.Click += this.mi_Cut;
		    menu.MenuItems.Add(miCut);
		    var miCopy = new MenuItem("Copy");
		    miCopy.Click += this.mi_Copy;
		    menu.MenuItems.Add(miCopy);
		    var miPaste = new MenuItem("Paste");
		    miPaste.Click += this.mi_Paste;
		    menu.MenuItems.Add(miPaste);
		    this.richTextBox1.ContextMenu = menu;

		    // Setting Lines raises TextChanged, so RtbTextChanged fires LineChanged again, now
		    // with the loaded text.
		    this.richTextBox1.Lines = this.initialLines;
		    this.richTextBox1.SelectAll();
		    this.richTextBox1.SelectionFont = this.font;
		    // Puts the caret at the end of the text with nothing selected.
		    this.richTextBox1.Select(this.richTextBox1.Text.Length, 0);
			this.buttonView.Show();
		}

		private void TheFormClosed(object sender, FormClosedEventArgs e) {
            this.ViewClosedEvent.FireEvent();
		}

        private void mi_Cut(object sender, EventArgs e) {
		    this.richTextBox1.Cut();
        }

        private void mi_Copy(object sender, EventArgs e) {
		    Clipboard.SetData(DataFormats.Text, this.richTextBox1.SelectedText);
        }

        private void mi_Paste(object sender, EventArgs e) {
		    // Nothing is pasted when the clipboard holds no text; otherwise the text replaces the
		    // current selection.
		    if (Clipboard.ContainsText(TextDataFormat.Text)) {
                this.richTextBox1.SelectedText = Clipboard.GetData(DataFormats.Text).ToString();
			}
        }

        private void MillisecondsChanged(object sender, EventArgs e) {
		    this.MillisecondsPerLineChangedEvent.FireEvent();
        }

        public string GetMilliSecondsPerLine() {
			return this.txtMilliseconds.Text;
		}

        public void SetMillisecondsPerLineToolTip(string millisecondsPerLineToolTip) {
			// An empty message marks the value as valid and shows it in black; any other text
			// turns it red and becomes the tooltip.
			this.txtMilliseconds.ForeColor = millisecondsPerLineToolTip == "" ? Color.Black : Color.Red;
			this.millisecondsToolTip.SetToolTip(this.txtMilliseconds, millisecondsPerLineToolTip);
		}

        public void SetTotalSeconds(string totalSeconds) {
			this.lblTiming.Text = "Time per loop: " + totalSeconds + " seconds";
		}

		/// <summary>
		/// Returns the caret's line up to the caret column. For the line "abc def" with the caret
		/// after "abc", it returns "abc". If the line index is past the end, as with an empty box,
		/// it returns "".
		/// </summary>
		public string GetCursorLine() {
            var lineIndex = this.GetCurrentLineIndex();
		    var selectedIndex = this.GetSelectedCharIndex();
			var lines = this.GetLines();
		    if (lines.Length > lineIndex) {
				var line = this.GetLines()[lineIndex];
				var cursorLine = line.Substring(0, selectedIndex);
				return cursorLine;
			}
			return "";
		}

        private void SelectionChanged(object sender, EventArgs e) {
			this.toolStripStatusLabel1.Text = "Current Line: " + (this.GetLineIndex(this.richTextBox1.SelectionStart) + 1);
			// The status label always follows the caret; only the event is held back during
			// SetError.
			if (this.settingError == false) {
                this.SelectedCharIndexChangedEvent.FireEvent();
			}
		}

        private void RtbMouseMove(object sender, MouseEventArgs e) {
            var index = this.richTextBox1.GetCharIndexFromPosition(e.Location);
		    // Fires only when the pointer moves onto a different character, not on every mouse
		    // move.
		    if (index != this.charIndex) {
                this.charIndex = index;
                this.ViewCursorChangedEvent.FireEvent();
		    }
		}

		public int GetCursorLineIndex() {
			return this.GetLineIndex(this.charIndex);
		}

		private int GetLineIndex(int charIndex) {
			var lineCharIndex = 0;
			for (var lineIndex = 0; lineIndex < this.richTextBox1.Lines.Length; lineIndex++) {
				lineCharIndex += this.richTextBox1.Lines[lineIndex].Length + 1;
				if (charIndex < lineCharIndex) {
					return lineIndex;
				}
			}
			return 0;
		}

		public int GetCursorCharIndex() {
			return this.GetLineCharIndex(this.charIndex);
		}

		private int GetLineCharIndex(int charIndex) {
			var lineCharIndex = 0;
			for (var lineIndex = 0; lineIndex < this.richTextBox1.Lines.Length; lineIndex++) {
				lineCharIndex += this.richTextBox1.Lines[lineIndex].Length + 1;
				if (charIndex < lineCharIndex) {
					return this.richTextBox1.Lines[lineIndex].Length + 1 - (lineCharIndex - charIndex);
				}
			}
			return 0;
		}

        public void SetToolTip(string toolTip) {
			this.toolTip1.SetToolTip(this.richTextBox1, toolTip);
		}

        public void AddText(string text) {
			this.richTextBox1.SelectedText = text;
		}

		/// <summary>
		/// A selection is deleted as a whole. Otherwise the character before the caret is removed
		/// and the caret stays at its place. At index 0 nothing changes.
		/// </summary>
		public void DoBackSpace() {
			if (this.richTextBox1.SelectedText.Length > 0) {
				this.richTextBox1.SelectedText = "";
			} else {
				var index = this.richTextBox1.SelectionStart - 1;
				if (index >= 0) {
					this.richTextBox1.Select(index, 1);
					this.richTextBox1.SelectedText = "";
					this.richTextBox1.SelectionStart = index;
				}
			}
		}

		public void SetFocus() {
			this.Focus();
		}

		public int GetSelectedCharIndex() {
			return this.GetLineCharIndex(this.richTextBox1.SelectionStart);
		}

        private void RtbTextChanged(object sender, EventArgs e) {
		    this.LineChangedEvent.FireEvent();
		    // Reapplies the font at the caret so that text typed next keeps the form font.
		    this.richTextBox1.SelectionFont = this.font;
		}

        public string[] GetLines() {
            return this.richTextBox1.Lines;
		}

        public int GetCurrentLineIndex() {
            var charIndex = this.richTextBox1.SelectionStart;
            var lineIndex = this.richTextBox1.GetLineFromCharIndex(charIndex);
            return lineIndex;
        }

        /// <summary>
        /// Selects the whole line to reset its color to black, then, when errorStart is 0 or more,
        /// colors the word starting there red. The caret and selection are saved first and restored
        /// at the end. A negative errorStart only clears earlier marking.
        /// </summary>
        public void SetError(int lineIndex, int errorStart) {
			this.settingError = true;

			this.oldSelectionStart = this.richTextBox1.SelectionStart;
			this.oldSelectionLength = this.richTextBox1.SelectionLength;

			this.SelectText(lineIndex);
			this.richTextBox1.SelectionColor = Color.Black;

			if (errorStart >= 0) {
				this.SelectText(lineIndex, errorStart);
				this.richTextBox1.SelectionColor = Color.Red;
			}

			this.richTextBox1.SelectionStart = this.oldSelectionStart;
			this.richTextBox1.SelectionLength = this.oldSelectionLength;
			
			this.settingError = false;
		}

		private void SelectText(int lineIndex, int charactorIndex) {
			if (this.richTextBox1.Lines.Length > 0) {
				// A start at or beyond the line end marks the whole line instead.
				if (charactorIndex >= this.richTextBox1.Lines[lineIndex].Length) {
					this.SelectText(lineIndex);
					return;
				}

				this.richTextBox1.SelectionStart = this.GetSelectionStart(lineIndex, charactorIndex);
				this.richTextBox1.SelectionLength = this.GetWordLength(lineIndex, charactorIndex);
			}
		}

		private void SelectText(int lineIndex) {
			if (this.richTextBox1.Lines.Length > 0) {
				this.richTextBox1.SelectionStart = this.GetSelectionStart(lineIndex);
				this.richTextBox1.SelectionLength = this.richTextBox1.Lines[lineIndex].Length;
			}
		}

		private int GetSelectionStart(int lineIndex) {
			var lines = this.richTextBox1.Lines;
			var pos = 0;
			for (var index = 0; index < lineIndex; index++) {
				pos += lines[index].Length;
			}
			return pos + lineIndex;
		}

		/// <summary>
		/// Measures up to the first space, tab or carriage return. On "foo bar+1 x" from column 4,
		/// the rest "bar+1 x" has its space at 5, so 5 characters are selected.
		/// </summary>
		private int GetWordLength(int lineIndex, int charactorIndex) {
			var line = this.richTextBox1.Lines[lineIndex];
			var restOfLine = line.Substring(charactorIndex);
			var separators = new [] { ' ', '\t', '\r' };
			var index = restOfLine.IndexOfAny(separators);
			
			if (index >= 0) {
				var longWord = restOfLine.Substring(0, index);
				return longWord.Length;
			}
			return restOfLine.Length;
		}

		private int GetSelectionStart(int lineIndex, int charactorIndex) {
			var pos = this.GetSelectionStart(lineIndex);
			pos += charactorIndex;
			return pos;
		}

        private void InsertToolStripMenuItem_Click(object sender, EventArgs e) {
		    this.InsertSelectedEvent.FireEvent();
		}

        private void btnOK_Click(object sender, EventArgs e) {
		    // DialogResult is set before Close so the caller sees OK. Both buttons close the form,
		    // which raises ViewClosed through TheFormClosed.
		    this.DialogResult = DialogResult.OK;
			this.Close();
		}

        private void btnCancel_Click(object sender, EventArgs e) {
			this.Close();
		}

        private void btnClear_Click(object sender, EventArgs e) {
		    // Button2 makes No the default. Clearing raises TextChanged and with it LineChanged.
		    var result = MessageBox.Show("Clear instrument calculation, are you sure?", "Clear calculation",
		        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
			if (result == DialogResult.Yes) {
				this.richTextBox1.Clear();
			}
		}
	}
}
