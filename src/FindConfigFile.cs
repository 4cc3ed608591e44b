/*
 * Copies config.txt from the program folder into the per-user folder, overwriting any copy there,
 * then calls Parametry.LoadParameters; if the program folder has no config.txt,
 * Parametry.SaveParameters is called instead.
 */
using System;

namespace KompletacjaMELRATRA
{
    public class FindConfigFile
    {
        public FindConfigFile()
        {
            String sourcePath = System.Windows.Forms.Application.StartupPath + "\\config.txt";
            String destPath = UserAppDataPath.Get() + "\\config.txt";
            
            if (System.IO.File.Exists(sourcePath))
            {
                System.IO.File.Copy(sourcePath, destPath, true);
                Parametry.LoadParameters();
            }

            else
            {
                Parametry.SaveParameters();
            }
        }
    }
}
