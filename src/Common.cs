using System;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Security.Cryptography;
using System.IO;
using System.Windows.Forms;
using System.Globalization;
using System.Management;
 
namespace KompletacjaMELRATRA
{
    /// <summary>
    /// Shared helpers for loading query results into tables, hashing text to hex and exporting a
    /// table to a delimited text file.
    /// </summary>
    class  Common
    {
/////////////////////////
      public DataTable FillDataTableSQL(SqlConnection connection, String selectCommand)
        {
            // tworzenie obiektu DataTable
            DataTable dataTable = new DataTable();
            // wypelnienie tabeli danymi za pomoca zapytania
            try
            {
                // The connection is opened only when it is closed, and it is left open afterwards,
                // so the caller decides when to close it.
                if (connection.State == ConnectionState.Closed) connection.Open();
                SqlDataAdapter dataAdapter = new SqlDataAdapter(selectCommand, connection);
                // With the invariant culture, sorting and filtering on the table do not depend on
                // the regional settings of the machine.
                dataTable.Locale = CultureInfo.InvariantCulture;
                dataAdapter.Fill(dataTable);
            }
            catch (SqlException) { throw; }
            // zwrocenie efektu w postaci wypelnionej tabeli
            return dataTable;
        }
/////////////////////////
      public DataTable FillDataTableSQL(SqlCommand command)
      {
          // The command runs on its own connection, so that connection is opened here when needed
          // and is not closed afterwards.
          SqlConnection connection = command.Connection;
          // tworzenie obiektu DataTable
          DataTable dataTable = new DataTable();
          // wypelnienie tabeli danymi
          try
          {
              if (connection.State == ConnectionState.Closed) connection.Open();
              SqlDataAdapter dataAdapter = new SqlDataAdapter(command);
              dataTable.Locale = CultureInfo.InvariantCulture;
              dataAdapter.Fill(dataTable);
          }
          catch (SqlException) { throw; }
          // zwrocenie efektu w postaci wypelnionej tabeli
          return dataTable;
      }
/////////////////////////
    public string getMd5Hash(string input)
        {
            // Create a new instance of the MD5 object.
            MD5 md5Hasher = MD5.Create();

            // Convert the input string to a byte array and compute the hash.
            byte[] data = md5Hasher.ComputeHash(Encoding.Default.GetBytes(input));

            // Create a new Stringbuilder to collect the bytes
            // and create a string.
            StringBuilder sBuilder = new StringBuilder();

            // Loop through each byte of the hashed data 
            // and format each one as a hexadecimal string.
            for (int i = 0; i < data.Length; i++)
            {
                // Each byte becomes two lowercase hex digits, for example 10 gives "0a", so the
                // 16-byte MD5 result is always 32 characters.
                sBuilder.Append(data[i].ToString("x2"));
            }

            // Return the hexadecimal string.
            return sBuilder.ToString();
        }
////////////////////////////////
    public int ExportDataTable(DataTable dt, String plik, String separator, Boolean ZapiszNazwyKolumn){

        Int32 wynik = 0;
        // An empty file name means the user is asked where to save the file.
        if (plik == "")   // brak nazwy pliku - pytamy uzytkownika
        {
            // pokazuje okienko "save as.."  plik TXT
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Plik tekstowy (*.txt)|*.txt|Dowolny plik (*.*)|*.*";
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.DefaultExt = "txt";
            saveFileDialog.AddExtension = true;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                plik = saveFileDialog.FileName;
            }

            // If the dialog was cancelled, the name stays empty and the method returns 0 without
            // writing anything.
            if (saveFileDialog.FileName.Equals(""))
                return wynik;
        }

        // opisane dane z tabeli sa zapisywane do zmiennej zbiorczej
        String tmp = "";
        // An existing file is overwritten, and the text is written in Windows code page 1250.
        StreamWriter sw = new StreamWriter(plik, false, Encoding.GetEncoding(1250));

        // naglowki kolumn
                
        tmp = "";
        Int32 cn = 0;
        for (cn = 0; cn < dt.Columns.Count; cn++)
        {
            tmp = tmp + dt.Columns[cn].ColumnName + separator;
        }
        // The trailing separator is cut off, whatever its length; a table with no columns gives
        // empty lines.
        tmp = tmp.Substring(0, Math.Max(0, tmp.Length - separator.Length));
        tmp += "\r\n";
        if(ZapiszNazwyKolumn)
            sw.Write(tmp);

