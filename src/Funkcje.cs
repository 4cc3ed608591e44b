                
/*
 * Helpers that run a SQL Server Compact query into a DataTable and show such a table in a
 * ListView, with wyswietlane_kolumny giving each column's header, width and visibility.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Globalization;
using System.Windows.Forms;

namespace KompletacjaMELRATRA
{
	// kolumna listy: naglowek, szerokosc i czy jest widoczna
	public class wyswietlane_kolumny
	{
		public String Nazwa;
		public int Width;
		public bool Visible;
	}

	class Funkcje
	{

		public Funkcje()
		{
		}

		public DataTable FillDataTableSQL(SqlCeConnection connection, String selectCommand)
		{
			SqlCeCommand command = new SqlCeCommand(selectCommand, connection);
			// The command is disposed once the table is filled; the connection stays open and
			// belongs to the caller.
			DataTable dataTable = FillDataTableSQL(command);
			command.Dispose();
			return dataTable;
		}

		public DataTable FillDataTableSQL(SqlCeCommand command)
		{
			DataTable dataTable = new DataTable();
			try
			{
				dataTable.Locale = CultureInfo.InvariantCulture;
				// A SqlCeException is swallowed, so a failed query returns an empty or partly
				// filled table instead of throwing.
				new SqlCeDataAdapter(command).Fill(dataTable);
			}
			catch (SqlCeException) { }
			return dataTable;
		}

		// wypelnia liste wierszami tabeli; z ikonami numer ikony wiersza to jego StatusDok
		public void FillListView(ListView listView, DataTable dataTable, wyswietlane_kolumny[] kolumny, bool ikony)
		{
			listView.Items.Clear();
			listView.Columns.Clear();
			foreach (wyswietlane_kolumny kolumna in kolumny)
				listView.Columns.Add(kolumna.Nazwa, kolumna.Visible ? kolumna.Width : 0);

			foreach (DataRow row in dataTable.Rows)
			{
				ListViewItem item = new ListViewItem(row[0].ToString());
				// Cells are taken by position, not by name, so the query's column order must
				// follow the order of kolumny.
				for (int i = 1; i < dataTable.Columns.Count; i++)
					item.SubItems.Add(row[i].ToString());
				if (ikony)
					item.ImageIndex = Convert.ToInt32(row["StatusDok"]);
				listView.Items.Add(item);
			}
		}
	}
}
