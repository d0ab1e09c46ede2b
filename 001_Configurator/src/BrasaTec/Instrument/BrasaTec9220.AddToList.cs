/*
 * Appends DataPair items to a receiving list, either one pair or every pair of another list,
 * keeping their order.
 */
using System.Collections.Generic;

namespace BrasaTec.Instrument
{
    #region BRASATEC 9200 Series

    public partial class BrasaTec9220 : InstrumentBase
    {

        #region Methods - Private Helpers

        private void AddToList(ref List<DataPair> receive, List<DataPair> add)
        {
            // Copies each pair in order; duplicates stay, and an empty add leaves receive
            // unchanged.
            foreach (DataPair d in add)
            {
                receive.Add(d);
            }
        }

        private void AddToList(ref List<DataPair> receive, DataPair add)
        {
            receive.Add(add);
        }

        #endregion
    }

    #endregion
}
