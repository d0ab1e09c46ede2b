/*
 * Shows 100 consecutive 16-bit registers, starting at a chosen read offset, in a 10-by-10 grid,
 * and writes a block of ten words starting at a chosen write offset. A low-priority background
 * thread calls Global.I.DC.ConfirmRequest(_read_offset, 100) about once a second while the link is
 * up. Separately, a UI timer pulls the same range with Global.I.GetData and rewrites only the
 * cells whose value changed. The thread and the UI share _read_offset and _running. The
 * constructor starts the thread, and closing the form clears _running and waits for the thread to
 * exit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Threading;

namespace Configurator
{
    public partial class frmRWRawData : Form
    {
      /// <summary>
      /// Last value shown for each register, indexed 0..99 relative to _read_offset. It is seeded
      /// with -1, so a register that really reads -1 needs no cell update, because its cell already
      /// shows "-1".
      /// </summary>
      List<short> _display_data = new List<short>(100);
      List<int>   _color_map    = new List<int>(100);
      Thread      _rThread;
      /// <summary>
      /// Polled by the worker loop; once it is false, the thread ends after its current sleep.
      /// </summary>
      bool        _running = true;
      /// <summary>
      /// Written on the UI thread from OffsetNumeric, and read by both the worker thread and the
      /// timer.
      /// </summary>
      int         _read_offset;
      
      /// <summary>
      /// The 100 slots must exist before the Load handler runs, because Load reads all of them.
      /// After starting the thread, the constructor spins until IsAlive becomes true, so the form
      /// never returns with a thread that has not yet begun.
      /// </summary>
      public frmRWRawData()
      {
          for (int i=0; i<100; i++)
          {
              _display_data.Add(-1);
              _color_map.Add(0);
          }
         
        InitializeComponent();       
        
        if(_rThread == null)
        {
              try
              {
                  CreateThread();
              }
              catch
              {}
          
        }
        // Start the thread
        _rThread.Start();

        // Wait for it to start
        while (!_rThread.IsAlive) ;
      }

      private void CreateThread()
        {
            // Lowest priority keeps the once-a-second request loop from competing with the UI.
            _rThread = new Thread(new ThreadStart(rThreadProc));
            _rThread.Priority = ThreadPriority.Lowest;
            _rThread.Name = "Read/Write Data Thread";
        }

        private void rThreadProc()
        {
            // Sends a request only while connected and communications report good. Each pass
            // sleeps about one second whether or not a request was sent.
            while (_running)
            {
                if ((Global.I.IsConnected()) && (Global.I.ComsGood()))
                {
                    Global.I.DC.ConfirmRequest(_read_offset, 100);
                }
                Thread.Sleep(1001);
            }
        }

      /// <summary>
      /// Every _display_data entry is still -1 here, so all 100 cells start as "-1". Later the
      /// timer places register r in row r%10 and column r/10+1; sub-item 0 belongs to the
      /// zero-width placeholder column.
      /// </summary>
      private void frmRWRawData_Load(object sender, EventArgs e)
      {
          string[] snames = new string[10];
          
          for (int i = 0; i < 10; i++)
          {
            DataListView.Items.Add("");
            // Lets each sub-item carry its own style instead of inheriting the row's style.
            DataListView.Items[i].UseItemStyleForSubItems = false;
            for (int j = 0; j < 10; j++)
            {
                snames[j] = (_display_data[(i*10) + j]).ToString();
            }
            DataListView.Items[i].SubItems.AddRange(snames);
          }


          // Setting each box to Checked fires its CheckStateChanged handler, which disables the
          // matching write field. Until the user unchecks a box, that slot is written as -32768.
          chkwrite1.CheckState = CheckState.Checked;
          chkwrite2.CheckState = CheckState.Checked;
          chkwrite3.CheckState = CheckState.Checked;
          chkwrite4.CheckState = CheckState.Checked;
          chkwrite5.CheckState = CheckState.Checked;
          chkwrite6.CheckState = CheckState.Checked;
          chkwrite7.CheckState = CheckState.Checked;
          chkwrite8.CheckState = CheckState.Checked;
          chkwrite9.CheckState = CheckState.Checked;
          chkwrite10.CheckState = CheckState.Checked;

          // Starts only after the grid rows exist, because Tick indexes Items by row.
          timer1.Enabled = true;
      }

      private void timer1_Tick(object sender, EventArgs e)
      {
          // The timer stays paused while the grid is updated, so the next interval is measured
          // from the end of this work.
          timer1.Enabled = false;
          if ((Global.I.IsConnected()) && (Global.I.ComsGood()))
          {
             List<short> newdata = Global.I.GetData(_read_offset , 100);
             List<int>   diffreg = new List<int>();
             int i=0;
             
             diffreg.Clear();
             // Compares the returned values by position. Only registers that differ from what is
             // shown are recorded, which avoids redrawing unchanged cells.
             foreach (short d in newdata)
             {
               if (d != _display_data[i])
               {
                 diffreg.Add(i);
               }
               i++;
             }
             if (diffreg.Count > 0)
             {
               foreach (int reg in diffreg)
               {
                  _display_data[reg] = newdata[reg];
                  // For example, a change in register 23 goes to row 3, sub-item 3, which is the
                  // column whose header reads offset+20.
                  DataListView.Items[reg%10].SubItems[(reg/10) + 1].Text = _display_data[reg].ToString();  
               }
             }
          }
          timer1.Enabled = true;
      }

      private void SettingsCancelButton_Click(object sender, EventArgs e)
        {
            // Stopping the timer before Close keeps a Tick from running while the form is torn
            // down. Closing then raises FormClosed, which stops the worker thread.
            timer1.Enabled = false;
            Close();
        }

      private void OffsetNumeric_ValueChanged(object sender, EventArgs e)
        {
          // Only the headers change at once. The cells keep their old values until the timer finds
          // differences at the new offset.
          _read_offset = Convert.ToInt32(OffsetNumeric.Value);    
          UpdateColumns();
        }

      private void UpdateColumns()
        {
          int j = 0;
          bool first=true;
          // Skips the zero-width placeholder column. The other ten headers become offset,
          // offset+10, up to offset+90; with offset 200 they read 200, 210, ..., 290.
          foreach (ColumnHeader oHeader in DataListView.Columns)
          {
              if (first)
                first  = false;
              else
                oHeader.Text = ((Convert.ToInt32(_read_offset)) + (j++*10)).ToString(); 
          }
        }

      private void RWData_Closing(object sender, FormClosedEventArgs e)
        {
            // Next set the thread priority
           _rThread.Priority = ThreadPriority.Normal;
            // clear the running flag
            _running = false;
            // Wait for the thread to end..
            do
            {
            } while (_rThread.IsAlive);
         }

        /// <summary>
        /// Last pointer position over the list. The Click event carries no coordinates, so the
        /// Click handler works out the clicked column from _mX.
        /// </summary>
        private int _mX;
        private int _mY;

        #region DataListView Event Handlers
        private void DataListView_Click(object sender, EventArgs e)
        {            
            ListView.SelectedListViewItemCollection itemCol = DataListView.SelectedItems;
            // The row index is the register's position within its column of ten. A click with no
            // row selected does nothing.
            if (itemCol.Count == 0)
              return;
            int selected_col = itemCol[0].Index;
            int reg;

            if ((selected_col < 0) || (selected_col>9))
              return;

            // Each data column is 50 pixels wide and the placeholder is 0 wide, so _mX/50 gives
            // the column index. For example, _mX 130 in row 4 with read offset 100 gives
            // 2*10+4+100 = 124.
            reg = ((_mX / 50) * 10) + selected_col + _read_offset; 
            frmEditNumber frm_edit = new frmEditNumber("Edit register " + reg.ToString(),reg,0,32767,-32768);
            frm_edit.ShowDialog();                
       }

        private void DataListView_MouseMove(object sender, MouseEventArgs e)
        {
            _mX = e.X;
            _mY = e.Y;
        }
        #endregion
        #region Multiword Write

        /// <summary>
        /// The same pattern repeats for all ten boxes: checked disables the value field, and
        /// unchecked enables it.
        /// </summary>
        private void chkwrite1_CheckStateChanged(object sender, EventArgs e)
        {
            if (chkwrite1.CheckState == CheckState.Checked)
              write1.Enabled = false;
            else
              write1.Enabled = true;
        }

        private void chkwrite2_CheckStateChanged(object sender, EventArgs e)
        {
            if (chkwrite2.CheckState == CheckState.Checked)
                write2.Enabled = false;
            else
                write2.Enabled = true;           
        }

        private void chkwrite3_CheckStateChanged(object sender, EventArgs e)
        {
            if (chkwrite3.CheckState == CheckState.Checked)
                write3.Enabled = false;
            else
                write3.Enabled = true;
      }

        private void chkwrite4_CheckStateChanged(object sender, EventArgs e)
        {
            if (chkwrite4.CheckState == CheckState.Checked)
                write4.Enabled = false;
            else
                write4.Enabled = true;
        }

        private void chkwrite5_CheckStateChanged(object sender, EventArgs e)
        {
            if (chkwrite5.CheckState == CheckState.Checked)
                write5.Enabled = false;
            else
                write5.Enabled = true;
        }

        private void chkwrite6_CheckStateChanged(object sender, EventArgs e)
        {
            if (chkwrite6.CheckState == CheckState.Checked)
                write6.Enabled = false;
            else
                write6.Enabled = true;
        }

        private void chkwrite7_CheckStateChanged(object sender, EventArgs e)
        {
            if (chkwrite7.CheckState == CheckState.Checked)
                write7.Enabled = false;
            else
                write7.Enabled = true;
        }

        private void chkwrite8_CheckStateChanged(object sender, EventArgs e)
        {
            if (chkwrite8.CheckState == CheckState.Checked)
                write8.Enabled = false;
            else
                write8.Enabled = true;
        }

        private void chkwrite9_CheckStateChanged(object sender, EventArgs e)
        {
            if (chkwrite9.CheckState == CheckState.Checked)
                write9.Enabled = false;
            else
                write9.Enabled = true;
        }

        /// <summary>
        /// This one is wired to CheckedChanged instead of CheckStateChanged. For a two-state box,
        /// both events fire on the same clicks.
        /// </summary>
        private void chkwrite10_CheckedChanged(object sender, EventArgs e)
        {
            if (chkwrite10.CheckState == CheckState.Checked)
                write10.Enabled = false;
            else
                write10.Enabled = true;
        }

        /// <summary>
        /// After confirmation, always sends exactly ten words, write1 through write10 in order,
        /// starting at addr. A checked slot contributes -32768 instead of its field's value. The
        /// fields are limited to -32768..32767, so every cast to short fits. For example, with only
        /// write3 unchecked and set to 7, the block is [-32768, -32768, 7, -32768, …].
        /// </summary>
        private void MWWriteButton_Click(object sender, EventArgs e)
        {
            int addr= Convert.ToInt32(NumericWriteOffset.Value);
            List<short> data = new List<short>();

            if (MessageBox.Show("Multi-word write at register " + addr.ToString() + ".  Are you sure?", "Multi-word Write", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                if (chkwrite1.CheckState == CheckState.Checked)
                    data.Add((short)(-32768));
                else
                    data.Add((short)write1.Value);

                if (chkwrite2.CheckState == CheckState.Checked)
                    data.Add((short)(-32768)); 
                else
                    data.Add((short)write2.Value);

                if (chkwrite3.CheckState == CheckState.Checked)
                    data.Add((short)(-32768));
                else
                    data.Add((short)write3.Value);

                if (chkwrite4.CheckState == CheckState.Checked)
                    data.Add((short)(-32768));
                
                else
                    data.Add((short)write4.Value);

                if (chkwrite5.CheckState == CheckState.Checked)
                    data.Add((short)(-32768));
                else
                    data.Add((short)write5.Value);

                if (chkwrite6.CheckState == CheckState.Checked)
                    data.Add((short)(-32768));
                else
                    data.Add((short)write6.Value);

                if (chkwrite7.CheckState == CheckState.Checked)
                    data.Add((short)(-32768));
                else
                    data.Add((short)write7.Value);

                if (chkwrite8.CheckState == CheckState.Checked)
                    data.Add((short)(-32768));
                else
                    data.Add((short)write8.Value);

                if (chkwrite9.CheckState == CheckState.Checked)
                    data.Add((short)(-32768));
                else
                    data.Add((short)write9.Value);

                if (chkwrite10.CheckState == CheckState.Checked)
                    data.Add((short)(-32768));
                else
                    data.Add((short)write10.Value);

                // Uses the list overload of ConfirmRequest, unlike the worker thread's range
                // request.
                Global.I.DC.ConfirmRequest(addr, data);
            }
            
            
        }
        #endregion
    }
}
