/*
 * Gives the path of output.txt in the per-user folder; both methods return the same path.
 */
using System;




namespace KompletacjaMELRATRA
{
    public static class TxtDataFile
    {

        public static String NameBeforeCompletion()
        {
            return UserAppDataPath.Get() + "\\output.txt";
        }
        public static String NameAfterCompletion()
        {
            return UserAppDataPath.Get() + "\\output.txt";
        }
    }
}
