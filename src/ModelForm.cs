/*
 * A borderless dialog asking the user to confirm or change a configuration. After the form closes,
 * the caller reads Confirm to learn which button was pressed. A 500 ms timer blinks both button
 * borders until a click stops it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Color = System.Drawing.Color;

namespace LS_Tool
{
	/// <summary>
	/// Description of ModelForm.
	/// </summary>
	public partial class ModelForm : Form
	{
		/// <summary>
		/// Stays false unless CONFERMA closed the form, so any other way of closing reads as a
		/// change.
		/// </summary>
		public Boolean Confirm = false;
		public bool dynscanEn = false;
	
		public ModelForm()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}
		
		void ButtonConfirmClick(object sender, EventArgs e)
		{
			this.timer1.Enabled = false;
			this.Confirm = true;
			this.Close();
		}
		void ButtonChangeClick(object sender, EventArgs e)
		{
			this.timer1.Enabled = false;
			this.Confirm = false;
			this.Close();
		}
		/// <summary>
		/// Both borders are set together, so buttonChange's color alone decides the next state; any
		/// color other than white or yellow leaves them unchanged.
		/// </summary>
		void Timer1Tick(object sender, EventArgs e)
		{
			if (buttonChange.FlatAppearance.BorderColor == Color.White){
				buttonChange.FlatAppearance.BorderColor = Color.Yellow;
				buttonConfirm.FlatAppearance.BorderColor = Color.Yellow;
			}
			else if (buttonChange.FlatAppearance.BorderColor == Color.Yellow){
				buttonChange.FlatAppearance.BorderColor = Color.White;
				buttonConfirm.FlatAppearance.BorderColor = Color.White;
			}
			
		}
		void ModelFormFormClosed(object sender, FormClosedEventArgs e)
		{
			// Set on every close, whichever button or other path closed the form.
			dynscanEn = true;
		}
	}
}
