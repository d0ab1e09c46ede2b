using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrasaTec.Instrument;

namespace Configurator.Editing_Forms
{
    /// <summary>
    /// Picks any number of items from a list, one bit per item: item 0 is bit start_bit of the
    /// register at offset. The other bits of the register keep their value. OK writes the new value
    /// to the instrument; WriteValues returns the register and its new value for the program's copy.
    /// </summary>
    public partial class frmListBitmapSelector : Form
    {
        private int _offset;
        private int _start_bit;
        private int _bit_count;
        private List<DataPair> _ret = new List<DataPair>();

        public frmListBitmapSelector(List<string> items, int offset, int start_bit, int bit_count, int bits)
        {
            _offset = offset;
            _start_bit = start_bit;
            _bit_count = bit_count;
            InitializeComponent();
            for (int i = 0; i < items.Count && i < bit_count; i++)
                clbItems.Items.Add(items[i], (bits & (1 << i)) != 0);
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            int mask = ((1 << _bit_count) - 1) << _start_bit;
            int value = Global.I.ActiveDevice.data[_offset] & ~mask;
            for (int i = 0; i < clbItems.Items.Count; i++)
            {
                if (clbItems.GetItemChecked(i))
                    value |= 1 << (_start_bit + i);
            }
            List<short> d = new List<short>();
            d.Add((short)value);
            Global.I.DC.ConfirmRequest(_offset, d);
            _ret = new List<DataPair>();
            _ret.Add(new DataPair(_offset.ToString(), d[0].ToString()));
            DialogResult = DialogResult.OK;
        }

        public List<DataPair> WriteValues()
        {
            return _ret;
        }
    }
}
