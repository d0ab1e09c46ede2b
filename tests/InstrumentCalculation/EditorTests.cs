using System.Linq;
using System.Windows.Forms;
using InstrumentCalculation;
using InstrumentCalculation.Buttons;
using InstrumentCalculation.MainModel;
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
    }
}
