/*
 * A WinForms user control that shows one control loop as four clickable buttons: the process
 * variable, setpoint, output percentage and auto/manual state. Callers push raw short values
 * through the Update overloads. UpdateData picks a formatter by Device, by the matching PVT type
 * property and by DisplayLoop, and stores the result in cached strings. OnPaint then copies those
 * strings into the buttons and sets font sizes and a loop colour. Clicking a button raises the
 * matching event with the text shown on it, and ResizeMe lays the buttons out in proportion
 * whenever the control resizes or re-lays out.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BriveNix;

namespace JalriTec
{
	public class LoopInterface : UserControl
	{
		#region enums  
		public delegate void PVClickHandler(string message);
		public delegate void SetpointClickHandler(string message);
		public delegate void OutputClickHandler(string message);
		public delegate void AutomanClickHandler(string message);
		#endregion
		
		#region properties
		/// <summary>
		/// Multipliers applied to the control's own Font.Size in OnPaint to size the PV and SP
		/// button fonts.
		/// </summary>
		float _pv_size_factor = 2;
		float _sp_size_factor = 1.5f;
		PVTType _pvt_type = PVTType.carbon;
		PVT9100Type _pvt_9100_type = PVT9100Type.carbon;
		PVT9120Type _pvt_9120_type = PVT9120Type.carbon;
		/// <summary>
		/// Read only when Device is BrasaTec9215, where UpdateVariable treats it as a type code: 0,
		/// 7 or anything else.
		/// </summary>
		short _custom_pvt = 11;
		/// <summary>
		/// Used only for the 9215; UpdateVariable reads bits 1 to 3 of it to choose the units
		/// suffix.
		/// </summary>
		short _option = 0;
		Data _loop = Data.Loop1;
		Degree _degree = Degree.Fahrenheit;
		/// <summary>
		/// Unit suffix appended to temperature readings; the TemperatureUnits setter keeps it in
		/// step with _degree.
		/// </summary>
		string _temp = " °F";
		/// <summary>
		/// Chooses the branch in Format9100O2; set through SetO2Mode.
		/// </summary>
		short _o2_mode = 0;
		/// <summary>
		/// When 3, nitrider loop 3 is shown as a temperature instead of "BP".
		/// </summary>
		short _lp3_mode = 0;
		Model _device = Model.BrasaTec9200;
		/// <summary>
		/// Toggled by LoopColor on every call for the test PVT types, so successive paints
		/// alternate between yellow and black.
		/// </summary>
		bool _test_mode = false;
		
		[Category("Appearance")]
		[Description("Gets and sets the units for temperature data")]
		public Degree TemperatureUnits
		{
			// Setting the property also swaps the suffix and repaints, so labels already cached
			// keep the old suffix until the next UpdateData.
			get{return _degree;}
			set
			{
				_degree = value;
				if( _degree == Degree.Fahrenheit ) _temp = " °F";
				else _temp = " °C";
				Invalidate();
			}
		}
		
		[Category("Appearance")]
		[Description("Gets and sets the sizing factor of the process variable")]
		public float ProcessVariableSizeFactor
		{
			get{return _pv_size_factor;}
			set
			{
				_pv_size_factor = value;
				Invalidate();
			}
		}
		
		[Category("Appearance")]
		[Description("Gets and sets the sizing factor of the setpoint")]
		public float SetpointSizeFactor
		{
			get{return _sp_size_factor;}
			set
			{
				_sp_size_factor = value;
				Invalidate();
			}
		}
		
		[Category("Behavior")]
		[Description("Gets and sets the data format")]
		public PVTType PVT
		{
			get{return _pvt_type;}
			set
			{
				_pvt_type = value;
				Invalidate();
			}
		}
		
		[Category("Behavior")]
		[Description("Gets and sets the data format for a PVT/9100")]
		public PVT9100Type PVT9100
		{
			get{return _pvt_9100_type;}
			set
			{
				_pvt_9100_type = value;
				Invalidate();
			}
		}
		
		[Category("Behavior")]
		[Description("Gets and sets the data format for a PVT/9120")]
		public PVT9120Type PVT9120
		{
			get{return _pvt_9120_type;}
			set
			{
				_pvt_9120_type = value;
				Invalidate();
			}
		}
		
		[Category("Behavior")]
		[Description("Gets and sets the device")]
		public Model Device
		{
			get{return _device;}
			set
			{
				_device = value;
				Invalidate();
			}
		}
		
		[Category("Behavior")]
		[Description("Gets and sets the displayed loop")]
		public Data DisplayLoop
		{
			get{return _loop;}
			set
			{
				_loop = value;
				Invalidate();
			}
		}

		[Category("Appearance")]
		[Description("Gets and sets the PVT type for 9215")]
		public short CustomPVT
		{
			get{return _custom_pvt;}
			set
			{
				_custom_pvt = value;
				Invalidate();
			}
		}

		[Category("Appearance")]
		[Description("Gets and sets the option for 9215")]
		public short Option
		{
			get{return _option;}
			set
			{
				_option = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Visibility is held on the child button itself, and UpdateData overwrites it for several
		/// device and type combinations.
		/// </summary>
		public bool ShowAutoMan
		{
			get { return AM.Visible; }
			set { AM.Visible = value; }
		}
		
		public bool ShowOutput
		{
			get { return OUT.Visible; }
			set { OUT.Visible = value; }
		}
		
		public bool ShowSetpoint
		{
			get { return SP.Visible; }
			set { SP.Visible = value; }
		}
		#endregion
		
		#region constructor
		public LoopInterface()
		{
			InitializeComponent();
			// Double buffering reduces flicker, because the paint and resize paths both call
			// Invalidate often.
			SetStyle(ControlStyles.DoubleBuffer, true);
		}
		#endregion
		
		#region event declarations
		public event PVClickHandler PVClick;
		public event SetpointClickHandler SetpointClick;
		public event OutputClickHandler OutputClick;
		public event AutomanClickHandler AutomanClick;
		#endregion
		
		private IContainer components = null;
		private Panel panel1;
		private Button AM;
		private Button OUT;
		private Button SP;
		private Button PV;

		/// <summary>
		/// Releases the designer container if one was created, then lets the base class dispose the
		/// child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
				components.Dispose();
			
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the panel and the four buttons with fixed designer positions. Layout and Resize
		/// are both wired to ResizeMe, so those positions are replaced by proportional ones as soon
		/// as the control is laid out.
		/// </summary>
		private void InitializeComponent()
		{
			panel1 = new Panel();
			AM = new Button();
			OUT = new Button();
			SP = new Button();
			PV = new Button();
			panel1.SuspendLayout();
			SuspendLayout();
			
			panel1.BorderStyle = BorderStyle.Fixed3D;
			panel1.Controls.Add(PV);
			panel1.Controls.Add(AM);
			panel1.Controls.Add(OUT);
			panel1.Controls.Add(SP);
			panel1.Location = new Point(0, 0);
			panel1.Name = "panel1";
			panel1.Size = new Size(300, 300);
			panel1.TabIndex = 1;
			
			AM.Cursor = Cursors.Hand;
			AM.FlatStyle = FlatStyle.Popup;
			AM.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			AM.Location = new Point(147, 214);
			AM.Name = "AM";
			AM.Size = new Size(149, 81);
			AM.TabIndex = 3;
			AM.Text = "auto";
			AM.UseVisualStyleBackColor = true;
			AM.Click += new EventHandler(Automanual_Clicked);
			
			OUT.Cursor = Cursors.Hand;
			OUT.FlatStyle = FlatStyle.Popup;
			OUT.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			OUT.Location = new Point(0, 214);
			OUT.Name = "OUT";
			OUT.Size = new Size(149, 81);
			OUT.TabIndex = 2;
			OUT.Text = "-100%";
			OUT.TextAlign = ContentAlignment.MiddleRight;
			OUT.UseVisualStyleBackColor = true;
			OUT.Click += new EventHandler(Output_Clicked);
			
			SP.Cursor = Cursors.Hand;
			SP.FlatStyle = FlatStyle.Popup;
			SP.Font = new Font("Tahoma", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			SP.Location = new Point(0, 125);
			SP.Name = "SP";
			SP.Size = new Size(296, 90);
			SP.TabIndex = 1;
			SP.Text = "SP";
			SP.TextAlign = ContentAlignment.MiddleLeft;
			SP.UseVisualStyleBackColor = true;
			SP.Click += new EventHandler(Setpoint_Clicked);
			
			PV.Cursor = Cursors.Hand;
			PV.FlatStyle = FlatStyle.Popup;
			PV.Font = new Font("Tahoma", 21.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
			PV.Location = new Point(0, 0);
			PV.Name = "PV";
			PV.Size = new Size(296, 126);
			PV.TabIndex = 4;
			PV.Text = "PV";
			PV.TextAlign = ContentAlignment.MiddleLeft;
			PV.UseVisualStyleBackColor = true;
			PV.Click += new EventHandler(PV_Clicked);
			
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(panel1);
			Name = "LoopInterface";
			Size = new Size(302, 302);
			Layout += new LayoutEventHandler(Interface_LayoutChanged);
			Resize += new EventHandler(Interface_Resized);
			panel1.ResumeLayout(false);
			ResumeLayout(false);
		}

		#region OnPaint
		/// <summary>
		/// Cached display strings. The formatters write them and OnPaint copies them into the
		/// buttons, so a value only appears after a repaint.
		/// </summary>
		string _pv_data = "1.00 %C";
		string _sp_data = "1.00 %C";
		string _out_data = "50%";
		string _am_data = "auto";
		
		/// <summary>
		/// Recomputes the button fonts only when the size differs, so a new Font is not created on
		/// every paint. For example, with Font.Size 10 and the PV factor at 2, the PV font is 20,
		/// or 16 for a 9120 oxygen setup, where the 0.8 factor leaves room for the longer O2
		/// strings.
		/// </summary>
		protected override void OnPaint( PaintEventArgs e )
		{		
			if(_device == Model.BrasaTec9120 && _pvt_9120_type == PVT9120Type.oxygen)
			{
				if(PV.Font.Size != Font.Size * _pv_size_factor * .8f)
					PV.Font = new Font(Font.FontFamily, Font.Size * _pv_size_factor * .8f);
				if(SP.Font.Size != Font.Size * _sp_size_factor * .8f)
					SP.Font = new Font(Font.FontFamily, Font.Size * _sp_size_factor * .8f);
			}
			else
			{
				if(PV.Font.Size != Font.Size * _pv_size_factor)
					PV.Font = new Font(Font.FontFamily, Font.Size * _pv_size_factor);
				if(SP.Font.Size != Font.Size * _sp_size_factor)
					SP.Font = new Font(Font.FontFamily, Font.Size * _sp_size_factor);
			}
			
			// LoopColor has a side effect for the test types: each paint flips _test_mode, which
			// makes the text blink.
			Color c = LoopColor(_loop);
			
			if(PV.ForeColor != c) PV.ForeColor = c;
			if(SP.ForeColor != c) SP.ForeColor = c;
			
			PV.Text = _pv_data;
			SP.Text = _sp_data;
			OUT.Text = _out_data;
			AM.Text = _am_data;
			
			base.OnPaint( e );
		}
		#endregion

		public void SetLP3Mode( short mode )
		{
			_lp3_mode = mode;
		}

		public void SetO2Mode( short mode )
		{
			_o2_mode = mode;
		}
		
		/// <summary>
		/// Requires at least four elements (upper bound 3 or more), read in the order pv, sp,
		/// output, automan. A shorter array shows all zeros, and a null array throws.
		/// </summary>
		public void Update( short[] data )
		{
			if( data.GetUpperBound(0) > 2)
			{
				if( UpdateData(data[0], data[1], data[2], data[3]) ) Invalidate();
			}
			else if( UpdateData(0, 0, 0, 0) ) Invalidate();
		}
		
		public void Update( short pv, short sp, short output, short automan )
		{
			if( UpdateData(pv, sp, output, automan) ) Invalidate();
		}

		/// <summary>
		/// With no auto/manual value this passes 1, which UpdateOutput shows as "auto".
		/// </summary>
		public void Update( short pv, short sp, short output )
		{
			if( UpdateData(pv, sp, output, 1) ) Invalidate();
		}
		
		/// <summary>
		/// The last values, compared against incoming ones in UpdateData. The -1 defaults differ
		/// from a first reading of zeros.
		/// </summary>
		short _pv = -1;
		short _sp = -1;
		short _out = -1;
		short _am = 0;
		
		/// <summary>
		/// Returns whether the caller should repaint. When all four values match the stored ones,
		/// only the test PVT types are reformatted, and every other type returns false. Otherwise
		/// the device and type are dispatched to a formatter, which fills the four cached strings
		/// and sets button visibility.
		/// </summary>
		private bool UpdateData( short pv, short sp, short output, short automan )
		{
			if( _pv == pv && _sp == sp && _out == output && _am == automan )
			{
				ShowAutoMan = true;
				ShowOutput = true;
				ShowSetpoint = true;
				
				// The test types call Invalidate here as well as through the caller, so the
				// blinking colour in LoopColor keeps advancing even when the data has not changed.
				if( _device == Model.BrasaTec9100 && _pvt_9100_type == PVT9100Type.test )
				{
					_pv_data = Update9100Variable( pv );
					_sp_data = "SP: " + Update9100SPVariable( sp );
					UpdateOutput( output, automan );
					Invalidate();
				}
				else if( _device != Model.BrasaTec9100 && _pvt_type == PVTType.test )
				{
					_pv_data = UpdateVariable( pv );
					_sp_data = "SP: " + UpdateVariable( sp );
					UpdateOutput( output, automan );
					Invalidate();
				}
				else return false;
			}
			else
			{
				switch(_device)
				{
					case Model.BrasaTec9100:
						ShowAutoMan = true;
						ShowOutput = true;
						ShowSetpoint = true;

						switch(_pvt_9100_type)
						{
							case PVT9100Type.oxygen:
								if(_loop == Data.Loop1)
								{
									// Loop 1 of an oxygen setup goes through Format9100O2, whose
									// output depends on _o2_mode and on the sign of pv.
									Format9100O2( pv, sp, output, automan );
								}
								else
								{
									_pv_data = Update9100Variable( pv );
									_sp_data = "SP: " + Update9100SPVariable( sp );
									UpdateOutput( output, automan );
								}
								break;

							case PVT9100Type.boiler_probe:
								if(_loop == Data.Loop1)
								{
									// Here sp is used as the mantissa and output as the exponent.
									// For example, sp 1234 and output -3 give "1.234e2". The
									// output and auto/manual buttons are blanked, so clicking them
									// raises nothing.
									_pv_data = O2Power( sp, output );
									_sp_data = "SP:";
									_out_data = "";
									_am_data = "";
								}
								else
								{
									_pv_data = Update9100Variable( pv );
									_sp_data = "SP: " + Update9100SPVariable( sp );
									UpdateOutput( output, automan );
								}
								break;

							case PVT9100Type.test:
								_pv_data = Update9100Variable( pv );
								_sp_data = "SP: " + Update9100SPVariable( sp );
								UpdateOutput( output, automan );
								Invalidate();
								break;

							default:
								_pv_data = Update9100Variable( pv );
								_sp_data = "SP: " + Update9100SPVariable( sp );
								UpdateOutput( output, automan );
								break;
						}
						break;
					
					case Model.BrasaTec9120:

						switch( _pvt_9120_type )
						{
							case PVT9120Type.oxygen:
								ShowAutoMan = true;
								ShowOutput = true;
								ShowSetpoint = true;
								
								if(_loop == Data.Loop1)
								{
									Format9100O2( pv, sp, output, automan );
								}
								else
								{
									_pv_data = Update9120Variable( pv );
									_sp_data = "SP: " + Update9120SPVariable( sp );
									UpdateOutput( output, automan );
								}
								break;
							
							// Only the PV is meaningful in this mode. The other three buttons are
							// hidden and their cached strings keep their old values.
							case PVT9120Type.probe_redundancy:
								ShowAutoMan = false;
								ShowOutput = false;
								ShowSetpoint = false;
								_pv_data = Update9120Variable( pv );
								break;
							
							case PVT9120Type.test:
								ShowAutoMan = true;
								ShowOutput = true;
								ShowSetpoint = true;
								// The PV text comes from the 9100 formatter, which returns the raw
								// integer while PVT9100 is test. The SP text comes from the 9120
								// formatter.
								_pv_data = Update9100Variable( pv );
								_sp_data = "SP: " + Update9120SPVariable( sp );
								UpdateOutput( output, automan );
								Invalidate();
								break;
							
							default:
								// Simple nitrider hides the SP, output and auto/manual buttons,
								// but their strings are still formatted so they are ready if the
								// type changes.
								if(_pvt_9120_type == PVT9120Type.simple_nitrider)
								{
									ShowAutoMan = false;
									ShowOutput = false;
									ShowSetpoint = false;
								}
								else
								{
									ShowAutoMan = true;
									ShowOutput = true;
									ShowSetpoint = true;
								}
								_pv_data = Update9120Variable( pv );
								_sp_data = "SP: " + Update9120SPVariable( sp );
								UpdateOutput( output, automan );
								break;
						}
						break;
					
					case Model.BrasaTec9210: case Model.BrasaTec9220:
						ShowAutoMan = true;
						ShowOutput = true;
						ShowSetpoint = true;
						
						_pv_data = UpdateVariable(pv);
						_sp_data = "SP: " + UpdateVariable(sp);
						UpdateOutput( output, automan );
						break;
					
					default:
						ShowAutoMan = true;
						ShowOutput = true;
						ShowSetpoint = true;
						
						_pv_data = UpdateVariable(pv);
						_sp_data = "SP: " + UpdateVariable(sp);
						UpdateOutput( output, automan );
						break;
				}
			}
			
			return true;
		}
		
		/// <summary>
		/// Formats a PV or SP value for non-9100/9120 devices. A 9215 returns early based on
		/// CustomPVT and Option. Every other device switches on PVT and DisplayLoop. Loop 1 usually
		/// carries the process unit and decimals, and other loops show a whole-number temperature.
		/// </summary>
		private string UpdateVariable( short var )
		{
			string units = " ";
			
			if(Device == Model.BrasaTec9215)
			{
				int type = CustomPVT;
				
				switch( type )
				{
					case 0:
						if(_loop == Data.Loop1)
							return FormatData(var, 2) + " %C";
						return FormatData(var, 0) + _temp;					
					
					case 7:
						switch(_loop)
						{
							case Data.Loop1:
								// The shift binds tighter than the mask, so this reads bits 1 to 3
								// of Option. For example, Option 4 gives 2, which shows " Kn"
								// here.
								switch( Option >> 1 & 0x0007 )
								{
									case 2: units = " Kn"; break;
									case 3: units = " sKn"; break;
									default: units = " DA"; break;
								}
								
								// Raw values above 10000 (100.00 at two decimals) are clamped to a
								// fixed "100.00" label.
								if( var > 10000 )
									return "100.00" + units;
								return FormatData(var, 2) + units;
							
							case Data.Loop2:
							case Data.Loop3:
							default:
								return FormatData(var, 0) + _temp;
						}
					
					default:
						switch(_loop)
						{
							case Data.Loop1:
								switch( Option >> 1 & 0x0007 )
								{
									case 1: units = " sKn"; break;
									case 2: units = " Kn"; break;
									case 3: units = " sKn"; break;
									case 4: units = " Cp"; break;
									case 5: units = " Cp"; break;
									case 6: units = " Kc"; break;
									case 7: units = " Ko"; break;
									default: units = " DA"; break;
								}
								
								if( var > 10000 )
									return "100.00" + units;
								return FormatData(var, 2) + units;
							
							case Data.Loop2:
							case Data.Loop3:
							default:
								return FormatData(var, 0) + _temp;
						}
				}
			}

			switch(_pvt_type)
			{
				case PVTType.dewpoint:
					if(_loop == Data.Loop1)
					{
						if( _degree == Degree.Celcius )
							return FormatData(var, 1) + _temp;
						return FormatData(var, 0) + _temp;
					}
					return FormatData(var, 0) + _temp;
				
				case PVTType.vacuum: case PVTType.cascade:
					return FormatData(var, 0) + _temp;
				
				case PVTType.oxygen:
					if(_loop == Data.Loop1)
						return FormatData(var, 1) + " O2";
					return FormatData(var, 0) + _temp;
				
				case PVTType.millivolts: case PVTType.millivolt_rtc:
					if(_loop == Data.Loop1)
						return FormatData(var, 0) + " mV";
					return FormatData(var, 0) + _temp;
				
				case PVTType.multiloop: case PVTType.test:
					return FormatData(var, 0);
				
				case PVTType.fnc:
					if(_device == Model.BrasaTec9205)
					{
						if(_loop == Data.Loop1)
						{
							if(_degree == Degree.Celcius)
								return FormatData(var, 1) + _temp;
							return FormatData(var, 0) + _temp;
						}
						return FormatData(var, 0) + _temp;
					}
					
					// A loop outside 1 to 3 breaks out and falls through to the carbon-style
					// default at the end of the method.
					switch(_loop)
					{
							case Data.Loop1:
								return FormatData(var, 2) + "%";
							case Data.Loop2:
								return FormatData(var, 0) + _temp;
							case Data.Loop3:
								return FormatData(var, 0) + _temp;
					}
					break;
				
				case PVTType.nitrider:
					switch(_loop)
					{
							case Data.Loop1:
								return FormatData(var, 2);
							
							case Data.Loop2:
								return FormatData(var, 0) + _temp;
							
							case Data.Loop3:
								// When _lp3_mode is 3, loop 3 is shown as a temperature. Otherwise
								// it shows two decimals with a "BP" suffix.
								if(_lp3_mode == 3) return FormatData(var, 0) + _temp;
								return FormatData(var, 2) + "BP";
					}
					break;
				
				case PVTType.carbon_dtc:
					switch(_loop)
					{
							case Data.Loop1:
								return FormatData(var, 2) + " %C";
							
							case Data.Loop2:
								return FormatData(var, 0) + _temp;
							
							default:
								return FormatData(var, 0);
					}

				case PVTType.ir_probe: case PVTType.carbon: case PVTType.carbon_rtc:
					if(_loop == Data.Loop1)
						return FormatData(var, 2) + " %C";
					return FormatData(var, 0) + _temp;
			}
			
			if(_loop == Data.Loop1)
				return FormatData(var, 2) + " %C";
			return FormatData(var, 0) + _temp;
		}

		/// <summary>
		/// Builds scientific notation from a mantissa with three implied decimals and an exponent
		/// offset by 5. For example, man 2500 and exp -7 give "2.500e-2".
		/// </summary>
		string O2Power( short man, short exp )
		{
			return FormatData( man, 3 ) + "e" + (exp+5).ToString();
		}
		
		/// <summary>
		/// Formats loop 1 of an oxygen setup according to _o2_mode. Modes 1 and the default show
		/// one decimal while pv is 1 or more, and otherwise switch to the O2Power form using sp and
		/// output. Mode 1 always blanks the output and auto/manual buttons.
		/// </summary>
		void Format9100O2( short pv, short sp, short output, short automan )
		{
			switch(_o2_mode)
			{
				case 1:
					if(pv >= 1)
					{
						_pv_data = FormatData(pv, 1);
						_sp_data = FormatData(sp, 1);
					}
					else
					{
						_pv_data =O2Power( sp, output );
						_sp_data = "";
					}
					_out_data = "";
					_am_data = "";
					break;
				
				case 2:
					// Treats the raw values as hundredths of a base-10 exponent offset by 20. For
					// example, pv 1800 gives 10^(18-20) = 0.01, shown as "1.00e-02%".
					double e = Math.Pow( 10.0, (double)pv/100.0 - 20 );
					double g = Math.Pow( 10.0, (double)sp/100.0 - 20 );
					_pv_data = e.ToString("0.00e00") + "%";
					_sp_data = g.ToString("0.00e00") + "%";
					UpdateOutput( output, automan );
					break;

				default:
					if(pv >= 1)
					{
						_pv_data = FormatData(pv, 1) + "%";
						_sp_data = FormatData(sp, 1) + "%";
						UpdateOutput( output, automan );
					}
					else
					{
						_pv_data = O2Power( sp, output ) + "%";
						_sp_data = "";
						_out_data = "";
						_am_data = "";
					}
					break;
			}
		}
		
		/// <summary>
		/// Formats a PV for the 9100 according to PVT9100. An empty return blanks the PV button,
		/// which also stops PVClick. Types without a case fall back to one decimal with " % O2".
		/// </summary>
		string Update9100Variable( short var )
		{
			switch(_pvt_9100_type)
			{
				case PVT9100Type.carbon:
					return FormatData(var, 2) + " %C";
				
				case PVT9100Type.dewpoint:
					return FormatData(var, 0) + _temp;
				
				case PVT9100Type.millivolts:
					return FormatData(var, 0) + " mV";
				
				case PVT9100Type.oxygen:
					if(_loop == Data.Loop2)
						return FormatData(var, 0) + _temp;
					return "";
				
				case PVT9100Type.vacuum: case PVT9100Type.temp1: case PVT9100Type.temp2: case PVT9100Type.boiler_probe:
					return FormatData(var, 0) + _temp;
				
				case PVT9100Type.hp_mv_temp:
					if(_loop == Data.Loop1)
						return FormatData(var, 0) + " mV";
					return FormatData(var, 0) + _temp;
				
				case PVT9100Type.heated_probe:
					return FormatData(var, 2) + " % O2";
				
				case PVT9100Type.generic_dual_loop: case PVT9100Type.redundant_probe: case PVT9100Type.test:
					return FormatData(var, 0);
				
				case PVT9100Type.dual_pulse:
					if(_loop == Data.Loop1)
						return FormatData(var, 2);
					return FormatData(var, 0);
			}
			
			return FormatData(var, 1) + " % O2";
		}

		/// <summary>
		/// Matches Update9100Variable except that vacuum, temp1, temp2 and boiler_probe setpoints
		/// carry no unit suffix, and dual_pulse setpoints are never scaled.
		/// </summary>
		string Update9100SPVariable( short var )
		{
			switch(_pvt_9100_type)
			{
				case PVT9100Type.carbon:
					return FormatData(var, 2) + " %C";
				
				case PVT9100Type.dewpoint:
					return FormatData(var, 0) + _temp;
				
				case PVT9100Type.millivolts:
					return FormatData(var, 0) + " mV";
				
				case PVT9100Type.oxygen:
					if(_loop == Data.Loop2)
						return FormatData(var, 0) + _temp;
					return "";
				
				case PVT9100Type.vacuum: case PVT9100Type.temp1: case PVT9100Type.temp2: case PVT9100Type.boiler_probe:
					return FormatData(var, 0);
				
				case PVT9100Type.heated_probe:
					return FormatData(var, 2) + " % O2";
				
				case PVT9100Type.hp_mv_temp:
					if(_loop == Data.Loop1)
						return FormatData(var, 0) + " mV";
					return FormatData(var, 0) + _temp;
				
				case PVT9100Type.generic_dual_loop: case PVT9100Type.redundant_probe:
				case PVT9100Type.dual_pulse:
				case PVT9100Type.test:
					return FormatData(var, 0);
			}
			
			return FormatData(var, 1) + " % O2";
		}

		/// <summary>
		/// Formats a PV for the 9120. Loop 1 carries the process unit and scale, and other loops
		/// show whole degrees with _temp.
		/// </summary>
		string Update9120Variable( short var )
		{
			switch(_pvt_9120_type)
			{
				case PVT9120Type.carbon:
					if(_loop == Data.Loop1)
						return FormatData(var, 2) + " %C";
					return FormatData(var, 0) + _temp;
				
				case PVT9120Type.dewpoint:
					if(_loop == Data.Loop1)
					{
						if( _degree == Degree.Celcius )
							return FormatData(var, 1) + _temp;
						return FormatData(var, 0) + _temp;
					}
					return FormatData(var, 0) + _temp;
				
				case PVT9120Type.millivolts:
					if(_loop == Data.Loop1)
						return FormatData(var, 0) + " mV";
					return FormatData(var, 0) + _temp;
				
				case PVT9120Type.oxygen:
					if(_loop == Data.Loop1)
						return FormatData(var, 2) + " % O2";
					return FormatData(var, 0) + _temp;
				
				case PVT9120Type.probe_redundancy: case PVT9120Type.dual_loop: case PVT9120Type.test:
					return FormatData(var, 0);
				
				case PVT9120Type.simple_nitrider:
					if(_loop == Data.Loop1)
						return FormatData(var, 1) + " %";
					return FormatData(var, 0) + _temp;
			}
			
			return FormatData(var, 1) + " % O2";
		}

		/// <summary>
		/// Returns the same strings as Update9120Variable for every PVT9120 value; this copy is
		/// used for setpoints.
		/// </summary>
		string Update9120SPVariable( short var )
		{
			switch(_pvt_9120_type)
			{
				case PVT9120Type.carbon:
					if(_loop == Data.Loop1)
						return FormatData(var, 2) + " %C";
					return FormatData(var, 0) + _temp;
				
				case PVT9120Type.dewpoint:
					if(_loop == Data.Loop1)
					{
						if( _degree == Degree.Celcius )
							return FormatData(var, 1) + _temp;
						return FormatData(var, 0) + _temp;
					}
					return FormatData(var, 0) + _temp;
				
				case PVT9120Type.millivolts:
					if(_loop == Data.Loop1)
						return FormatData(var, 0) + " mV";
					return FormatData(var, 0) + _temp;
				
				case PVT9120Type.oxygen:
					if(_loop == Data.Loop1)
						return FormatData(var, 2) + " % O2";
					return FormatData(var, 0) + _temp;
				
				case PVT9120Type.simple_nitrider:
					if(_loop == Data.Loop1)
						return FormatData(var, 1) + " %";
					return FormatData(var, 0) + _temp;
				
				case PVT9120Type.probe_redundancy: case PVT9120Type.dual_loop: case PVT9120Type.test:
					return FormatData(var, 0);
			}
			
			return FormatData(var, 1) + " % O2";
		}
		
		/// <summary>
		/// Treats dp as the number of implied decimal places. For example, 1234 with dp 2 gives
		/// "12.34", and with dp 0 or anything outside 1 to 4 gives "1234". The separator follows
		/// the current culture.
		/// </summary>
		string FormatData( short data, int dp )
		{
			switch( dp )
			{
				case 1: return (data / 10.0).ToString( "0.0" );
				case 2: return (data / 100.0).ToString( "0.00" );
				case 3: return (data / 1000.0).ToString( "0.000" );
				case 4: return (data / 10000.0).ToString( "0.0000" );
			}
			return data.ToString();
		}
		
		/// <summary>
		/// A value of -9999 blanks the matching button text, which also stops its click event. The
		/// 9215 reports output in tenths, and integer division truncates them: 755 shows as "75%".
		/// An automan of 0 means "man" and any other value "auto".
		/// </summary>
		void UpdateOutput( short output, short automan )
		{
			if(output == -9999) _out_data = "";
			else
			{
				if(Device == Model.BrasaTec9215) _out_data = (output/10).ToString() + "%";
				else _out_data = output.ToString() + "%";
			}
			
			if(automan == -9999) _am_data = "";
			else
			{
				if(automan == 0) _am_data = "man";
				else _am_data = "auto";
			}
		}
		
		/// <summary>
		/// Picks the PV and SP text colour. The 9100 and 9120 return from their inner switch for
		/// every type, so only other devices reach the PVTType switch. Unmatched types end in red.
		/// </summary>
		Color LoopColor( Data loop )
		{
			switch(_device)
			{
				case Model.BrasaTec9100:
					switch(_pvt_9100_type)
					{
						case PVT9100Type.carbon: return Color.Teal;
						case PVT9100Type.dewpoint: return Color.Blue;
						case PVT9100Type.oxygen: return Color.Green;
						case PVT9100Type.vacuum: return Color.Red;
						case PVT9100Type.millivolts: return Color.Black;
						case PVT9100Type.temp1: return Color.Red;
						case PVT9100Type.heated_probe: return Color.Green;
						case PVT9100Type.temp2: return Color.Red;
						case PVT9100Type.boiler_probe:
							if(loop == Data.Loop1) return Color.Green;
							return Color.Red;
						case PVT9100Type.hp_mv_temp:
							if(loop == Data.Loop1) return Color.Black;
							return Color.Red;
						case PVT9100Type.dual_pulse: return Color.Coral;
						case PVT9100Type.generic_dual_loop: return Color.IndianRed;
						case PVT9100Type.redundant_probe: return Color.Black;
						case PVT9100Type.test:
							// Alternates on each call, and OnPaint calls this once per paint, so
							// repeated repaints blink between yellow and black.
							if(_test_mode) { _test_mode = false; return Color.Yellow; }
							_test_mode = true;
							return Color.Black;
						default: return Color.Red;
					}

				case Model.BrasaTec9120:
					switch( _pvt_9120_type )
					{
						case PVT9120Type.carbon:
							if(loop == Data.Loop1) return Color.Teal;                               
							return Color.Red;
						case PVT9120Type.dewpoint:
							if(loop == Data.Loop1) return Color.Blue;
							return Color.Red;
						case PVT9120Type.oxygen: case PVT9120Type.millivolts: case PVT9120Type.probe_redundancy:
							if(loop == Data.Loop1) return Color.Black;
							return Color.Red;
						case PVT9120Type.simple_nitrider:
							return Color.Blue;
						case PVT9120Type.dual_loop:
							return Color.IndianRed;
						case PVT9120Type.test:
							if(_test_mode) { _test_mode = false; return Color.Yellow; }
							_test_mode = true;
							return Color.Black;
						default:
							return Color.Red;
					}
			}

			switch(_pvt_type)
			{
				case PVTType.ir_probe: case PVTType.carbon:
					if(loop == Data.Loop1) return Color.Teal;
					return Color.Red;
				
				case PVTType.carbon_dtc:
					if(loop == Data.Loop1) return Color.Teal;
					if(loop == Data.Loop2) return Color.Red;
					return Color.Black;
				
				case PVTType.dewpoint:
					if(loop == Data.Loop1) return Color.Blue;
					return Color.Red;
				
				case PVTType.oxygen:
					if(loop == Data.Loop1) return Color.Green;
					return Color.Red;
				
				case PVTType.millivolts: case PVTType.millivolt_rtc:
					if(loop == Data.Loop1) return Color.Black;
					return Color.Red;
				
				case PVTType.vacuum:
					return Color.Red;
				
				case PVTType.multiloop:
					return Color.IndianRed;
				
				case PVTType.test:
					if(_test_mode) { _test_mode = false; return Color.Yellow; }
					_test_mode = true;
					return Color.Black;
				
				case PVTType.nitrider:
				case PVTType.fnc:
					if(_device == Model.BrasaTec9205)
					{
						if(loop == Data.Loop1) return Color.Blue;
						return Color.Red;
					}
					
					// Switches on the _loop field rather than the loop parameter; OnPaint passes
					// _loop, so both hold the same value there.
					switch(_loop)
					{
						case Data.Loop1: return Color.Purple;
						case Data.Loop2: return Color.Red;
						default: return Color.Brown;
					}
			}
			return Color.Red;
		}
		
		#region event triggers
		/// <summary>
		/// Copies each delegate check-then-invoke so handlers run only when at least one is
		/// subscribed. The message passed is whatever the caller supplies.
		/// </summary>
		protected void OnPVClick( string message )
		{ if( PVClick != null ) PVClick( message ); }
		protected void OnSetpointClick( string message )
		{ if( SetpointClick != null ) SetpointClick( message ); }
		protected void OnOutputClick( string message )
		{ if( OutputClick != null ) OutputClick( message ); }
		protected void OnAutomanClick( string message )
		{ if( AutomanClick != null ) AutomanClick( message ); }
		#endregion
		
		
		/// <summary>
		/// Raises the event with the text on display, and only when that text is non-empty, so a
		/// button blanked by a formatter raises nothing when clicked.
		/// </summary>
		void Setpoint_Clicked(object sender, EventArgs e )
		{ if( SP.Text.Length > 0 ) OnSetpointClick( SP.Text ); }
		
		void Output_Clicked(object sender, EventArgs e)
		{ if( OUT.Text.Length > 0 ) OnOutputClick( OUT.Text ); }
		
		void Automanual_Clicked(object sender, EventArgs e)
		{ if( AM.Text.Length > 0 ) OnAutomanClick( AM.Text ); }
		
		void PV_Clicked(object sender, EventArgs e)
		{ if( PV.Text.Length > 0 ) OnPVClick( PV.Text ); }
		
		void Interface_LayoutChanged(object sender, LayoutEventArgs e)
		{	ResizeMe();	}
		
		void Interface_Resized(object sender, EventArgs e)
		{	ResizeMe();	}

		/// <summary>
		/// Sizes the panel 2 pixels inside the control, gives PV 42% and SP 30% of the height, and
		/// splits the rest between OUT and AM. Each neighbour overlaps by a pixel or two to hide
		/// the double borders. At 302 by 302, PV is 296 by 126, SP starts at y 125 with height 90,
		/// and OUT and AM start at y 214 with height 87, with AM at x 148.
		/// </summary>
		void ResizeMe()
		{
			float height = Height;
			float width = Width;
			
			Point loc = new Point(0,0);
			Size size = new Size((int)(width-2), (int)(height-2));
			panel1.Size = size;
			panel1.Location = loc;
			
			size = new Size(panel1.Width - 4, (int)(height*.42));
			PV.Size = size;
			PV.Location = loc;

			loc = new Point(0, PV.Height-1);
			size = new Size(panel1.Width - 4, (int)(height*.3));
			SP.Size = size;
			SP.Location = loc;
			
			loc = new Point(0, (PV.Height + SP.Height) - 2);
			// The height is whatever remains of the panel below PV and SP, plus 3 to cover the
			// overlaps, and AM reuses this same size.
			size = new Size((int)(panel1.Width/2f - 1), (panel1.Height-(PV.Height+SP.Height)+3));
			OUT.Size = size;
			OUT.Location = loc;
			
			loc = new Point((int)(panel1.Width/2f - 2), (PV.Height + SP.Height) - 2);
			AM.Size = size;
			AM.Location = loc;
			
			Invalidate();
		}
	}
}
