/*
 * Runs the main menu of a handheld data collector that moves picking documents between a local SQL
 * Server CE table and a server over TCP. When the form loads, it identifies the device from its
 * serial number, may configure the barcode scanner, creates shortcuts and closes the splash
 * screen. "Pobierz dane" downloads an XML file and inserts its rows into table kompletacja.
 * "Wyślij dane" exports rows with StatusDok above zero to XML and streams that file back. Both
 * transfers share Program.ApplicationPath, Program.Connection and the Parametry settings, and show
 * progress in panel1.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;

using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;

using System.Runtime.InteropServices;

namespace KompletacjaMELRATRA
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonKompletacja;
		private System.Windows.Forms.Button buttonGet;
		private System.Windows.Forms.Button buttonSend;
		private System.Windows.Forms.Button buttonKoniec;
		private System.Windows.Forms.Button buttonKonfiguracja;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Shown only while a transfer runs. panel1 holds this label and panel2, and panel2 holds
		/// label_import and progressBar1, which appear only during the database import.
		/// </summary>
		private System.Windows.Forms.Label label_transmisja;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label_import;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Panel panel2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Platform call into coredll. SetLastError lets Marshal.GetLastWin32Error read the failure
		/// code after a false return.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint = "KernelIoControl", SetLastError = true)]
		static extern bool KernelIoControl(int dwIoControlCode, IntPtr lpInBuf, int nInBufSize, byte[] lpOutBuf, int nOutBufSize, ref int lpBytesReturned);

		static int METHOD_BUFFERED = 0;
		static int FILE_ANY_ACCESS = 0;
		static int FILE_DEVICE_HAL = 0x00000101;
		/// <summary>
		/// Packs the code as device&lt;&lt;16 | access&lt;&lt;14 | function&lt;&lt;2 | method, so
		/// 0x101&lt;&lt;16 | 0 | 21&lt;&lt;2 | 0 gives 0x01010054.
		/// </summary>
		static int IOCTL_HAL_GET_DEVICEID = ((FILE_DEVICE_HAL) << 16 | (FILE_ANY_ACCESS) << 14 | (21) << 2 | (METHOD_BUFFERED));

		/// <summary>
		/// Parameter codes and on/off values passed to DLScannerSetup.setParameter in Form1_Load.
		/// </summary>
		public const int SCAN_PARAM_BEEPER_DURATION = 67108866;
		public const int SCAN_PARAM_BEEPER_FREQUENCY = 67108867;
		public const int SCAN_PARAM_KEYBOARD_EMULATION = 67108871;
		public const int SCAN_PARAM_SCAN_ALWAYS_ENABLED = 67108873;
		public const int SCAN_PARAM_BEEPER_TYPE = 67108874;
		public const int SCAN_PARAM_GOOD_READ_SOUND_FILE = 67109120;
		public const int BCD_PARAM_EAN_8_CHECK_DIGIT_TRANSMISSION = 85;
		public const int BCD_PARAM_EAN_13_CHECK_DIGIT_TRANSMISSION = 89;
		public const int SCAN_PARAM_DISABLE = 0;
		public const int SCAN_PARAM_ENABLE = 1;


		/// <summary>
		/// Win32 error codes that GetUnitechDeviceIDWinCE checks after a failed KernelIoControl
		/// call.
		/// </summary>
		private const int ERROR_NOT_SUPPORTED = 50;
		private const int ERROR_INSUFFICIENT_BUFFER = 122;

		/// <summary>
		/// Reads the device ID with a buffer that grows on demand. The first four bytes of the
		/// buffer carry its size in. On ERROR_INSUFFICIENT_BUFFER the same four bytes are read back
		/// as the required size, and the call is retried with a buffer of that size. On success, 20
		/// bytes from offset 20 are decoded as ASCII and NULs are removed. Any exception, including
		/// the NotSupportedException thrown for code 50, makes the method return "".
		/// </summary>
		private static string GetUnitechDeviceIDWinCE()
		{
			byte[] outbuf;
			int outsize;
			bool changebuffer = false;
			int size;
			int lasterr;

			try
			{
				outbuf = new byte[512];
				changebuffer = false;
				size = outbuf.Length;
				BitConverter.GetBytes(size).CopyTo(outbuf, 0);
				outsize = 0;
				while (!changebuffer)
				{
					bool bResult = KernelIoControl(IOCTL_HAL_GET_DEVICEID, IntPtr.Zero, 0, outbuf, size, ref outsize);
					if (bResult)
					{
						changebuffer = true;
					}
					else
					{
						lasterr = Marshal.GetLastWin32Error();
						switch (lasterr)
						{
							case ERROR_NOT_SUPPORTED:
								throw new NotSupportedException("IOCTL_HAL_GET_DEVICEID is not supported on this device", new Win32Exception(lasterr));
							case ERROR_INSUFFICIENT_BUFFER:
								size = BitConverter.ToInt32(outbuf, 0);
								outbuf = new byte[size];
								BitConverter.GetBytes(size).CopyTo(outbuf, 0);
								break;
							default:
								throw new Win32Exception(lasterr, "Unexpected error");
						}
					}
				}
				return ((new System.Text.ASCIIEncoding()).GetString(outbuf, 20, 20).Replace("\0", ""));
			}
			catch
			{
				return "";
			}
		}
		/// <summary>
		/// Makes one IOCTL call into a 512-byte buffer and formats bytes 20 to 27 as hex with
		/// {0:X}, which adds no zero padding. So 0x05 becomes "5", the result is 8 to 16 characters
		/// long, and eight zero bytes give "00000000", a value Form1_Load tests for. Exceptions
		/// return "".
		/// </summary>
		static string GetUnitechDeviceIDWinMobile()
		{
			try
			{
				byte[] outbuf;
				outbuf = new byte[512];
				int outbuffersize = outbuf.Length;
				int realsize = 0;

				KernelIoControl(IOCTL_HAL_GET_DEVICEID, IntPtr.Zero, 0, outbuf, outbuffersize, ref realsize);

				System.Text.StringBuilder hwver = new System.Text.StringBuilder();

				for (int i = 20; i < 28; i++)
					hwver.Append(string.Format("{0:X}", outbuf[i]));

				return hwver.ToString();
			}
			catch
			{
				return "";
			}
		}


		/// <summary>
		/// ResizeForm runs after InitializeComponent, so the controls it adjusts already exist. The
		/// progress panel starts hidden until a transfer shows it.
		/// </summary>
		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			Common.ResizeForm(this);

			label2.Text = "Wersja " + Assembly.GetExecutingAssembly().GetName().Version.ToString();

			panel1.Visible = label_import.Visible = progressBar1.Visible = false;
		}

		//--------------------------------------------------
		// Utworzenie linku
		//--------------------------------------------------
		private bool CreateLink(string destination, string shortCut, string parameters)
		{			
			// An existing shortcut is never rewritten, so Form1_Load can call this on every start.
			if (File.Exists(shortCut)) return true;
			try
			{
				bool spacesExist = false;
				destination = destination.Trim();
				if (destination.IndexOf(' ') > -1) spacesExist = true;

				string str = destination;
				// Counts the trimmed destination, the parameters and one separator, before any
				// quotes are added.
				int strlen = destination.Length + parameters.Length + 1; // length of string

				// Add quotes for the target path in case it contains spaces
				if (spacesExist) str = "\"" + str + "\"";
				if (parameters != null && parameters.Length > 0) str = str + " " + parameters;

				// Writes the text "<count>#<command>". Any I/O error returns false.
				FileStream fs = new FileStream(shortCut, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
				StreamWriter sw = new StreamWriter(fs);
				sw.Write((strlen.ToString() + "#" + str));
				sw.Close();
				fs.Close();
			}
			catch
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Runs once at start-up. It chains the serial-number probes, configures the scanner when
		/// TypKolektora is DATALOGIC, creates shortcuts, then closes the splash form and sets the
		/// demo flag.
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
		{
			this.SuspendLayout();

			// Each probe runs only while SerialNumber is still empty. Each assignment sets
			// TypKolektora whenever SerialNumber is non-empty at that point, so the last matching
			// assignment decides the value.
			Program.SerialNumber = Common.SMGetSerialNumber();
			if (Program.SerialNumber != "") Program.TypKolektora = "SYMBOL";
			if (Program.SerialNumber == "") Program.SerialNumber = Common.DSGetSerialNumber();
			if (Program.SerialNumber != "") Program.TypKolektora = "DATALOGIC";

			if (Program.SerialNumber == "")
			{
				try
				{
					Cipherlab.SystemAPI.Member.SysInfo myInfo = new Cipherlab.SystemAPI.Member.SysInfo();
					Cipherlab.SystemAPI.Member.GetSysInfo(ref myInfo);
					Program.SerialNumber = myInfo.SerialNum;
				}
				catch
				{
				}
			}
			if (Program.SerialNumber != "") Program.TypKolektora = "CIPHERLAB";

			// The IOCTL probe runs only on POCKETPC and only when every earlier probe returned "".
			// A result of "00000000" (all eight bytes zero) leaves TypKolektora empty.
			if ((Program.OperatingSystem.ToUpper() == "POCKETPC") && (Program.SerialNumber == ""))
			{
				Program.SerialNumber = GetUnitechDeviceIDWinMobile();
				if (Program.SerialNumber != "") Program.TypKolektora = "WINMOBILE";
				if (Program.SerialNumber == "00000000") Program.TypKolektora = "";
			}

			Program.Powitanie.progressBar1.Value = 100;
			Program.Powitanie.progressBar1.Refresh();

			if (Program.TypKolektora == "DATALOGIC")
			{
				//-----------------------
				// Konfiguracja czytnika
				//-----------------------
				datalogic.datacapture.Laser dl = new datalogic.datacapture.Laser();
				//---------------------
				string c = "";
				// The XML sits beside the executable. ReadLine drops the line breaks, so c holds
				// the whole configuration on one line.
				StreamReader theReader = File.OpenText(Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase) + @"\DATALOGIC.Laser.Configuration.xml");
				while (!theReader.EndOfStream) c += theReader.ReadLine();
				theReader.Close();

				// DeInit runs before Init, and its failures are ignored, so a laser still left
				// initialised is reset first.
				try { dl.DeInit(); }
				catch { }
				dl.Init();
				dl.ApplyDesignTimeConfiguration = true;      //ApplyDesignTimeConfiguration and Configuration are set just in case the .DesignTime.Laser.Configuration.xml fail to deploy.
				dl.Configuration = c;

				datalogic.pdc.DLScannerSetup m_OemConfig = new datalogic.pdc.DLScannerSetup();
				// Failures from setParameter are ignored, and save is called whether or not they
				// succeeded.
				try
				{
					m_OemConfig.setParameter(SCAN_PARAM_KEYBOARD_EMULATION, SCAN_PARAM_DISABLE);
					m_OemConfig.setParameter(SCAN_PARAM_SCAN_ALWAYS_ENABLED, SCAN_PARAM_DISABLE);
					m_OemConfig.setParameter(BCD_PARAM_EAN_13_CHECK_DIGIT_TRANSMISSION, SCAN_PARAM_ENABLE);
					m_OemConfig.setParameter(BCD_PARAM_EAN_8_CHECK_DIGIT_TRANSMISSION, SCAN_PARAM_ENABLE);
				}
				catch
				{
				}
				m_OemConfig.save();

				// This Laser object is used only to apply configuration, so it is disabled and
				// disposed right away.
				dl.ScannerEnabled = false;
				dl.DLScanner.Dispose();
				dl.Dispose();
			}

			// Creates three shortcuts to the same executable: one in the application folder, one
			// on the desktop and one in Programs.
			CreateLink(Program.ApplicationPath + @"\KompletacjawGT.exe", Program.ApplicationPath + @"\Kompletacja melraTra.lnk", "");
			CreateLink(Program.ApplicationPath + @"\KompletacjawGT.exe", @"\windows\Desktop\Kompletacja melraTra.lnk", "");
			CreateLink(Program.ApplicationPath + @"\KompletacjawGT.exe", @"\windows\Programs\Kompletacja melraTra.lnk", "");

			// The splash form is hidden and refreshed before Close, so it disappears before the
			// menu becomes interactive.
			Program.Powitanie.SuspendLayout();
			Program.Powitanie.Hide();
			Program.Powitanie.Refresh();
			Program.Powitanie.ResumeLayout();
			Program.Powitanie.Close();

			this.ResumeLayout();

			// buttonSend_Click reads Demo to limit the upload to five rows.
			Program.Demo = ! Common.CheckLicence();
			GC.Collect();
		}

		private void buttonKoniec_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void buttonKonfiguracja_Click(object sender, System.EventArgs e)
		{
			Konfiguracja konfiguracja = new Konfiguracja();
			konfiguracja.ShowDialog();
			konfiguracja.Dispose();
			GC.Collect();
		}

		/// <summary>
		/// Every button's KeyPress handler maps digits 1 to 4 to the four menu actions. Escape
		/// calls Close, which goes through the Form1_Closing confirmation. Enter runs the focused
		/// button's own action.
		/// </summary>
		private void buttonKoniec_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == '1') buttonKompletacja_Click(null, null);
			if (e.KeyChar == '2') buttonGet_Click(null, null);
			if (e.KeyChar == '3') buttonSend_Click(null, null);
			if (e.KeyChar == '4') buttonKonfiguracja_Click(null, null);
			if (e.KeyChar == (char)Keys.Escape) Close();
			if (e.KeyChar == (char)Keys.Enter) buttonKoniec_Click(null, null);
		}

		private void buttonGet_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == '1') buttonKompletacja_Click(null, null);
			if (e.KeyChar == '2') buttonGet_Click(null, null);
			if (e.KeyChar == '3') buttonSend_Click(null, null);
			if (e.KeyChar == '4') buttonKonfiguracja_Click(null, null);
			if (e.KeyChar == (char)Keys.Escape) Close();
			if (e.KeyChar == (char)Keys.Enter) buttonGet_Click(null, null);
		}

		private void buttonSend_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == '1') buttonKompletacja_Click(null, null);
			if (e.KeyChar == '2') buttonGet_Click(null, null);
			if (e.KeyChar == '3') buttonSend_Click(null, null);
			if (e.KeyChar == '4') buttonKonfiguracja_Click(null, null);
			if (e.KeyChar == (char)Keys.Escape) Close();
			if (e.KeyChar == (char)Keys.Enter) buttonSend_Click(null, null);
		}

		private void buttonKonfiguracja_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == '1') buttonKompletacja_Click(null, null);
			if (e.KeyChar == '2') buttonGet_Click(null, null);
			if (e.KeyChar == '3') buttonSend_Click(null, null);
			if (e.KeyChar == '4') buttonKonfiguracja_Click(null, null);
			if (e.KeyChar == (char)Keys.Escape) Close();
			if (e.KeyChar == (char)Keys.Enter) buttonKonfiguracja_Click(null, null);
		}

		private void buttonKompletacja_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == '1') buttonKompletacja_Click(null, null);
			if (e.KeyChar == '2') buttonGet_Click(null, null);
			if (e.KeyChar == '3') buttonSend_Click(null, null);
			if (e.KeyChar == '4') buttonKonfiguracja_Click(null, null);
			if (e.KeyChar == (char)Keys.Escape) Close();
			if (e.KeyChar == (char)Keys.Enter) buttonKompletacja_Click(null, null);
		}

		/// <summary>
		/// Opens document selection only when Common.IleDokumentów reports at least one document.
		/// Otherwise it tells the user to download data first.
		/// </summary>
		private void buttonKompletacja_Click(object sender, System.EventArgs e)
		{
			if (Common.IleDokumentów() == 0)
			{
				MessageBox.Show("Brak danych do kompletacji.\nNajpierw pobierz dane z Subiekta");
				return;
			}
			WyborDokumentu wyborDokumentu = new WyborDokumentu();
			wyborDokumentu.ShowDialog();
			wyborDokumentu.Dispose();
			GC.Collect();
		}

		private void buttonGet_Click(object sender, System.EventArgs e)
		{
			// Deletes the previous download so that the File.Exists check below sees only a file
			// from this transfer.
			try { File.Delete(Program.ApplicationPath + @"\do_kompletacji.xml"); }
			catch { }

			label_transmisja.Text = "Pobieranie...";
			panel1.Visible = true;

			// Lets the panel paint before the blocking network transfer starts.
			Application.DoEvents();
			
			if (GetTowary())
			{
				if (!File.Exists(Program.ApplicationPath + @"\do_kompletacji.xml"))
				{
					label_import.Visible = progressBar1.Visible = panel1.Visible = false;
					return;
				}

				DataTable Docs = new DataTable();
				SqlCeCommand cmd = null;
				SqlCeResultSet r = null;

				try
				{
					Docs.ReadXml(Program.ApplicationPath + @"\do_kompletacji.xml");
					// An empty download is reported through the catch below, like an import error.
					if (Docs.Rows.Count == 0) throw new Exception("Brak danych w pobranym pliku!");

					progressBar1.Visible = label_import.Visible = true;
					progressBar1.Maximum = Docs.Rows.Count;
					progressBar1.Value = 0;

					int errors_sql = 0;
					int errors_pk = 0;

					int inserted_rows = 0;

					cmd = Program.Connection.CreateCommand();
					// TableDirect opens table kompletacja without SQL. One updatable record is
					// reused for every row, and each column is set again before each Insert.
					cmd.CommandText = "kompletacja";
					cmd.CommandType = CommandType.TableDirect;
					r = cmd.ExecuteResultSet(ResultSetOptions.Updatable);
					SqlCeUpdatableRecord record = r.CreateRecord();

					// Removes existing rows for each downloaded document number so the new copy
					// replaces them. For example, three rows of one document and two of another
					// lead to two DELETE statements. Errors here are ignored, and the inserts then
					// run against the old rows.
					if (Parametry.OverwriteOldDocs)
					{
						try
						{
							DataTable downloaded_Docs = Docs.DefaultView.ToTable(true, "NumerPelny");
							SqlCeCommand cmdDel = new SqlCeCommand("", Program.Connection);
							cmdDel.CommandText = "DELETE FROM kompletacja WHERE NumerPelny=@NumerPelny";
							foreach (DataRow row in downloaded_Docs.Rows)
							{
								cmdDel.Parameters.Clear();
								cmdDel.Parameters.AddWithValue("@NumerPelny", row["NumerPelny"]);
								cmdDel.ExecuteNonQuery();
							}
							cmdDel.Dispose();
							downloaded_Docs.Dispose();
						}
						catch { }
					}

					foreach (DataRow row in Docs.Rows)
					{
						// The casts unbox the DataTable values directly, so each column must have
						// the matching type in the XML. A mismatch throws and ends the import in
						// the catch below.
						record.SetInt32(record.GetOrdinal("Id"), (int)row["Id"]);
						record.SetInt32(record.GetOrdinal("Lp"), (int)row["Lp"]);

						record.SetDecimal(record.GetOrdinal("Ilosc"), (decimal)row["Ilosc"]);
						record.SetDecimal(record.GetOrdinal("IloscKompletacja"), (decimal)row["IloscKompletacja"]);
						record.SetDecimal(record.GetOrdinal("IloscJm"), (decimal)row["IloscJm"]);
						record.SetDecimal(record.GetOrdinal("CenaNettoPoRabacie"), (decimal)row["CenaNettoPoRabacie"]);
						record.SetDecimal(record.GetOrdinal("CenaBruttoPoRabacie"), (decimal)row["CenaBruttoPoRabacie"]);

						record.SetString(record.GetOrdinal("NumerPelny"), row["NumerPelny"].ToString());
						record.SetString(record.GetOrdinal("TowarNazwa"), row["TowarNazwa"].ToString());
						record.SetString(record.GetOrdinal("KodKreskowy"), row["KodKreskowy"].ToString());
						record.SetString(record.GetOrdinal("TowarSymbol"), row["TowarSymbol"].ToString());

						// Imported rows start at StatusDok 0. buttonSend_Click sends only rows
						// above 0, so untouched documents are never sent back.
						record.SetByte(record.GetOrdinal("StatusDok"), 0);
						record.SetInt32(record.GetOrdinal("TypDokumentu"), (int)row["TypDokumentu"]);

						// Kontrahent is stored as at most 40 characters. A 45-character name keeps
						// characters 0 to 39.
						if (row["Kontrahent"].ToString().Length > 40)
							record.SetString(record.GetOrdinal("Kontrahent"), row["Kontrahent"].ToString().Substring(0, 40));
						else record.SetString(record.GetOrdinal("Kontrahent"), row["Kontrahent"].ToString());

						// A failed insert does not stop the loop. Native error 25016 is counted in
						// errors_pk, which the summary labels as skipped duplicates. Any other SQL
						// error counts as a bad record.
						try
						{
							r.Insert(record);
							inserted_rows++;
						}
						catch (SqlCeException SqlError)
						{
							if (SqlError.NativeError == 25016)
								errors_pk++;
							else
								errors_sql++;
						}
						progressBar1.Value += 1;
						progressBar1.Refresh();
					}

					// Rows inserted before an error stay in the table. The summary message only
					// reports the counts.
					if (errors_sql > 0 || errors_pk > 0)
						throw new Exception("W czasie importu wystapiły błędy.\n"
							+
							"Prawidłowe rekordy:"
							+
							inserted_rows
							+
							"\n"
							+
							"Błędne rekordy: "
							+
							errors_sql
							+
							"\n"
							+
							"Pominięte duplikaty: "
							+
							errors_pk
						);
				}
				catch (Exception a)
				{
					MessageBox.Show(a.Message);
				}

				// The result set and command are released after a failed row too.
				if (r != null) r.Dispose();
				if (cmd != null) cmd.Dispose();
				Docs.Dispose();
			}

			label_import.Visible = progressBar1.Visible = panel1.Visible = false;

			GC.Collect();
		}

		/// <summary>
		/// Exports finished rows to po_kompletacji.xml and streams the file through SendTowary. Any
		/// exception, including DNS failure inside SendTowary, ends in the message box below.
		/// </summary>
		private void buttonSend_Click(object sender, System.EventArgs e)
		{
			if (Program.Demo) MessageBox.Show("W wersji demonstracyjnej wysyłanych jest 5 rekordów z kolektora.");

			label_transmisja.Text = "Wysyłanie dokumentów...";
			panel1.Visible = true;
			this.Refresh();
			try
			{
				DataTable Docs = new Funkcje().FillDataTableSQL(Program.Connection, "SELECT * FROM kompletacja WHERE StatusDok>0");
				if (Program.Demo && Docs.Rows.Count > 5)
				{
					// Delete only marks rows, so the indexes stay stable during the loop.
					// AcceptChanges then removes them, leaving the first five rows.
					for (int i = 5; i < Docs.Rows.Count; i++) Docs.Rows[i].Delete();
					Docs.AcceptChanges();
				}

				Docs.TableName = "kompletacja";

				if (Docs.Rows.Count == 0)
				{
					panel1.Visible = false;
					MessageBox.Show("Brak skompletowanych lub zakończonych dokumentów do wysłania");
					return;
				}

				// WriteSchema puts the column types into the file together with the data.
				Docs.WriteXml(Program.ApplicationPath + @"\po_kompletacji.xml", XmlWriteMode.WriteSchema);
				Docs.Dispose();
				SendTowary();
			}
			catch (Exception a)
			{
				MessageBox.Show(a.Message);
			}

			panel1.Visible = false;
			GC.Collect();
		}

		/// <summary>
		/// Downloads do_kompletacji.xml over TCP. The server's data counts as complete when Read
		/// returns 0. It returns false if the host does not resolve, has no address, or a non-read
		/// error occurs.
		/// </summary>
		private bool GetTowary()
		{
			bool err = false;

			label_transmisja.Visible = true;
			label_transmisja.Refresh();

			IPHostEntry host;

			// In USB mode the default host is used, otherwise the user host; both use
			// TransmisjaDefaultPort. A host that does not resolve shows the message and aborts.
			try
			{
				if (Parametry.TransmisjaUSB)
					host = Dns.GetHostEntry(Parametry.TransmisjaDefaultHost);
				else
					host = Dns.GetHostEntry(Parametry.TransmisjaUserHost);
			}
			catch (System.Exception err1)
			{
				MessageBox.Show(err1.Message);
				return false;
			}

			int i = 0;
			Stream oFile = null;
			TcpClient connection = null; /* Nowe polaczenie */
			NetworkStream netStream = null;

			try
			{
				// Allows TransmisjaTimeout + 1 attempts: with a timeout of 3, i runs from 0 to 3.
				// Only a failure while reading triggers a retry.
				while (i < Parametry.TransmisjaTimeout + 1)
				{
					System.Threading.Thread.Sleep(100);
					err = false;
					string ipaddr = "";
					try
					{
						ipaddr = host.AddressList[0].ToString();
					}
					catch (System.Exception err1)
					{
						MessageBox.Show(err1.Message);
						return false;
					}

					// FileMode.Create truncates the file on each attempt, so a retry does not
					// append to a partial download.
					oFile = File.Open(Program.ApplicationPath + @"\do_kompletacji.xml", FileMode.Create);
					// A connection failure here is outside the inner try, so it goes straight to
					// the outer catch with no retry.
					connection = new TcpClient(ipaddr, Parametry.TransmisjaDefaultPort);
					netStream = connection.GetStream();
					int bytesRead = 0;
					int fileChunkSize = 32768;
					byte[] buffer = new byte[fileChunkSize];
					label_transmisja.Visible = true;
					label_transmisja.Text = "Pobieranie: 0";
					int tx_length = 0;
					try
					{
						while (true)
						{
							System.Threading.Thread.Sleep(100);
							// A zero-byte read means the remote side closed the stream. That final
							// empty chunk is still written, which changes nothing.
							bytesRead = netStream.Read(buffer, 0, fileChunkSize);
							oFile.Write(buffer, 0, bytesRead);
							tx_length += bytesRead;
							label_transmisja.Text = "Pobieranie: " + (tx_length / 1024) + " KB";
							label_transmisja.Refresh();
							if (bytesRead == 0)
							{
								i = Parametry.TransmisjaTimeout;
								break; /* Jezeli nie ma wiecej bajtow to konczymy */
							}
						}
					}
					catch
					{
						// Closes all three resources, waits one second and counts the failed
						// attempt before the loop reconnects.
						netStream.Close();
						connection.Close();
						oFile.Close();
						err = true;
						System.Threading.Thread.Sleep(1000);
						i++;
					}
					try
					{
						oFile.Close();
						// A successful attempt leaves the retry loop here.
						if (!err) break;
					}
					catch
					{
						/* Jezeli tutaj błąd, to idziemy dalej */
					}
				}
				// Each close has its own try, so a resource that is null or already closed does
				// not skip the others.
				try { netStream.Close(); }
				catch { }
				try { connection.Close(); }
				catch { }
				try { oFile.Close(); }
				catch { }
				label_transmisja.Visible = false;

			}
			catch
			{
				err = true;
				try { netStream.Close(); }
				catch { }
				try { connection.Close(); }
				catch { }
				try { oFile.Close(); }
				catch { }
				label_transmisja.Visible = false;
				MessageBox.Show("Błąd w czasie transmisji");
			}

			GC.Collect();
			return !err;
		}

		/// <summary>
		/// Streams po_kompletacji.xml to the same host choice and port as GetTowary. The DNS lookup
		/// below is not caught here, so its exception reaches buttonSend_Click.
		/// </summary>
		private void SendTowary()
		{
			label_transmisja.Visible = true;
			label_transmisja.Text = "Wysyłanie...";
			label_transmisja.Refresh();
			Application.DoEvents();

			IPHostEntry host;

			if (Parametry.TransmisjaUSB)
				host = Dns.GetHostEntry(Parametry.TransmisjaDefaultHost);
			else
				host = Dns.GetHostEntry(Parametry.TransmisjaUserHost);

			string ip_address = "";

			try
			{
				ip_address = host.AddressList[0].ToString();
			}
			catch (System.Exception err)
			{
				MessageBox.Show(err.Message);
				return;
			}

			Stream oFile = null;
			TcpClient connection = null; /* Nowe polaczenie */
			NetworkStream netStream = null;

			try
			{
				oFile = File.OpenRead(Program.ApplicationPath + @"\po_kompletacji.xml"); //plik docelowy
				connection = new TcpClient(ip_address, Parametry.TransmisjaDefaultPort);
				netStream = connection.GetStream();
				
				System.Threading.Thread.Sleep(100);
				
				int bytesRead = 0;
				int fileChunkSize = 32768;
				byte[] buffer = new byte[fileChunkSize];
				label_transmisja.Visible = true;
				label_transmisja.Text = "Wysyłanie: 0";
				int tx_length = 0;
				// The total is taken once and used as the divisor for the percentage.
				int file_length = (int)oFile.Length;
				try
				{
					while (true)
					{
						System.Threading.Thread.Sleep(100);
						bytesRead = oFile.Read(buffer, 0, fileChunkSize);
						netStream.Write(buffer, 0, bytesRead);
						tx_length += bytesRead;
						// For example, 40000 of 80000 bytes gives 50 and shows "Wysyłanie: 39 KB
						// [50 %]". Values above 100 are capped at 100.
						int percents = (int)(((float)tx_length / file_length) * 100.0);
						if (percents > 100) percents = 100;
						label_transmisja.Text = "Wysyłanie: " + (tx_length / 1024) + " KB  [" + percents + " %]";
						label_transmisja.Refresh();
						// The last pass reads and writes zero bytes, then exits.
						if (bytesRead == 0) break; /* Jezeli nie ma wiecej bajtow to konczymy */
					}
				}
				catch
				{
					// Transfer errors show a message, but the cleanup below still closes the file
					// and the socket.
					MessageBox.Show("Błąd w czasie transmisji");
				}

				label_transmisja.Visible = false;

				try { oFile.Close(); }
				catch { }
				try { netStream.Close(); }
				catch { }
				try { connection.Close(); }
				catch { }
			}
			catch
			{
				label_transmisja.Visible = false;
				try { oFile.Close(); }
				catch { }
				try { netStream.Close(); }
				catch { }
				try { connection.Close(); }
				catch { }
				MessageBox.Show("Błąd w czasie transmisji");
			}
		}

		/// <summary>
		/// Highlights the focused menu button. If sender is not a Button, the cast fails and
		/// nothing changes.
		/// </summary>
		private void ControlGotFocus(object sender, System.EventArgs e)
		{
			try
			{
				((Button)sender).ForeColor = Color.Navy;
				((Button)sender).Font = new Font("Tahoma", 10F, FontStyle.Bold);
				((Button)sender).BackColor = Color.FromArgb(192, 224, 255);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Restores the colours and regular font that InitializeComponent gives each button.
		/// </summary>
		private void ControlLostFocus(object sender, System.EventArgs e)
		{
			try
			{
				((Button)sender).ForeColor = Color.Black;
				((Button)sender).Font = new Font("Tahoma", 10F, FontStyle.Regular);
				((Button)sender).BackColor = Color.FromArgb(255, 255, 192);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Every way out, whether the Koniec button, Escape or Enter on Koniec, passes through this
		/// check. Any answer other than Yes cancels the close.
		/// </summary>
		private void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (MessageBox.Show("Czy na pewno chcesz wyjść z programu?", "Ostrzeżenie",	MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.Yes) e.Cancel = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Lays out a borderless, topmost 240x320 form. panel1 overlaps the buttons and stays
		/// hidden until a transfer. Each button shares the GotFocus and LostFocus handlers and has
		/// its own KeyPress handler.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            buttonKompletacja = new System.Windows.Forms.Button();
            buttonGet = new System.Windows.Forms.Button();
            buttonSend = new System.Windows.Forms.Button();
            buttonKoniec = new System.Windows.Forms.Button();
            buttonKonfiguracja = new System.Windows.Forms.Button();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label_transmisja = new System.Windows.Forms.Label();
            panel1 = new System.Windows.Forms.Panel();
            panel2 = new System.Windows.Forms.Panel();
            label_import = new System.Windows.Forms.Label();
            progressBar1 = new System.Windows.Forms.ProgressBar();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            SuspendLayout();
            // 
            // buttonKompletacja
            // 
            buttonKompletacja.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            buttonKompletacja.Location = new System.Drawing.Point(56, 32);
            buttonKompletacja.Name = "buttonKompletacja";
            buttonKompletacja.Size = new System.Drawing.Size(128, 46);
            buttonKompletacja.TabIndex = 0;
            buttonKompletacja.Text = "1. Kompletacja";
            buttonKompletacja.Click += buttonKompletacja_Click;
            buttonKompletacja.GotFocus += ControlGotFocus;
            buttonKompletacja.KeyPress += buttonKompletacja_KeyPress;
            buttonKompletacja.LostFocus += ControlLostFocus;
            // 
            // buttonGet
            // 
            buttonGet.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            buttonGet.Location = new System.Drawing.Point(56, 87);
            buttonGet.Name = "buttonGet";
            buttonGet.Size = new System.Drawing.Size(128, 46);
            buttonGet.TabIndex = 1;
            buttonGet.Text = "2. Pobierz dane";
            buttonGet.Click += buttonGet_Click;
            buttonGet.GotFocus += ControlGotFocus;
            buttonGet.KeyPress += buttonGet_KeyPress;
            buttonGet.LostFocus += ControlLostFocus;
            // 
            // buttonSend
            // 
            buttonSend.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            buttonSend.Location = new System.Drawing.Point(56, 144);
            buttonSend.Name = "buttonSend";
            buttonSend.Size = new System.Drawing.Size(128, 46);
            buttonSend.TabIndex = 2;
            buttonSend.Text = "3. Wyślij dane";
            buttonSend.Click += buttonSend_Click;
            buttonSend.GotFocus += ControlGotFocus;
            buttonSend.KeyPress += buttonSend_KeyPress;
            buttonSend.LostFocus += ControlLostFocus;
            // 
            // buttonKoniec
            // 
            buttonKoniec.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            buttonKoniec.Location = new System.Drawing.Point(56, 255);
            buttonKoniec.Name = "buttonKoniec";
            buttonKoniec.Size = new System.Drawing.Size(128, 46);
            buttonKoniec.TabIndex = 4;
            buttonKoniec.Text = "[ESC] Koniec";
            buttonKoniec.Click += buttonKoniec_Click;
            buttonKoniec.GotFocus += ControlGotFocus;
            buttonKoniec.KeyPress += buttonKoniec_KeyPress;
            buttonKoniec.LostFocus += ControlLostFocus;
            // 
            // buttonKonfiguracja
            // 
            buttonKonfiguracja.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            buttonKonfiguracja.Location = new System.Drawing.Point(56, 201);
            buttonKonfiguracja.Name = "buttonKonfiguracja";
            buttonKonfiguracja.Size = new System.Drawing.Size(128, 46);
            buttonKonfiguracja.TabIndex = 3;
            buttonKonfiguracja.Text = "4. Konfiguracja";
            buttonKonfiguracja.Click += buttonKonfiguracja_Click;
            buttonKonfiguracja.GotFocus += ControlGotFocus;
            buttonKonfiguracja.KeyPress += buttonKonfiguracja_KeyPress;
            buttonKonfiguracja.LostFocus += ControlLostFocus;
            // 
            // label1
            // 
            label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            label1.BackColor = System.Drawing.Color.FromArgb(245, 156, 0);
            label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            label1.ForeColor = System.Drawing.Color.White;
            label1.Location = new System.Drawing.Point(0, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(240, 20);
            label1.Text = "Kompletacja MELRATRA";
            label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label2
            // 
            label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            label2.ForeColor = System.Drawing.Color.FromArgb(138, 138, 141);
            label2.Location = new System.Drawing.Point(3, 303);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(222, 15);
            label2.Text = "label2";
            // 
            // label_transmisja
            // 
            label_transmisja.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            label_transmisja.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            label_transmisja.Location = new System.Drawing.Point(9, 20);
            label_transmisja.Name = "label_transmisja";
            label_transmisja.Size = new System.Drawing.Size(207, 14);
            label_transmisja.Text = "label3";
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.MediumAquamarine;
            panel1.Controls.Add(label_transmisja);
            panel1.Controls.Add(panel2);
            panel1.Location = new System.Drawing.Point(8, 84);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(222, 122);
            // 
            // panel2
            // 
            panel2.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            panel2.Controls.Add(label_import);
            panel2.Controls.Add(progressBar1);
            panel2.Location = new System.Drawing.Point(2, 2);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(218, 118);
            // 
            // label_import
            // 
            label_import.Location = new System.Drawing.Point(57, 44);
            label_import.Name = "label_import";
            label_import.Size = new System.Drawing.Size(94, 15);
            label_import.Text = "Import danych";
            label_import.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // progressBar1
            // 
            progressBar1.Location = new System.Drawing.Point(10, 64);
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new System.Drawing.Size(190, 20);
            // 
            // Form1
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            AutoScroll = true;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(240, 320);
            ControlBox = false;
            Controls.Add(panel1);
            Controls.Add(label1);
            Controls.Add(label2);
            Controls.Add(buttonKonfiguracja);
            Controls.Add(buttonKoniec);
            Controls.Add(buttonSend);
            Controls.Add(buttonGet);
            Controls.Add(buttonKompletacja);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Form1";
            Text = "Form1";
            TopMost = true;
            Load += Form1_Load;
            Closing += Form1_Closing;
            panel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            ResumeLayout(false);
        }
	}
}
