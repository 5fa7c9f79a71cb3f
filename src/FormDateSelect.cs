using System;
using System.Windows.Forms;

namespace BigBoy
{
    /// <summary>
    /// Asks which days to load when the main window first shows. Today starts ticked, and OK is
    /// enabled only while at least one day is ticked.
    /// </summary>
    public partial class FormDateSelect : Form
    {
        /// <summary>
        /// The ticked days as Date flags.
        /// </summary>
        public Date Date
        {
            get
            {
                Date date = 0;
                if (chToday.Checked)
                {
                    date |= Date.Today;
                }
                if (chTomorrow.Checked)
                {
                    date |= Date.Tomorrow;
                }
                return date;
            }
        }

        public FormDateSelect()
        {
            InitializeComponent();
        }

        private void chDay_CheckedChanged(object sender, EventArgs e)
        {
            bOk.Enabled = chToday.Checked || chTomorrow.Checked;
        }
    }
}
