/*
 * Checks that reopening an existing database keeps its rows. Also checks that the licence check
 * refuses a missing serial number, a missing licence file and a file holding a different key.
 */
using System.IO;
using Xunit;

namespace KompletacjaMELRATRA.Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstStartCreatesTheTable_NextStartKeepsIt()
        {
            Pomoc.NowaBaza();
            Pomoc.Dodaj("ZK 1", 1, "111", 2, 0, 0);
            // The connection is closed so that OtworzBaze starts again from the saved file, as on
            // a later start.
            Program.Connection.Close();

            Program.OtworzBaze();

            Assert.Equal(1, Common.IleDokumentów());
        }

        [Fact]
        public void LicenceIsRefusedWithoutSerialNumberOrWithAnotherKey()
        {
            Pomoc.NowaBaza();
            Program.SerialNumber = "";
            Assert.False(Common.CheckLicence());

            Program.SerialNumber = "T1234";
            Assert.False(Common.CheckLicence());
            File.WriteAllText(Program.ApplicationPath + "/licencja.txt", "inny klucz");
            Assert.False(Common.CheckLicence());
        }
    }
}
