/*
 * Tests the document selection window over a fixed set of three positions. It covers the
 * one-row-per-document list, the F2 status filter and the F1 menu actions. Handlers are called
 * directly by name, and dialog answers are supplied through Pomoc.Odpowiadaj.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace KompletacjaMELRATRA.Tests
{
    public class WyborDokumentuTests
    {
        private static WyborDokumentu Otworz()
        {
            Pomoc.NowaBaza();
            // ZK 1 has two positions needing 3 units, with 1 picked and status 0. ZK 2 is fully
            // picked and has status 2.
            Pomoc.Dodaj("ZK 1", 1, "111", 2, 1, 0);
            Pomoc.Dodaj("ZK 1", 2, "222", 1, 0, 0);
            Pomoc.Dodaj("ZK 2", 1, "333", 4, 4, 2);
            WyborDokumentu okno = new WyborDokumentu();
            okno.Show();
            return okno;
        }

        private static ListView Lista(WyborDokumentu okno)
        {
            return Pomoc.Pole<ListView>(okno, "listView1");
        }

        private static void Zaznacz(WyborDokumentu okno, string numer)
        {
            ListViewItem item = Lista(okno).Items.Cast<ListViewItem>().First(i => i.Text == numer);
            // Both selection and focus are set, so the item counts as current however the window's
            // handlers look it up.
            item.Selected = true;
            item.Focused = true;
        }

        [Fact]
        public void ListsOneRowPerDocumentWithPercentAndStatusIcon()
        {
            using (WyborDokumentu okno = Otworz())
            {
                ListViewItem[] items = Lista(okno).Items.Cast<ListViewItem>().ToArray();

                Assert.Equal(new[] { "ZK 1", "ZK 2" }, items.Select(i => i.Text));
                // Column 1 counts positions and column 5 shows picked units as a percent: 1 of 3
                // units for ZK 1 gives 33.
                Assert.Equal("2", items[0].SubItems[1].Text);
                Assert.Equal("33", items[0].SubItems[5].Text);
                // The icon index follows the document status, here 0 and 2.
                Assert.Equal(new[] { 0, 2 }, items.Select(i => i.ImageIndex));
            }
        }

        [Fact]
        public void F2StepsTheStatusFilter()
        {
            using (WyborDokumentu okno = Otworz())
            {
                string[] widoczne = new string[4];
                for (int i = 0; i < 4; i++)
                {
                    Pomoc.Wywolaj(okno, "listView1_KeyDown", null, new KeyEventArgs(Keys.F2));
                    widoczne[i] = string.Join(",", Lista(okno).Items.Cast<ListViewItem>().Select(it => it.Text));
                }

                // The first press shows only ZK 1, the second only ZK 2, the third neither, and
                // the fourth returns to the full list.
                Assert.Equal(new[] { "ZK 1", "ZK 2", "", "ZK 1,ZK 2" }, widoczne);
            }
        }

        [Fact]
        public void F1MenuChangesStatusPreviewsAndDeletes()
        {
            using (WyborDokumentu okno = Otworz())
            {
                Zaznacz(okno, "ZK 2");
                Pomoc.Odpowiadaj(DialogResult.Yes, () => Pomoc.Wywolaj(okno, "menuItemNoKomplet_Click", null, null));
                // Resetting ZK 2 brings every row to status 0, so the highest status left is 0.
                Assert.Equal(0, Pomoc.Liczba("SELECT MAX(StatusDok) FROM kompletacja"));

                Zaznacz(okno, "ZK 1");
                Pomoc.Odpowiadaj(DialogResult.Yes, () => Pomoc.Wywolaj(okno, "menuItemFinished_Click", null, null));
                // Finishing ZK 1 sets status 2 on its rows, checked here on position 2.
                Assert.Equal(2, Pomoc.Liczba("SELECT StatusDok FROM kompletacja WHERE NumerPelny='ZK 1' AND Lp=2"));

                int pozycje = -1;
                Pomoc.Odpowiadaj(DialogResult.Yes, () => Pomoc.Wywolaj(okno, "menuItemPodglad_Click", null, null), podglad =>
                {
                    pozycje = Pomoc.Pole<ListView>(podglad, "listView1").Items.Count;
                    podglad.Close();
                });
                // ZK 1 is still selected, so the preview lists its two positions.
                Assert.Equal(2, pozycje);

                // Answering No leaves both documents in place; answering Yes then removes the
                // selected ZK 1.
                Pomoc.Odpowiadaj(DialogResult.No, () => Pomoc.Wywolaj(okno, "menuItem_delete_selected_Click", null, null));
                Assert.Equal(2, Lista(okno).Items.Count);
                Pomoc.Odpowiadaj(DialogResult.Yes, () => Pomoc.Wywolaj(okno, "menuItem_delete_selected_Click", null, null));
                Assert.Equal(new[] { "ZK 2" }, Lista(okno).Items.Cast<ListViewItem>().Select(i => i.Text));
            }
        }
    }
}
