/*
 * Exercises TCP transfer between Form1 on the terminal side and the PC-side Send window, both
 * running in this process against 127.0.0.1. Send either serves a table or waits to receive one.
 * Form1's buttons download into or upload from the local database. Messages shown along the way
 * are collected for the assertions. Tests wait with fixed sleeps or polling loops because the
 * transfers finish apart from the calling code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace KompletacjaMELRATRA.Tests
{
    public class TransmisjaTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts from an empty database
        /// with network transfer to the local machine.
        /// </summary>
        public TransmisjaTests()
        {
            Pomoc.NowaBaza();
            Parametry.TransmisjaUSB = false;
            Parametry.TransmisjaUserHost = "127.0.0.1";
        }

        private static DataTable Dokument(string numer, int pozycje)
        {
            DataTable tabela = new DataTable("kompletacja");
            // Rows.Add below fills values in column order, so the int, decimal and string groups
            // must keep this order.
            foreach (string c in new[] { "Id", "Lp", "TypDokumentu" }) tabela.Columns.Add(c, typeof(int));
            foreach (string c in new[] { "Ilosc", "IloscKompletacja", "IloscJm", "CenaNettoPoRabacie", "CenaBruttoPoRabacie" }) tabela.Columns.Add(c, typeof(decimal));
            foreach (string c in new[] { "NumerPelny", "TowarNazwa", "KodKreskowy", "TowarSymbol", "Kontrahent" }) tabela.Columns.Add(c, typeof(string));
            for (int lp = 1; lp <= pozycje; lp++)
                tabela.Rows.Add(1, lp, 16, 2m, 0m, 1m, 1.5m, 1.85m, numer, "Towar", "590" + lp, "T" + lp, "Klient");
            return tabela;
        }

        // The PC side serves the table through its Send window, and "2. Pobierz dane" downloads it.
        private static List<string> Pobierz(DataTable tabela)
        {
            if (tabela != null)
            {
                new Send().Transmituj(tabela);
                // Gives the Send window time to start listening before Form1 connects.
                Thread.Sleep(1000);
            }
            using (Form1 okno = new Form1())
                return Pomoc.Odpowiadaj(DialogResult.OK, () => Pomoc.Wywolaj(okno, "buttonGet_Click", null, null));
        }

        [Fact]
        public void DownloadImportsTheServedTable_SecondDownloadFollowsOverwriteOldDocs()
        {
            Parametry.OverwriteOldDocs = false;
            Assert.Empty(Pobierz(Dokument("ZK 7", 2)));
            Assert.Equal(2, Pomoc.Liczba("SELECT COUNT(*) FROM kompletacja WHERE NumerPelny='ZK 7' AND StatusDok=0"));

            new SqlCeCommand("UPDATE kompletacja SET IloscKompletacja=1", Program.Connection).ExecuteNonQuery();
            // With OverwriteOldDocs off, the two positions already on file are reported as skipped
            // and keep their picked quantity of 1 each, so the sum stays 2.
            Assert.Contains("Pominięte duplikaty: 2", Assert.Single(Pobierz(Dokument("ZK 7", 3))));
            Assert.Equal(2, Pomoc.Liczba("SELECT SUM(IloscKompletacja) FROM kompletacja"));

            Parametry.OverwriteOldDocs = true;
            // With it on, the document is replaced by three fresh positions with nothing picked.
            Assert.Empty(Pobierz(Dokument("ZK 7", 3)));
            Assert.Equal(3, Pomoc.Liczba("SELECT COUNT(*) FROM kompletacja"));
            Assert.Equal(0, Pomoc.Liczba("SELECT SUM(IloscKompletacja) FROM kompletacja"));
        }

        [Fact]
        public void DownloadWithNothingListeningOrNoRowsEndsInAMessage()
        {
            Assert.Single(Pobierz(null));
            Assert.Equal(new[] { "Brak danych w pobranym pliku!" }, Pobierz(Dokument("ZK 8", 0)));
            Assert.Equal(0, Common.IleDokumentów());

            // A name under .invalid never resolves, so this attempt fails at name lookup.
            Parametry.TransmisjaUserHost = "nieznany-komputer.invalid";
            Assert.Single(Pobierz(null));
        }

        [Fact]
        public void SendDeliversPickedDocumentsToTheSendWindow_FiveWhileUnlicensed()
        {
            // Six picked positions of ZK 1 and one untouched position of ZK 2: only ZK 1 may
            // arrive, cut to five rows without a licence.
            for (int lp = 1; lp <= 6; lp++) Pomoc.Dodaj("ZK 1", lp, "11" + lp, 1, 1, 1);
            Pomoc.Dodaj("ZK 2", 1, "999", 1, 0, 0);
            Send odbior = new Send();
            odbior.Pobierz();
            Thread.Sleep(1000);

            List<string> komunikaty;
            using (Form1 okno = new Form1())
                komunikaty = Pomoc.Odpowiadaj(DialogResult.OK, () => Pomoc.Wywolaj(okno, "buttonSend_Click", null, null));
            // Polls for up to 10 s until the received table appears.
            for (int i = 0; i < 100 && odbior.tabela == null; i++) Thread.Sleep(100);

            Assert.Equal(new[] { "W wersji demonstracyjnej wysyłanych jest 5 rekordów z kolektora." }, komunikaty);
            Assert.Equal(5, odbior.tabela.Rows.Count);
            Assert.All(odbior.tabela.Rows.Cast<DataRow>(), r => Assert.Equal("ZK 1", r["NumerPelny"]));
        }

        // Waits until the Send window has closed itself and returns its last message.
        private static string Koniec(Send okno)
        {
            // Allows up to 30 s, enough for the roughly 23 s timeout of an idle window.
            for (int i = 0; i < 300 && !okno.IsDisposed; i++) Thread.Sleep(100);
            Assert.True(okno.IsDisposed);
            return Pomoc.Pole<Label>(okno, "labelResult").Text;
        }

        [Fact]
        public void SendWindowWithNoTerminalStopsListeningAfterAbout23s()
        {
            Send okno = new Send();
            okno.Pobierz();
            Assert.StartsWith("Przekroczony czas oczekiwania", Koniec(okno));
        }

        [Fact]
        public void SendWindowClosedWhileWaitingOrATerminalInTheWrongModeLeaveTheNextTransferWorking()
        {
            List<object> bledy = new List<object>();
            // An exception on a background thread would not fail the test by itself, so such
            // exceptions are collected here and checked afterwards.
            UnhandledExceptionEventHandler zapisz = (s, e) => bledy.Add(e.ExceptionObject);
            AppDomain.CurrentDomain.UnhandledException += zapisz;
            try
            {
                // The user closes the window while it waits for the terminal.
                Send okno = new Send();
                okno.Pobierz();
                Pomoc.Odpowiadaj(DialogResult.OK, () => okno.ShowDialog(), f => f.Close());
                // Leaves time for any failure from the closed window's listener to surface.
                Thread.Sleep(1500);
            }
            finally { AppDomain.CurrentDomain.UnhandledException -= zapisz; }
            Assert.Empty(bledy);

            // The terminal sends while the PC sends.
            Send wysylanie = new Send();
            wysylanie.Transmituj(Dokument("ZK 9", 1));
            Thread.Sleep(1000);
            using (TcpClient terminal = new TcpClient("127.0.0.1", 8080))
            {
                // A single byte from the fake terminal is enough to end the sending window with
                // the mode mismatch message.
                terminal.GetStream().Write(new byte[] { 60 }, 0, 1);
                Assert.Equal("Niezgodny tryb transmisji z terminalem", Koniec(wysylanie));
            }

            // A later download must still work after both failures and yield exactly one document.
            Assert.Empty(Pobierz(Dokument("ZK 9", 1)));
            Assert.Equal(1, Common.IleDokumentów());
        }
    }
}
