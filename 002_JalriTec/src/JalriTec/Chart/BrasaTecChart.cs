/*
 * A user control with no behaviour beyond its designer-set initial state.
 */
using System.Windows.Forms;

namespace JalriTec.Chart {
    public partial class BrasaTecChart : UserControl {
        public BrasaTecChart() {
            InitializeComponent();
        }
    }
}
