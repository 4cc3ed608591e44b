/*
 * Adds a code box below the Podglad list. After each accepted code the list is reloaded through
 * Wypelnij, and the returned rows are checked against their ordered quantities. An unknown code
 * only shows a message and changes nothing. The zmieniony flag remembers that a scan was accepted,
 * so Powrót can still report OK after the document was left unfinished.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Windows.Forms;

namespace KompletacjaMELRATRA
{
    /// <summary>
    /// Picking of one document: each scanned or typed code followed by Enter adds 1 to the picked
    /// quantity of the document's position with that code. When every position is picked the
    /// document becomes Skompletowany (1). Returns OK when anything changed.
    /// </summary>
    public class Skanowanie : Podglad
    {
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxKod;
        private bool zmieniony = false;

        public Skanowanie(string numer) : base(numer)
        {
            this.label2 = new System.Windows.Forms.Label();
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label2.Location = new System.Drawing.Point(4, 258);
            this.label2.Size = new System.Drawing.Size(34, 16);
            this.label2.Text = "Kod:";

            this.textBoxKod = new System.Windows.Forms.TextBox();
            this.textBoxKod.Location = new System.Drawing.Point(40, 255);
            this.textBoxKod.Size = new System.Drawing.Size(196, 20);
            this.textBoxKod.TabIndex = 0;
            this.textBoxKod.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxKod_KeyPress);

            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxKod);
            // Focus starts in the code box, so a code can be entered without first tapping it.
            this.ActiveControl = this.textBoxKod;
            this.Text = "Skanowanie";
        }

        /// <summary>
        /// Hides the symbol column. Podglad's constructor already uses this override when it first
        /// fills the list.
        /// </summary>
        protected override bool PokazSymbol { get { return false; } }

        protected override void buttonAnuluj_Click(object sender, EventArgs e)
        {
            DialogResult = zmieniony ? DialogResult.OK : DialogResult.Cancel;
        }

        private void textBoxKod_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != (char)Keys.Enter)
                return;
            e.Handled = true;

            string kod = textBoxKod.Text.Trim();
            textBoxKod.Text = "";
            if (kod == "")
                return;

            SqlCeCommand cmd = new SqlCeCommand("UPDATE kompletacja SET IloscKompletacja=IloscKompletacja+1 WHERE NumerPelny=@NumerPelny AND KodKreskowy=@KodKreskowy", Program.Connection);
            cmd.Parameters.AddWithValue("@NumerPelny", numer);
            cmd.Parameters.AddWithValue("@KodKreskowy", kod);
            // Counts every row with this code in the document, so a code found on two positions
            // raises both. A result of 0 means the code is not in this document.
            int zmienione = cmd.ExecuteNonQuery();
            cmd.Dispose();

            if (zmienione == 0)
            {
                MessageBox.Show("Nieznany kod: " + kod);
                return;
            }
            zmieniony = true;

            foreach (DataRow row in Wypelnij().Rows)
            {
                // One row still short ends the check, e.g. Ilosc 3 with IloscKompletacja 2. A row
                // picked beyond its Ilosc counts as done.
                if (Convert.ToDecimal(row["IloscKompletacja"]) < Convert.ToDecimal(row["Ilosc"]))
                    return;
            }
            Common.ZmienStatusDokumentu(numer, 1);
            DialogResult = DialogResult.OK;
        }
    }
}
