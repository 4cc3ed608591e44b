/*
 * A borderless Windows CE form that lists documents from the local SQL Server CE database,
 * filtered by status, and lets the operator open one for scanning, preview it, change its status
 * or delete documents. Wypelnij rebuilds the list from Common.WidokDokumenty using
 * FiltrDokumentow; F2 cycles that filter and F1 opens a context menu whose items are enabled from
 * the focused row's image index. Every action reads the document number from the first column of
 * listView1.FocusedItem and uses it as NumerPelny. Status changes and returns from scanning refill
 * the list and then re-focus the same document by number.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data.SqlServerCe;

namespace KompletacjaMELRATRA
{
    public class WyborDokumentu : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.Button buttonAnuluj;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ContextMenu contextMenu1;
        private System.Windows.Forms.MenuItem menuItem_delete_selected;
        private System.Windows.Forms.MenuItem menuItem_delete_all;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menuItemPodglad;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.MenuItem menuItemFinished;
        private System.Windows.Forms.MenuItem menuItemNoKomplet;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox2;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
        private System.Windows.Forms.Label label4;

        /// <summary>
        /// Status filter passed to Common.WidokDokumenty: 255 shows all documents, while 0, 1 and 2
        /// are labelled Edytowane, Skompletowane and Zamknięte in listView1_KeyDown. It starts at
        /// 255 to match the "Wszystkie" text set in WyborDokumentu_Load.
        /// </summary>
        int FiltrDokumentow = 255;
        
        public WyborDokumentu()
        {
            InitializeComponent();
            Common.ResizeForm(this);
        }

        /// <summary>
        /// Scans the rows in order and selects and focuses the first whose first column equals the
        /// number exactly. If none matches, the selection Wypelnij made is left alone. Focus
        /// matters because every action reads FocusedItem, not the selection.
        /// </summary>
        private void ZaznaczDokumentNaLiscie(string nrdokumentu)
        {
            listView1.SuspendLayout();

            foreach (ListViewItem item in listView1.Items)
            {
                if (item.SubItems[0].Text == nrdokumentu)
                {
                    item.Selected = true;
                    item.Focused = true;
                    break;
                }
            }
            listView1.ResumeLayout();
        }

        /// <summary>
        /// Rebuilds the list for the current filter. Of the seven column definitions only Dokument,
        /// % and Kontr. are visible, 105 + 37 + 94 = 236 pixels, which fits the 238-pixel-wide
        /// list. After filling, the first row is selected and focused so Enter works at once.
        /// </summary>
        public void Wypelnij()
        {
            this.listView1.SuspendLayout();
            wyswietlane_kolumny[] kolumny = new wyswietlane_kolumny[7];
            kolumny[0] = new wyswietlane_kolumny();
            kolumny[0].Nazwa = "Dokument";
            kolumny[0].Width = 105;
            kolumny[0].Visible = true;
            kolumny[1] = new wyswietlane_kolumny();
            kolumny[1].Nazwa = "Pozycji";
            kolumny[1].Width = 50;
            kolumny[1].Visible = false;
            kolumny[2] = new wyswietlane_kolumny();
            kolumny[2].Nazwa = "Ilość D";
            kolumny[2].Width = 36;
            kolumny[2].Visible = false;
            kolumny[3] = new wyswietlane_kolumny();
            kolumny[3].Nazwa = "Ilość K";
            kolumny[3].Width = 36;
            kolumny[3].Visible = false;
            kolumny[4] = new wyswietlane_kolumny();
            kolumny[4].Nazwa = "Status";
            kolumny[4].Width = 36;
            kolumny[4].Visible = false;
            kolumny[5] = new wyswietlane_kolumny();
            kolumny[5].Nazwa = "%";
            kolumny[5].Width = 37;
            kolumny[5].Visible = true;
            kolumny[6] = new wyswietlane_kolumny();
            kolumny[6].Nazwa = "Kontr.";
            kolumny[6].Width = 94;
            kolumny[6].Visible = true;

            Funkcje func = new Funkcje();
            func.FillListView(listView1, Common.WidokDokumenty(FiltrDokumentow), kolumny, true);

            // On an empty list nothing gets focus, so FocusedItem stays null and the OK and menu
            // handlers return early.
            if (listView1.Items.Count > 0)
            {
                listView1.Items[0].Selected = true;
                listView1.Focus();
                listView1.Items[0].Focused = true;
            }
            listView1.ResumeLayout();

        }

        private void listView1_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Shared KeyPress handler of the form and the list: Escape acts as Powrót, Enter as Dalej.
        /// Both click handlers are called with null arguments, which they never read.
        /// </summary>
        private void WyborDokumentu_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Escape)
            {
                this.buttonAnuluj_Click(null, null);
            }
            if (e.KeyChar == (char)Keys.Enter)
            {
                this.buttonOK_Click(null, null);
            }
        }

        /// <summary>
        /// Hides the soft input panel before closing; any error from the panel is swallowed so the
        /// form still closes.
        /// </summary>
        private void buttonAnuluj_Click(object sender, System.EventArgs e)
        {
            try
            {
                inputPanel1.Enabled = false;
            }
            catch
            { }

            GC.Collect();
            Close();
        }

        /// <summary>
        /// pictureBox1 shares its location with label2 and is hidden here; F2 later changes its
        /// image but not its visibility. label4 is cleared because the designer text is only a
        /// placeholder until a row's counterparty is loaded.
        /// </summary>
        private void WyborDokumentu_Load(object sender, EventArgs e)
        {
            pictureBox2.Image = KompletacjaMELRATRA.Properties.Resources.klawiatura2;
            pictureBox1.Image = KompletacjaMELRATRA.Properties.Resources._0104;
            label2.Text = "Wszystkie";
            pictureBox1.Visible=false;
            label4.Text = "";
            Wypelnij();

        }

        /// <summary>
        /// Rows with image index 1 are refused as already complete and rows with index 2 as closed;
        /// any other row opens Skanowanie modally for that document number.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                inputPanel1.Enabled = false;
            }
            catch
            { }
            ListViewItem listitem = listView1.FocusedItem;
            if (listitem == null)
                return;

            string nrdokumentu = listitem.SubItems[0].Text;

            if (listitem.ImageIndex == 1)
            {
                System.Windows.Forms.MessageBox.Show("Dokument " + nrdokumentu + " jest już Skompletowany.");
                return;

            }

            if (listitem.ImageIndex == 2)
            {
                System.Windows.Forms.MessageBox.Show("Dokument " + nrdokumentu + " jest już Zamknięty.\nNajpierw zmień status dokumentu na Edytowany.");
                return;
            }


            Skanowanie skanowanie = new Skanowanie(nrdokumentu);
            // Only an OK result refills the list, but the document is re-focused either way, since
            // a refill moves focus to the first row.
            if (skanowanie.ShowDialog() == DialogResult.OK)
            {
                Wypelnij();
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            skanowanie.Dispose();

            ZaznaczDokumentNaLiscie(nrdokumentu);

            GC.Collect();
        }

        /// <summary>
        /// Runs every 800 ms and swaps label3's text colour between red and the form's background
        /// colour, making "F1 - Menu" blink. If the colour were anything else, neither branch would
        /// match and blinking would stop.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (label3.ForeColor == Color.Red)
            {
                label3.ForeColor = Color.FromArgb(192, 224, 255);
            }
            else if (label3.ForeColor == Color.FromArgb(192, 224, 255))
            {
                label3.ForeColor = Color.Red;
            }

        }


       
        /// <summary>
        /// Does nothing on an empty list. Deleting the selected document needs a focused row;
        /// delete-all and preview are never disabled here. Index 0 enables only the close item, 2
        /// only the reopen item, and 1 neither; any other index keeps the previous enabled state.
        /// </summary>
        private void ShowContextMenu()
        {
            if (listView1.Items.Count == 0)
            {
                return;
            }

            ListViewItem listitem = listView1.FocusedItem;

            this.menuItem_delete_selected.Enabled = (listitem != null);

            if (listitem == null)
            {
                menuItemFinished.Enabled = false;
                menuItemNoKomplet.Enabled = false;

            }
            else
            {
                if (listitem.ImageIndex == 0)
                {
                    menuItemFinished.Enabled = true;
                    menuItemNoKomplet.Enabled = false;
                }

                if (listitem.ImageIndex == 1)
                {
                    menuItemFinished.Enabled = false;
                    menuItemNoKomplet.Enabled = false;
                }

                if (listitem.ImageIndex == 2)
                {
                    menuItemFinished.Enabled = false;
                    menuItemNoKomplet.Enabled = true;
                }

            }
            // The menu appears at a fixed point of the form, not next to the focused row.
            contextMenu1.Show(this, new Point(40, 60));

        }

        /// <summary>
        /// Confirmation defaults to No (Button2), so a stray Enter does not delete. Focus returns
        /// to the list afterwards so F1 and F2 keep working.
        /// </summary>
        private void menuItem_delete_selected_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Czy na pewno usunąć dokument?",
                  "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)
                  != DialogResult.Yes)
                return;

            KasujDokument(1);

            Wypelnij();
            listView1.Focus();
        }

        /// <summary>
        /// Same flow as deleting one document, but KasujDokument(2) empties the whole kompletacja
        /// table.
        /// </summary>
        private void menuItem_delete_all_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Czy na pewno usunąć wszystkie dokumenty?",
                  "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)
                  != DialogResult.Yes)
                return;

            KasujDokument(2);

            Wypelnij();
            listView1.Focus();
        }


        /// <summary>
        /// With tryb 1, only rows whose NumerPelny equals the focused row's first column are
        /// deleted. With 2, every row of kompletacja is deleted whatever is focused. Errors are
        /// shown in a message box and not rethrown, so callers still refill the list.
        /// </summary>
        private void KasujDokument(int tryb)
        {
            ListViewItem listitem = listView1.FocusedItem;
            String NrPelnyDokumentu = "";

            if (listitem != null)
            {
                NrPelnyDokumentu = listitem.SubItems[0].Text;
            }

            SqlCeCommand delCmd = new SqlCeCommand("", Program.Connection);
            if (tryb == 1)
            {
                delCmd.CommandText = "DELETE FROM kompletacja WHERE NumerPelny=@NumerPelny";
                // The number is passed as a parameter rather than spliced into the SQL text.
                delCmd.Parameters.AddWithValue("@NumerPelny", NrPelnyDokumentu);
            }

            if (tryb == 2)
            {
                delCmd.CommandText = "DELETE FROM kompletacja";
            }

            try
            {
                delCmd.ExecuteNonQuery();
            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.Message);
            }
            // Reached after both success and a caught error, so the command is released in both
            // cases.
            delCmd.Dispose();
        }

        /// <summary>
        /// Same key mapping as WyborDokumentu_KeyPress, attached to the Dalej button so it works
        /// while the button has focus.
        /// </summary>
        private void buttonOK_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Escape)
            {
                this.buttonAnuluj_Click(null, null);
            }
            if (e.KeyChar == (char)Keys.Enter)
            {
                this.buttonOK_Click(null, null);
            }
        }

        /// <summary>
        /// Only Escape is handled while the Powrót button has focus.
        /// </summary>
        private void buttonAnuluj_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Escape)
            {
                this.buttonAnuluj_Click(null, null);
            }

        }

        /// <summary>
        /// Opens the read-only preview for the focused document and disposes it after it closes;
        /// the list is not refilled.
        /// </summary>
        private void menuItemPodglad_Click(object sender, EventArgs e)
        {
            ListViewItem listitem = listView1.FocusedItem;
            if (listitem == null)
            {
                return;
            }
            Podglad podglad = new Podglad(listitem.SubItems[0].Text);
            podglad.ShowDialog();
            podglad.Dispose();

            GC.Collect();

        }

        /// <summary>
        /// After confirmation sets status 2, which the F2 filter labels Zamknięte, then refills and
        /// re-focuses the document. ShowContextMenu enables this item only for image index 0, but
        /// the handler itself does not check the index.
        /// </summary>
        private void menuItemFinished_Click(object sender, EventArgs e)
        {
            ListViewItem listitem = listView1.FocusedItem;
            if (listitem == null)
            {
                return;
            }


            if (MessageBox.Show("Dokument nie jest Skompletowany.\nCzy zmienić status dokumentu na Zamknięty?",
                  "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)
                  != DialogResult.Yes)
                return;

            string nrdokumentu = listitem.SubItems[0].Text;

            Common.ZmienStatusDokumentu(nrdokumentu, 2);

            Wypelnij();
            ZaznaczDokumentNaLiscie(nrdokumentu);
        }

        /// <summary>
        /// Counterpart of menuItemFinished_Click: sets status 0 (Edytowane); ShowContextMenu
        /// enables it only for rows with image index 2.
        /// </summary>
        private void menuItemNoKomplet_Click(object sender, EventArgs e)
        {
            ListViewItem listitem = listView1.FocusedItem;
            if (listitem == null)
            {
                return;
            }
            if (MessageBox.Show("Dokument jest Ukończony.\nCzy zmienić status dokumentu na Edytowany?",
                  "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)
                  != DialogResult.Yes)
                return;

            string nrdokumentu = listitem.SubItems[0].Text;

            Common.ZmienStatusDokumentu(nrdokumentu, 0);

            Wypelnij();
            ZaznaczDokumentNaLiscie(nrdokumentu);

        }

        /// <summary>
        /// Attached to the form, the list and both buttons, so F1 and F2 work whichever control has
        /// focus.
        /// </summary>
        private void listView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.F2)
            {
                // Cycles 255 → 0 → 2 → 1 → 255. For example, one press from the initial 255 gives
                // 0, labelled Edytowane; three more presses return to Wszystkie. Only these four
                // values are ever assigned, so the switch covers every reachable state.
                switch (FiltrDokumentow)
                {
                    case 0: FiltrDokumentow = 2; break;
                    case 1: FiltrDokumentow = 255; break;
                    case 2: FiltrDokumentow = 1; break;
                    case 255: FiltrDokumentow = 0; break;


                }
                if (FiltrDokumentow == 255)
                {
                    pictureBox1.Image = KompletacjaMELRATRA.Properties.Resources._0104;
                    label2.Text = "Wszystkie";
                }


                if (FiltrDokumentow == 0)
                {
                    pictureBox1.Image = KompletacjaMELRATRA.Properties.Resources._0103;
                    label2.Text = "Edytowane";
                }

                if (FiltrDokumentow == 1)
                {
                    pictureBox1.Image = KompletacjaMELRATRA.Properties.Resources._0101;
                    label2.Text = "Skompletowane";
                }

                if (FiltrDokumentow == 2)
                {
                    pictureBox1.Image = KompletacjaMELRATRA.Properties.Resources._0102;
                    label2.Text = "Zamknięte";
                }

                // The list is refilled only after the label and image already show the new filter.
                Wypelnij();


            }
            else if (e.KeyData == Keys.F1)
            {
                ShowContextMenu();
            }
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Toggles the soft keyboard from the keyboard icon; errors from the panel are ignored.
        /// </summary>
        private void pictureBox2_Click(object sender, EventArgs e)
        {
            try
            {
                inputPanel1.Enabled = !inputPanel1.Enabled;
            }
            catch
            { }
        }

        /// <summary>
        /// Looks up the counterparty of the focused document and shows it in label4. If no row
        /// matches, ExecuteScalar returns null, ToString throws, and the catch blanks the label; a
        /// database NULL becomes an empty string.
        /// </summary>
        private void listView1_SelectedIndexChanged_1(object sender, EventArgs e)
        {

            ListViewItem listitem = listView1.FocusedItem;
            if (listitem == null)
            {
                return;
            }

            SqlCeCommand selCmd = new SqlCeCommand(
                "SELECT  Kontrahent From kompletacja WHERE NumerPelny=@nr_dok", Program.Connection);

            try
            {
                selCmd.Parameters.AddWithValue("@nr_dok", listitem.SubItems[0].Text);
                label4.Text=selCmd.ExecuteScalar().ToString();
            }
            catch
            {
                label4.Text = "";
            }
            selCmd.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout for a 240x320 top-most form. imageList1 holds three 12-pixel images that
        /// give rows the image indexes 0, 1 and 2 tested by the OK and menu handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WyborDokumentu));
            this.listView1 = new System.Windows.Forms.ListView();
            this.imageList1 = new System.Windows.Forms.ImageList();
            this.buttonAnuluj = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItem_delete_selected = new System.Windows.Forms.MenuItem();
            this.menuItem_delete_all = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItemPodglad = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItemFinished = new System.Windows.Forms.MenuItem();
            this.menuItemNoKomplet = new System.Windows.Forms.MenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.listView1.FullRowSelect = true;
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView1.Location = new System.Drawing.Point(0, 21);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(238, 232);
            this.listView1.SmallImageList = this.imageList1;
            this.listView1.TabIndex = 4;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged_1);
            this.listView1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.WyborDokumentu_KeyPress);
            this.listView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView1_KeyDown);
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(12, 12);
            this.imageList1.Images.Clear();
            this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
            this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
            this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
            // 
            // buttonAnuluj
            // 
            this.buttonAnuluj.Location = new System.Drawing.Point(2, 279);
            this.buttonAnuluj.Name = "buttonAnuluj";
            this.buttonAnuluj.Size = new System.Drawing.Size(79, 37);
            this.buttonAnuluj.TabIndex = 5;
            this.buttonAnuluj.Text = "Powrót";
            this.buttonAnuluj.Click += new System.EventHandler(this.buttonAnuluj_Click);
            this.buttonAnuluj.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.buttonAnuluj_KeyPress);
            this.buttonAnuluj.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView1_KeyDown);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(159, 279);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(79, 37);
            this.buttonOK.TabIndex = 6;
            this.buttonOK.Text = "Dalej";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.buttonOK.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.buttonOK_KeyPress);
            this.buttonOK.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView1_KeyDown);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.FromArgb(192, 224, 255);
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(83, 278);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(75, 13);
            this.label3.Text = "F1 - Menu";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 800;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.Add(this.menuItem_delete_selected);
            this.contextMenu1.MenuItems.Add(this.menuItem_delete_all);
            this.contextMenu1.MenuItems.Add(this.menuItem2);
            this.contextMenu1.MenuItems.Add(this.menuItemPodglad);
            this.contextMenu1.MenuItems.Add(this.menuItem1);
            this.contextMenu1.MenuItems.Add(this.menuItemFinished);
            this.contextMenu1.MenuItems.Add(this.menuItemNoKomplet);
            // 
            // menuItem_delete_selected
            // 
            this.menuItem_delete_selected.Text = "Usuń wybrany dokument";
            this.menuItem_delete_selected.Click += new System.EventHandler(this.menuItem_delete_selected_Click);
            // 
            // menuItem_delete_all
            // 
            this.menuItem_delete_all.Text = "Usuń wszystkie dokumenty";
            this.menuItem_delete_all.Click += new System.EventHandler(this.menuItem_delete_all_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "-";
            // 
            // menuItemPodglad
            // 
            this.menuItemPodglad.Text = "Podgląd dokumentu";
            this.menuItemPodglad.Click += new System.EventHandler(this.menuItemPodglad_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "-";
            // 
            // menuItemFinished
            // 
            this.menuItemFinished.Text = "Zmień status na Zamknięty";
            this.menuItemFinished.Click += new System.EventHandler(this.menuItemFinished_Click);
            // 
            // menuItemNoKomplet
            // 
            this.menuItemNoKomplet.Text = "Zmień status na Edytowany";
            this.menuItemNoKomplet.Click += new System.EventHandler(this.menuItemNoKomplet_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(1, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(111, 16);
            this.label1.Text = "F2 - Filtr dokumentów";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(112, 2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(45, 16);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.Navy;
            this.label2.Location = new System.Drawing.Point(112, 2);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(125, 16);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Location = new System.Drawing.Point(101, 292);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(39, 24);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label4.Location = new System.Drawing.Point(4, 257);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(233, 16);
            this.label4.Text = "Kontrahent";
            // 
            // WyborDokumentu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(192, 224, 255);
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.label4);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonAnuluj);
            this.Controls.Add(this.listView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WyborDokumentu";
            this.Text = "Form1";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.WyborDokumentu_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.WyborDokumentu_KeyPress);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView1_KeyDown);
            this.ResumeLayout(false);

        }


    }
}
