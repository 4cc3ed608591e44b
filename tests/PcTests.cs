/*
 * Covers the terminal-type dialog, export of a DataTable to delimited text, and how
 * FillDataTableSQL reacts to a SQL Server it cannot reach.
 */
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace KompletacjaMELRATRA.Tests
{
    // Classes of the PC side that nothing in the terminal program opens or calls.
    public class PcTests
    {
        [Fact]
        public void TypKolektoraReturnsTheProgramOfTheChosenTerminal()
        {
            using (TypKolektora okno = new TypKolektora())
            {
                Pomoc.Pole<RadioButton>(okno, "radioButton8300").Checked = true;
                Pomoc.Wywolaj(okno, "buttonOk_Click", null, null);

                Assert.Equal("INW_3_1_8300.SHX", okno.typ);
                Assert.Equal(DialogResult.OK, okno.DialogResult);
            }
        }

        [Fact]
        public void ExportDataTableWritesHeaderAndRowsWithDotDecimals()
        {
            DataTable tabela = new DataTable();
            tabela.Columns.Add("Ilosc", typeof(decimal));
            tabela.Columns.Add("Nazwa", typeof(string));
            tabela.Rows.Add(1.5m, "Mleko");
            string plik = Path.GetTempFileName();
            CultureInfo kultura = Thread.CurrentThread.CurrentCulture;
            // Polish culture writes decimals with a comma, so expecting 1.5 shows that the export
            // ignores the thread culture. The original culture is restored even if the export
            // throws.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pl-PL");
            try
            {
                Assert.Equal(1, new Common().ExportDataTable(tabela, plik, ";", true));
            }
            finally { Thread.CurrentThread.CurrentCulture = kultura; }

            Assert.Equal("Ilosc;Nazwa\r\n1.5;Mleko\r\n", File.ReadAllText(plik));
        }

        [Fact]
        public void FillDataTableSQLPassesOnTheErrorOfAnUnreachableServer()
        {
            // Port 1 on the loopback address is expected to refuse the connection, and the
            // 2-second timeout keeps the test short. Both overloads must let the SqlException
            // through.
            SqlConnection polaczenie = new SqlConnection("Data Source=127.0.0.1,1;Connect Timeout=2;User ID=a;Password=b");
            Assert.Throws<SqlException>(() => new Common().FillDataTableSQL(polaczenie, "SELECT 1"));
            Assert.Throws<SqlException>(() => new Common().FillDataTableSQL(new SqlCommand("SELECT 1", polaczenie)));
        }
    }
}
