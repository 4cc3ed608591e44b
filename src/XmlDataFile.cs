/*
 * Names two XML files in the per-user folder: the table written out for sending and the table
 * received back from the terminal.
 */
using System;
                    
                    
                    
                    
namespace KompletacjaMELRATRA
{
    public static class XmlDataFile
    {
        public static String NameBeforeCompletion()
        {
            return UserAppDataPath.Get() + "\\do_kompletacji.xml";
        }
        public static String NameAfterCompletion()
        {
            return UserAppDataPath.Get() + "\\po_kompletacji.xml";
        }
        
    }
   
}
