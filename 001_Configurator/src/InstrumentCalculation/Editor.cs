/*
 * Assembles a model–view–presenter line editor: a model built on the combined line checkers, a
 * main form holding the given lines with a button view, and presenters that link them. ShowDialog
 * runs the form modally and copies its result. GetLines returns the edited lines and then disposes
 * the form, so it belongs after ShowDialog and should be called once.
 */
using InstrumentCalculation.Buttons;
using InstrumentCalculation.MainModel;

namespace InstrumentCalculation
{
    public class Editor
    {
        private readonly MainForm view;
        private readonly ButtonView buttonView;
        public System.Windows.Forms.DialogResult DialogResult;

        public Editor(string[] lines, int ProcessTimeInms)
        {
            var lineCheckerFact = new LineCheckerFactoryGetter();
            var model = new NewMainModel(lineCheckerFact.CreateInstance());
            buttonView = new ButtonView();
            view = new MainForm(buttonView, lines);
            view.ProcessMilliseconds = ProcessTimeInms;
            var buttonPresenter = new InstrumentCalculation.Buttons.ButtonPresenter(buttonView, view, model);
            var viewer = new MainPresenter(model, view);
        }

        public void ShowDialog()
        {
            view.ShowDialog();
            DialogResult = view.DialogResult;
        }

        public string[] GetLines()
        {
            string[] ret = view.GetLines();
            view.Dispose();
            return ret;
        }
    }
}
