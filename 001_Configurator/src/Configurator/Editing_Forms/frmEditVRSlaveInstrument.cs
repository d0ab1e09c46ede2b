/*
 * Edits one slave instrument entry, held as two consecutive words in the active device's data
 * block: a type index picked from a fixed list and an address from 0 to 249. The Load handler
 * reads both words into the controls. OK sends them back in one confirm request that starts at the
 * first word, then records both words as offset and value text pairs. WriteValues hands those
 * pairs to the caller, so it has content only after OK has been clicked.
 */
using System;
using System.Collections.Generic;
using BrasaTec.Instrument;
using System.Windows.Forms;

namespace Configurator.Editing_Forms
{
    public partial class frmEditVRSlaveInstrument : Form
    {
        /// <summary>
        /// Holds offset/value pairs for the words written by OK. It stays empty if the dialog is
        /// cancelled.
        /// </summary>
        private System.Collections.Generic.List<DataPair> _dp = new System.Collections.Generic.List<DataPair>();
        private int _inst;

        /// <summary>
        /// The instrument number selects the word pair. For example, number 3 maps to word 256
        /// (type) and word 257 (address).
        /// </summary>
        public frmEditVRSlaveInstrument(int InstrumetNumber)
        {
            _inst = InstrumetNumber;
            InitializeComponent();
        }

        private void frmEditVRSlaveInstrument_Load(object sender, EventArgs e)
        {
            cboInstrument.Items.Clear();

            cboInstrument.Items.Add("BRASATEC AC20/7EK/20Q/20PQ");
            cboInstrument.Items.Add("BRASATEC 7SL");
            cboInstrument.Items.Add("9200 LP1");
            cboInstrument.Items.Add("9200 LP2");
            cboInstrument.Items.Add("9200 LP3");
            cboInstrument.Items.Add("AE Flow_Meter");
            cboInstrument.Items.Add("Eur 2404, E2704 LP1");
            cboInstrument.Items.Add("Eur 2500 LP1");
            cboInstrument.Items.Add("Eur 2500 LP2, E2704 LP2");
            cboInstrument.Items.Add("E2704 LP3");
            cboInstrument.Items.Add("UDC 3300");
            cboInstrument.Items.Add("Yoko UT320, UT350");
            cboInstrument.Items.Add("Yoko UP350");
            cboInstrument.Items.Add("Yoko 550 LP1,750 LP1");
            cboInstrument.Items.Add("Yoko 550,750 LP2");
            cboInstrument.Items.Add("9010 Atm inst");
            cboInstrument.Items.Add("9010 Temp inst");
            cboInstrument.Items.Add("AC20 in Dew Point");
            cboInstrument.Items.Add("AC20 Misc Data");

            // The list position is the stored type code, so the nineteen entries must stay in this
            // order. A code below zero or past the last entry selects the first one.
            Int16 v = Configurator.Global.I.ActiveDevice.data[250 + (_inst * 2)];
            if (v >= 0 && v < cboInstrument.Items.Count)
                cboInstrument.SelectedIndex = v;
            else
                cboInstrument.SelectedIndex = 0;
            // A stored address outside the control's 0 to 249 range is clamped to it, as the type
            // falls back to entry 0.
            Int16 a = Configurator.Global.I.ActiveDevice.data[250 + (_inst * 2) + 1];
            numAddress.Value = Math.Min(numAddress.Maximum, Math.Max(numAddress.Minimum, (decimal)a));


        }

        private void MyCancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            List<Int16> d = new List<Int16>();
            d.Add((Int16)cboInstrument.SelectedIndex);
            // Both words go in one request, so the address word always lands at the type word's
            // offset plus one.
            d.Add((Int16)numAddress.Value);
            Configurator.Global.I.DC.ConfirmRequest(250 + (_inst * 2), d);
            try
            {
                _dp.Add(new DataPair((250 + (_inst * 2)).ToString(), d[0].ToString()));
                _dp.Add(new DataPair((250 + (_inst * 2) + 1).ToString(), d[1].ToString()));
            }
            catch
            {
            }
            
        }

        /// <summary>
        /// Returns the same list on every call. Called before OK, it gives an empty list.
        /// </summary>
        public List<DataPair> WriteValues()
        {
            return _dp;
        }


    }
}
