// Stand-in for the PC program, which is not in this repo: it opens the project's own Send window
// to send documents to the terminal or to receive the picked ones from it.
//   send FILE  reads a DataTable with its schema from FILE and sends it
//   receive    receives, then prints each received row on a line
using System;
using System.Data;

namespace KompletacjaMELRATRA
{
    static class PcSide
    {
        [STAThread]
        static int Main(string[] args)
        {
            Send send = new Send();
            if (args.Length == 2 && args[0] == "send")
            {
                DataTable tabela = new DataTable();
                tabela.ReadXml(args[1]);
                send.Transmituj(tabela);
                send.ShowDialog();
                return 0;
            }
            if (args.Length == 1 && args[0] == "receive")
            {
                send.Pobierz();
                send.ShowDialog();
                if (send.tabela != null)
                    foreach (DataRow row in send.tabela.Rows)
                        Console.WriteLine(string.Join("\t", row.ItemArray));
                return 0;
            }
            Console.Error.WriteLine("usage: PcSide send FILE | PcSide receive");
            return 2;
        }
    }
}
