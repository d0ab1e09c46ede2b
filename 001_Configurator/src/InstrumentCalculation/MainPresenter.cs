/*
 * Connects a main model to a main view. Each view change is pulled from the view and pushed into
 * the model, and each model notification is read back from the model and applied to the view. The
 * constructor subscribes to eight events, and ViewClosed removes the same eight, itself included,
 * so neither side keeps calling the presenter after the view closes.
 */
using System.Windows.Forms;

namespace InstrumentCalculation
{
	internal class MainPresenter
	{
		public MainPresenter(IMainModel model, IMainView view)
		{
			this.model = model;
			this.view = view;

			view.LineChanged += LineChanged;
			model.ErrorChanged += ErrorChanged;
			view.ViewCursorChanged += ViewCursorChanged;
			model.ToolTipChanged += ToolTipChanged;
			view.MillisecondsPerLineChanged +=
				MillisecondsPerLineChanged;
			model.TotalSecondsChanged += TotalSecondsChanged;
			view.InsertSelected += InsertSelected;
			view.ViewClosed += ViewClosed;
			
		}

		private void ViewClosed()
		{
			view.LineChanged -= LineChanged;
			model.ErrorChanged -= ErrorChanged;
			view.ViewCursorChanged -= ViewCursorChanged;
			model.ToolTipChanged -= ToolTipChanged;
			view.MillisecondsPerLineChanged -=
				MillisecondsPerLineChanged;
			model.TotalSecondsChanged -= TotalSecondsChanged;
			view.InsertSelected -= InsertSelected;
			view.ViewClosed -= ViewClosed;
		}

		private void InsertSelected()
		{
			// The dialog is given the model. Its text is added to the view only when it closes
			// with OK.
			InsertFunction.InsertForm form = new InsertFunction.InsertForm(model);
			form.ShowDialog();
			if (form.DialogResult == DialogResult.OK)
			{
				view.AddText(form.GetText());
			}
		}

		void TotalSecondsChanged()
		{
			view.SetTotalSeconds(model.GetTotalSeconds());
		}

		void MillisecondsPerLineChanged()
		{
			string s = view.GetMilliSecondsPerLine();
			model.SetMillisecondsPerLine(s);
			view.SetMillisecondsPerLineToolTip(model.GetMillisecondsPerLineToolTip());
		}

		void ToolTipChanged()
		{
			view.SetToolTip(model.GetToolTip());
		}

		void ViewCursorChanged()
		{
			// The line and character indices are read separately but passed together, so the model
			// receives a single cursor position.
			int i = view.GetCursorLineIndex();
			int i1 = view.GetCursorCharIndex();
			model.SetCursorLocation(i, i1);
		}

		void ErrorChanged()
		{
			// Passes the model's current line together with its error character index, so the view
			// can mark the error at that position.
			view.SetError(model.GetCurrentLineIndex(), model.CurrentErrorCharIndex());
		}

		void LineChanged()
		{
			model.SetLines(view.GetLines());
		}

		readonly IMainModel model;
		readonly IMainView view;
	}
}
