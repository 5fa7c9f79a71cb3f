using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BigBoy
{
    /// <summary>
    /// Asks for the vlookup table name of each last-start track that the short-names list lacks.
    /// </summary>
    public partial class FormShortNames : Form
    {
        public FormShortNames()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows a row for each pair: the track name, and the name to type, filled with the
        /// pair's second item.
        /// </summary>
        public void SetNames(List<Tuple<string, string>> names)
        {
            dgvNames.Rows.Clear();
            for (int i = 0; i < names.Count; i++)
            {
                dgvNames.Rows.Add(names[i].Item1, names[i].Item2);
            }
        }

        /// <summary>
        /// Returns the track names with the names typed for them, in the order given to SetNames.
        /// </summary>
        public List<Tuple<string, string>> GetNames()
        {
            var names = new List<Tuple<string, string>>();
            for (int i = 0; i < dgvNames.Rows.Count; i++)
            {
                DataGridViewRow row = dgvNames.Rows[i];
                names.Add(new Tuple<string, string>((string)row.Cells[0].Value, Convert.ToString(row.Cells[1].Value)));
            }
            return names;
        }

        private void bOk_Click(object sender, EventArgs e)
        {
            // Commits a name still being typed when OK is pressed.
            dgvNames.EndEdit();
        }
    }
}
