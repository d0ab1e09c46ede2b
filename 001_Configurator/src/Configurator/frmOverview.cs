/*
 * Shows the controllers marked for overview on a borderless, topmost form sized to the primary
 * monitor, split into pages of fixed-size frames. The Load handler sizes the form, works out how
 * many 360 by 275 frames fit, places the buttons, and then calls Initialize. Initialize collects
 * the flagged controllers, splits them into page sizes and adds one OverviewUnit for each slot on
 * the first page. It then calls ChangeScreen, which sets the Previous and Next buttons from the
 * page cursor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Configurator
{
    public partial class frmOverview : Form
    {
        private Interface _i;
        private const int _FRAMEWIDTH = 360;
        private const int _FRAMEHEIGHT = 275;
        /// <summary>
        /// Whole number of frame widths across the monitor; integer division drops any part frame.
        /// </summary>
        int _width_factor;

        /// <summary>
        /// Page shown last; -1 until ChangeScreen has run once.
        /// </summary>
        int _last_screen_cursor = -1;

        int _display_limit;
        /// <summary>
        /// Holds positions in _i.CD.controllers, not the controllers themselves.
        /// </summary>
        List<int> _device_map = new List<int>();

        /// <summary>
        /// Number of full pages; the page index runs from 0 to this value inclusive.
        /// </summary>
        int _screen_count;
        int _screen_cursor;
        /// <summary>
        /// Device count for each page, in page order.
        /// </summary>
        List<int> _screen_units = new List<int>();

        List<OverviewUnit> Displays = new List<OverviewUnit>();

        public frmOverview(Interface i)
        {
            InitializeComponent();
            _i = i;

        }
        private void cmdClose_Click(object sender, EventArgs e)
        {
            Close();
        }
  

        private void frmOverview_Load(object sender, EventArgs e)
        {
            // Find screen information
            Size windowSize = SystemInformation.PrimaryMonitorSize;

            // tabs
            _width_factor = windowSize.Width / _FRAMEWIDTH;

            // Multiplies before dividing, so rows and columns are not rounded separately. For
            // 1920x1080 with a 23-pixel button: 5 * 1067 / 275 = 19 frames.
            _display_limit = _width_factor * (windowSize.Height - cmdClose.Height + 10) / _FRAMEHEIGHT;

            // Clear screen and set initial values
            this.BackColor = Color.White;
            this.Height = Convert.ToInt32(windowSize.Height *1.05 );
            this.Width = Convert.ToInt32(windowSize.Width * 1.05);

            //control button locations
            cmdClose.Location = new Point(windowSize.Width - cmdClose.Width - 10,
                windowSize.Height - cmdClose.Height - 10);
            // With 75-pixel buttons the Previous left edge is at width - 310 and Next is at width
            // - 235, both left of Close at width - 85.
            cmdOVPrevious.Location = new Point(windowSize.Width - cmdClose.Width*4 - 10,
                windowSize.Height - cmdClose.Height - 10);
            cmdOVNext.Location = new Point(windowSize.Width - cmdClose.Width * 3 - 10,
                windowSize.Height - cmdClose.Height - 10);

            this.Left = 0;
            this.Top = 0;

            //collect all of the active devices
            Initialize();            
        }

        private void Initialize()
        {
            _device_map.Clear();
            //create a device map for the screens
            int cnt = 0;
            foreach (Controller d in _i.CD.controllers)
            {
                if (d.overview)
                    _device_map.Add(cnt);
                cnt++;
            }
            // With 45 flagged controllers and a limit of 19, this gives 2 full pages, and the loop
            // below yields page sizes 19, 19 and 7.
            _screen_count = _device_map.Count / _display_limit;

            //calculate the number of devices per page using the 
            // integer count of devices / number of screens
            _screen_units = new List<int>();
            if (_screen_count > 0)
            {
                cmdOVPrevious.Visible = true; //toggle on 
                cmdOVNext.Visible = true; //  forward/back screens to view more outputs
                for (int i = 0; i < _screen_count; i++)
                     _screen_units.Add(_display_limit);
                _screen_units.Add(_device_map.Count % _display_limit);
            }
            else
            {
                // Everything fits on one page, so paging buttons are hidden.
                _screen_units.Add(_device_map.Count);
                cmdOVPrevious.Visible = false; //toggle off 
                cmdOVNext.Visible = false; //  forward/back screens to view more outputs
            }

            //add displayunit to the container *Displays for display
            for (int i = 0; i < _screen_units[0]; i++)
            {
                Displays.Add(new OverviewUnit());
            }
            ChangeScreen();
        }

        /// <summary>
        /// Page 0 disables Previous and the last page (index _screen_count) disables Next. With a
        /// single page, cursor 0 takes the first branch.
        /// </summary>
        private void ChangeScreen()
        {
            if (_screen_cursor == 0)
            {
                cmdOVPrevious.Enabled = false;
                cmdOVNext.Enabled = true;

            }
            else if (_screen_cursor == _screen_count)
            {
                cmdOVPrevious.Enabled = true;
                cmdOVNext.Enabled = false;
            }
            else
            {
                cmdOVPrevious.Enabled = true;
                cmdOVNext.Enabled = true;
            }
            _last_screen_cursor = _screen_cursor;
        }

        private void DeleteDeviceUnit(int idx)
        {
        }

        private void AddDeviceUnit(int idx)
        {
        }
    }
}
