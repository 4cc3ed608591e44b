using System;
using System.Windows.Forms;
using System.Drawing;


namespace KompletacjaMELRATRA
{
	public partial class TypKolektora : System.Windows.Forms.Form
	{
        
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.RadioButton radioButton8300;
		private System.Windows.Forms.RadioButton radioButton800x;
		private System.Windows.Forms.RadioButton radioButton8400;
        private System.Windows.Forms.RadioButton radioButton8200;
        private System.Windows.Forms.RadioButton radioButton8600;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        public String typ = string.Empty;

    	public TypKolektora()
		{
			InitializeComponent();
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

		private void InitializeComponent()
		{   
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TypKolektora));
			this.label1 = new System.Windows.Forms.Label();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOk = new System.Windows.Forms.Button();
			this.radioButton8300 = new System.Windows.Forms.RadioButton();
			this.radioButton800x = new System.Windows.Forms.RadioButton();
            this.radioButton8400 = new System.Windows.Forms.RadioButton();
            this.radioButton8200 = new System.Windows.Forms.RadioButton();
            this.radioButton8600 = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(63, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(166, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Wybierz typ koletora CIPHERLAB";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(12, 223);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 38);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Anuluj";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(205, 223);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 38);
            this.buttonOk.TabIndex = 2;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // radioButton8300
            // 
            this.radioButton8300.AutoSize = true;
            this.radioButton8300.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.radioButton8300.Location = new System.Drawing.Point(86, 121);
            this.radioButton8300.Name = "radioButton8300";
            this.radioButton8300.Size = new System.Drawing.Size(92, 20);
            this.radioButton8300.TabIndex = 3;
            this.radioButton8300.Text = "CPT 8300";
            this.radioButton8300.UseVisualStyleBackColor = true;
            // 
            // radioButton800x
            // 
            this.radioButton800x.AutoSize = true;
            this.radioButton800x.Checked = true;
            this.radioButton800x.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.radioButton800x.Location = new System.Drawing.Point(85, 69);
            this.radioButton800x.Name = "radioButton800x";
            this.radioButton800x.Size = new System.Drawing.Size(91, 20);
            this.radioButton800x.TabIndex = 4;
            this.radioButton800x.TabStop = true;
            this.radioButton800x.Text = "CPT 800x";
            this.radioButton800x.UseVisualStyleBackColor = true;
            // 
            // radioButton8400
            // 
            this.radioButton8400.AutoSize = true;
            this.radioButton8400.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.radioButton8400.Location = new System.Drawing.Point(85, 147);
            this.radioButton8400.Name = "radioButton8400";
            this.radioButton8400.Size = new System.Drawing.Size(92, 20);
            this.radioButton8400.TabIndex = 5;
            this.radioButton8400.Text = "CPT 8400";
            this.radioButton8400.UseVisualStyleBackColor = true;
            // 
            // radioButton8200
            // 
            this.radioButton8200.AutoSize = true;
            this.radioButton8200.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.radioButton8200.Location = new System.Drawing.Point(85, 95);
            this.radioButton8200.Name = "radioButton8200";
            this.radioButton8200.Size = new System.Drawing.Size(92, 20);
            this.radioButton8200.TabIndex = 6;
            this.radioButton8200.Text = "CPT 8200";
            this.radioButton8200.UseVisualStyleBackColor = true;
            // 
            // radioButton8600
            // 
            this.radioButton8600.AutoSize = true;
            this.radioButton8600.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.radioButton8600.Location = new System.Drawing.Point(85, 173);
            this.radioButton8600.Name = "radioButton8600";
            this.radioButton8600.Size = new System.Drawing.Size(92, 20);
            this.radioButton8600.TabIndex = 7;
            this.radioButton8600.Text = "CPT 8600";
            this.radioButton8600.UseVisualStyleBackColor = true;
            // 
            // TypKolektora
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Controls.Add(this.radioButton8600);
            this.Controls.Add(this.radioButton8200);
            this.Controls.Add(this.radioButton8400);
            this.Controls.Add(this.radioButton800x);
            this.Controls.Add(this.radioButton8300);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TypKolektora";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "TypKolektora";
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult=DialogResult.Cancel;
			this.Close();
		}

		private void buttonOk_Click(object sender, EventArgs e)
		{
			if(radioButton800x.Checked)
				typ="INW_3_1_800x.SHX";

			if(radioButton8200.Checked)
                typ = "INW_3_1_8200.SHX";

			if(radioButton8300.Checked)
				typ="INW_3_1_8300.SHX";

			if(radioButton8400.Checked)
				typ="INW_3_1_8400.SHX";

			if(radioButton8600.Checked)
				typ="INW_3_1_8600.SHX";
			this.DialogResult=DialogResult.OK;
			this.Close();
		}
	}
}
