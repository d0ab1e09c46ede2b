/*
 * A user control with no behaviour beyond its designer-set initial state.
 */
using System.Windows.Forms;

namespace QUATEREN.DaldaVex {
    public partial class BrasaTecAlarms : UserControl {
        public BrasaTecAlarms() {
            InitializeComponent();
        }
    }
}
