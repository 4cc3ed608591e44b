using System;
using System.IO;
using System.Windows.Forms;
using System.Reflection;

namespace KompletacjaMELRATRA
{
    public static class UserAppDataPath
    {
        public static string Get()
        {
            string vagueFolderName = string.Empty;

            try
            {
                Assembly tmp = Assembly.GetEntryAssembly();

                Type attributeType = typeof(AssemblyCompanyAttribute);
                object[] attrs = tmp.GetCustomAttributes(attributeType, false);
                AssemblyCompanyAttribute company = (AssemblyCompanyAttribute)attrs[0];

                vagueFolderName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);

                vagueFolderName += "\\Lorrerio";
                vagueFolderName = vagueFolderName + "\\" + tmp.GetName().Name;

                // create distinct folders if they don't exist
                CreatePath(vagueFolderName);
            }
            // exception - we can't get a folder path
            catch
            {
            }

            return vagueFolderName;
        }

        private static void CreatePath(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }
    }
}
