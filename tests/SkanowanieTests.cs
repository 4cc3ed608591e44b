/*
 * Drives one document from the selection window through scanning. OK opens the scanning form, and
 * a callback types codes into its barcode box and presses Enter. The test then checks the picked
 * quantities, the status, the percent column and the messages shown. It also checks that a second
 * OK on the finished document opens no form and only shows a message.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace KompletacjaMELRATRA.Tests
{
    public class SkanowanieTests
    {
        [Fact]
        public void DalejOpensScanningAndScanningCompletesTheDocument()
        {
            Pomoc.NowaBaza();
            // The two positions of ZK 1 need 1 and 2 units with nothing picked yet, so the codes
            // 111, 222 and 222 below fill them exactly.
            Pomoc.Dodaj("ZK 1", 1, "111", 1, 0, 0);
            Pomoc.Dodaj("ZK 1", 2, "222", 2, 0, 0);
            using (WyborDokumentu okno = new WyborDokumentu())
            {
                okno.Show();
                List<string> komunikaty = new List<string>();
                DialogResult wynik = DialogResult.None;
                komunikaty.AddRange(Pomoc.Odpowiadaj(DialogResult.OK, () => Pomoc.Wywolaj(okno, "buttonOK_Click", null, null), skanowanie =>
                {
                    TextBox kod = Pomoc.Pole<TextBox>(skanowanie, "textBoxKod");
                    foreach (string tekst in new[] { " ", "999", "111", "222", "222" })
                    {
                        // The form must stay open until the last matching code is scanned. The
                        // blank entry adds no message, and the unknown code only reports itself.
                        Assert.Equal(DialogResult.None, skanowanie.DialogResult);
                        kod.Text = tekst;
                        Pomoc.Wywolaj(skanowanie, "textBoxKod_KeyPress", kod, new KeyPressEventArgs('\r'));
                    }
                    wynik = skanowanie.DialogResult;
                }));

                Assert.Equal(DialogResult.OK, wynik);
                Assert.Equal(new[] { "Nieznany kod: 999" }, komunikaty);
                Assert.Equal(3, Pomoc.Liczba("SELECT SUM(IloscKompletacja) FROM kompletacja"));
                Assert.Equal(1, Pomoc.Liczba("SELECT MIN(StatusDok) FROM kompletacja"));
                Assert.Equal("100", Pomoc.Pole<ListView>(okno, "listView1").Items[0].SubItems[5].Text);

                // A picked document is not opened for scanning again.
                komunikaty = Pomoc.Odpowiadaj(DialogResult.OK, () => Pomoc.Wywolaj(okno, "buttonOK_Click", null, null), f => Assert.Fail(f.Name));
                Assert.Equal(new[] { "Dokument ZK 1 jest już Skompletowany." }, komunikaty);
            }
        }
    }
}
