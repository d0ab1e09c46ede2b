/*
 * Holds a register request as an offset plus either a count or a copied list of shorts.
 */
using System.Collections.Generic;

namespace Configurator.Editing_Forms
{
    public class Request
    {
        private int offset;
        private int count;

        public Request(int Offset, int Count)
        {
            // Assigning through the property applies its range check, so an offset outside the
            // range is stored as 0.
            this.Offset = Offset;
            // A count of zero or less leaves count at its default of 0.
            if (Count > 0)
            {
                count = Count;
            }
        }

        List<short> data = new List<short>();
        public Request(int Offset, List<short> Data)
        {
            this.Offset = Offset;
            // The list is copied element by element, so later changes to the caller's list do not
            // alter this request.
            data.Clear();
            for (int i = 0; i < Data.Count; i++)
            {
                data.Add(Data[i]);
            }
        }

        public int Offset
        {
            get
            {
                return offset;
            }
            set
            {
                //  limits: 1 - 32,767
                if (value > 0 && value < 0x8000) //  32,768
                {
                    offset = value;
                }
                else
                {
                    offset = 0;
                }
            }
        }

        public int Count
        {
            get
            {
                return count;
            }
        }
        public List<short> Data
        {
            get
            {
                return data;
            }
        }
    }
}
