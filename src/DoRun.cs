using System;


using System.Management;

using System.Windows.Forms;

namespace KompletacjaMELRATRA
{
    public static class DoRun
    {
        public static bool Check()
        {
            var METHOD_DEFAULT = new ManagementClass("Win32_Process");
            int n = 0;

            foreach (var PROCESS in METHOD_DEFAULT.GetInstances())
            {
                if (PROCESS["Name"].Equals("KompletacjaMELRATRA.exe"))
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