        // wiersze tabeli - to samo :D
                tmp = "";
                    for (int rn = 0; rn < dt.Rows.Count; rn++)
                    {
                        tmp = "";
                        for (cn = 0; cn < dt.Columns.Count; cn++)
                        {
                            // Decimal values are written with a dot as the decimal mark, whatever
                            // the regional settings produce.
                            if (dt.Columns[cn].DataType.Name.ToUpper() == "DECIMAL")
                            {
                                tmp = tmp + dt.Rows[rn][cn].ToString().Replace(",", ".")+ separator;
                            }
                            else
                            {
                                tmp = tmp + dt.Rows[rn][cn]+ separator;
                            }
                        }
                        tmp = tmp.Substring(0, Math.Max(0, tmp.Length - separator.Length));
                        tmp += "\r\n";
                        sw.Write(tmp);
                        tmp = "";
                    }

            // zamkniecie zapisu do pliku
            sw.Close();
            sw.Dispose();
            // 1 means the file was written.
            return 1;
        }
////////////////////
    // ustawia formatke w lewym gornym rogu obszaru roboczego ekranu i zmniejsza ja, gdy ekran jest mniejszy
    public static void ResizeForm(Form form)
    {
        Rectangle obszar = Screen.PrimaryScreen.WorkingArea;
        form.StartPosition = FormStartPosition.Manual;
        form.Location = obszar.Location;
        if (form.Width > obszar.Width) form.Width = obszar.Width;
        if (form.Height > obszar.Height) form.Height = obszar.Height;
    }
////////////////////
    // numer seryjny terminala Symbol, "" gdy to nie ten terminal
    public static string SMGetSerialNumber()
    {
        try { return new Symbol.ResourceCoordination.TerminalInfo().ESN; }
        catch { return ""; }
    }
////////////////////
    // numer seryjny terminala Datalogic, "" gdy to nie ten terminal
    public static string DSGetSerialNumber()
    {
        try { return datalogic.device.Device.GetSerialNumber(); }
        catch { return ""; }
    }
////////////////////
    // licencja: klucz zapisany w pliku obok programu musi byc skrotem MD5 numeru seryjnego terminala
    public static bool CheckLicence()
    {
        if (Program.SerialNumber == "") return false;
        try
        {
            string klucz = File.ReadAllText(Program.ApplicationPath + "\\licencja.txt").Trim();
            return klucz == new Common().getMd5Hash(Program.SerialNumber);
        }
        catch { return false; }
    }
////////////////////
    public static int IleDokumentów()
    {
        return WidokDokumenty(255).Rows.Count;
    }
////////////////////
    // jeden wiersz na dokument; 255 - wszystkie statusy, inaczej tylko dokumenty o danym StatusDok
    public static DataTable WidokDokumenty(int filtr)
    {
        SqlCeCommand cmd = new SqlCeCommand("SELECT NumerPelny, COUNT(*) AS Pozycji, SUM(Ilosc) AS Ilosc, SUM(IloscKompletacja) AS IloscKompletacja, "
            + "MAX(StatusDok) AS StatusDok, CAST(SUM(IloscKompletacja) * 100 / SUM(Ilosc) AS int) AS Procent, MAX(Kontrahent) AS Kontrahent "
            + "FROM kompletacja" + (filtr == 255 ? "" : " WHERE StatusDok=@StatusDok") + " GROUP BY NumerPelny ORDER BY NumerPelny", Program.Connection);
        if (filtr != 255) cmd.Parameters.AddWithValue("@StatusDok", filtr);
        DataTable dataTable = new Funkcje().FillDataTableSQL(cmd);
        cmd.Dispose();
        return dataTable;
    }
////////////////////
    public static void ZmienStatusDokumentu(string numer, int status)
    {
        SqlCeCommand cmd = new SqlCeCommand("UPDATE kompletacja SET StatusDok=@StatusDok WHERE NumerPelny=@NumerPelny", Program.Connection);
        cmd.Parameters.AddWithValue("@StatusDok", status);
        cmd.Parameters.AddWithValue("@NumerPelny", numer);
        cmd.ExecuteNonQuery();
        cmd.Dispose();
    }
////////////////////
    }
}
