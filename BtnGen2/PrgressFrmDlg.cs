namespace BtnGen2
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;


	/// <summary>
	/// File > Export: once shown, saves the images of every record of the owning MainFrm, from
	/// the first, stepping the bar for each, and closes itself when done.
	/// </summary>
	public class PrgressFrmDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public PrgressFrmDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(16, 40);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(256, 23);
			this.progressBar1.Step = 1;
			this.progressBar1.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(256, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Exporting button images...";
			// 
			// PrgressFrmDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(288, 80);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.label1,
																		  this.progressBar1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PrgressFrmDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Export";
			this.Shown += new System.EventHandler(this.PrgressFrmDlg_Shown);
			this.ResumeLayout(false);

		}
		#endregion

		private void PrgressFrmDlg_Shown(object sender, System.EventArgs e)
		{
			MainFrm mainFrm = (MainFrm)this.Owner;
			int nCount = mainFrm.GetRecordCount();

			progressBar1.Maximum = nCount;
			mainFrm.MoveFirst();
			for (int nRecord = 0; nRecord < nCount; ++nRecord)
			{
				// A record that cannot be saved (no output directory, or no image) stops the export.
				if (!mainFrm.ExportBtnImagesSingle())
					break;
				progressBar1.PerformStep();
				mainFrm.MoveNext();
			}
			this.Close();
		}
	}
}
