using System;




namespace KompletacjaMELRATRA
{
    public static class TxtDataFile
    {

        public static String NameBerofeCompletion()
        {
            return UserAppDataPath.Get() + "\\output.txt";
        }
        public static String NameAfterCompletion()
        {
            return UserAppDataPath.Get() + "\\output.txt";
        }
    }
}
