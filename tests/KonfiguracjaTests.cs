/*
 * Checks the settings dialog against config.txt. OK must write values that a later LoadParameters
 * reads back, and Anuluj must leave the file as it was. Private controls and handlers are reached
 * through Pomoc's reflection helpers rather than by clicking.
 */
using System.Windows.Forms;
using Xunit;

namespace KompletacjaMELRATRA.Tests
{
    public class KonfiguracjaTests
    {
        [Fact]
        public void OkSavesSettingsThatTheNextStartLoads_AnulujLeavesThem()
        {
            using (Konfiguracja okno = new Konfiguracja())
            {
                Pomoc.Pole<CheckBox>(okno, "checkBoxUSB").Checked = true;
                Pomoc.Pole<TextBox>(okno, "textBoxHost").Text = "komputer-pc";
                Pomoc.Pole<CheckBox>(okno, "checkBoxOverwrite").Checked = true;
                Pomoc.Wywolaj(okno, "buttonOK_Click", null, null);
            }
            // The in-memory values are reset first, so the asserts below pass only if
            // LoadParameters restored them from the file.
            Parametry.TransmisjaUSB = Parametry.OverwriteOldDocs = false;
            Parametry.TransmisjaUserHost = "";

            Assert.True(Parametry.LoadParameters());

            Assert.True(Parametry.TransmisjaUSB);
            Assert.Equal("komputer-pc", Parametry.TransmisjaUserHost);
            Assert.True(Parametry.OverwriteOldDocs);

            using (Konfiguracja okno = new Konfiguracja())
            {
                Pomoc.Pole<TextBox>(okno, "textBoxHost").Text = "inny";
                Pomoc.Wywolaj(okno, "buttonAnuluj_Click", null, null);
            }
            Parametry.LoadParameters();
            Assert.Equal("komputer-pc", Parametry.TransmisjaUserHost);
        }
    }
}
