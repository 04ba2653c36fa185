using System;
using System.Windows.Forms;

namespace TorvaRo.Controls
{
    /// <summary>
    /// Full-window panel that shows an error, by default the one for a scanner that cannot be
    /// reached, until Continue is pressed.
    /// </summary>
    public partial class Error : UserControl
    {
        public event EventHandler ContinueClicked;

        public Error()
        {
            InitializeComponent();
        }

        private void btnContinue_Click(object sender, EventArgs e)
        {
            if (ContinueClicked != null)
                ContinueClicked(this, e);
        }
    }
}
