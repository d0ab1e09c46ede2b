/*
 * Splits a drawing area into stacked full-width rows: recipe step rows, an alarm row and two
 * detail rows, with riloc choosing where the extra rows go. Callers set riloc and RecipeSteps
 * first, then call Resize, which rebuilds the rectangles and returns the common row height;
 * recipe_bg then bounds the step rows only.
 */
using System.Collections.Generic;
using System.Drawing;

namespace QUATEREN
{
	public class Geometry
	{
		private Rectangle _me;
		public List<RectangleF> _steps = new List<RectangleF>();
		public RectangleF alm_rec = new RectangleF();
		public RectangleF detail1 = new RectangleF();
		public RectangleF detail2 = new RectangleF();
		public Rectangle recipe_bg = new Rectangle();
		public _RecipeInfoLocation riloc = _RecipeInfoLocation.below;
		public int RecipeSteps = 12;
		public List<short> data = new List<short>();

		public Geometry()
		{
		}

		public float Resize(Point location, Size sz)
		{
			float row_height = 0;
			// Only the size is used below: every rectangle starts at x 0, so results are relative
			// to the area, not to location.
			_me = new Rectangle(location, sz);
			_steps.Clear();

			switch(riloc)
			{
				case _RecipeInfoLocation.summary:
					// Summary mode shows one step row plus the three info rows, each a quarter of
					// the height; RecipeSteps is ignored here.
					row_height = _me.Height / 4f;
					_steps.Clear();
					_steps.Add(new RectangleF(0, 0, _me.Width, row_height));
					alm_rec = new RectangleF(0, _steps[0].Bottom, _me.Width, row_height);
					detail1 = new RectangleF(0, alm_rec.Bottom, _me.Width, row_height);
					detail2 = new RectangleF(0, detail1.Bottom, _me.Width, row_height);
					break;

				case _RecipeInfoLocation.above:
					// Twelve steps plus three info rows make 15 rows; any other count is sized for
					// 24 steps plus three. Example: height 300 with 12 steps gives 20 per row,
					// info rows from 0 to 60 and steps from 60 to 300.
					if(RecipeSteps == 12)
						row_height = _me.Height / 15f;
					else
						row_height = _me.Height / 27f;

					alm_rec = new RectangleF(0, 0, _me.Width, row_height);
					detail1 = new RectangleF(0, alm_rec.Bottom, _me.Width, row_height);
					detail2 = new RectangleF(0, detail1.Bottom, _me.Width, row_height);

					for(int ii=0; ii<RecipeSteps; ii++)
					{
						_steps.Add(new RectangleF(0, row_height * ii + detail2.Bottom, _me.Width, row_height));
					}
					break;

				case _RecipeInfoLocation.below:
					if(RecipeSteps == 12)
						row_height = _me.Height / 15f;
					else
						row_height = _me.Height / 27f;

					for(int ii=0; ii<RecipeSteps; ii++)
					{
						_steps.Add(new RectangleF(0, row_height * ii, _me.Width, row_height));
					}

					alm_rec = new RectangleF(0, row_height * RecipeSteps, _me.Width, row_height);
					detail1 = new RectangleF(0, alm_rec.Bottom, _me.Width, row_height);
					detail2 = new RectangleF(0, detail1.Bottom, _me.Width, row_height);
					break;

				default:
					// Only step rows are built here, filling the height for 12 or 24 steps;
					// alm_rec and the detail rectangles keep their earlier values.
					if(RecipeSteps == 12)
						row_height = _me.Height / 12f;
					else
						row_height = _me.Height / 24f;

					for(int ii=0; ii<RecipeSteps; ii++)
					{
						_steps.Add(new RectangleF(0, row_height * ii, _me.Width, row_height));
					}
					break;
			}

			// Height is the span from the first step's top to the last step's bottom.
			// An empty step list throws here.
			recipe_bg = new Rectangle((int)_steps[0].Left, (int)_steps[0].Top, (int)_steps[0].Width, (int)(_steps[_steps.Count - 1].Bottom - _steps[0].Top));
			return row_height;
		}
	}
}
