/*
 * Draws a bordered panel with a description at the top, a data value in the middle and units at
 * the bottom. Each paint draws into an off-screen bitmap and then copies it to the screen in one
 * step. When the control's size changes, the bitmap, its Graphics and both fonts are rebuilt, with
 * font sizes scaled to the height. SetData repaints only when the value changes, while
 * SetDescription and SetUnits show at the next paint.
 */
using System.Drawing;
using System.Windows.Forms;

namespace JalriTec {
  public partial class PanelDisplay : UserControl {
    private Graphics _g;
    private Bitmap _bmp;
    private Pen _p = new Pen(Color.Black, 2);
    private SolidBrush _sb = new SolidBrush(Color.WhiteSmoke);
    private Font DataFont;
    public Color DataColor;
    private string _data = "";
    private string _description = "TC";
    private string _units = "°F";

    public PanelDisplay() {
      DataFont = new Font(Font.Name, Font.Size, Font.Style);
      DataColor = this.ForeColor;
      InitializeComponent();
    }

    public void Cleanup() {
      if (_g != null) _g.Dispose();
      if (_p != null) _p.Dispose();
      if (_sb != null) _sb.Dispose();
      if (_bmp != null) _bmp.Dispose();
      base.Dispose();
    }

    /// <summary>
    /// Skipping the background erase avoids flicker, because OnPaint covers the whole control with
    /// the bitmap.
    /// </summary>
    protected override void OnPaintBackground(PaintEventArgs e) {
      //Do nothing.
      //this prevents the WM_ERASEBACKGROUND message that clears the screen
      //WM_ERASEBACKGROUND only get called when the screen really needs it
    }

    protected override void OnPaint(PaintEventArgs e) {
      //create our buffered objects the first time we paint or if the width or height changes
      CreateGdiObjects();

      if (_g != null) {
        _g.Clear(BackColor);
        _g.DrawRectangle(_p, ClientRectangle);

        _sb.Color = DataColor;
        _g.DrawString(_description, Font, _sb, 1, 1);
        // Centres the data text vertically: at Height 100, DataFont size is 20, so y = 50 - 10 =
        // 40.
        _g.DrawString(_data, DataFont, _sb, 1, Height / 2f - DataFont.Size / 2f);
        // Places the units 1.5 font sizes above the bottom: at Height 100, Font size is 10, so y =
        // 100 - 15 = 85.
        _g.DrawString(_units, Font, _sb, 1, Height - (int)(Font.Size * 1.5f));
      }

      e.Graphics.DrawImage(_bmp, 0, 0);
    }

    private void CreateGdiObjects() {
      if (_bmp == null || _bmp.Width != Width || _bmp.Height != Height) {
        if (_g != null) _g.Dispose();
        if (_bmp != null) _bmp.Dispose();
        if (DataFont != null) DataFont.Dispose();
        _bmp = new Bitmap(Width, Height);
        // The data font is a fifth of the height and the label font is a tenth.
        DataFont = new Font(Font.Name, Height / 5.0f, FontStyle.Bold);
        Font = new Font(DataFont.Name, Height / 10.0f, FontStyle.Bold);
        _g = Graphics.FromImage(_bmp);
      }
    }

    public void SetData(string data) {
      if (_data != data) {
        _data = data;
        Invalidate();
      }
    }

    public void SetDescription(string description) {
      _description = description;
    }

    public void SetUnits(string units) {
      _units = units;
    }
  }
}
