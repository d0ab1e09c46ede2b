/*
 * Lays out the rows of a recipe display inside a given size: a set of step rectangles plus an
 * alarm row and two detail rows, placed according to riloc. Resize must run before the rectangles
 * are read; it rebuilds _steps and returns the shared row height.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace QUATEREN.DaldaVex
{
    public class Geometry
    {
        Rectangle _me;
        public List<RectangleF> _steps = new List<RectangleF>();
        public RectangleF alm_rec = new RectangleF();
        public RectangleF detail1 = new RectangleF();
        public RectangleF detail2 = new RectangleF();
        public Rectangle recipe_bg = new Rectangle();
        /// <summary>
        /// Selects the layout branch in Resize; any value other than summary, above or below stacks
        /// only the step rows.
        /// </summary>
        public _RecipeInfoLocation riloc = _RecipeInfoLocation.below;
        /// <summary>
        /// Twelve selects the 12-step divisors in Resize; any other count uses the divisors for 24
        /// steps.
        /// </summary>
        public int RecipeSteps = 12;
        public List<Int16> data = new List<Int16>();
        public Geometry()
        {
        }

        // returns base flow_step height
        public float Resize(Point location, Size sz)
        {
            float h = 0;
            _me = new Rectangle(location, sz);
            _steps.Clear();
            switch (riloc)
            {
                // Four equal rows: one step row, the alarm row and two detail rows; a 300 px
                // height gives 75 px each.
                case _RecipeInfoLocation.summary:
                    h = (float)_me.Height / 4.0f;
                    _steps.Clear();
                    _steps.Add(new RectangleF(0, 0, (float)_me.Width, h));
                    alm_rec = new RectangleF(0, _steps[0].Bottom, (float)_me.Width, h);
                    detail1 = new RectangleF(0, alm_rec.Bottom, (float)_me.Width, h);
                    detail2 = new RectangleF(0, detail1.Bottom, (float)_me.Width, h);
                    break;
                case _RecipeInfoLocation.above:
                    // Twelve steps plus three extra rows share the height, so 300 px gives h 20,
                    // with alarm and details at 0, 20 and 40 and steps starting at 60.
                    if (RecipeSteps == 12)
                        h = (float)_me.Height / 15.0f;
                    else
                        h = (float)_me.Height / 27.0f;
                    alm_rec = new RectangleF(0, 0, (float)_me.Width, h);
                    detail1 = new RectangleF(0, alm_rec.Bottom, (float)_me.Width, h);
                    detail2 = new RectangleF(0, detail1.Bottom, (float)_me.Width, h);
                    for (int i = 0; i < RecipeSteps; ++i)
                        _steps.Add(new RectangleF(0, (h * i) + detail2.Bottom, (float)_me.Width, h));
                        break;
                case _RecipeInfoLocation.below:
                        // Steps first, then the three extra rows: with 12 steps and 300 px, the
                        // steps fill 0-240, the alarm sits at 240 and the details at 260 and 280.
                        if (RecipeSteps == 12)
                        h = (float)_me.Height / 15.0f;
                    else
                        h = (float)_me.Height / 27.0f;
                    for (int i = 0; i < RecipeSteps; ++i)
                            _steps.Add(new RectangleF(0, h * i, (float)_me.Width, h));
                    alm_rec = new RectangleF(0, h * RecipeSteps, (float)_me.Width, h);
                    detail1 = new RectangleF(0, alm_rec.Bottom, (float)_me.Width, h);
                    detail2 = new RectangleF(0, detail1.Bottom, (float)_me.Width, h);
                        break;
                default:
                    // Without extra rows the height is split only among the steps.
                    if (RecipeSteps == 12)
                        h = (float)_me.Height / 12.0f;
                    else
                        h = (float)_me.Height / 24.0f;
                    for (int i = 0; i < RecipeSteps; ++i)
                        _steps.Add(new RectangleF(0, h * i, (float)_me.Width, h));
                    break;
            }
            // Starts at the first step's top and uses the last step's Bottom as the height; when
            // _steps is empty, as with RecipeSteps at zero outside summary, indexing it throws
            // ArgumentOutOfRangeException.
            recipe_bg = new Rectangle((int)_steps[0].Left, (int)_steps[0].Top, (int)_steps[0].Width, (int)_steps[_steps.Count - 1].Bottom);
            return h;
        }
    }
}
