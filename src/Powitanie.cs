/*
 * Builds in code a borderless white 240x320 start screen with an orange title and a progress bar.
 * Program.Main shows it before the main form runs and keeps it in Program.Powitanie.
 */
using System.Drawing;
using System.Windows.Forms;

namespace KompletacjaMELRATRA
{
    /// <summary>
    /// Start screen shown while the program starts; Form1_Load fills its bar and closes it.
    /// </summary>
    public class Powitanie : Form
    {
        /// <summary>
        /// Public so that code outside the form can set its value while the screen is shown.
        /// </summary>
        public ProgressBar progressBar1;

        public Powitanie()
        {
            Label label1 = new Label();
            label1.BackColor = Color.FromArgb(245, 156, 0);
            label1.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            label1.ForeColor = Color.White;
            label1.Location = new Point(0, 0);
            label1.Size = new Size(240, 20);
            label1.Text = "Kompletacja MELRATRA";
            label1.TextAlign = ContentAlignment.TopCenter;

            progressBar1 = new ProgressBar();
            progressBar1.Location = new Point(25, 150);
            progressBar1.Size = new Size(190, 20);

            BackColor = Color.White;
            ClientSize = new Size(240, 320);
            ControlBox = false;
            Controls.Add(label1);
            Controls.Add(progressBar1);
            FormBorderStyle = FormBorderStyle.None;
            Text = "Kompletacja";
            Common.ResizeForm(this);
        }
    }
}
