/*
 * Draws a multi-trend time chart into an off-screen bitmap on every paint, then copies it to the
 * control. LoadChart or an ExportToCSV overload sets the chart definition (CF) and the time
 * window; each paint runs DrawChart, which lays out the scales, grid and time labels, fetches one
 * value per minute per trend through CDaldaVex into logdata and fndata, then draws the legend, the
 * trend lines and any error text. A single pen, brush and Graphics are shared by every drawing
 * step, each step setting its own colour. x_scale_room grows as scales are drawn and then fixes
 * where the plot area starts.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace QUATEREN
{
	public class SDChart : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Off-screen bitmap and its Graphics; both are replaced whenever the wanted size differs
		/// from the bitmap's.
		/// </summary>
		private System.Drawing.Bitmap _bmp;
		private System.Drawing.Graphics _g;

		private Pen _p = new Pen(Color.Black, 1);
		private SolidBrush _sb = new SolidBrush(Color.WhiteSmoke);

		private string _str;

		/// <summary>
		/// Layout values below are recomputed on every draw from the bitmap size and the scales
		/// drawn.
		/// </summary>
		private float chart_bottom = 200;
		private float legend_top = 200;
		private float x_scale_room = 0;
		private int auto_x_divisions = 0;
		private int auto_y_divisions = 0;
		private float auto_x_width = 0;
		private float auto_y_height = 0;

		/// <summary>
		/// _rCh is the plot area right of the scales; _rC covers the whole bitmap.
		/// </summary>
		private RectangleF _rCh = new RectangleF(0,0,0,0);
		private RectangleF _rC = new RectangleF(0,0,0,0);

		/// <summary>
		/// Nothing in this class sets it, so the evenly spaced tick branches are the ones that run.
		/// </summary>
		private bool _mark_hours = false;

		private Color _paper_color = Color.White;
		private Color _grid_color = Color.Gray;
		private Color _time_color = Color.Black;

		private DateTime _start = new DateTime(DateTime.Now.Ticks);
		private DateTime _end = new DateTime(DateTime.Now.Ticks);

		private BrasaTec.ChartFile CF = new BrasaTec.ChartFile("");

		/// <summary>
		/// Indexed [minute, trend]; fndata holds the power-of-ten exponent matching each logdata
		/// value for logarithmic trends.
		/// </summary>
		private short[,] logdata = new Int16[0,0];
		private short[,] fndata = new Int16[0,0];

		private float[] _x_ticks = new float[0];
		private float[] _y_ticks = new float[0];

		private int total_minutes = 0;
		private int logdatasize = 0;
		/// <summary>
		/// Horizontal pixels between two consecutive minutes in the plot area.
		/// </summary>
		private float min_add = 0f;

		public bool use_24_hour_format = false;
		private bool _use_alternate_data = false;
		private string _alternate_data = "";
		
		private System.Collections.ArrayList ErrorList = new System.Collections.ArrayList();
		/// <summary>
		/// Set by DrawTrendlines when any raw value is nonzero and read by GetErrors, so it
		/// reflects the last trend drawing pass.
		/// </summary>
		private bool DataSeemsGood = false;

		/// <summary>
		/// The chart argument of the last load, quoted in the error text when no trend lines are
		/// found.
		/// </summary>
		private string _chartCache = "";

		private bool _showMax = false;


		private System.ComponentModel.IContainer components = null;

		public SDChart()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();			
			// Both fields start at the current time, so the default window is the four hours
			// before construction.
			_start = _start.Subtract(TimeSpan.FromHours(4));

		}

		public Color PaperColor
		{
			get { return _paper_color; }
			set 
			{
				_paper_color = value;
				this.Invalidate();
			}
		}

		public Color GridColor
		{
			get { return _grid_color; }
			set 
			{
				_grid_color = value;
				this.Invalidate();
			}
		}

		public Color TimeScaleColor
		{
			get { return _time_color; }
			set 
			{
				_time_color = value;
				this.Invalidate();
			}
		}

		public bool ShowMaxValues
		{
			get { return _showMax; }
			set 
			{
				_showMax = value;
				this.Invalidate();
			}
		}


		#region Paint Methods

		/// <summary>
		/// The whole chart is redrawn into the bitmap, data fetch included, on every paint before
		/// being copied.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			CreateGdiObjects(); // make sure our memory bitmap exists
			e.Graphics.DrawImage(_bmp, 0,0);
		}

		/// <summary>
		/// Left empty because the bitmap covers the whole control; erasing first would only add
		/// flicker.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			// we don't want the background uncovered to be painted.
		}

		#endregion 



		protected override void OnResize(System.EventArgs e)
		{
			base.OnResize (e);
			Invalidate();
		}

		protected override void OnMove(System.EventArgs e)
		{
			base.OnMove (e);
			Invalidate();
		}


		#region Drawing Methods

		/// <summary>
		/// Order matters: CalculateParameters sets chart_bottom and sizes the data arrays, the
		/// scales must be drawn before DoPostScaleCalculations because they build x_scale_room,
		/// GetData must precede the legend's max values, and DrawTrendlines must precede GetErrors
		/// because it sets DataSeemsGood.
		/// </summary>
		private void DrawChart()
		{
			CalculateParameters();
			PaintBackground();
			for(int ii=0; ii < CF.Trendlines(); ii++) DrawScale(ii);
			DoPostScaleCalculations();
			PaintPaper();
			DrawGridlines();
			DrawTimelines();
			int Success = GetData();
			DrawLegend();
			// Success is the return value of the second fetch call in GetData.
			if(Success == 1) DrawTrendlines();
			if(GetErrors() != 0) DrawErrors();
		}
		
		private void DrawErrors()
		{
			_sb.Color = Color.Red;
			int line_count = 0;
			foreach (string s in ErrorList)
			{
				line_count += 10;
				_g.DrawString(s, this.Font, _sb, 10, line_count);
			}
		}

		private void CalculateParameters()
		{
			x_scale_room = 0;
			// Example: a 400 pixel high bitmap gives chart_bottom 360, legend at 380, 7 horizontal
			// divisions of about 51.4 pixels each.
			chart_bottom = _bmp.Height * 0.90f;
			legend_top = _bmp.Height * 0.95f;
			auto_y_divisions = (int)chart_bottom / 50;
			auto_y_height = chart_bottom / auto_y_divisions;
			_y_ticks = new float[auto_y_divisions];

			for(int ii=0; ii<auto_y_divisions; ii++)
			{
				_y_ticks[ii] = auto_y_height*(ii);
			}

			ConfigureArrays();
		}

		/// <summary>
		/// One row per minute counting both ends, so a four hour window gives 241 rows; logdatasize
		/// is the element count handed to the fetch calls.
		/// </summary>
		private void ConfigureArrays()
		{
			TimeSpan span = _end.Subtract(_start);
			total_minutes = (int)span.TotalMinutes + 1;
			logdatasize = CF.Trendlines() * total_minutes;
			logdata = new Int16[total_minutes,CF.Trendlines()];
			fndata  = new Int16[total_minutes,CF.Trendlines()];
		}
		
		/// <summary>
		/// The border is drawn one pixel inside the width and height so its right and bottom edges
		/// stay visible.
		/// </summary>
		private void PaintPaper()
		{
			_sb.Color = _paper_color;
			_g.FillRectangle(_sb, this._rCh);

			_p.Color = Color.Black;
			_g.DrawRectangle(_p, _rCh.X, _rCh.Y, _rCh.Width - 1, _rCh.Height - 1);
		}

		private void PaintBackground()
		{
			_sb.Color = this.BackColor;
			_g.FillRectangle(_sb,this._rC);

			_p.Color = Color.Black;
			_g.DrawRectangle(_p, _rC.X, _rC.Y, _rC.Width - 1, _rC.Height - 1);
		}

		/// <summary>
		/// Writes one label per trend in its colour from the left edge of the plot area, each
		/// followed by a black separator, with x advanced by the measured label width.
		/// </summary>
		private void DrawLegend()
		{
			float x = x_scale_room;

			float sep_size = _g.MeasureString("|", this.Font).Width;
			float max_val = float.MinValue;
			float val = 0;
			string Label = "";

			for(int ii=0; ii < CF.Trendlines();ii++)
			{

				_sb.Color = CF.TrendColor(ii);

				if(this.ShowMaxValues)
				{
					max_val = float.MinValue;
					for(int jj = 0; jj < this.total_minutes; jj++)
					{
						// Nonzero Function means a straight scaling; zero means raw times
						// multiplier times ten to the fndata exponent. Example: raw 25, multiplier
						// 0.1, exponent -3 gives 0.0025.
						if(CF.Function(ii) != 0)
							val = logdata[jj,ii] * CF.Multiplier(ii);
						else
							val = Convert.ToSingle(Convert.ToDouble(logdata[jj,ii]) * Convert.ToDouble(CF.Multiplier(ii))
								* Math.Pow(10.0, Convert.ToDouble(fndata[jj,ii])));
						if(val > max_val) max_val  = val;
					}
					Label = CF.PointName(ii) + " (" + max_val.ToString(CF.Format(ii)) + ")";
				}
				else
				{
					Label = CF.PointName(ii);
				}

				_g.DrawString(Label, this.Font, _sb, x, legend_top);
				_sb.Color = Color.Black;
				x += _g.MeasureString(Label, this.Font).Width;
				_g.DrawString("|", this.Font, _sb, x, legend_top);
				x += sep_size;
			}
		}


		/// <summary>
		/// Draws one vertical axis per distinct min/max pair: the trend names sharing that range,
		/// written vertically in their colours, then the value labels. Each call moves x_scale_room
		/// right by the names column plus the wider of the max and min labels.
		/// </summary>
		private void DrawScale(int idx)
		{
			// If an earlier trend has the same range, its call already drew this axis.
			for(int ii=0; ii<idx; ii++)
				if(CF.Min(ii) == CF.Min(idx)  &&  CF.Max(ii) == CF.Max(idx)) return;

			_sb.Color = this.ForeColor;

			StringFormat sf = new StringFormat();
			string com_label = "";
			string[] nm = new string[CF.Trendlines()];
			Color[] nm_color = new Color[CF.Trendlines()];
			int nm_len = 0;

			// accumulate identical scaled trend lines
			for(int ii=0; ii<CF.Trendlines(); ii++)
			{
				if(CF.Min(ii) == CF.Min(idx)  &&  CF.Max(ii) == CF.Max(idx))
				{
					if(com_label.Length > 0)
					{
						com_label = com_label + " | " + CF.PointName(ii);
					}
					else
						com_label += CF.PointName(ii);

					nm[nm_len] = CF.PointName(ii);
					nm_color[nm_len] =CF.TrendColor(ii);
					nm_len++;
				}
			}

			sf.FormatFlags = StringFormatFlags.DirectionVertical;

			// Centres the vertical name column on half of the chart height.
			float XTop = chart_bottom/2 - _g.MeasureString(com_label, this.Font, 255, sf).Height/2;

			for(int ii=0; ii<nm_len; ii++)
			{
				if(ii!=0)
				{
					_sb.Color = this.ForeColor;
					_g.DrawString(" | ", this.Font, _sb, new PointF(x_scale_room,XTop), sf);
					XTop += _g.MeasureString(" | ", this.Font, 255, sf).Height;
				}
				_sb.Color = nm_color[ii];
				_g.DrawString(nm[ii], this.Font, _sb, new PointF(x_scale_room,XTop), sf);
				XTop += _g.MeasureString(nm[ii], this.Font, 255, sf).Height;

			}

			x_scale_room += _g.MeasureString(com_label, this.Font, 255, sf).Width;

			_sb.Color = this.ForeColor;
			_str = CF.Max(idx).ToString(CF.Format(idx));
			_g.DrawString(_str, this.Font, _sb, new PointF(x_scale_room,0));
			
			float scale = CF.Max(idx) - CF.Min(idx);
			// Half a text height, used to centre each label on its gridline.
			float height_offset = _g.MeasureString("X", this.Font).Height/2;

			for(int ii = 1; ii < auto_y_divisions; ii++)
			{
				if(CF.Function(idx) == 0)									// peek to switch Straight/Logarithmic
				{
					// Labels run from max down to min, one per gridline. Example: min 0, max 100
					// and 7 divisions puts 85.71 at the first gridline below the top.
					_str = (CF.Min(idx) + (scale * ((float)auto_y_divisions - (float)ii)/ (float)auto_y_divisions)).ToString("0.00E0");
				}
				else
				{
					_str = (CF.Min(idx) + (scale * ((float)auto_y_divisions - (float)ii)/ (float)auto_y_divisions)).ToString(CF.Format(idx));
				}
				
				_g.DrawString(_str, this.Font, _sb, new PointF(x_scale_room, ii * auto_y_height - height_offset));
			}

			_str = CF.Min(idx).ToString(CF.Format(idx));
			_g.DrawString(_str, this.Font, _sb, new PointF(x_scale_room, chart_bottom - height_offset));

			if(_g.MeasureString(CF.Max(idx).ToString(CF.Format(idx)), this.Font).Width > 
				_g.MeasureString(CF.Min(idx).ToString(CF.Format(idx)), this.Font).Width)
			{
				x_scale_room += _g.MeasureString(CF.Max(idx).ToString(CF.Format(idx)), this.Font).Width;
			}
			else
			{
				x_scale_room += _g.MeasureString(CF.Min(idx).ToString(CF.Format(idx)), this.Font).Width;
			}
		}

		/// <summary>
		/// The plot area runs from x_scale_room to the right edge, and min_add spreads the minutes
		/// so the first sits on the left edge and the last on the right. Example: width 600 and 241
		/// minutes gives 2.5 pixels per minute.
		/// </summary>
		private void DoPostScaleCalculations()
		{
			_rCh = new RectangleF(x_scale_room, 0, _bmp.Width - x_scale_room, chart_bottom);
			min_add = _rCh.Width / (total_minutes - 1);
			if(_mark_hours)
			{
				FirstTickMark();

			}
			else
			{
				// Roughly one vertical division per 100 pixels; a width of 650 gives 6 divisions
				// of about 108 pixels.
				auto_x_divisions = (int)_rCh.Width / 100;
				auto_x_width = _rCh.Width / auto_x_divisions;
				_x_ticks = new float[auto_x_divisions];

				for(int ii=0; ii<auto_x_divisions; ii++)
				{
					_x_ticks[ii] = ii * auto_x_width + x_scale_room;
				}
			}
		}

		private float FirstTickMark()
		{
			int num_divs = (int)this._rCh.Width / 100;
			int min_mult = total_minutes / num_divs;

			return 0;
		}

		/// <summary>
		/// Index 0 is skipped because it lies on the plot border already drawn by PaintPaper.
		/// </summary>
		private void DrawGridlines()
		{
			_p.Color = _grid_color;

			PointF pt1 = new PointF(0,0);
			PointF pt2 = new PointF(0,0);

			if(!_mark_hours)
			{
				for(int ii = 1; ii < auto_x_divisions; ii++)
				{
					pt1.X = _x_ticks[ii];
					pt1.Y = _rCh.Top;
					pt2.X = _x_ticks[ii];
					pt2.Y = _rCh.Bottom;
					_g.DrawLine(_p, pt1, pt2);
				}

				for(int ii = 1; ii < auto_y_divisions; ii++)
				{
					pt1.Y = _y_ticks[ii];
					pt1.X = _rCh.Left;
					pt2.Y = _y_ticks[ii];
					pt2.X = _rCh.Right;
					_g.DrawLine(_p, pt1, pt2);
				}
			}
		}

		/// <summary>
		/// Writes a time label under each vertical division, stepping the time by the window
		/// divided by the division count. The first label and any label on a new day show the date;
		/// the others show only the time. Example: a four hour window over 6 divisions steps 40
		/// minutes.
		/// </summary>
		private void DrawTimelines()
		{
			_sb.Color = this._time_color;

			DateTime Div = _start;
			long Inc;

			if(auto_x_divisions > 0)
				Inc = (long)((float)(_end.Ticks - _start.Ticks) / (float)auto_x_divisions);
			else
				Inc = 0;

			float CurrWidth = x_scale_room;
			int CurDay = -1;

			for(int ii=0; ii < auto_x_divisions; ii++)
			{
				if(CurDay != Div.Day)
				{
					if(!use_24_hour_format)
						_g.DrawString(Div.ToString(), this.Font, _sb, new PointF(CurrWidth, chart_bottom));
					else
						_g.DrawString(Div.ToString("M/dd/yyyy HH:mm"), this.Font, _sb, new PointF(CurrWidth, chart_bottom));					
					CurDay = Div.Day;
				}
				else
				{
					if(!use_24_hour_format)
						_g.DrawString(Div.ToShortTimeString(), this.Font, _sb, new PointF(CurrWidth, chart_bottom));
					else
						_g.DrawString(Div.ToString("HH:mm"), this.Font, _sb, new PointF(CurrWidth, chart_bottom));					
				}

				Div = Div.AddTicks(Inc);
				CurrWidth += auto_x_width;
			}
		}

		/// <summary>
		/// Builds one polyline per trend, one point per minute, with x advancing by min_add from
		/// the plot's left edge; the points array is reused and fully overwritten for each trend.
		/// </summary>
		private void DrawTrendlines()
		{
			PointF[] points = new PointF[total_minutes];
			DataSeemsGood = false;
			float ca;
			int minute;

			for(int ii=0; ii<CF.Trendlines();ii++)
			{
				_p.Color = CF.TrendColor(ii);
				_p.Width = CF.Line(ii);
				ca = x_scale_room;										
				for(minute=0; minute<total_minutes; minute++)
				{
					if(logdata[minute,ii] != 0) DataSeemsGood = true;
					points[minute].X = ca;

					if(CF.Function(ii) != 0)														// Straight Line Relation
					{
						points[minute].Y = TranslateAmplitude(ii,logdata[minute,ii] * CF.Multiplier(ii));
					}
					else																			// Logarithmic Relation
					{
						points[minute].Y = TranslateAmplitude(ii,Convert.ToSingle(Convert.ToDouble(logdata[minute,ii]) * Convert.ToDouble(CF.Multiplier(ii))
							* Math.Pow(10.0, Convert.ToDouble(fndata[minute,ii]))));
					}

					ca = ca + min_add;
				}
				_g.DrawLines(_p, points);
			}
			// Restores the default width because the pen is shared with the grid and borders.
			_p.Width = 1;
		}

		/// <summary>
		/// Maps a scaled value to a y pixel by its fraction of the min to max range, measured up
		/// from the plot bottom. Example: min 0, max 100, value 25 and plot height 360 gives y 270.
		/// Values below min clamp to the bottom; when max is not above min the result is 0.
		/// </summary>
		private float TranslateAmplitude(int trend_idx, float val)
		{
			float retVal = 0;
			float inter;

			if(CF.Max(trend_idx) > CF.Min(trend_idx))
			{
				inter = (val - CF.Min(trend_idx))/(CF.Max(trend_idx)-CF.Min(trend_idx));
				if(inter > 100) 
				{
					inter = 100;
				}
				else
					if(inter < 0) 
					{
						inter = 0;
					}

				retVal = _rCh.Bottom - (inter * _rCh.Height);
			}

			return retVal;
		}
		#endregion

		#region GDI Object maintenance
		/// <summary>
		/// The bitmap is rebuilt only on a size change, but the chart is redrawn every call.
		/// </summary>
		private void CreateGdiObjects()
		{
			if(_bmp == null || _bmp.Width != this.Width || _bmp.Height != this.Height)
			{
				InitMemoryBitmap();
			}


			DrawChart();

		}

		/// <summary>
		/// Renders at a requested size; the next paint finds a size mismatch and rebuilds the
		/// bitmap at control size.
		/// </summary>
		private void CreateGdiObjects(Size target)
		{
			if(_bmp == null || _bmp.Width != target.Width || _bmp.Height != target.Height)
			{
				InitMemoryBitmap(target);
			}

			DrawChart();
		}

		private void InitMemoryBitmap()
		{
			_bmp = new Bitmap(this.Width,this.Height);
			_g = Graphics.FromImage(_bmp);
		
			_rC = new RectangleF(0,0,_bmp.Width, _bmp.Height);
		}
		
		private void InitMemoryBitmap(Size target)
		{
			_bmp = new Bitmap(target.Width,target.Height);
			_g = Graphics.FromImage(_bmp);
		
			_rC = new RectangleF(0,0,_bmp.Width, _bmp.Height);
		}

		#endregion GDI Object maintenance

		#region Load and Status Methods

		/// <summary>
		/// Rebuilds ErrorList on each call: no trend lines yields two lines including the chart
		/// argument, otherwise all-zero data yields one line.
		/// </summary>
		int GetErrors()
		{
			// return number of errors found
			ErrorList.Clear();
			int errcount = 0;

			if(CF.Trendlines() == 0)
			{
				errcount++;
				this.ErrorList.Add("Error: Trend definition is either not found, or contains no trend lines to display");
				ErrorList.Add("     (" + _chartCache + ")");
			}
			else
			{
				if(DataSeemsGood == false)
				{
					errcount ++;
					this.ErrorList.Add("Error: No Data found in the designated time period for the specified trendlines");
				}
			}

			return errcount;
		}

		/// <summary>
		/// Only a window with end after start replaces the chart and window; otherwise the previous
		/// ones stay, though the error text will name the new chart. The redraw that follows also
		/// refetches the data.
		/// </summary>
		public void LoadChart(string chart, DateTime start, DateTime end)
		{
			_chartCache = chart;
			if(end > start)
			{
				_use_alternate_data = false;
				CF = new BrasaTec.ChartFile(chart);
				if(end > start)
				{
					_start = start;
					_end = end;	
				}
				else
				{
					_start = DateTime.Now.Subtract(TimeSpan.FromHours(4));
					_end = DateTime.Now;
				}
			}

			this.Invalidate();
		}

		/// <summary>
		/// Same as the other overload, but data comes through getdataalt with the given alternate
		/// source.
		/// </summary>
		public void LoadChart(string chart, DateTime start, DateTime end, string alternate_data)
		{
			_chartCache = chart;
			if(end > start)
			{
				_use_alternate_data = true;
				_alternate_data = alternate_data;
				CF = new BrasaTec.ChartFile(chart);
				if(end > start)
				{
					_start = start;
					_end = end;	
				}
				else
				{
					_start = DateTime.Now.Subtract(TimeSpan.FromHours(4));
					_end = DateTime.Now;
				}
			}

			this.Invalidate();
		}
		#endregion

		#region External Bitmap methods
		/// <summary>
		/// Renders at control size and returns the internal bitmap, which the next draw overwrites.
		/// </summary>
		public Bitmap MyBitmap()
		{
			CreateGdiObjects();
			return _bmp;
		}

		public Bitmap MyBitmap(Size target)
		{
			CreateGdiObjects(target);
			return _bmp;
		}
		#endregion

		#region Database Handling

		/// <summary>
		/// Builds a request list per trend coded as 256 times channel plus slot, ended by 0, and a
		/// second list for the exponent data, defaulting to channel 1 slot 77. Example: channel 2
		/// slot 5 gives 517. Returns 0 without fetching when there are no trend lines or end is
		/// before start; otherwise the result of the second call.
		/// </summary>
		private int GetData()
		{
			int retVal = 0;
			if(_end < _start || CF.Trendlines() < 1) return 0;
			short[] data = new Int16[CF.Trendlines() + 1];
			short[] Fdata = new Int16[CF.Trendlines() + 1];
			short chan;
			short slot;

			for(int ii=0; ii<CF.Trendlines();ii++)
			{
				chan = (short)CF.Chan(ii);
				slot = (short)CF.Slot(ii);

				// Negative channels become 1 and slots outside 0 to 79 become 0.
				if(chan < 0)chan = 1;
				if(slot > 79 || slot < 0) slot = 0;

				data[ii] = (Int16)(256*chan+slot);

				chan = 1;
				slot = 77;
				if(CF.Function(ii) != -1) // equals automatic value
				{	
					if(CF.FnChan(ii) > 0)
					{
						chan = Convert.ToInt16(CF.FnChan(ii));
						slot = Convert.ToInt16(CF.FnSlot(ii));
					}
				}

				Fdata[ii] = Convert.ToInt16(Convert.ToInt16(256*chan+slot));
		
			}
			
			data[CF.Trendlines()]=0; // channel 0, slot 0, signals EOL
			Fdata[CF.Trendlines()]=0; // EOL

			// Times are sent to the minute only, matching one stored row per minute.
			string SDate = AmericanDate(this._start);
			string STime = AmericanTime(this._start);
			string EDate = AmericanDate(this._end);
			string ETime = AmericanTime(this._end);

			if(_use_alternate_data)
			{
				retVal = BrasaTec.CDaldaVex.getdataalt(SDate, STime, EDate, ETime, (short)1, ref data[0], ref logdata[0,0], logdatasize, (short)0, (short)0, _alternate_data);
				retVal = BrasaTec.CDaldaVex.getdataalt(SDate, STime, EDate, ETime, (short)1, ref Fdata[0], ref fndata[0,0], logdatasize, (short)0, (short)0, _alternate_data);
			}
			else
			{
				retVal = BrasaTec.CDaldaVex.getdata(SDate, STime, EDate, ETime, (short)1, ref data[0], ref logdata[0,0], logdatasize, (short)0, (short)0);
				retVal = BrasaTec.CDaldaVex.getdata(SDate, STime, EDate, ETime, (short)1, ref Fdata[0], ref fndata[0,0], logdatasize, (short)0, (short)0);				
			}

			return retVal;
		}

		/// <summary>
		/// No zero padding: month 3, day 5 gives "3/5/" followed by the year.
		/// </summary>
		private string AmericanDate(DateTime dt)
		{
			return dt.Month.ToString() + "/" + dt.Day.ToString() + "/" + dt.Year.ToString();
		}

		/// <summary>
		/// Hour 7, minute 5 gives "07:05".
		/// </summary>
		private string AmericanTime(DateTime dt)
		{
			return dt.Hour.ToString("00") + ":" + dt.Minute.ToString("00");
		}

		#endregion

		#region Importer/Exporter methods

		/// <summary>
		/// dumps datalog array (if containing any data) into a CSV text file
		/// </summary>
		/// <returns>True if Sucessful</returns>
		public bool ExportToCSV(string CSVPathAndFilename)
		{
			double tempLog;

			// logdata stays empty until ConfigureArrays runs, during a draw or an export overload.
			if(this.CF != null && this.logdata.Length > 0)
			{
				TimeSpan ts = this._end.Subtract(this._start);

				// Whole minutes in the window; rows for minutes 0 up to this count less one are
				// written, so a four hour window gives 240 data rows.
				int minutes = (ts.Days * 1440 + ts.Hours * 60 + ts.Minutes);
				
				// Refuses to write if the arrays were sized for a shorter window or fewer trends
				// than CF now defines.
				if(this.logdata.GetUpperBound(0) >= minutes && this.logdata.GetUpperBound(1) >= (CF.Trendlines() - 1))
				{
					System.IO.StreamWriter SW = new System.IO.StreamWriter(CSVPathAndFilename, false);
					string TempString = "DateTime, ";

					for(int jj=0;jj<CF.Trendlines();jj++)			// Name the columns
					{
						TempString += (this.CF.PointName(jj) + ", ");
					}

					TempString = TempString.Remove(TempString.Length - 2);	// strip extra comma
					SW.WriteLine(TempString);

					for(int ii=0;ii<minutes;ii++)
					{
						TempString = this._start.AddMinutes(ii).ToString() + ", ";
						
						for(int jj=0;jj<CF.Trendlines();jj++)
						{
							if(CF.Function(jj) != 0)								// Straight Line Relation
							{
								TempString += ((double)this.logdata[ii, jj] * (double)CF.Multiplier(jj)).ToString(CF.Format(jj)) + ", ";
							}
							else													// Logarithmic Relation
							{
								tempLog = (double)this.logdata[ii, jj] * (double)CF.Multiplier(jj) 
									* Math.Pow(10.0, Convert.ToDouble(this.fndata[ii, jj]));
								// Logarithmic values are always written in scientific notation,
								// ignoring the trend's own format.
								TempString += (tempLog).ToString("0.00E0") + ", ";
							}
						}
						TempString = TempString.Remove(TempString.Length - 2);	// strip extra comma
						SW.WriteLine(TempString);
					}

					SW.Close();
					return true;
				}
			}
			return false;	
		}
		/// <summary>
		/// attempt to dump the db into a file.
		/// </summary>
		/// <returns>True if it succeeded</returns>
		public bool ExportToCSV(string ChartFile, DateTime StartTime, DateTime EndTime, string CSVFile)
		{
			if(EndTime > StartTime)
			{
				_use_alternate_data = false;
				CF = new BrasaTec.ChartFile(ChartFile);
				if(EndTime > StartTime)
				{
					_start = StartTime;
					_end = EndTime;	
				}
				else
				{
					_start = DateTime.Now.Subtract(TimeSpan.FromHours(4));
					_end = DateTime.Now;
				}
			}

			this.ConfigureArrays();
			this.GetData();
			return this.ExportToCSV(CSVFile);
		}
		/// <summary>
		/// attempt to dump the db into a file.
		/// </summary>
		/// <returns>True if it succeeded</returns>
		public bool ExportToCSV(string ChartFile, DateTime StartTime, DateTime EndTime, string CSVFile, string AlternateDataPath)
		{
			if(EndTime > StartTime)
			{
				_use_alternate_data = true;
				_alternate_data = AlternateDataPath;
				CF = new BrasaTec.ChartFile(ChartFile);
				if(EndTime > StartTime)
				{
					_start = StartTime;
					_end = EndTime;	
				}
				else
				{
					_start = DateTime.Now.Subtract(TimeSpan.FromHours(4));
					_end = DateTime.Now;
				}
			}

			this.ConfigureArrays();
			this.GetData();
			return this.ExportToCSV(CSVFile);
		}
		#endregion

		#region dont touch

		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// SDChart
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "SDChart";
			this.Size = new System.Drawing.Size(310, 159);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
