/*
 * Builds the per-user folder where the program keeps its files: the roaming application data
 * folder, then a fixed subfolder, then the entry assembly's name, creating the folder if it is
 * missing.
 */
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
            string folderPath = string.Empty;

            try
            {
                Assembly assembly = Assembly.GetEntryAssembly();

                Type attributeType = typeof(AssemblyCompanyAttribute);
                object[] attrs = assembly.GetCustomAttributes(attributeType, false);
                AssemblyCompanyAttribute company = (AssemblyCompanyAttribute)attrs[0];

                folderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);

                folderPath += "\\Lorrerio";
                folderPath = folderPath + "\\" + assembly.GetName().Name;

                // create distinct folders if they don't exist
                CreatePath(folderPath);
            }
            // exception - we can't get a folder path
            catch
            {
            }

            // Any exception is swallowed, so the result is the path built up to the point of
            // failure; the path is rebuilt and checked on every call.
            return folderPath;
        }

        private static void CreatePath(string path)
        {
            // Directory.CreateDirectory also creates any missing parent folders, so one call
            // covers both added levels.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }
    }
}
