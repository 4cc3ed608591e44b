using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

// The tests share Program's static connection and port 8080, so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace KompletacjaMELRATRA.Tests
{
    static class Pomoc
    {
        // A new empty database in a folder of its own, opened as the program's start opens it.
        public static void NowaBaza()
        {
            Program.ApplicationPath = Path.Combine(Path.GetTempPath(), "kompletacja-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Program.ApplicationPath);
            Program.Connection = new SqlCeConnection("Data Source=" + Program.ApplicationPath + "\\Kompletacja.sdf");
            Program.OtworzBaze();
        }

        public static void Dodaj(string numer, int lp, string kod, decimal ilosc, decimal kompletacja, int status)
        {
            SqlCeCommand cmd = new SqlCeCommand("INSERT INTO kompletacja (Id, Lp, TypDokumentu, Ilosc, IloscKompletacja, NumerPelny, TowarNazwa, KodKreskowy, TowarSymbol, Kontrahent, StatusDok) "
                + "VALUES (1, @Lp, 16, @Ilosc, @Kompl, @Numer, @Nazwa, @Kod, @Kod, 'Klient', @Status)", Program.Connection);
            cmd.Parameters.AddWithValue("@Lp", lp);
            cmd.Parameters.AddWithValue("@Ilosc", ilosc);
            cmd.Parameters.AddWithValue("@Kompl", kompletacja);
            cmd.Parameters.AddWithValue("@Numer", numer);
            cmd.Parameters.AddWithValue("@Nazwa", "Towar " + kod);
            cmd.Parameters.AddWithValue("@Kod", kod);
            cmd.Parameters.AddWithValue("@Status", status);
            cmd.ExecuteNonQuery();
        }

        public static int Liczba(string sql)
        {
            return Convert.ToInt32(new SqlCeCommand(sql, Program.Connection).ExecuteScalar());
        }

        public static T Pole<T>(object obiekt, string nazwa)
        {
            for (Type t = obiekt.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(nazwa, BindingFlags.NonPublic | BindingFlags.Instance);
                if (f != null) return (T)f.GetValue(obiekt);
            }
            throw new MissingFieldException(nazwa);
        }

        public static void Wywolaj(object obiekt, string metoda, params object[] argumenty)
        {
            obiekt.GetType().GetMethod(metoda, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(obiekt, argumenty);
        }

        // Runs act while a timer answers each modal window it opens: a message box gets the given
        // answer and its text is returned, any other window is handed to obsluz.
        public static List<string> Odpowiadaj(DialogResult odpowiedz, Action act, Action<Form> obsluz = null)
        {
            List<string> teksty = new List<string>();
            HashSet<Form> obsluzone = new HashSet<Form>();
            Exception blad = null;
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    if (!obsluzone.Add(f)) continue;
                    if (f.GetType().Name != "MessageBoxForm")
                    {
                        // Handed on outside the tick, so that a message box it opens is answered too;
                        // a window left open is closed, and a failure is thrown once act has returned.
                        Form okno = f;
                        okno.BeginInvoke((MethodInvoker)delegate
                        {
                            try { obsluz(okno); }
                            catch (Exception wyjatek) { blad = wyjatek; }
                            if (okno.DialogResult == DialogResult.None) okno.Close();
                        });
                        continue;
                    }
                    FieldInfo tekst = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    teksty.Add(tekst != null ? (string)tekst.GetValue(f) : f.Text);
                    f.DialogResult = odpowiedz;
                }
            };
            timer.Start();
            try { act(); }
            finally { timer.Dispose(); }
            if (blad != null) throw new Exception("Handling " + blad.Message, blad);
            return teksty;
        }
    }
}
