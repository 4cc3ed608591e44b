/*
 * Edits three transmission settings held in the static Parametry class. The constructor copies
 * their current values into the controls. OK writes the controls back and persists them with
 * Parametry.SaveParameters. Anuluj is also the form's CancelButton, so Esc has the same effect,
 * and it leaves Parametry as it was, dropping whatever was typed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace KompletacjaMELRATRA
{
    /// <summary>
    /// Transmission settings: OK stores them in config.txt, Anuluj or Esc leaves them.
    /// </summary>
    public class Konfiguracja : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBoxUSB;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxHost;
        private System.Windows.Forms.CheckBox checkBoxOverwrite;
        private System.Windows.Forms.Button buttonAnuluj;
        private System.Windows.Forms.Button buttonOK;

        public Konfiguracja()
        {
            InitializeComponent();
            Common.ResizeForm(this);

            checkBoxUSB.Checked = Parametry.TransmisjaUSB;
            textBoxHost.Text = Parametry.TransmisjaUserHost;
            checkBoxOverwrite.Checked = Parametry.OverwriteOldDocs;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Parametry.TransmisjaUSB = checkBoxUSB.Checked;
            Parametry.TransmisjaUserHost = textBoxHost.Text.Trim();
            Parametry.OverwriteOldDocs = checkBoxOverwrite.Checked;
            // Parametry is changed before saving and DialogResult is set only after it, so if
            // SaveParameters throws, memory already holds the new values while the dialog stays
            // open.
            Parametry.SaveParameters();
            DialogResult = DialogResult.OK;
        }

        private void buttonAnuluj_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxUSB = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxHost = new System.Windows.Forms.TextBox();
            this.checkBoxOverwrite = new System.Windows.Forms.CheckBox();
            this.buttonAnuluj = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Navy;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Size = new System.Drawing.Size(240, 18);
            this.label1.Text = "Konfiguracja";
            // 
            // checkBoxUSB
            // 
            this.checkBoxUSB.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.checkBoxUSB.Location = new System.Drawing.Point(6, 30);
            this.checkBoxUSB.Size = new System.Drawing.Size(228, 20);
            this.checkBoxUSB.TabIndex = 0;
            this.checkBoxUSB.Text = "Transmisja przez USB";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.label2.Location = new System.Drawing.Point(6, 60);
            this.label2.Size = new System.Drawing.Size(228, 16);
            this.label2.Text = "Adres komputera:";
            // 
            // textBoxHost
            // 
            this.textBoxHost.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.textBoxHost.Location = new System.Drawing.Point(6, 78);
            this.textBoxHost.Size = new System.Drawing.Size(228, 23);
            this.textBoxHost.TabIndex = 1;
            // 
            // checkBoxOverwrite
            // 
            this.checkBoxOverwrite.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.checkBoxOverwrite.Location = new System.Drawing.Point(6, 112);
            this.checkBoxOverwrite.Size = new System.Drawing.Size(228, 20);
            this.checkBoxOverwrite.TabIndex = 2;
            this.checkBoxOverwrite.Text = "Nadpisuj pobierane dokumenty";
            // 
            // buttonAnuluj
            // 
            this.buttonAnuluj.Location = new System.Drawing.Point(2, 279);
            this.buttonAnuluj.Size = new System.Drawing.Size(79, 37);
            this.buttonAnuluj.TabIndex = 4;
            this.buttonAnuluj.Text = "Anuluj";
            this.buttonAnuluj.Click += new System.EventHandler(this.buttonAnuluj_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(159, 279);
            this.buttonOK.Size = new System.Drawing.Size(79, 37);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // Konfiguracja
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(192, 224, 255);
            this.CancelButton = this.buttonAnuluj;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.checkBoxUSB);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxHost);
            this.Controls.Add(this.checkBoxOverwrite);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonAnuluj);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Text = "Konfiguracja";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
