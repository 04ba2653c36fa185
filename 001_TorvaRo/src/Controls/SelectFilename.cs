using System;
using System.Collections;
using System.Windows.Forms;
using TorvaRo.Properties;

namespace TorvaRo.Controls
{
    /// <summary>
    /// The ICAP naming panel: project and user are typed or picked from those used before, tube
    /// and window are numbers. Continue stores them in the settings, where the ICAP file name is
    /// built from; Abort leaves them as they were.
    /// </summary>
    public partial class SelectFilename : UserControl
    {
        public event EventHandler ContinueClicked;
        public event EventHandler AbortClicked;

        public SelectFilename()
        {
            InitializeComponent();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
                LoadSettings();
        }

        private void LoadSettings()
        {
            Fill(cboProject, Settings.Default.ICAP_Projects, Settings.Default.ICAP_Project);
            Fill(cboUser, Settings.Default.ICAP_Users, Settings.Default.ICAP_User);
            numTube.Value = Math.Max(numTube.Minimum, Math.Min(numTube.Maximum, Settings.Default.ICAP_Tube));
            numWindow.Value = Math.Max(numWindow.Minimum, Math.Min(numWindow.Maximum, Settings.Default.ICAP_Window));
        }

        private static void Fill(ComboBox aCombo, ArrayList aUsed, string aCurrent)
        {
            aCombo.Items.Clear();
            if (aUsed != null)
                aCombo.Items.AddRange(aUsed.ToArray());
            aCombo.Text = aCurrent;
        }

        /// <summary>
        /// Adds a name to the list of those used before, once.
        /// </summary>
        private static ArrayList Remember(ArrayList aUsed, string aName)
        {
            ArrayList used = aUsed ?? new ArrayList();
            if (!used.Contains(aName))
                used.Add(aName);
            return used;
        }

        private void btnContinue_Click(object sender, EventArgs e)
        {
            Settings.Default.ICAP_Project = cboProject.Text;
            Settings.Default.ICAP_User = cboUser.Text;
            Settings.Default.ICAP_Tube = (int)numTube.Value;
            Settings.Default.ICAP_Window = (int)numWindow.Value;
            Settings.Default.ICAP_Projects = Remember(Settings.Default.ICAP_Projects, cboProject.Text);
            Settings.Default.ICAP_Users = Remember(Settings.Default.ICAP_Users, cboUser.Text);

            if (ContinueClicked != null)
                ContinueClicked(this, e);
        }

        private void btnAbort_Click(object sender, EventArgs e)
        {
            if (AbortClicked != null)
                AbortClicked(this, e);
        }
    }
}
