namespace BtnGen2
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;


	/// <summary>
	/// Help > About: the program's name and version.
	/// </summary>
	public class AboutDlgFrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label nameLBL;
		private System.Windows.Forms.Button OK;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public AboutDlgFrm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			nameLBL.Text = Application.ProductName + "  Version " + Application.ProductVersion;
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.nameLBL = new System.Windows.Forms.Label();
			this.OK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// nameLBL
			// 
			this.nameLBL.Location = new System.Drawing.Point(16, 16);
			this.nameLBL.Name = "nameLBL";
			this.nameLBL.Size = new System.Drawing.Size(256, 24);
			this.nameLBL.TabIndex = 0;
			// 
			// OK
			// 
			this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OK.Location = new System.Drawing.Point(104, 56);
			this.OK.Name = "OK";
			this.OK.TabIndex = 1;
			this.OK.Text = "OK";
			// 
			// AboutDlgFrm
			// 
			this.AcceptButton = this.OK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.OK;
			this.ClientSize = new System.Drawing.Size(288, 93);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.OK,
																		  this.nameLBL});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutDlgFrm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About BtnGen2";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
