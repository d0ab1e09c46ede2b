/*
 * Scales a form's controls in proportion to how much the form's client area has changed since this
 * object was built. The constructor records the client size. For each direct child, and each of
 * that child's own children, it also records the name, size, location and font into four parallel
 * lists, filled in one walk order. ResizeAllObjects and ResizeObject walk the controls in that
 * same order, so a list index matches a control only while the form keeps the controls it had at
 * construction, in the same order. FitToScreen separately clamps the form to the screen area.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

//resizer class to encapsulate form resizing
namespace BrasaTec.Forms
{
    public class Resizer
    {
        #region Members
        const Int32 PARENT = 0; //parent pointer idx
        Form pForm = null; //local form member
        /// <summary>
        /// Client size at construction; it is the denominator of both scale factors.
        /// </summary>
        private Size init = new Size(0, 0);
        /// <summary>
        /// Parallel lists: one index across all four describes one control, in the order the
        /// constructor walked them.
        /// </summary>
        private List<String> ObjectNames = new List<string>();
        private List<Size> ObjectSizes = new List<Size>();
        private List<Point> ObjectLocations = new List<Point>();
        private List<Font> ObjectFonts = new List<Font>();
        #endregion

        #region Constructors
        public Resizer(Form parent)
        {
            this.pForm = parent;
            this.init.Height = this.pForm.ClientSize.Height;
            this.init.Width = this.pForm.ClientSize.Width;

            ObjectNames.Clear();
            ObjectSizes.Clear();
            ObjectLocations.Clear();
            ObjectFonts.Clear();

            foreach (Control c in this.pForm.Controls)
            {
                ObjectNames.Add(c.Name);
                ObjectSizes.Add(new Size(c.Width, c.Height));
                ObjectLocations.Add(new Point(c.Left, c.Top));
                ObjectFonts.Add(c.Font);

                // Only one level of nesting is recorded, so controls inside a grandchild are never
                // rescaled.
                foreach (Control cc in c.Controls)
                {
                    ObjectNames.Add(cc.Name);
                    ObjectSizes.Add(new Size(cc.Width, cc.Height));
                    ObjectLocations.Add(new Point(cc.Left, cc.Top));
                    ObjectFonts.Add(cc.Font);
                }
            }
        }

        public Resizer(ref Form parent) 
        {
            this.pForm = parent;
            this.init.Height = this.pForm.ClientSize.Height;
            this.init.Width = this.pForm.ClientSize.Width;

            ObjectNames.Clear();
            ObjectSizes.Clear();
            ObjectLocations.Clear();
            ObjectFonts.Clear();

            foreach (Control c in this.pForm.Controls)
            {
                ObjectNames.Add(c.Name);
                ObjectSizes.Add(new Size(c.Width, c.Height));
                ObjectLocations.Add(new Point(c.Left, c.Top));
                ObjectFonts.Add(c.Font);

                foreach (Control cc in c.Controls)
                {
                    ObjectNames.Add(cc.Name);
                    ObjectSizes.Add(new Size(cc.Width, cc.Height));
                    ObjectLocations.Add(new Point(cc.Left, cc.Top));
                    ObjectFonts.Add(cc.Font);
                }
            }
        }
        #endregion

        #region Methods
        public bool UpdateBaseSize(string name, Size sz)
        {
            // Only the first control with a matching name is changed, and later duplicates keep
            // their baseline; returns false when no name matches.
            for (int i = 0; i < this.ObjectNames.Count; i++)
            {
                if (name == this.ObjectNames[i])
                {
                    this.ObjectSizes[i] = sz;
                    return true;
                }
            }
            return false;
        }

        public Size GetBaseSize(string name)
        {
            for (int i = 0; i < this.ObjectNames.Count; i++)
            {
                if (name == this.ObjectNames[i])
                {
                    return new Size(this.ObjectSizes[i].Width, this.ObjectSizes[i].Height);
                }
            }
            // A missing name yields 0x0, which a caller cannot tell apart from a control recorded
            // at 0x0.
            return new Size(0, 0);
        }

        //resize all objects
        public void ResizeAllObjects()
        {
            //sequentially locate items
            Int32 count = 0;

            foreach (Control ctrl in this.pForm.Controls)
            {
                // Post-increment gives the parent its index before its children, mirroring the
                // constructor's order.
                ResizeThisIdx(count++, ctrl);

                foreach (Control cctrl in ctrl.Controls)
                    ResizeThisIdx(count++, cctrl);
            }
        }
        
        //resize an object
        public void ResizeObject(String object_name)
        {
            //idx will be -1 if not found
            int idx = ObjectNames.IndexOf(object_name);

            // IndexOf finds the first matching name, then the walk counts controls in construction
            // order until it reaches that index.
            if (idx != -1)
            {
                Int32 count = 0;
                foreach (Control ctrl in this.pForm.Controls)
                {
                    if (count++ == idx) { ResizeThisIdx(idx, ctrl); return; }

                    foreach (Control cctrl in ctrl.Controls)
                        if (count++ == idx) { ResizeThisIdx(idx, cctrl); return; }
                }
            }
        }

        private void ResizeThisIdx(Int32 idx, Control c)
        {
            Size newsz = new Size(0, 0);
            Point newpt = new Point(0, 0);
            Font oldfont;
            Font newfont;
            // Both factors come from the current client size on each call, and scaling always
            // starts from the recorded baseline, so repeated resizes do not compound rounding.
            double hscale = ScaleHeight;
            double wscale = ScaleWidth;

            //resize
            newsz = ObjectSizes[idx];
            // Example: a baseline width of 200 and X of 100, with client width going from 800 to
            // 1200, gives wscale 1.5, so width 300 and X 150; the int cast truncates, so 333.9
            // becomes 333.
            newsz.Height = (int)(newsz.Height * hscale);
            newsz.Width = (int)(newsz.Width * wscale);
            c.Size = newsz;

            //reposition
            newpt = ObjectLocations[idx];
            newpt.Y = (int)(newpt.Y * hscale);
            newpt.X = (int)(newpt.X * wscale);
            c.Location = newpt;

            //fonts
            oldfont = ObjectFonts[idx];
            // Font size follows the height ratio only: a 12-point font with client height going
            // from 600 to 450 becomes 9 points; a new Font is created on each call.
            newfont = new Font(oldfont.Name, (float)(oldfont.Size * hscale), oldfont.Style);
            c.Font = newfont;
        }

        public double ScaleWidth
        {
            get { 
                if (pForm != null) {
                    return ((double)pForm.ClientSize.Width / (double)init.Width);
                } else return 1.0;
            }
        }

        public double ScaleHeight
        {
            get {
                if (pForm != null) {
                    return ((double)pForm.ClientSize.Height / (double)init.Height); 
                } else return 1.0;
            }
        }

        public void FitToScreen()
        {
            //all screen area
            Screen[] screens = Screen.AllScreens;
            int width = 0;
            // Starts high so the loop keeps the smallest screen height.
            int height = 1000000;
            foreach (Screen s in screens)
            {
                // The target area is the sum of all screen widths by the shortest screen height:
                // screens of 1920x1080 and 1280x1024 give 3200x1024.
                width += s.Bounds.Width;
                if (s.Bounds.Height < height) height = s.Bounds.Height;
            }
            Size SS = new Size(width, height);

            // An oversized form is set to exactly the target area at the origin; this compares
            // outer Width and Height, not the client size the scale factors use.
            if (pForm.Width > SS.Width || pForm.Height > SS.Height)
            {
                pForm.Height = SS.Height;
                pForm.Width = SS.Width;
                pForm.Top = 0;
                pForm.Left = 0;
            }

            // Otherwise the form is shifted left or up just enough that its right and bottom edges
            // fall inside the target area.
            if (pForm.Left + pForm.Width > SS.Width)
            {
                pForm.Left = SS.Width - pForm.Width;
            }

            if (pForm.Top + pForm.Height > SS.Height)
            {
                pForm.Top = SS.Height - pForm.Height;
            }
        }
        #endregion

    }
}
