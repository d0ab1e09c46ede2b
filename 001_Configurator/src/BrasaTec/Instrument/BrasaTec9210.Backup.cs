/*
 * Turns a raw array of instrument registers into a flat, ordered list of labelled rows for a
 * configuration backup. Backup walks the sections in a fixed order. Each section gets a blue
 * heading row with an empty value, followed by the rows built by a section helper or by inline
 * loops over register tables. The two AddToList overloads append either a whole section or a
 * single row, so the output order matches the call order. UsesGlobalValveDP reads the register
 * word at index 0 of the active device to pick between global and per-valve valve settings.
 */
namespace BrasaTec.Instrument
{
   public partial class BrasaTec9210 : InstrumentBase
   {
		/// <summary>
		/// Backup data
		/// </summary>
		public override System.Collections.Generic.List<DataPair> Backup(ref short[] data)
		{
			System.Collections.Generic.List<DataPair> working = new System.Collections.Generic.List<DataPair>();
			AddToList(ref working, new DataPair("Revision", "", System.Drawing.Color.Blue));
			// Word 0 is shown in hundredths with two decimals, e.g. a raw 523 becomes "5.23". The
			// row records index 0 and the raw value.
			AddToList(ref working, new DataPair("Revision", ((double)data[0] / 100).ToString("0.00"), 0, data[0]));
			// There are three PID loop sections. Each call passes the loop index i (0 to 2) so the
			// helper can pick that loop's registers.
			for (int i = 0; i < 3; i++)
			{
				AddToList(ref working, new DataPair("PID Loop " + (i + 1).ToString() + " Setup", "", System.Drawing.Color.Blue));
				AddToList(ref working, PIDSetup(ref data, i));
			}
			AddToList(ref working, new DataPair("Event Run Program Setup", "", System.Drawing.Color.Blue));
			AddToList(ref working, EventRunProgramSetup(ref data));
			AddToList(ref working, new DataPair("Load TC Setup", "", System.Drawing.Color.Blue));
			AddToList(ref working, LoadTCSetup(ref data));
			AddToList(ref working, new DataPair("Port Setup", "", System.Drawing.Color.Blue));
			AddToList(ref working, PortSetup(ref data));
			AddToList(ref working, new DataPair("Slave Instrument Setup", "", System.Drawing.Color.Blue));
			AddToList(ref working, InstrumentSetup(ref data));
			// Five zone sections, numbered 1 to 5 in the heading while the helper receives 0 to 4.
			for (int i = 0; i < 5; i++)
			{
				AddToList(ref working, new DataPair("Zone " + (i + 1).ToString() + " Assignment", "", System.Drawing.Color.Blue));
				AddToList(ref working, ZoneAssignment(ref data, i));
			}
			AddToList(ref working, new DataPair("Furnace Setup", "", System.Drawing.Color.Blue));
			AddToList(ref working, FurnaceSetup(ref data));
			AddToList(ref working, new DataPair("Wait Limits", "", System.Drawing.Color.Blue));
			AddToList(ref working, WaitLimits(ref data));
			AddToList(ref working, new DataPair("Furnace Name", "", System.Drawing.Color.Blue));
			AddToList(ref working, FurnaceName(ref data));
			for (int i = 0; i < 3; i++)
			{
				AddToList(ref working, new DataPair("Alarm " + (i + 1).ToString() + " Setup", "", System.Drawing.Color.Blue));
				AddToList(ref working, AlarmSetup(ref data, i));
			}
			AddToList(ref working, new DataPair("Relay Assignments", "", System.Drawing.Color.Blue));
			AddToList(ref working, RelayAssignment(ref data));
			AddToList(ref working, new DataPair("Relay Setpoints", "", System.Drawing.Color.Blue));
			AddToList(ref working, RelaySetpoints(ref data));
			for (int i = 0; i < 3; i++)
			{
				AddToList(ref working, new DataPair("Input " + (i + 1).ToString() + " Setup", "", System.Drawing.Color.Blue));
				AddToList(ref working, InputSetup(ref data, i));
			}
			for (int i = 0; i < 2; i++)
			{
				AddToList(ref working, new DataPair("Output " + (i + 1).ToString() + " Setup", "", System.Drawing.Color.Blue));
				AddToList(ref working, OutputSetup(ref data, i));
			}
			AddToList(ref working, new DataPair("Passcodes", "", System.Drawing.Color.Blue));
			AddToList(ref working, Passcode(ref data));
			AddToList(ref working, new DataPair("IP Address", "", System.Drawing.Color.Blue));
			AddToList(ref working, IPAddress(ref data));
			AddToList(ref working, new DataPair("Event Control", "", System.Drawing.Color.Blue));
			AddToList(ref working, EventControl(ref data));
			AddToList(ref working, new DataPair("Valve Setup", "", System.Drawing.Color.Blue));
			AddToList(ref working, ValveSetup(ref data));
			// Four valve input sections follow the shared valve setup section above.
			for (int i = 0; i < 4; i++)
			{
				AddToList(ref working, new DataPair("Valve " + (i + 1).ToString() + " Input", "", System.Drawing.Color.Blue));
				AddToList(ref working, ValveInputs(ref data, i));
			}
			AddToList(ref working, new DataPair("Menu Security", "", System.Drawing.Color.Blue));
			AddToList(ref working, MenuSecurity(ref data));
			for (int i = 0; i < 5; i++)
			{
				AddToList(ref working, new DataPair("Curve " + (i + 1).ToString() + " Entry", "", System.Drawing.Color.Blue));
				AddToList(ref working, CurveEntry(ref data, i));
			}
			// Twenty-five alternate PID sections, each with its own heading row. This loop alone
			// adds 25 headings plus whatever AlternatePID returns per index.
			for (int i = 0; i < 25; i++)
			{
				AddToList(ref working, new DataPair("Alternate PID " + (i + 1).ToString() + " Setup", "", System.Drawing.Color.Blue));
				AddToList(ref working, AlternatePID(ref data, i));
			}
			for (int i = 0; i < 8; i++)
			{
				AddToList(ref working, new DataPair("Analog Input " + (i + 1).ToString() + " Setup", "", System.Drawing.Color.Blue));
				AddToList(ref working, AISetup(ref data, i));
			}
			AddToList(ref working, new DataPair("ADAM Offset", "", System.Drawing.Color.Blue));
			AddToList(ref working, ADAMOffset(ref data));
			AddToList(ref working, new DataPair("Auxiliary Setpoint Configuration", "", System.Drawing.Color.Blue));
			AddToList(ref working, AuxSPConfig(ref data));
			// DF1Setup's rows are appended with no blue heading of their own here, so they follow
			// straight after the auxiliary setpoint rows.
			AddToList(ref working, DF1Setup(ref data));
			AddToList(ref working, new DataPair("Technical Data", "", System.Drawing.Color.Blue));
			AddToList(ref working, BackupTechnicalData(ref data));
			AddToList(ref working, new DataPair("TC Extension Correction Curves", "", System.Drawing.Color.Blue));
			int count = 0;
			// Three correction curves, each with modeE points. Every point uses two consecutive
			// words: Temp at count and Offset at count + 1.
			for (int i = 0; i < 3; i++)
			{
				for (int j = 0; j < modeE; j++)
				{
					// The start of curve i is 2440 + i * IN1_DP, and each point advances by 2. For
					// example, curve 2 (i = 1), point 3 (j = 2) reads words 2444 + IN1_DP and 2445
					// + IN1_DP.
					count = 2440 + i * IN1_DP + j * 2;
					// Temp is formatted by _df.FormatData with argument 0 and Offset with argument
					// 3. The raw short and its index are kept alongside the text.
					working.Add(new DataPair("Curve " + (i + 1) + ": Point " + (j + 1) + " Temp", _df.FormatData(data[count], 0), count, data[count]));
					working.Add(new DataPair("Curve " + (i + 1) + ": Point " + (j + 1) + " Offset", _df.FormatData(data[count + 1], 3), count + 1, data[count + 1]));
				}
			}
			AddToList(ref working, new DataPair("Generic Instrument Configuration", "", System.Drawing.Color.Blue));
			// Sixteen generic instruments. Each owns a 12-word block at gen_list + i * 12 holding
			// four read groups, and a separate 12-word block at gen_inst_map + i * 12.
			for (int i = 0; i < 16; i++)
			{
				for (int j = 0; j < 4; j++)
				{
					// Read group j of instrument i starts at gen_list + i * 12 + j * 3 and holds
					// register, count and storage in that order. For example, instrument 3 (i =
					// 2), read 2 (j = 1) uses gen_list + 27 to gen_list + 29.
					working.Add(new DataPair("Instrument " + (i + 1) + " Register Read " + (j + 1), data[gen_list + i * 12 + j * 3].ToString(), gen_list + i * 12 + j * 3, data[gen_list + i * 12 + j * 3]));
					working.Add(new DataPair("Instrument " + (i + 1) + " Count " + (j + 1), data[gen_list + i * 12 + j * 3 + 1].ToString(), gen_list + i * 12 + j * 3 + 1, data[gen_list + i * 12 + j * 3 + 1]));
					working.Add(new DataPair("Instrument " + (i + 1) + " Storage " + (j + 1), data[gen_list + i * 12 + j * 3 + 2].ToString(), gen_list + i * 12 + j * 3 + 2, data[gen_list + i * 12 + j * 3 + 2]));
				}
				// The map block lists PV, SP and Output in turn, each as memory, register,
				// in-scale and out-scale, at offsets 0 to 9 from gen_inst_map + i * 12.
				working.Add(new DataPair("Instrument " + (i + 1) + " PV Memory", data[gen_inst_map + i * 12].ToString(), gen_inst_map + i * 12, data[gen_inst_map + i * 12]));
				working.Add(new DataPair("Instrument " + (i + 1) + " PV Register", data[gen_inst_map + i * 12 + 1].ToString(), gen_inst_map + i * 12 + 1, data[gen_inst_map + i * 12 + 1]));
				working.Add(new DataPair("Instrument " + (i + 1) + " PV In Scale", data[gen_inst_map + i * 12 + 2].ToString(), gen_inst_map + i * 12 + 2, data[gen_inst_map + i * 12 + 2]));
				working.Add(new DataPair("Instrument " + (i + 1) + " PV Out Scale", data[gen_inst_map + i * 12 + 3].ToString(), gen_inst_map + i * 12 + 3, data[gen_inst_map + i * 12 + 3]));
				working.Add(new DataPair("Instrument " + (i + 1) + " SP Memory", data[gen_inst_map + i * 12 + 4].ToString(), gen_inst_map + i * 12 + 4, data[gen_inst_map + i * 12 + 4]));
				working.Add(new DataPair("Instrument " + (i + 1) + " SP Register", data[gen_inst_map + i * 12 + 5].ToString(), gen_inst_map + i * 12 + 5, data[gen_inst_map + i * 12 + 5]));
				working.Add(new DataPair("Instrument " + (i + 1) + " SP In Scale", data[gen_inst_map + i * 12 + 6].ToString(), gen_inst_map + i * 12 + 6, data[gen_inst_map + i * 12 + 6]));
				working.Add(new DataPair("Instrument " + (i + 1) + " SP Out Scale", data[gen_inst_map + i * 12 + 7].ToString(), gen_inst_map + i * 12 + 7, data[gen_inst_map + i * 12 + 7]));
				working.Add(new DataPair("Instrument " + (i + 1) + " Output Memory", data[gen_inst_map + i * 12 + 8].ToString(), gen_inst_map + i * 12 + 8, data[gen_inst_map + i * 12 + 8]));
				working.Add(new DataPair("Instrument " + (i + 1) + " Output Register", data[gen_inst_map + i * 12 + 9].ToString(), gen_inst_map + i * 12 + 9, data[gen_inst_map + i * 12 + 9]));
				// The last two map entries use modeE and No_tune_pts as their offsets within the
				// block, not literal numbers.
				working.Add(new DataPair("Instrument " + (i + 1) + " Output In Scale", data[gen_inst_map + i * 12 + modeE].ToString(), gen_inst_map + i * 12 + modeE, data[gen_inst_map + i * 12 + modeE]));
				working.Add(new DataPair("Instrument " + (i + 1) + " Output Out Scale", data[gen_inst_map + i * 12 + No_tune_pts].ToString(), gen_inst_map + i * 12 + No_tune_pts, data[gen_inst_map + i * 12 + No_tune_pts]));
			}
			AddToList(ref working, new DataPair("Generic Block Write Table", "", System.Drawing.Color.Blue));
			// Sixteen block-write entries of five words each at gen_blk_wr + i * 5: instrument,
			// interval, data start, data target, count. These rows show the plain integer text
			// with no FormatData scaling.
			for (int i = 0; i < 16; i++)
			{
				working.Add(new DataPair("Block Write " + (i + 1) + " Instrument", data[gen_blk_wr + i * 5].ToString(), gen_blk_wr + i * 5, data[gen_blk_wr + i * 5]));
				working.Add(new DataPair("Block Write " + (i + 1) + " Interval", data[gen_blk_wr + i * 5 + 1].ToString(), gen_blk_wr + i * 5 + 1, data[gen_blk_wr + i * 5 + 1]));
				working.Add(new DataPair("Block Write " + (i + 1) + " Data Start", data[gen_blk_wr + i * 5 + 2].ToString(), gen_blk_wr + i * 5 + 2, data[gen_blk_wr + i * 5 + 2]));
				working.Add(new DataPair("Block Write " + (i + 1) + " Data Target", data[gen_blk_wr + i * 5 + 3].ToString(), gen_blk_wr + i * 5 + 3, data[gen_blk_wr + i * 5 + 3]));
				working.Add(new DataPair("Block Write " + (i + 1) + " Count", data[gen_blk_wr + i * 5 + 4].ToString(), gen_blk_wr + i * 5 + 4, data[gen_blk_wr + i * 5 + 4]));
			}
			AddToList(ref working, new DataPair("Generic IP Address Table", "", System.Drawing.Color.Blue));
			// Sixteen address entries of five words each at gen_IP_info + i * 5. Four words are
			// shown as octets and the fifth as the port, each as its raw short text.
			for (int i = 0; i < 16; i++)
			{
				working.Add(new DataPair("IP Address " + (i + 1) + " Octet 1", data[gen_IP_info + i * 5].ToString(), gen_IP_info + i * 5, data[gen_IP_info + i * 5]));
				working.Add(new DataPair("IP Address " + (i + 1) + " Octet 2", data[gen_IP_info + i * 5 + 1].ToString(), gen_IP_info + i * 5 + 1, data[gen_IP_info + i * 5 + 1]));
				working.Add(new DataPair("IP Address " + (i + 1) + " Octet 3", data[gen_IP_info + i * 5 + 2].ToString(), gen_IP_info + i * 5 + 2, data[gen_IP_info + i * 5 + 2]));
				working.Add(new DataPair("IP Address " + (i + 1) + " Octet 4", data[gen_IP_info + i * 5 + 3].ToString(), gen_IP_info + i * 5 + 3, data[gen_IP_info + i * 5 + 3]));
				working.Add(new DataPair("IP Address " + (i + 1) + " Port", data[gen_IP_info + i * 5 + 4].ToString(), gen_IP_info + i * 5 + 4, data[gen_IP_info + i * 5 + 4]));
			}
			// DABias takes no register array, unlike the other section helpers, and is appended
			// last with no heading row.
			AddToList(ref working, DABias());
			return working;
		}
		/// <summary>
		/// Copies every row of add into receive in order. A null add list throws when the foreach
		/// starts.
		/// </summary>
		private void AddToList(ref System.Collections.Generic.List<DataPair> receive, System.Collections.Generic.List<DataPair> add)
		{
			foreach (DataPair dp in add) receive.Add(dp);
		}
		/// <summary>
		/// Appends one row, used mostly for section heading rows.
		/// </summary>
		private void AddToList(ref System.Collections.Generic.List<DataPair> receive, DataPair add)
		{
			receive.Add(add);
		}	
	    /// <summary>
	    /// Property that determines whether or not the valve control parameters are global or per-valve
	    /// </summary>
	    private bool UsesGlobalValveDP
	    {
		    // The test reads word 0 of Configurator.Global.I.ActiveDevice.data, not the array
		    // passed to Backup. That is the same word Backup labels Revision.
		    get
		    {
		        // Any value strictly below zone_chart_atm counts as global.
		        if (Configurator.Global.I.ActiveDevice.data[0] < zone_chart_atm) return true;
		        // Values strictly between System_error and DA_offset70 also count as global. Both
		        // bounds are exclusive, so a value equal to either bound falls through to false.
		        if (Configurator.Global.I.ActiveDevice.data[0] > System_error && Configurator.Global.I.ActiveDevice.data[0] < DA_offset70) return true;
		        return false;
		    }
	    }
   }
}
