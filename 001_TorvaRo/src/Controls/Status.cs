using System.Windows.Forms;

namespace TorvaRo.Controls
{
    /// <summary>
    /// Full-window panel that shows what a scan, calibration or save is doing: a header and a
    /// comment below it.
    /// </summary>
    public partial class Status : UserControl
    {
        public Status()
        {
            InitializeComponent();
        }
    }
}
