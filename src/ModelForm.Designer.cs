using System;
using System.Drawing;
using System.Windows.Forms;

namespace LS_Tool
{
	partial class ModelForm
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModelForm));
			this.label1 = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.pictureBoxLogoMeltatorSmall1 = new System.Windows.Forms.PictureBox();
			this.pictureBoxLogoMVSmall1 = new System.Windows.Forms.PictureBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.textBoxConfirm1 = new System.Windows.Forms.TextBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.textBoxConfirm2 = new System.Windows.Forms.TextBox();
			this.pictureBoxConfirm = new System.Windows.Forms.PictureBox();
			this.buttonConfirm = new System.Windows.Forms.Button();
			this.buttonChange = new System.Windows.Forms.Button();
			this.panelBack = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogoMeltatorSmall1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogoMVSmall1)).BeginInit();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxConfirm)).BeginInit();
			this.panelBack.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold);
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(9, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(491, 36);
			this.label1.TabIndex = 1;
			this.label1.Text = "Conferma/Cambia Configurazione";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Interval = 500;
			this.timer1.Tick += new System.EventHandler(this.Timer1Tick);
			// 
			// pictureBoxLogoMeltatorSmall1
			// 
			this.pictureBoxLogoMeltatorSmall1.BackColor = System.Drawing.Color.White;
			this.pictureBoxLogoMeltatorSmall1.Image = global::LS_Tool.Resource00.logo;
			this.pictureBoxLogoMeltatorSmall1.Location = new System.Drawing.Point(222, 339);
			this.pictureBoxLogoMeltatorSmall1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.pictureBoxLogoMeltatorSmall1.Name = "pictureBoxLogoMeltatorSmall1";
			this.pictureBoxLogoMeltatorSmall1.Size = new System.Drawing.Size(195, 75);
			this.pictureBoxLogoMeltatorSmall1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBoxLogoMeltatorSmall1.TabIndex = 67;
			this.pictureBoxLogoMeltatorSmall1.TabStop = false;
			this.pictureBoxLogoMeltatorSmall1.Visible = false;
			// 
			// pictureBoxLogoMVSmall1
			// 
			this.pictureBoxLogoMVSmall1.BackColor = System.Drawing.Color.White;
			this.pictureBoxLogoMVSmall1.Image = global::LS_Tool.Resource00.Logo_no_sfondo_grande;
			this.pictureBoxLogoMVSmall1.Location = new System.Drawing.Point(222, 339);
			this.pictureBoxLogoMVSmall1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.pictureBoxLogoMVSmall1.Name = "pictureBoxLogoMVSmall1";
			this.pictureBoxLogoMVSmall1.Size = new System.Drawing.Size(195, 75);
			this.pictureBoxLogoMVSmall1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBoxLogoMVSmall1.TabIndex = 64;
			this.pictureBoxLogoMVSmall1.TabStop = false;
			this.pictureBoxLogoMVSmall1.Visible = false;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.textBoxConfirm1);
			this.panel1.Location = new System.Drawing.Point(14, 14);
			this.panel1.Name = "panel1";
			this.panel1.Padding = new System.Windows.Forms.Padding(5);
			this.panel1.Size = new System.Drawing.Size(611, 85);
			this.panel1.TabIndex = 62;
			// 
			// textBoxConfirm1
			// 
			this.textBoxConfirm1.AcceptsReturn = true;
			this.textBoxConfirm1.BackColor = System.Drawing.Color.White;
			this.textBoxConfirm1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBoxConfirm1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxConfirm1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textBoxConfirm1.Location = new System.Drawing.Point(5, 5);
			this.textBoxConfirm1.Multiline = true;
			this.textBoxConfirm1.Name = "textBoxConfirm1";
			this.textBoxConfirm1.ReadOnly = true;
			this.textBoxConfirm1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxConfirm1.ShortcutsEnabled = false;
			this.textBoxConfirm1.Size = new System.Drawing.Size(597, 71);
			this.textBoxConfirm1.TabIndex = 3;
			this.textBoxConfirm1.Text = resources.GetString("textBoxConfirm1.Text");
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.White;
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel2.Controls.Add(this.textBoxConfirm2);
			this.panel2.Location = new System.Drawing.Point(14, 114);
			this.panel2.Name = "panel2";
			this.panel2.Padding = new System.Windows.Forms.Padding(5);
			this.panel2.Size = new System.Drawing.Size(611, 209);
			this.panel2.TabIndex = 63;
			// 
			// textBoxConfirm2
			// 
			this.textBoxConfirm2.AcceptsReturn = true;
			this.textBoxConfirm2.BackColor = System.Drawing.Color.White;
			this.textBoxConfirm2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBoxConfirm2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxConfirm2.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxConfirm2.Location = new System.Drawing.Point(5, 5);
			this.textBoxConfirm2.Multiline = true;
			this.textBoxConfirm2.Name = "textBoxConfirm2";
			this.textBoxConfirm2.ReadOnly = true;
			this.textBoxConfirm2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxConfirm2.Size = new System.Drawing.Size(597, 195);
			this.textBoxConfirm2.TabIndex = 3;
			// 
			// pictureBoxConfirm
			// 
			this.pictureBoxConfirm.BackColor = System.Drawing.Color.White;
			this.pictureBoxConfirm.Location = new System.Drawing.Point(641, 14);
			this.pictureBoxConfirm.Name = "pictureBoxConfirm";
			this.pictureBoxConfirm.Size = new System.Drawing.Size(400, 400);
			this.pictureBoxConfirm.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBoxConfirm.TabIndex = 59;
			this.pictureBoxConfirm.TabStop = false;
			// 
			// buttonConfirm
			// 
			this.buttonConfirm.AllowDrop = true;
			this.buttonConfirm.BackColor = System.Drawing.Color.Black;
			this.buttonConfirm.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.buttonConfirm.FlatAppearance.BorderSize = 3;
			this.buttonConfirm.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkRed;
			this.buttonConfirm.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Red;
			this.buttonConfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonConfirm.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonConfirm.ForeColor = System.Drawing.Color.White;
			this.buttonConfirm.Location = new System.Drawing.Point(430, 339);
			this.buttonConfirm.Name = "buttonConfirm";
			this.buttonConfirm.Size = new System.Drawing.Size(195, 75);
			this.buttonConfirm.TabIndex = 60;
			this.buttonConfirm.Text = "CONFERMA";
			this.buttonConfirm.UseVisualStyleBackColor = false;
			this.buttonConfirm.Click += new System.EventHandler(this.ButtonConfirmClick);
			// 
			// buttonChange
			// 
			this.buttonChange.AutoSize = true;
			this.buttonChange.BackColor = System.Drawing.Color.Black;
			this.buttonChange.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.buttonChange.FlatAppearance.BorderSize = 3;
			this.buttonChange.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkRed;
			this.buttonChange.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Red;
			this.buttonChange.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonChange.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonChange.ForeColor = System.Drawing.Color.White;
			this.buttonChange.Location = new System.Drawing.Point(14, 339);
			this.buttonChange.Name = "buttonChange";
			this.buttonChange.Size = new System.Drawing.Size(195, 75);
			this.buttonChange.TabIndex = 61;
			this.buttonChange.Text = "CAMBIA";
			this.buttonChange.UseVisualStyleBackColor = false;
			this.buttonChange.Click += new System.EventHandler(this.ButtonChangeClick);
			// 
			// panelBack
			// 
			this.panelBack.BackColor = System.Drawing.Color.Black;
			this.panelBack.Controls.Add(this.buttonChange);
			this.panelBack.Controls.Add(this.buttonConfirm);
			this.panelBack.Controls.Add(this.pictureBoxConfirm);
			this.panelBack.Controls.Add(this.panel2);
			this.panelBack.Controls.Add(this.panel1);
			this.panelBack.Controls.Add(this.pictureBoxLogoMeltatorSmall1);
			this.panelBack.Controls.Add(this.pictureBoxLogoMVSmall1);
			this.panelBack.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelBack.Location = new System.Drawing.Point(9, 60);
			this.panelBack.Name = "panelBack";
			this.panelBack.Size = new System.Drawing.Size(1056, 429);
			this.panelBack.TabIndex = 0;
			// 
			// ModelForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.BackColor = System.Drawing.Color.Red;
			this.ClientSize = new System.Drawing.Size(1074, 498);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.panelBack);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "ModelForm";
			this.Padding = new System.Windows.Forms.Padding(9);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ModelFormFormClosed);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogoMeltatorSmall1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogoMVSmall1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxConfirm)).EndInit();
			this.panelBack.ResumeLayout(false);
			this.panelBack.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panelBack;
		public System.Windows.Forms.PictureBox pictureBoxLogoMeltatorSmall1;
		public System.Windows.Forms.PictureBox pictureBoxLogoMVSmall1;
		private System.Windows.Forms.Panel panel2;
		public System.Windows.Forms.TextBox textBoxConfirm2;
		public System.Windows.Forms.PictureBox pictureBoxConfirm;
		public System.Windows.Forms.TextBox textBoxConfirm1;
		private System.Windows.Forms.Button buttonChange;
		public System.Windows.Forms.Button buttonConfirm;
	}
}
