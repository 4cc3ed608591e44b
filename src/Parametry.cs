using System;
using System.Reflection;
using System.IO;


namespace KompletacjaMELRATRA
{
    //////////////////////////////////////////////////////////////////////
    // klasa do zapisu i odczytu parametrow do pliku config.txt
    static class Parametry
    {
        //dane wczytywane albo zapisywane do config.txt
        public static String ConnectionString = "";
        public static String SubiektUser = "Szef";
        public static String SubiektPasswd = "";
        public static String COM = "COM1";
        public static String Baudrate = "115200";
        public static String TypKolektora = "Datalogic";  // Datalogic
        public static bool GetDocsSfera = true;
        public static bool SzukajWeWszytkichMagazynach = false;
        public static int SortField = 1;
        // transmisja z terminala: host komputera w trybie USB albo podany przez uzytkownika
        public static bool TransmisjaUSB = false;
        public static String TransmisjaDefaultHost = "ppp_peer";
        public static String TransmisjaUserHost = "";
        public static int TransmisjaDefaultPort = 8080;    // port, na ktorym slucha TransmissionData
        public static int TransmisjaTimeout = 3;           // liczba prob pobrania
        public static bool OverwriteOldDocs = false;
       
        //////////////////////////////////////////////////////////////////////
        // wczytuje parametry z pliku
        public static bool LoadParameters()
        {
            String configFile = UserAppDataPath.Get() + "\\config.txt";
            bool result = true;

            if (!File.Exists(configFile))
                return false;

            StreamReader streamReader = new StreamReader(configFile);

            if (streamReader == null)
                return result;

            string linia = "";
           
            while((linia = streamReader.ReadLine() )!= null)
            {
                String valstr;             // odczytany parametr jako string
            
                // Every public static field is a setting by reflection, so a new public field is
                // read and written under its own name; renaming a field makes old config lines
                // stop loading.
                FieldInfo[] fields = typeof(Parametry).GetFields();
                foreach(FieldInfo field in fields)   // pole w klasie Parametry
                {
                    if (field.Name != ParseText(linia, "|", 0))      // sprawdzam czy nazwa pola jest taka sama jak zapisana w pliku
                        continue;

                    valstr = ParseText(linia, "|", 1);

                    try
                    {
                        // The type check compares the runtime type's short name with the TypeCode
                        // name ("Boolean", "Int32", ...), so only those five types load; a field
                        // of any other type sets result to true without being read.
                        if (field.FieldType.Name == TypeCode.Boolean.ToString())
                            field.SetValue(null, Boolean.Parse(valstr));
                        else if (field.FieldType.Name == TypeCode.Int32.ToString())
                            field.SetValue(null, Int32.Parse(valstr));
                        else if (field.FieldType.Name == TypeCode.UInt64.ToString())
                            field.SetValue(null, UInt64.Parse(valstr));
                        else if (field.FieldType.Name == TypeCode.String.ToString())
                            field.SetValue(null, valstr);
                        else if (field.FieldType.Name == TypeCode.Decimal.ToString())
                            field.SetValue(null, Decimal.Parse(valstr));
                        else
                            result = true;
                    }
                    catch
                    {
                        // A value that does not parse leaves the field at its earlier value and
                        // moves on to the next field.
                        result = false;     // blad w konwersji na odpowiedni typ
                        continue;
                    }
                }
            }
           
            streamReader.Close();
 
            // The return value is false when the file is missing or a value failed to parse.
            return result;
        }

        //////////////////////////////////////////////////////////////////////
        // zapisuje parametry do pliku
        public static bool SaveParameters()
        {
            bool result = true;
            try
            {
                String configFile = UserAppDataPath.Get() + "\\config.txt";

                // The file is overwritten each time, not appended, so it always holds one line per
                // field.
                StreamWriter streamWriter = new StreamWriter(configFile, false);

                FieldInfo[] fields = typeof(Parametry).GetFields();

                foreach (FieldInfo field in fields)
                {
                    try
                    {
                        // A value containing "|" is cut at the first separator when read back,
                        // because ParseText takes only the second piece.
                        streamWriter.WriteLine(field.Name + "|" + field.GetValue(null).ToString());
                    }
                    catch
                    {
                    }
                }

                streamWriter.Close();
            }
            catch
            {
                result = false;
            }

            return result;
        }

        //////////////////////////////////////////////////////////////////////
        // parsuje tekst 
        static String ParseText(string tresc, string separator, int nr_pola)
        {

            string[] pola = new string[3];

            string text = "";

            try
            {
                // Only the first character of the separator is used; a line without it yields the
                // whole line as field 0 and an empty string as field 1.
                pola = tresc.Split(new char[] { separator[0] });
                text = pola[nr_pola];
            }
            catch
            {
            }

            return text;
        }
    }
}
