/*
 * Shows a phone key split across four 4-character boxes and takes back a four-part code and a user
 * name, which it hands to Security for checking and storage. The Load handler reads the key and
 * any saved user from a new Security instance. The Register click builds its own Security instance
 * and joins the entered code parts. It converts the code with Global.Tools.ConvertToAscii and
 * calls getPhoneKeyAndWriteData before productIsValid, then reports the outcome in a message box.
 */
#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace PelraTia
{
	public class PhoneRegisterDlg : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Button buttonRegister;
		private System.Windows.Forms.TextBox textKey1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textKey2;
		private System.Windows.Forms.TextBox textKey3;
		private System.Windows.Forms.TextBox textKey4;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textCode4;
		private System.Windows.Forms.TextBox textCode3;
		private System.Windows.Forms.TextBox textCode2;
		private System.Windows.Forms.TextBox textCode1;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textUser;
		
		public PhoneRegisterDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void PhoneRegisterDlg_Load(object sender, System.EventArgs e)
		{
			Security sec = new Security();
			string product_Key1 = sec.GetPhoneKey();

			// Substring expects a key of at least 16 characters; a shorter key throws
			// ArgumentOutOfRangeException before all four boxes are filled.
			textKey1.Text = product_Key1.Substring(0,4);
			textKey2.Text = product_Key1.Substring(4,4);
			textKey3.Text = product_Key1.Substring(8,4);
			textKey4.Text = product_Key1.Substring(12,4);

			string user = sec.GetUser();

			// With no stored user, the user box keeps whatever text the designer resources gave
			// it.
			if(!String.IsNullOrEmpty(user))
			{
				textUser.Text = user;
			}
		}

		private void label2_Click(object sender, System.EventArgs e)
		{
		
		}

		private void buttonRegister_Click(object sender, System.EventArgs e)
		{
			Security sec = new Security();
			string product_Key1 = sec.GetPhoneKey();

			string activationCode = "";
			// The parts are joined with no separator, in the order textCode1 to textCode4, so each
			// box's position in the code is fixed.
			activationCode += textCode1.Text;
			activationCode += textCode2.Text;
			activationCode += textCode3.Text;
			activationCode += textCode4.Text;
			
			activationCode = Global.Tools.ConvertToAscii(activationCode);
			string user = textUser.Text;

			// The fixed date gives Day 18, Hour 15 and Minute 49, so dateTime is always "181549".
			DateTime dt = new DateTime(2007,12,18,15,49,1);
			string dateTime;
			dateTime = dt.Day.ToString("00") + dt.Hour.ToString("00") 
			           + dt.Minute.ToString("00");

			// productIsValid is asked only after the write call succeeds; a false result shows the
			// error message and returns at once.
			if(!sec.getPhoneKeyAndWriteData(activationCode,dateTime,product_Key1))
			{
				System.Diagnostics.Trace.WriteLine("Phone Processing Error!");
				MessageBox.Show(PelraTiaRes.PhoneProcessingError);
				
				return;
			}
			else
			{
				if(sec.productIsValid())
					MessageBox.Show(PelraTiaRes.PhoneProcessingOK);
				else
					MessageBox.Show(PelraTiaRes.PhoneProcessingError);
					
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhoneRegisterDlg));
			this.buttonRegister = new System.Windows.Forms.Button();
			this.textKey1 = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.textKey2 = new System.Windows.Forms.TextBox();
			this.textKey3 = new System.Windows.Forms.TextBox();
			this.textKey4 = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textCode4 = new System.Windows.Forms.TextBox();
			this.textCode3 = new System.Windows.Forms.TextBox();
			this.textCode2 = new System.Windows.Forms.TextBox();
			this.textCode1 = new System.Windows.Forms.TextBox();
			this.buttonClose = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.textUser = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// buttonRegister
			// 
			resources.ApplyResources(this.buttonRegister, "buttonRegister");
			this.buttonRegister.Name = "buttonRegister";
			this.buttonRegister.UseVisualStyleBackColor = true;
			this.buttonRegister.Click += new System.EventHandler(this.buttonRegister_Click);
			// 
			// textKey1
			// 
			resources.ApplyResources(this.textKey1, "textKey1");
			this.textKey1.Name = "textKey1";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// textKey2
			// 
			resources.ApplyResources(this.textKey2, "textKey2");
			this.textKey2.Name = "textKey2";
			// 
			// textKey3
			// 
			resources.ApplyResources(this.textKey3, "textKey3");
			this.textKey3.Name = "textKey3";
			// 
			// textKey4
			// 
			resources.ApplyResources(this.textKey4, "textKey4");
			this.textKey4.Name = "textKey4";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			this.label2.Click += new System.EventHandler(this.label2_Click);
			// 
			// textCode4
			// 
			resources.ApplyResources(this.textCode4, "textCode4");
			this.textCode4.Name = "textCode4";
			// 
			// textCode3
			// 
			resources.ApplyResources(this.textCode3, "textCode3");
			this.textCode3.Name = "textCode3";
			// 
			// textCode2
			// 
			resources.ApplyResources(this.textCode2, "textCode2");
			this.textCode2.Name = "textCode2";
			// 
			// textCode1
			// 
			resources.ApplyResources(this.textCode1, "textCode1");
			this.textCode1.Name = "textCode1";
			// 
			// buttonClose
			// 
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.buttonClose, "buttonClose");
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.UseVisualStyleBackColor = true;
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// textUser
			// 
			resources.ApplyResources(this.textUser, "textUser");
			this.textUser.Name = "textUser";
			// 
			// PhoneRegisterDlg
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.label3);
			this.Controls.Add(this.textUser);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.textCode4);
			this.Controls.Add(this.textCode3);
			this.Controls.Add(this.textCode2);
			this.Controls.Add(this.textCode1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textKey4);
			this.Controls.Add(this.textKey3);
			this.Controls.Add(this.textKey2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textKey1);
			this.Controls.Add(this.buttonRegister);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PhoneRegisterDlg";
			this.Load += new System.EventHandler(this.PhoneRegisterDlg_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
