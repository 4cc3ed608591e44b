/*
 * Holds as static fields the state all screens share, chiefly one connection to Kompletacja.sdf in
 * ApplicationPath, and runs start-up. Main loads config.txt from the user data folder, or creates
 * FindConfigFile when it is missing. It then opens or creates the database, shows the start screen
 * and runs Form1. The connection is closed only after Form1's message loop ends.
 */
using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Windows.Forms;

namespace KompletacjaMELRATRA
{
    /// <summary>
    /// The terminal program's start and the state its screens share.
    /// </summary>
    static class Program
    {
        public static string ApplicationPath = Application.StartupPath;
        public static string OperatingSystem = Environment.OSVersion.Platform.ToString();
        public static string SerialNumber = "";
        public static string TypKolektora = "";
        public static bool Demo = true;
        public static SqlCeConnection Connection = new SqlCeConnection("Data Source=" + ApplicationPath + "\\Kompletacja.sdf");
        public static Powitanie Powitanie;

        [STAThread]
        static void Main()
        {
            if (!File.Exists(UserAppDataPath.Get() + "\\config.txt"))
                new FindConfigFile();
            else
                Parametry.LoadParameters();

            OtworzBaze();

            Powitanie = new Powitanie();
            Powitanie.Show();
            // No message loop runs yet, so Refresh is what paints the start screen at once.
            Powitanie.Refresh();

            Application.Run(new Form1());
            Connection.Close();
        }

        /// <summary>
        /// Opens the local database, creating it with the kompletacja table on first start.
        /// </summary>
        internal static void OtworzBaze()
        {
            string baza = ApplicationPath + "\\Kompletacja.sdf";
            if (File.Exists(baza))
            {
                Connection.Open();
                return;
            }

            new SqlCeEngine("Data Source=" + baza).CreateDatabase();
            Connection.Open();
            // The schema script is read from the assembly's folder, which can differ from
            // ApplicationPath, the folder of the database file.
            SqlCeCommand cmd = new SqlCeCommand(File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(Program).Assembly.Location), "kompletacja.sql")), Connection);
            cmd.ExecuteNonQuery();
            cmd.Dispose();
        }
    }
}
