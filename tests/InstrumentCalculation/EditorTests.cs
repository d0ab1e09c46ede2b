using System;
using System.Linq;
using System.Windows.Forms;
using BrasaTec.Instrument;
using Configurator;
using Configurator.Editing_Forms;
using InstrumentCalculation;
using InstrumentCalculation.Buttons;
using InstrumentCalculation.MainModel;
using Modbus;
using Tests.Configurator;
using Tests.Instrument;
using Xunit;

namespace Tests.InstrumentCalculation
{
    public class EditorTests
    {
        // Built once: the checker tree takes a second to make.
        static readonly ILineCheckerFactory Checkers = new LineCheckerFactoryGetter().CreateInstance();

        // The model as Editor builds it; each line's error position as MainPresenter receives it (-1 = valid).
        static int[] Errors(params string[] lines)
        {
            var model = new NewMainModel(Checkers);
            var errors = new int[lines.Length];
            model.ErrorChanged += () => errors[model.GetCurrentLineIndex()] = model.CurrentErrorCharIndex();
            model.SetLines(lines);
            return errors;
        }

        [Fact]
        public void ValidCalculationHasNoErrors()
        {
            Assert.All(Errors("V1 = 5", "IF V1 > 2", "V2 = FSIN(V1)", "ELSE", "M100 = (V1 + 2) * V2",
                "ENDIF", "QUE 1 200 V2", "END"), e => Assert.Equal(-1, e));
        }

        [Fact]
        public void LineOverLengthIsFlaggedPastTheLimit()
        {
            Assert.Equal(new[] { -1, 32 }, Errors("V1 = 5", "V1 = 12345678901234567890.1234567"));
        }

        [Fact]
        public void UnknownWordIsFlaggedAtTheWord()
        {
            Assert.Equal(new[] { -1, 5 }, Errors("V1 = 5", "V1 = X5"));
        }

        [Fact]
        public void UnbalancedIfElseEndifIsFlagged()
        {
            Assert.Equal(new[] { 0, -1, -1, 0, 0 }, Errors("ELSE", "IF V1 > 2", "ENDIF", "ENDIF", "IF V1 > 2"));
        }

        [Fact]
        public void LineAfterTheFiftiethIsFlagged()
        {
            int[] errors = Errors(Enumerable.Repeat("V1 = 5", 51).ToArray());
            Assert.Equal(new[] { -1, 0 }, errors.Skip(49));
        }

        [Fact]
        public void KeypadOffersTheNextWordAfterASpace()
        {
            var model = new NewMainModel(Checkers);
            using (var keys = new ButtonView())
            {
                keys.Show();
                keys.SetAllowedText(model.GetAllowedText("V1 = "));
                Assert.True(keys.Controls["FSIN"].Enabled);
                Assert.False(keys.Controls["IF"].Enabled);

                keys.SetAllowedText(model.GetAllowedText("V1"));
                ((Button)keys.Controls["="]).PerformClick();
                Assert.Equal(" =", keys.GetLastText());
                keys.CloseForm();
            }
        }

        [Fact]
        public void EditorHandsBackTheLinesEntered()
        {
            string[] lines = { "V1 = 5", "IF V1 > 2", "V2 = 1", "ENDIF" };
            var editor = new Editor(lines, 100);
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<MainForm>().FirstOrDefault();
                if (form == null) return;
                timer.Stop();
                ((Button)form.Controls["btnOK"]).PerformClick();
            };
            timer.Start();
            editor.ShowDialog();
            Assert.Equal(DialogResult.OK, editor.DialogResult);
            Assert.Equal(lines, editor.GetLines());
        }

        // The 9220's "Configure Instrument Calculations" as its menu runs it, against the stand-in:
        // the Wait dialog reads the lines for the editor and, after OK, writes the editor's lines
        // and zeroes the lines after them.
        [Fact]
        public void MenuItemReadsAndWritesTheInstrumentsLines()
        {
            int port = ChildProcess.FreePort();
            Controller c = new Controller(9220) { common_name = "Calc 9220", ip = "127.0.0.1", ethernetPort = port };
            string[] shown = null, handed = null;
            // "V1 = 5" on line 0 and "END" on line 2, two characters a word, low byte first.
            using (ChildProcess.Instrument("--model 9220 --tcp " + port + " 4000=12630 4001=15648 4002=13600 4032=20037 4033=68"))
            {
                using (new ActiveController(c))
                {
                    EventHandler answer = null;
                    answer = (s, e) =>
                    {
                        Form f = Ui.ModalForm();
                        if (f == null || f is frmWait) return;
                        Application.Idle -= answer;
                        if (!(f is MainForm)) { f.Close(); return; }
                        shown = ((MainForm)f).GetLines();
                        Ui.Ctl<RichTextBox>(f, "richTextBox1").Lines = new[] { "V2 = 1", "END" };
                        handed = ((MainForm)f).GetLines();
                        Ui.Ctl<Button>(f, "btnOK").PerformClick();
                    };
                    Ui.EditMenuItem("35", "0", 1, answer);
                }

                short[] words = new ModbusTCPMaster().ReadRegisters(1, BrasaTec9220.Inst_calc, 48, "127.0.0.1", port).data.Select(w => (short)w).ToArray();
                Assert.Equal(new[] { "V1 = 5", "", "END" }, shown);
                Assert.Equal(handed.Concat(new[] { "" }), Enumerable.Range(0, 3).Select(l => CharacterConverter.Convert(words.Skip(l * 16).Take(16).ToArray())));
            }
        }
    }
}
