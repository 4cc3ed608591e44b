/*
 * Reports whether this is the only running copy of the program: it lists every process through WMI
 * and returns false when more than one is named KompletacjaMELRATRA.exe.
 */
using System;


using System.Management;

using System.Windows.Forms;

namespace KompletacjaMELRATRA
{
    public static class DoRun
    {
        public static bool Check()
        {
            var processClass = new ManagementClass("Win32_Process");
            int n = 0;

            foreach (var process in processClass.GetInstances())
            {
                if (process["Name"].Equals("KompletacjaMELRATRA.exe"))
                {
                    n++;
                }
            }
            bool retVal = true;
            if (n > 1) { retVal = false; }

            return retVal;
        }
    }
}
