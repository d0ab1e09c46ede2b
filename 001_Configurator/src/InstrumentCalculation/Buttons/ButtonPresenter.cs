/*
 * Links the button panel to the main editor. Button text and backspace requests edit the main view
 * and hand focus back to it. Line or cursor changes ask the model which text is allowed on the
 * cursor line and pass that to the buttons.
 */
namespace InstrumentCalculation.Buttons
{
  class ButtonPresenter
  {
    private readonly IButtonView buttonView;
    private readonly IMainView mainView;
    private readonly IMainModel buttonModel;
    public ButtonPresenter(IButtonView buttonView, IMainView mainView, IMainModel buttonModel)
    {
      this.buttonView = buttonView;
      this.mainView = mainView;
      this.buttonModel = buttonModel;

      buttonView.TextAddRequested += TextAddRequested;
      mainView.LineChanged += LineChanged;
      mainView.SelectedCharIndexChanged += SelectedCharIndexChanged;
      buttonView.BackSpaceRequested += BackSpaceRequested;
      mainView.ViewClosed += MainFormClosed;
    }

    /// <summary>
    /// Detaches every handler the constructor attached, this one included, before closing the
    /// button form.
    /// </summary>
    private void MainFormClosed()
    {
      buttonView.TextAddRequested -= TextAddRequested;
      mainView.LineChanged -= LineChanged;
      mainView.SelectedCharIndexChanged -= SelectedCharIndexChanged;
      buttonView.BackSpaceRequested -= BackSpaceRequested;
      mainView.ViewClosed -= MainFormClosed;
      buttonView.CloseForm();
    }

    private void BackSpaceRequested()
    {
      mainView.DoBackSpace();
      mainView.SetFocus();
    }

    private void SelectedCharIndexChanged()
    {
      buttonView.SetAllowedText(buttonModel.GetAllowedText(mainView.GetCursorLine()));
    }

    private void LineChanged()
    {
      buttonView.SetAllowedText(buttonModel.GetAllowedText(mainView.GetCursorLine()));
    }

    private void TextAddRequested()
    {
      mainView.AddText(buttonView.GetLastText());
      mainView.SetFocus();
    }
  }
}
