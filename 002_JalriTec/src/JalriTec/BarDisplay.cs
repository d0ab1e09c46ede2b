/*
 * Draws a vertical bar gauge as a WinForms user control: the top 80% holds a filled bar in the
 * left third and a tick scale to its right, and the bottom strip shows the control's Name, the
 * formatted value and the units. OnResize lays out the three rectangles, the fonts and the tick
 * width that every paint step reads, so painting depends on a resize having run first. OnPaint
 * renders into an offscreen bitmap through a cached Graphics and then copies it to the screen in
 * one DrawImage call. Property setters invalidate only the areas their value affects, and a
 * mouse-up reports which rectangle was clicked through BarClick.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JalriTec
{
    public class BarDisplay : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Area of the control a mouse-up landed in, passed to BarClick subscribers.
        /// </summary>
        public enum ClickRegion
        {
            display,
            fill,
            scale
        }
        public delegate void BarClicked(ClickRegion region);
        public event BarClicked BarClick;

        /// <summary>
        /// Share of the control height given to the bar and scale; the data strip below takes the
        /// remaining 20%.
        /// </summary>
        const double _base_factor = 0.8;

        /// <summary>
        /// Drawing surface bound to _bmp; CreateGdiObjects replaces both together whenever the
        /// control size changes.
        /// </summary>
        private System.Drawing.Graphics _g;
        /// <summary>
        /// Pen and brush shared by all paint helpers; each helper sets the color before use, and
        /// PaintSetpoint puts the pen width back to 1 after widening it.
        /// </summary>
        private System.Drawing.Pen _p = new System.Drawing.Pen(Color.Black, 1.0f);
        private System.Drawing.SolidBrush _sb = new System.Drawing.SolidBrush(Color.WhiteSmoke);
        private System.Drawing.Bitmap _bmp;

        private Color _fill_color = Color.Red;
        private Color _range_color = Color.Salmon;
        private Color _setpoint_color = Color.Black;

        private System.Drawing.Rectangle _rFill = new Rectangle(0, 0, 0, 0);
        private System.Drawing.Rectangle _rScale = new Rectangle(0, 0, 0, 0);
        private System.Drawing.Rectangle _rData = new Rectangle(0, 0, 0, 0);

        private double _tick_width = 0;
        private double _arrow_width = 0;

        private string _units = "°F";
        private string _format = "0";

        private double _min = 0;
        private double _max = 100;
        /// <summary>
        /// Cached _max - _min used by YPixel and PaintScale; SetMinMax keeps it in step with the
        /// bounds.
        /// </summary>
        private double _range = 100;
        private double _value = 0;

        private Font DataFont;

        private double _setpoint = 0;
        private double _range_low = 0;
        private double _range_high = 0;
        private double _range_range = 0;

        private bool _show_setpoint = false;
        private bool _show_range = false;

        private System.ComponentModel.IContainer components = null;

	    /// <summary>
	    /// Clean up any resources being used.
	    /// </summary>
	    protected override void Dispose( bool disposing )
	    {
		    if( disposing && components != null)
		    {
			    components.Dispose();
		    }
		    base.Dispose( disposing );
	    }

	    private void InitializeComponent()
	    {
		    this.components = new System.ComponentModel.Container();
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
	    }
        public BarDisplay()
            : base()
        {
            this.BackColor = Color.White;
            InitializeComponent();
        }
        /// <summary>
        /// Disposes the cached Graphics, pen, brush and bitmap, then the control itself.
        /// </summary>
        public void Cleanup()
        {
            if (_g != null)
                _g.Dispose();
            if (_p != null)
                _p.Dispose();
            if (_sb != null)
                _sb.Dispose();
            if (_bmp != null)
                _bmp.Dispose();
            base.Dispose();
        }
        /// <summary>
        /// Left empty because OnPaint covers the whole client area with the bitmap, so the default
        /// background erase is not needed.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }
        protected override void OnResize(EventArgs e)
        {
            // Skips layout while either dimension is zero. Example for a 100 x 200 control: _rFill
            // is 33 x 160 at the origin, _rScale is 67 x 160 starting at x 33, _rData is 100 x 40
            // at y 160, DataFont is 10 pt, Font 5 pt, tick width 5 and arrow width 15.
            if (this.Width > 0 && this.Height > 0)
            {
                _rFill = new Rectangle(0, 0, (int)((float)Width * 0.33f), (int)(Height * _base_factor));
                _rScale = new Rectangle(_rFill.Right, 0, this.Width - _rFill.Width, _rFill.Height);
                _rData = new Rectangle(0, _rFill.Bottom, Width, Height - _rFill.Height);
                if (DataFont != null)
                    DataFont.Dispose();
                // The value font is a quarter of the data strip height, and the control Font used
                // for the name, units and scale labels is half of that.
                DataFont = new Font(Font.Name, (float)((double)Height - _rFill.Height) / 4f, FontStyle.Bold);
                Font = new Font(DataFont.Name, DataFont.Size / 2f, FontStyle.Bold);
                _tick_width = Width * 0.05;
                _arrow_width = Width * 0.15;
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // Ensures the bitmap matches the current size before anything is drawn into it.
            CreateGdiObjects();
            if (_g != null)
            {
                _g.Clear(BackColor);
                _g.DrawRectangle(_p, ClientRectangle);

                _sb.Color = ForeColor;
                // Name, value and units are stacked down the data strip, each offset by 1.5 times
                // the font size of the line above as an approximate line height.
                _g.DrawString(Name, Font, _sb, 2.0f, _rFill.Bottom + 2.0f);
                _g.DrawString(_value.ToString(_format), DataFont, _sb, 2.0f,
                    _rFill.Bottom + Font.Size * 1.5f + 2.0f);
                _g.DrawString(_units, Font, _sb, 2.0f,
                    _rFill.Bottom + Font.Size * 1.5f + DataFont.Size * 1.5f + 2.0f);

                // Layers go back to front: the bar first, then the scale, range band and setpoint
                // over it, and the bevelled borders last so nothing covers them.
                PaintBar();
                PaintScale();
                if (_show_range)
                    PaintRange();
                if (_show_setpoint)
                    PaintSetpoint();

                PaintSurrounds();
            }
            e.Graphics.DrawImage(_bmp, 0, 0);
        }
        /// <summary>
        /// Outlines the data strip and the combined bar-and-scale area in black, then draws a gray
        /// top-left and a light gray bottom-right edge one pixel inside each, giving a sunken look.
        /// </summary>
        private void PaintSurrounds()
        {
            Point[] pts = new Point[3];
            _p.Color = Color.Black;
            _g.DrawRectangle(_p, _rData.Left, _rData.Top, _rData.Width - 1, _rData.Height - 1);

            _p.Color = Color.Gray;
            pts[0] = new Point(_rData.Left + 1, _rData.Bottom - 2);
            pts[1] = new Point(_rData.Left + 1, _rData.Top + 1);
            pts[2] = new Point(_rData.Right - 2, _rData.Top + 1);
            _g.DrawLines(_p, pts);

            _p.Color = Color.LightGray;
            pts[0] = new Point(_rData.Right - 2, _rData.Top + 1);
            pts[1] = new Point(_rData.Right - 2, _rData.Bottom - 2);
            pts[2] = new Point(_rData.Left + 1, _rData.Bottom - 2);
            _g.DrawLines(_p, pts);

            _p.Color = Color.Black;
            _g.DrawRectangle(_p, _rFill.Left, _rFill.Top, _rFill.Width + _rScale.Width - 1, _rFill.Height - 1);

            _p.Color = Color.Gray;
            pts[0] = new Point(_rFill.Left + 1, _rFill.Bottom - 2);
            pts[1] = new Point(_rFill.Left + 1, _rFill.Top + 1);
            pts[2] = new Point(_rScale.Right - 2, _rFill.Top + 1);
            _g.DrawLines(_p, pts);

            _p.Color = Color.LightGray;
            pts[0] = new Point(_rScale.Right - 2, _rScale.Top + 1);
            pts[1] = new Point(_rScale.Right - 2, _rScale.Bottom - 2);
            pts[2] = new Point(_rFill.Left + 1, _rScale.Bottom - 2);
            _g.DrawLines(_p, pts);
        }

        private void PaintBar()
        {
            _sb.Color = _fill_color;
            // The fill runs from the value's y position down to the bottom of _rFill, starting 2
            // px in from the left border.
            int barY = YPixel(_value);
            _g.FillRectangle(_sb, 2,  barY, _rFill.Width - 2, _rFill.Height - barY );
        }
        /// <summary>
        /// Maps a value to a y offset within _rFill, clamping it to [_min, _max] and leaving a 4 px
        /// margin, with larger values higher up. Example: min 0, max 100, _rFill height 160 and
        /// value 25 give a fraction of 0.25 and y = 156 * 0.75 = 117; any value at or above 100
        /// gives 0.
        /// </summary>
        int YPixel(double value)
        {
            double _v = value;
            if (_v < _min)
                _v = _min;
            if (_v > _max)
                _v = _max;
            double dPercent = (_v - _min) / _range;
            return (int)((_rFill.Height - 4) * (1.0 - dPercent));
        }
        private void PaintScale()
        {
            // One section per 50 px of bar height, so a 160 px bar gives 3 sections; below 100 px
            // the loop never runs and only the min and max labels are drawn.
            int ticks = _rFill.Height / 50;
            // Half of the approximate line height, used to center each label on its tick.
            float nudge = Font.Size * 1.5f / 2.0f;
            int y = _rScale.Bottom - 2;
            _p.Color = FillColor;
            _sb.Color = FillColor;

            _g.DrawLine(_p, _rScale.Left, _rScale.Top + 2, _rScale.Left, _rScale.Height - 4);
            _g.DrawLine(_p, _rScale.Left, y, _rScale.Left + (int)_tick_width, y);
            _g.DrawString(_min.ToString(Format), Font, _sb, (float)(_rScale.Left + (int)_tick_width),
                (float)(_rScale.Height - 4 - (int)(nudge * 2.0f)));

            // user format to display data labels
            for (int i = 1; i < ticks; i++)
            {
                // Interior ticks are spaced down from the top while their labels count down from
                // _max. With 3 sections, a 156 px usable height and range 0-100, ticks sit at y 52
                // and 104, labelled 67 and 33 in format 0.
                y = (int)((_rScale.Height - 4) * ((double)i / (double)ticks));
                _g.DrawLine(_p, _rScale.Left, y, _rScale.Left + (int)_tick_width, y);
                _g.DrawString((_max - _range * ((double)i / (double)ticks)).ToString(Format), Font, _sb,
                   (float)(_rScale.Left + (int)_tick_width), y - nudge);
            }

            // The max label hangs just below the top tick with no nudge, mirroring the min label,
            // which is lifted a full line height so both stay inside the scale area.
            y = _rScale.Top + 2;
            _g.DrawLine(_p, _rScale.Left, y, _rScale.Left + (int)_tick_width, y);
            _g.DrawString(_max.ToString(Format), Font, _sb, (float)(_rScale.Left + (int)_tick_width),
                (float)(_rScale.Top + 2));
        }
        private void PaintSetpoint()
        {
            _p.Color = SetpointColor;
            int y = YPixel(_setpoint);
            // The line is drawn 2 px thick, and the shared pen is reset to 1 px so later helpers
            // draw thin lines.
            _p.Width = 2.0f;
            _g.DrawLine(_p, _rFill.Left, y, _rFill.Right, y);
            _p.Width = 1.0f;
            PaintArrow(_setpoint, _setpoint_color);
        }
        /// <summary>
        /// Outlines the band between the two range limits and hatches every second pixel row inside
        /// it; because YPixel puts larger values higher, yHigh is the smaller y.
        /// </summary>
        private void PaintRange()
        {
            int yHigh = YPixel(_range_high);
            int yLow = YPixel(_range_low);
            _p.Color = RangeColor;
            _g.DrawRectangle(_p, _rFill.Left, yHigh, _rFill.Width, yLow - yHigh);
            for (int i = yHigh; i < yLow; i += 2)
                _g.DrawLine(_p, _rFill.Left, i, _rFill.Right, i);
        }
        /// <summary>
        /// Fills a left-pointing triangle whose tip sits at the value's height, twice the tick
        /// width in from the bar's right edge, with its base on that edge spanning twice the tick
        /// width above and below; a 100 px wide control gives 10 px each way.
        /// </summary>
        private void PaintArrow(double val, Color clr)
        {
            _sb.Color = clr;
            Point[] pts = new Point[3];
            pts[0] = new Point(_rFill.Right - (int)(_tick_width * 2), YPixel(val));
            pts[1] = new Point(_rFill.Right, pts[0].Y - (int)(_tick_width * 2));
            pts[2] = new Point(_rFill.Right, pts[0].Y + (int)(_tick_width * 2));
            _g.FillPolygon(_sb, pts);
        }

        private void CreateGdiObjects()
        {
            // The bitmap and its Graphics are rebuilt only when missing or when the size changed;
            // the Graphics is disposed before the bitmap it draws into.
            if (_bmp == null || _bmp.Width != Width || _bmp.Height != Height)
            {
                if (_g != null)
                    _g.Dispose();
                if (_bmp != null)
                    _bmp.Dispose();
                _bmp = new Bitmap(Width, Height);
                _g = Graphics.FromImage(_bmp);
            }
        }
        public double Value
        {
            get
            {
                return _value;
            }
            set
            {
                // A change repaints only the bar and the data strip, since the scale does not
                // depend on the value.
                if (_value != value)
                {
                    _value = value;
                    Invalidate(_rFill);
                    Invalidate(_rData);
                }
            }
        }
        public string Format
        {
            get { return _format; }
            set
            {
                if (_format != value)
                {
                    _format = value;
                    Invalidate();
                }
            }
        }
        public Color FillColor
        {
            get { return _fill_color; }
            set
            {
                if (_fill_color != value)
                {
                    _fill_color = value;
                    Invalidate();
                }
            }
        }
        public Color RangeColor
        {
            get { return _range_color; }
            set
            {
                if (_range_color != value)
                {
                    _range_color = value;
                    // Range and setpoint colors, flags and values only affect the bar area, so
                    // their setters invalidate just _rFill.
                    Invalidate(_rFill);
                }
            }
        }

        public Color SetpointColor
        {
            get { return _setpoint_color; }
            set
            {
                if (_setpoint_color != value)
                {
                    _setpoint_color = value;
                    Invalidate(_rFill);
                }
            }
        }
        public bool DisplaySetpoint
        {
            get
            {
                return _show_setpoint;
            }
            set
            {
                if (_show_setpoint != value)
                {
                    _show_setpoint = value;
                    Invalidate(_rFill);
                }
            }
        }
        public double Setpoint
        {
            get
            {
                return _setpoint;
            }
            set
            {
                if (_setpoint != value)
                {
                    _setpoint = value;
                    Invalidate(_rFill);
                }
            }
        }
        public bool DisplayRange
        {
            get
            {
                return _show_range;
            }
            set
            {
                if (_show_range != value)
                {
                    _show_range = value;
                    Invalidate(_rFill);
                }
            }
        }
        public void SetRange(double low, double high)
        {
            bool update_range;
            // Calls with high below low are ignored; a repaint happens only when a limit actually
            // changed.
            if (high >= low)
            {
                update_range = false;
                if (_range_high != high)
                {
                    _range_high = high;
                    update_range = true;
                }
                if (_range_low != low)
                {
                    _range_low = low;
                    update_range = true;
                }
                _range_range = _range_high - _range_low;
                if (update_range)
                    Invalidate(_rFill);
            }
        }
        public string Units
        {
            get { return _units; }
            set
            {
                if (_units != value)
                {
                    _units = value;
                    Invalidate();
                }
            }
        }
        public void SetMinMax(float min, float max)
        {
            bool update_range;
            // Float arguments are widened into the double bounds. Calls with max below min are
            // ignored, and a change repaints the whole control because the scale labels and every
            // y position depend on the bounds.
            if (max >= min)
            {
                update_range = false;
                if (_max != max)
                {
                    _max = max;
                    update_range = true;
                }
                if (_min != min)
                {
                    _min = min;
                    update_range = true;
                }
                _range = _max - _min;
                if (update_range)
                    Invalidate();
            }
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Checked in data, fill, scale order; the three rectangles from OnResize tile the
            // control without overlap, and before the first resize they are empty, so no event
            // fires.
            if (_rData.Contains(new Point(e.X, e.Y)))
            {
                OnBarClick(ClickRegion.display);
            }
            else if (_rFill.Contains(new Point(e.X, e.Y)))
            {
                OnBarClick(ClickRegion.fill);
            }
            else if (_rScale.Contains(new Point(e.X, e.Y)))
            {
                OnBarClick(ClickRegion.scale);
            }
        }
        protected void OnBarClick(ClickRegion region)
        {
            // No event is raised when nobody has subscribed.
            if (BarClick != null)
                BarClick(region);
        }
    }
}
