using System.Collections.Generic;
using BrasaTec.Instrument;

namespace Configurator
{
    /// <summary>
    /// The extended display of a controller: the detail rows, the active user alarms and the
    /// input and output events, as each model's DisplayDataEx fills them.
    /// </summary>
    public class DataEx
    {
        public List<DataPair> data_ex = new List<DataPair>();
        public List<DataPair> user_alarms = new List<DataPair>();
        public List<DataPair> input_events = new List<DataPair>();
        public List<DataPair> output_events = new List<DataPair>();
    }
}
