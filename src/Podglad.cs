/*
 * Shows a document's positions, read from the local kompletacja table by full document number in
 * Lp order, as symbol, name, ordered and picked quantity. The constructor stores the number, shows
 * it in the header and fills the list once. Wypelnij returns the rows it loaded, so a subclass
 * such as Skanowanie can refill the list and inspect them. Subclasses can hide the symbol column
 * through PokazSymbol and change what Powrót does by overriding its handler.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Windows.Forms;

namespace KompletacjaMELRATRA
{
    /// <summary>
    /// Read-only list of a document's positions; closes on Esc or Powrót.
    /// </summary>
    public class Podglad : System.Windows.Forms.Form
    {
        protected System.Windows.Forms.Label label1;
        protected System.Windows.Forms.ListView listView1;
        protected System.Windows.Forms.Button buttonAnuluj;
        protected string numer;

        public Podglad(string numer)
        {
            this.numer = numer;
            InitializeComponent();
            Common.ResizeForm(this);
            label1.Text = numer;
            Wypelnij();
        }

        /// <summary>
        /// Read while the base constructor runs, so an override must not depend on fields its own
        /// class sets in its constructor.
        /// </summary>
        protected virtual bool PokazSymbol { get { return true; } }

        /// <summary>
        /// Fills the list with the document's positions and returns them.
        /// </summary>
        protected DataTable Wypelnij()
        {
            SqlCeCommand cmd = new SqlCeCommand("SELECT TowarSymbol, TowarNazwa, Ilosc, IloscKompletacja FROM kompletacja WHERE NumerPelny=@NumerPelny ORDER BY Lp", Program.Connection);
            cmd.Parameters.AddWithValue("@NumerPelny", numer);
            Funkcje func = new Funkcje();
            DataTable pozycje = func.FillDataTableSQL(cmd);
            cmd.Dispose();

            // The four widths always sum to 234, within the 238-wide list. With the symbol shown
            // they are 60 + 90 + 40 + 44; without it the symbol gets 0 and the name 150.
            int symbol = PokazSymbol ? 60 : 0;
            func.FillListView(listView1, pozycje, new wyswietlane_kolumny[] {
                new wyswietlane_kolumny { Nazwa = "Symbol", Width = symbol, Visible = PokazSymbol },
                new wyswietlane_kolumny { Nazwa = "Towar", Width = 150 - symbol, Visible = true },
                new wyswietlane_kolumny { Nazwa = "Ilość", Width = 40, Visible = true },
                new wyswietlane_kolumny { Nazwa = "Kompl.", Width = 44, Visible = true } }, false);
            return pozycje;
        }

        protected virtual void buttonAnuluj_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.listView1 = new System.Windows.Forms.ListView();
            this.buttonAnuluj = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Navy;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Size = new System.Drawing.Size(240, 18);
            // 
            // listView1
            // 
            this.listView1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.listView1.FullRowSelect = true;
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView1.Location = new System.Drawing.Point(0, 21);
            this.listView1.Size = new System.Drawing.Size(238, 232);
            this.listView1.TabIndex = 1;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // buttonAnuluj
            // 
            this.buttonAnuluj.Location = new System.Drawing.Point(2, 279);
            this.buttonAnuluj.Size = new System.Drawing.Size(79, 37);
            this.buttonAnuluj.TabIndex = 2;
            this.buttonAnuluj.Text = "Powrót";
            this.buttonAnuluj.Click += new System.EventHandler(this.buttonAnuluj_Click);
            // 
            // Podglad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(192, 224, 255);
            this.CancelButton = this.buttonAnuluj;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.buttonAnuluj);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Text = "Podgląd";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
