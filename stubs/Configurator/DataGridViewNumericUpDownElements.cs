// Stand-in for the outside DataGridViewNumericUpDownElements library (a DataGridView column whose cells are edited
// with a NumericUpDown), written for this project from its callers: Maximum, Minimum, DecimalPlaces and Value.
using System;
using System.Windows.Forms;

namespace DataGridViewNumericUpDownElements
{
    public class DataGridViewNumericUpDownColumn : DataGridViewColumn
    {
        public DataGridViewNumericUpDownColumn() : base(new DataGridViewNumericUpDownCell()) { }

        private DataGridViewNumericUpDownCell Template { get { return (DataGridViewNumericUpDownCell)CellTemplate; } }

        public decimal Maximum { get { return Template.Maximum; } set { Template.Maximum = value; ForEachCell(c => c.Maximum = value); } }
        public decimal Minimum { get { return Template.Minimum; } set { Template.Minimum = value; ForEachCell(c => c.Minimum = value); } }
        public int DecimalPlaces { get { return Template.DecimalPlaces; } set { Template.DecimalPlaces = value; ForEachCell(c => c.DecimalPlaces = value); } }

        private void ForEachCell(Action<DataGridViewNumericUpDownCell> set)
        {
            if (DataGridView == null) return;
            foreach (DataGridViewRow row in DataGridView.Rows)
                if (row.Cells[Index] is DataGridViewNumericUpDownCell cell) set(cell);
        }
    }

    public class DataGridViewNumericUpDownCell : DataGridViewTextBoxCell
    {
        public decimal Maximum { get; set; } = 100;
        public decimal Minimum { get; set; }
        public int DecimalPlaces { get; set; }

        public override Type EditType { get { return typeof(DataGridViewNumericUpDownEditingControl); } }
        public override Type ValueType { get { return typeof(decimal); } }
        public override object DefaultNewRowValue { get { return Minimum; } }

        public override object Clone()
        {
            DataGridViewNumericUpDownCell cell = (DataGridViewNumericUpDownCell)base.Clone();
            cell.Maximum = Maximum;
            cell.Minimum = Minimum;
            cell.DecimalPlaces = DecimalPlaces;
            return cell;
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // No base call: Mono's text-box cell would put its own TextBox in the grid as the editing control.
            NumericUpDown control = (NumericUpDown)DataGridView.EditingControl;
            control.Minimum = Minimum;
            control.Maximum = Maximum;
            control.DecimalPlaces = DecimalPlaces;
            decimal value;
            if (decimal.TryParse(Convert.ToString(initialFormattedValue), out value))
                control.Value = Math.Max(Minimum, Math.Min(Maximum, value));
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
            System.ComponentModel.TypeConverter valueTypeConverter, System.ComponentModel.TypeConverter formattedValueTypeConverter,
            DataGridViewDataErrorContexts context)
        {
            decimal number;
            if (value != null && decimal.TryParse(Convert.ToString(value), out number))
                return number.ToString("F" + DecimalPlaces);
            return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }
    }

    public class DataGridViewNumericUpDownEditingControl : NumericUpDown, IDataGridViewEditingControl
    {
        public DataGridView EditingControlDataGridView { get; set; }
        public int EditingControlRowIndex { get; set; }
        public bool EditingControlValueChanged { get; set; }
        public object EditingControlFormattedValue
        {
            get { return Value.ToString("F" + DecimalPlaces); }
            set { decimal number; if (decimal.TryParse(Convert.ToString(value), out number)) Value = Math.Max(Minimum, Math.Min(Maximum, number)); }
        }
        public Cursor EditingPanelCursor { get { return Cursors.Default; } }
        public bool RepositionEditingControlOnValueChange { get { return false; } }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle) { Font = dataGridViewCellStyle.Font; }
        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            Keys key = keyData & Keys.KeyCode;
            return key == Keys.Up || key == Keys.Down || key == Keys.Left || key == Keys.Right || !dataGridViewWantsInputKey;
        }
        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context) { return EditingControlFormattedValue; }
        // Mono leaves ChangingText set where it rewrote its own text unchanged, and then takes the user's first keystroke for its own.
        public void PrepareEditingControlForEdit(bool selectAll) { ChangingText = false; if (selectAll) Select(0, Text.Length); }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            EditingControlValueChanged = true;
            if (EditingControlDataGridView != null) EditingControlDataGridView.NotifyCurrentCellDirty(true);
        }
    }
}
