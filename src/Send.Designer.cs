using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Threading;
using System.IO;

namespace KompletacjaMELRATRA
{
	public partial class Send : System.Windows.Forms.Form, ITransmitionObserver
	{
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Label labelResult;
		private System.Windows.Forms.Label labelTransfer;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private TransmissionData _transmitter;
		public DataTable tabela { get; private set; } = null;
		private bool _isClosing = false;

		public Send()
		{
			InitializeComponent();
			_transmitter = new TransmissionData(this);
		}
      
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Send));
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.labelResult = new System.Windows.Forms.Label();
			this.labelTransfer = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// progressBar1
			// 
			this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.progressBar1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(138)), ((System.Byte)(138)), ((System.Byte)(141)));
			this.progressBar1.Location = new System.Drawing.Point(12, 12);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(377, 28);
			this.progressBar1.TabIndex = 0;
			// 
			// labelResult
			// 
			this.labelResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.labelResult.BackColor = System.Drawing.Color.Transparent;
			this.labelResult.Location = new System.Drawing.Point(12, 56);
			this.labelResult.Name = "labelResult";
			this.labelResult.Size = new System.Drawing.Size(377, 34);
			this.labelResult.TabIndex = 2;
			this.labelResult.Text = "labelResult";
			// 
			// labelTransfer
			// 
			this.labelTransfer.AutoSize = true;
			this.labelTransfer.BackColor = System.Drawing.Color.Transparent;
			this.labelTransfer.Location = new System.Drawing.Point(12, 43);
			this.labelTransfer.Name = "labelTransfer";
			this.labelTransfer.Size = new System.Drawing.Size(68, 13);
			this.labelTransfer.TabIndex = 3;
			this.labelTransfer.Text = "labelTransfer";
			// 
			// Send
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.ClientSize = new System.Drawing.Size(401, 99);
			this.Controls.Add(this.labelResult);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.labelTransfer);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Send";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Transmisja";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.Send_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Send_FormClosing);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void Send_Load(object sender, System.EventArgs e)
		{
			Inicjuj();
		}
		#region Metody
		/// <summary>
		/// Zamyka okno, opuszcza nasłuch portu TCP
		/// </summary>
		private void CloseForm()
		{
			// okno juz zamykane (takze przez uzytkownika) nie jest zamykane drugi raz
			if (_isClosing)
				return;
			_isClosing = true;
			Thread.Sleep(1000);
			// jeśli funkcja została przerwana przez użytkownika należy zwolnić port
			_transmitter.Dispose();
			if (this.InvokeRequired)
			{
				this.Invoke(new MethodInvoker(() => Close()));
			}
			else
			{
				Close();
			}
		}

		public void Inicjuj()
		{
			labelResult.Text = "";
			labelTransfer.Text = "";
			progressBar1.Value = progressBar1.Minimum;
			this.Refresh();
		}
		public void Transmituj(DataTable dataToSend)
		{
			ThreadStart trdTransmitting = () =>
			{
				Thread.CurrentThread.IsBackground = true;			
				_transmitter.DataToSend = dataToSend;
				_transmitter.ToDataCollector();
				CloseForm();
			};
			progressBar1.Maximum = 100;

			new Thread(trdTransmitting).Start();
		}
		public void Pobierz()
		{
			ThreadStart trdReceiving = () =>
			{
				Thread.CurrentThread.IsBackground = true;
				// stary plik jest usuwany, by nieudany odbior nie wczytal poprzednich danych
				File.Delete(XmlDataFile.NameAfterCompletion());
				_transmitter.FromDataCollector();
				if (File.Exists(XmlDataFile.NameAfterCompletion()))
				{
					try
					{
						DataTable odebrane = new DataTable();
						odebrane.ReadXml(XmlDataFile.NameAfterCompletion());
						tabela = odebrane;
					}
					catch (Exception ex)
					{
						UpdateResultMessage("Błąd odczytu danych: " + ex.Message);
					}
				}
				CloseForm();
			};
			new Thread(trdReceiving).Start();
		}

		#endregion
		#region Interfejs ITransmissionObserver
		public void UpdateResultMessage(String message)
		{
			if (this.InvokeRequired)
			{
				if (labelResult.Parent != null && !_isClosing)
				{
					this.Invoke(new MethodInvoker(() => labelResult.Text = message));
				}
			}
			else
			{
				labelResult.Text = message;
			}
		}

		public void UpdateTransmissionMessage(String message)
		{
			if (this.InvokeRequired)
			{
				if (labelTransfer.Parent != null && !_isClosing)
				{
					this.Invoke(new MethodInvoker(() => labelTransfer.Text = message));
				}
			}
			else
			{
				labelTransfer.Text = message;
			}
		}

		public void UpdateTransmissionProgress(int progress)
		{
			if (this.InvokeRequired)
			{
				if (progressBar1.Parent != null && !_isClosing)
				{
					this.Invoke(new MethodInvoker(() => progressBar1.Value = progress));
				}
			}
			else
			{
				progressBar1.Value = progress;
			}
		}

		private void Send_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (!_isClosing)
			{
				CloseForm();
			}
		}
        #endregion
    }
}
