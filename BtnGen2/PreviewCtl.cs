using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace BtnGen2
{
	/// <summary>
	/// Shows a button image with its label drawn centered on it.
	/// </summary>
	public class PreviewCtl : System.Windows.Forms.UserControl
	{
		protected Bitmap		m_bmpMain;
		protected Bitmap		m_bmpToScreen;

		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem ID_Format_Font;
		private System.Windows.Forms.MenuItem ID_Format_Color;
		private System.Windows.Forms.FontDialog fontDialog1;
		private System.Windows.Forms.ColorDialog colorDialog1;
		protected string		m_strBtnLabel;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public PreviewCtl()
		{
			// This call is required by the Windows.Forms Designer.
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.ID_Format_Font = new System.Windows.Forms.MenuItem();
			this.ID_Format_Color = new System.Windows.Forms.MenuItem();
			this.fontDialog1 = new System.Windows.Forms.FontDialog();
			this.colorDialog1 = new System.Windows.Forms.ColorDialog();
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.ID_Format_Font,
																						  this.ID_Format_Color});
			// 
			// ID_Format_Font
			// 
			this.ID_Format_Font.Index = 0;
			this.ID_Format_Font.Text = "Font...";
			this.ID_Format_Font.Click += new System.EventHandler(this.ID_Format_Font_Click);
			// 
			// ID_Format_Color
			// 
			this.ID_Format_Color.Index = 1;
			this.ID_Format_Color.Text = "Color...";
			this.ID_Format_Color.Click += new System.EventHandler(this.ID_Format_Color_Click);
			// 
			// PreviewCtl
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ContextMenu = this.contextMenu1;
			this.Name = "PreviewCtl";
			this.Size = new System.Drawing.Size(176, 80);
		}
		#endregion

		public Bitmap BITMAP
		{
			set
			{
				m_bmpMain = value;
				Refresh();
			}
			get
			{
				// The getter returns the captioned copy, not the bitmap that was set, and it stays
				// null until the first paint after a bitmap is assigned. The next paint disposes it.
				return m_bmpToScreen;
			}
		}

		public string LABEL
		{
			get
			{
				return m_strBtnLabel;
			}
			set
			{
				m_strBtnLabel = value;
				Refresh();
			}
		}

		protected override void OnPaint(PaintEventArgs pea)
		{
			float x, y;
			Graphics gr = pea.Graphics;

			// The caption bitmap is rebuilt on every paint, so changes to font, colour, label or
			// source image all show up after a single Refresh.
			WriteLabelOnImage();

			if (m_bmpMain != null)
			{
				gr.PageUnit = GraphicsUnit.Pixel;
				// Integer division on both sides, so the offset floors before it becomes a float;
				// an odd width or height can land the image one pixel off centre.
				x = (Width / 2) - (m_bmpToScreen.Width / 2);
				y = (Height / 2) - (m_bmpToScreen.Height /2);
				gr.DrawImage(m_bmpToScreen, x, y, m_bmpToScreen.Width, m_bmpToScreen.Height);
			}
		}

		private void WriteLabelOnImage()
		{
			if (m_bmpMain == null)
				return;
				
			//Create a new bitmap and clone the blank object over to it.
			//This is neccesary as we need to draw the text onto it without
			//affecting our original bitmap.
			Bitmap NewImage = new Bitmap(m_bmpMain);

			//This solid brush draws the text.
			SolidBrush Brush = new SolidBrush(ForeColor);

						
			//This object writes the label on the image.
			Graphics gr = Graphics.FromImage(NewImage);
			Graphics scr = CreateGraphics();
			//This is the font size is adjusted dynamically to the
			//picture's resolution

				Font LabelFont = 
					new Font(Font.FontFamily,
							 (scr.DpiY / gr.DpiY) * Font.SizeInPoints,
							 Font.Style);

				//This gets the measurements of the string
				//allowing you to place it (center it)
				SizeF StringMeasurement = gr.MeasureString(m_strBtnLabel, LabelFont);

			// Alignment Center on a point origin centres the text horizontally on the x given,
			// which is why x is half the image width.
			StringFormat format = StringFormat.GenericDefault;
			format.Alignment = StringAlignment.Center;
			

			//Y-Axis: 1/2 image height minus 1/2 text height
			gr.DrawString(m_strBtnLabel,
						  LabelFont,
						  Brush,
						  NewImage.Width / 2,
						  (NewImage.Height / 2) - (StringMeasurement.Height / 2),
						  format);
			gr.Dispose();
			scr.Dispose();
			Brush.Dispose();
			LabelFont.Dispose();

			if (m_bmpToScreen != null)
				m_bmpToScreen.Dispose();
			m_bmpToScreen = NewImage;
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			Refresh();
		}

		protected override void OnForeColorChanged(EventArgs e)
		{
			base.OnForeColorChanged(e);
			Refresh();
		}

		private void PreviewCtl_Load(object sender, System.EventArgs e)
		{
		
		}

		private void ID_Format_Font_Click(object sender, System.EventArgs e)
		{
			DialogResult drResult = fontDialog1.ShowDialog(this);
			if (drResult == DialogResult.OK)
			{
				// Setting Font raises OnFontChanged, which repaints the preview.
				Font = fontDialog1.Font;
			}
		}

		private void ID_Format_Color_Click(object sender, System.EventArgs e)
		{
			DialogResult drResult = colorDialog1.ShowDialog(this);
			if (drResult == DialogResult.OK)
			{
				// Setting ForeColor raises OnForeColorChanged, which repaints the preview.
				ForeColor = colorDialog1.Color;
			}
		}
	}
}
