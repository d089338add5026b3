/*
 * Edits button records from a Jet database and writes button images built from them. The
 * constructor points the connection at a path read from the machine-wide settings key and reads
 * the graphics format from the current user's key. Load then fills the dataset shown by the bound
 * boxes and restores the output folder and the four image paths from the user's key. Any edit to
 * the caption or an image path calls UpdateBtnImages, which hands the caption and the loaded
 * bitmaps to the four PreviewCtl objects. Save and the toolbar call ExportBtnImagesSingle, which
 * builds an output name from the current record and saves the preview bitmaps in the chosen
 * format.
 */
namespace BtnGen2
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data.OleDb;
	using System.Drawing.Imaging;


	/// <summary>
	/// Main window. It edits button records bound to m_dsButtons1, previews the caption over the
	/// chosen source images, and saves the previews to the output folder.
	/// </summary>
	public class MainFrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem ID_File;
		private System.Windows.Forms.MenuItem ID_FILE_Export;
		private System.Windows.Forms.MenuItem ID_File_Exit;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem ID_Format;
		private System.Windows.Forms.MenuItem ID_Format_Label;
		private System.Windows.Forms.MenuItem ID_Format_Label_Font;
		private System.Windows.Forms.MenuItem ID_Format_Label_Color;
		private System.Windows.Forms.MenuItem ID_Tools;
		private System.Windows.Forms.MenuItem ID_Tools_Options;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox labelEDT;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox outputDirEDT;
		private System.Windows.Forms.Button dirsearchBTN;
		private System.Windows.Forms.GroupBox groupBox2;
		/// <summary>
		/// onBtnPCTL, offBtnPCTL and disBtnPCTL hold the on, off and on-click images of a
		/// multi-state button, and singleBtnPCTL holds the single-state image; export saves their
		/// BITMAP properties.
		/// </summary>
		private BtnGen2.PreviewCtl onBtnPCTL;
		private BtnGen2.PreviewCtl offBtnPCTL;
		private BtnGen2.PreviewCtl disBtnPCTL;
		private System.Windows.Forms.FontDialog fontDialog1;
		private System.Windows.Forms.ColorDialog colorDialog1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox img1EDT;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button fileSearch1BTN;
		private System.Windows.Forms.Button fileSearch2BTN;
		private System.Windows.Forms.TextBox img2EDT;
		private System.Windows.Forms.Button fileSearch3BTN;
		private System.Windows.Forms.TextBox img3EDT;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox recIDEDT;
		private System.Windows.Forms.ToolBarButton ExportBtn;
		private System.Windows.Forms.ImageList toolBarImageList;
		private System.Drawing.Color m_colTextColor;
		private System.Windows.Forms.MenuItem ID_Data;
		/// <summary>
		/// Fills m_dsButtons1 with tblButtons through its select command, which uses
		/// oleDbConnection1; this form calls Fill on it but never Update.
		/// </summary>
		private System.Data.OleDb.OleDbDataAdapter oleDbDataAdapter1;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		/// <summary>
		/// Typed dataset whose tblButtons table is bound to recIDEDT, labelEDT, baseFileNameEDT and
		/// mulstateCHK; the form's BindingContext entry for (m_dsButtons1, "tblButtons") decides
		/// which row those controls show.
		/// </summary>
		private m_dsButtons m_dsButtons1;
		private System.Windows.Forms.MenuItem ID_Data_Edit_Data;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox baseFileNameEDT;
		private System.Windows.Forms.Button btnNavFirst;
		private System.Windows.Forms.Button btnNavPrev;
		private System.Windows.Forms.Label lblNavLocation;
		private System.Windows.Forms.Button btnNavNext;
		private System.Windows.Forms.Button btnLast;
		private System.Windows.Forms.MenuItem ID_File_Save;
		private System.Windows.Forms.MenuItem ID_Help;
		private System.Windows.Forms.MenuItem ID_Help_About;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox img4EDT;
		private System.Windows.Forms.Button fileSearch4BTN;
		private BtnGen2.PreviewCtl singleBtnPCTL;
		private System.Windows.Forms.CheckBox mulstateCHK;
		private System.Data.OleDb.OleDbCommand oleDbSelectCommand1;
		private System.Data.OleDb.OleDbCommand oleDbInsertCommand1;
		private System.Data.OleDb.OleDbCommand oleDbUpdateCommand1;
		private System.Data.OleDb.OleDbCommand oleDbDeleteCommand1;
		private System.Windows.Forms.ComboBox grfxTypeCMBO;
		private System.Windows.Forms.Label label9;
		/// <summary>
		/// ActiveX folder picker used by dirsearchBTN; its initial state is loaded from the form's
		/// resources.
		/// </summary>
		private AxFOLDERPICKERLib.AxFolderPicker axFolderPicker1;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Database path from the DbFilePath registry value; it becomes the Data Source of the
		/// connection string.
		/// </summary>
		private string m_strDbFilePath;
		/// <summary>
		/// Graphics format index, in the order of the grfxTypeCMBO items: 0 PNG, 1 JPG, 2 GIF, 3
		/// BMP.
		/// </summary>
		public int m_nGrfxType;

		public MainFrm()
		{
			// Must run first, because the connection object that is reconfigured below is created
			// here.
			InitializeComponent();

			// Starts empty so the connection string is still built when the machine-wide settings
			// key is absent.
			m_strDbFilePath = "";

			// Determine the path to the database file.
			Microsoft.Win32.RegistryKey rkBaseKey = Microsoft.Win32.Registry.LocalMachine;
			// The key path is built from Application.CompanyName and ProductName, which come from
			// the assembly's attributes, so changing those attributes moves every registry read in
			// this form.
			Microsoft.Win32.RegistryKey rk 
				= rkBaseKey.OpenSubKey ("SOFTWARE\\" 
										+ System.Windows.Forms.Application.CompanyName
										+ "\\" + System.Windows.Forms.Application.ProductName
										+ "\\settings");

			// OpenSubKey returns null when the key does not exist, which leaves the path empty.
			if (rk != null)
			{
				// A missing value gives null, which the string concatenation below treats as
				// empty; a value that is not a string makes this cast throw.
				m_strDbFilePath = (string)rk.GetValue ("DbFilePath");
				rk.Close();
			}

			// Replaces the connection string set in InitializeComponent, so the data source comes
			// from the DbFilePath value under the machine-wide settings key.
			this.oleDbConnection1.ConnectionString 
					= "Provider=Microsoft.Jet.OLEDB.4.0;Password=\"\";User ID=Admin;Data Source=" +
                                    m_strDbFilePath + ";Mode=Share Deny None;" +
                                    "Extended Properties=\"\";Jet OLEDB:System database=\"\";" +
                                    "Jet OLEDB:Registry Path=\"\";Jet OLEDB:Database Password=\"\";" + 
                                    "Jet OLEDB:Engine Type=5;Jet OLEDB:Database Locking Mode=1;" + 
                                    "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Global Bulk Transactions=1;" +
                                    "Jet OLEDB:New Database Password=\"\";Jet OLEDB:Create System Database=False;" +
                                    "Jet OLEDB:Encrypt Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;" +
                                    "Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:SFP=False";

			// Determine the preferred graphics type associated with this user
			Microsoft.Win32.RegistryKey rkBaseKeyCU = Microsoft.Win32.Registry.CurrentUser;
			// Same subkey path, but under the current user's hive; Load opens it again for the
			// folder and image paths.
			rk 
				= rkBaseKeyCU.OpenSubKey ("SOFTWARE\\" 
										+ System.Windows.Forms.Application.CompanyName
										+ "\\" + System.Windows.Forms.Application.ProductName
										+ "\\settings");

			if (rk != null)
			{
				// The field still holds its default of 0 here, so a missing value means PNG. The
				// stored value must be a DWORD for the int cast, and it must lie in 0..3 because
				// Load uses it as a combo index.
				m_nGrfxType = (int)rk.GetValue ("GraphicsType", m_nGrfxType);
			    rk.Close();
			}


		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposing the container releases the components registered with it, such as the
			// toolbar image list; child controls are disposed by the base Form.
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainFrm));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.ID_File = new System.Windows.Forms.MenuItem();
			this.ID_File_Save = new System.Windows.Forms.MenuItem();
			this.ID_FILE_Export = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.ID_File_Exit = new System.Windows.Forms.MenuItem();
			this.ID_Format = new System.Windows.Forms.MenuItem();
			this.ID_Format_Label = new System.Windows.Forms.MenuItem();
			this.ID_Format_Label_Font = new System.Windows.Forms.MenuItem();
			this.ID_Format_Label_Color = new System.Windows.Forms.MenuItem();
			this.ID_Tools = new System.Windows.Forms.MenuItem();
			this.ID_Tools_Options = new System.Windows.Forms.MenuItem();
			this.ID_Data = new System.Windows.Forms.MenuItem();
			this.ID_Data_Edit_Data = new System.Windows.Forms.MenuItem();
			this.ID_Help = new System.Windows.Forms.MenuItem();
			this.ID_Help_About = new System.Windows.Forms.MenuItem();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.ExportBtn = new System.Windows.Forms.ToolBarButton();
			this.toolBarImageList = new System.Windows.Forms.ImageList(this.components);
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label9 = new System.Windows.Forms.Label();
			this.grfxTypeCMBO = new System.Windows.Forms.ComboBox();
			this.mulstateCHK = new System.Windows.Forms.CheckBox();
			this.m_dsButtons1 = new BtnGen2.m_dsButtons();
			this.btnNavFirst = new System.Windows.Forms.Button();
			this.btnNavPrev = new System.Windows.Forms.Button();
			this.lblNavLocation = new System.Windows.Forms.Label();
			this.btnNavNext = new System.Windows.Forms.Button();
			this.btnLast = new System.Windows.Forms.Button();
			this.baseFileNameEDT = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.recIDEDT = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.labelEDT = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.outputDirEDT = new System.Windows.Forms.TextBox();
			this.dirsearchBTN = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.fileSearch1BTN = new System.Windows.Forms.Button();
			this.img1EDT = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.onBtnPCTL = new BtnGen2.PreviewCtl();
			this.label4 = new System.Windows.Forms.Label();
			this.fileSearch2BTN = new System.Windows.Forms.Button();
			this.img2EDT = new System.Windows.Forms.TextBox();
			this.offBtnPCTL = new BtnGen2.PreviewCtl();
			this.label5 = new System.Windows.Forms.Label();
			this.img3EDT = new System.Windows.Forms.TextBox();
			this.fileSearch3BTN = new System.Windows.Forms.Button();
			this.disBtnPCTL = new BtnGen2.PreviewCtl();
			this.fontDialog1 = new System.Windows.Forms.FontDialog();
			this.colorDialog1 = new System.Windows.Forms.ColorDialog();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.oleDbDataAdapter1 = new System.Data.OleDb.OleDbDataAdapter();
			this.oleDbDeleteCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbInsertCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbSelectCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbUpdateCommand1 = new System.Data.OleDb.OleDbCommand();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.singleBtnPCTL = new BtnGen2.PreviewCtl();
			this.fileSearch4BTN = new System.Windows.Forms.Button();
			this.img4EDT = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.axFolderPicker1 = new AxFOLDERPICKERLib.AxFolderPicker();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_dsButtons1)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.axFolderPicker1)).BeginInit();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.ID_File,
																					  this.ID_Format,
																					  this.ID_Tools,
																					  this.ID_Data,
																					  this.ID_Help});
			// 
			// ID_File
			// 
			this.ID_File.Index = 0;
			this.ID_File.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.ID_File_Save,
																					this.ID_FILE_Export,
																					this.menuItem3,
																					this.ID_File_Exit});
			this.ID_File.Text = "&File";
			// 
			// ID_File_Save
			// 
			this.ID_File_Save.Index = 0;
			this.ID_File_Save.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
			this.ID_File_Save.Text = "&Save";
			this.ID_File_Save.Click += new System.EventHandler(this.ID_File_Save_Click);
			// 
			// ID_FILE_Export
			// 
			this.ID_FILE_Export.Index = 1;
			this.ID_FILE_Export.Text = "&Export...";
			this.ID_FILE_Export.Click += new System.EventHandler(this.ID_FILE_Export_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 2;
			this.menuItem3.Text = "-";
			// 
			// ID_File_Exit
			// 
			this.ID_File_Exit.Index = 3;
			this.ID_File_Exit.Text = "E&xit";
			this.ID_File_Exit.Click += new System.EventHandler(this.ID_File_Exit_Click);
			// 
			// ID_Format
			// 
			this.ID_Format.Index = 1;
			this.ID_Format.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.ID_Format_Label});
			this.ID_Format.Text = "F&ormat";
			// 
			// ID_Format_Label
			// 
			this.ID_Format_Label.Index = 0;
			this.ID_Format_Label.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.ID_Format_Label_Font,
																							this.ID_Format_Label_Color});
			this.ID_Format_Label.Text = "Label";
			// 
			// ID_Format_Label_Font
			// 
			this.ID_Format_Label_Font.Index = 0;
			this.ID_Format_Label_Font.Text = "Font...";
			this.ID_Format_Label_Font.Click += new System.EventHandler(this.ID_Format_Label_Font_Click);
			// 
			// ID_Format_Label_Color
			// 
			this.ID_Format_Label_Color.Index = 1;
			this.ID_Format_Label_Color.Text = "Color...";
			this.ID_Format_Label_Color.Click += new System.EventHandler(this.ID_Format_Label_Color_Click);
			// 
			// ID_Tools
			// 
			this.ID_Tools.Index = 2;
			this.ID_Tools.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.ID_Tools_Options});
			this.ID_Tools.Text = "&Tools";
			// 
			// ID_Tools_Options
			// 
			this.ID_Tools_Options.Index = 0;
			this.ID_Tools_Options.Text = "&Options...";
			this.ID_Tools_Options.Click += new System.EventHandler(this.ID_Tools_Options_Click);
			// 
			// ID_Data
			// 
			this.ID_Data.Index = 3;
			this.ID_Data.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.ID_Data_Edit_Data});
			this.ID_Data.Text = "D&ata";
			// 
			// ID_Data_Edit_Data
			// 
			this.ID_Data_Edit_Data.Index = 0;
			this.ID_Data_Edit_Data.Text = "&Edit data...";
			this.ID_Data_Edit_Data.Click += new System.EventHandler(this.ID_Data_Edit_Data_Click);
			// 
			// ID_Help
			// 
			this.ID_Help.Index = 4;
			this.ID_Help.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.ID_Help_About});
			this.ID_Help.Text = "&Help";
			// 
			// ID_Help_About
			// 
			this.ID_Help_About.Index = 0;
			this.ID_Help_About.Text = "&About BtnGen2...";
			this.ID_Help_About.Click += new System.EventHandler(this.ID_Help_About_Click);
			// 
			// toolBar1
			// 
			this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.ExportBtn});
			this.toolBar1.ButtonSize = new System.Drawing.Size(16, 16);
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.ImageList = this.toolBarImageList;
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(592, 26);
			this.toolBar1.TabIndex = 0;
			this.toolBar1.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// ExportBtn
			// 
			this.ExportBtn.ImageIndex = 0;
			this.ExportBtn.ToolTipText = "Save";
			// 
			// toolBarImageList
			// 
			this.toolBarImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.toolBarImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.toolBarImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("toolBarImageList.ImageStream")));
			this.toolBarImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.axFolderPicker1,
																					this.label9,
																					this.grfxTypeCMBO,
																					this.mulstateCHK,
																					this.btnNavFirst,
																					this.btnNavPrev,
																					this.lblNavLocation,
																					this.btnNavNext,
																					this.btnLast,
																					this.baseFileNameEDT,
																					this.label7,
																					this.recIDEDT,
																					this.label6,
																					this.labelEDT,
																					this.label1,
																					this.outputDirEDT,
																					this.dirsearchBTN,
																					this.label2});
			this.groupBox1.Location = new System.Drawing.Point(24, 40);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(552, 144);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "General";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(416, 64);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(72, 16);
			this.label9.TabIndex = 17;
			this.label9.Text = "Graphic type";
			// 
			// grfxTypeCMBO
			// 
			this.grfxTypeCMBO.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.grfxTypeCMBO.Items.AddRange(new object[] {
															  "PNG",
															  "JPG",
															  "GIF",
															  "BMP"});
			this.grfxTypeCMBO.Location = new System.Drawing.Point(416, 80);
			this.grfxTypeCMBO.Name = "grfxTypeCMBO";
			this.grfxTypeCMBO.Size = new System.Drawing.Size(96, 21);
			this.grfxTypeCMBO.TabIndex = 16;
			this.grfxTypeCMBO.SelectedIndexChanged += new System.EventHandler(this.grfxTypeCMBO_SelectedIndexChanged);
			// 
			// mulstateCHK
			// 
			this.mulstateCHK.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.m_dsButtons1, "tblButtons.bMultiState"));
			this.mulstateCHK.Location = new System.Drawing.Point(288, 56);
			this.mulstateCHK.Name = "mulstateCHK";
			this.mulstateCHK.Size = new System.Drawing.Size(80, 24);
			this.mulstateCHK.TabIndex = 15;
			this.mulstateCHK.Text = "Multi-state";
			// 
			// m_dsButtons1
			// 
			this.m_dsButtons1.DataSetName = "m_dsButtons";
			this.m_dsButtons1.Locale = new System.Globalization.CultureInfo("en-US");
			this.m_dsButtons1.Namespace = "http://www.tempuri.org/m_dsButtons.xsd";
			// 
			// btnNavFirst
			// 
			this.btnNavFirst.Location = new System.Drawing.Point(280, 24);
			this.btnNavFirst.Name = "btnNavFirst";
			this.btnNavFirst.Size = new System.Drawing.Size(40, 23);
			this.btnNavFirst.TabIndex = 7;
			this.btnNavFirst.Text = "<<";
			this.btnNavFirst.Click += new System.EventHandler(this.btnNavFirst_Click);
			// 
			// btnNavPrev
			// 
			this.btnNavPrev.Location = new System.Drawing.Point(320, 24);
			this.btnNavPrev.Name = "btnNavPrev";
			this.btnNavPrev.Size = new System.Drawing.Size(35, 23);
			this.btnNavPrev.TabIndex = 8;
			this.btnNavPrev.Text = "<";
			this.btnNavPrev.Click += new System.EventHandler(this.btnNavPrev_Click);
			// 
			// lblNavLocation
			// 
			this.lblNavLocation.BackColor = System.Drawing.Color.White;
			this.lblNavLocation.Location = new System.Drawing.Point(352, 24);
			this.lblNavLocation.Name = "lblNavLocation";
			this.lblNavLocation.Size = new System.Drawing.Size(95, 23);
			this.lblNavLocation.TabIndex = 9;
			this.lblNavLocation.Text = "No Records";
			this.lblNavLocation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnNavNext
			// 
			this.btnNavNext.Location = new System.Drawing.Point(448, 24);
			this.btnNavNext.Name = "btnNavNext";
			this.btnNavNext.Size = new System.Drawing.Size(35, 23);
			this.btnNavNext.TabIndex = 10;
			this.btnNavNext.Text = ">";
			this.btnNavNext.Click += new System.EventHandler(this.btnNavNext_Click);
			// 
			// btnLast
			// 
			this.btnLast.Location = new System.Drawing.Point(480, 24);
			this.btnLast.Name = "btnLast";
			this.btnLast.Size = new System.Drawing.Size(40, 23);
			this.btnLast.TabIndex = 11;
			this.btnLast.Text = ">>";
			this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
			// 
			// baseFileNameEDT
			// 
			this.baseFileNameEDT.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.m_dsButtons1, "tblButtons.vchFileName"));
			this.baseFileNameEDT.Location = new System.Drawing.Point(16, 112);
			this.baseFileNameEDT.Name = "baseFileNameEDT";
			this.baseFileNameEDT.Size = new System.Drawing.Size(168, 20);
			this.baseFileNameEDT.TabIndex = 6;
			this.baseFileNameEDT.Text = "";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(16, 96);
			this.label7.Name = "label7";
			this.label7.TabIndex = 5;
			this.label7.Text = "Base file name:";
			// 
			// recIDEDT
			// 
			this.recIDEDT.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.m_dsButtons1, "tblButtons.lRecID"));
			this.recIDEDT.Location = new System.Drawing.Point(16, 40);
			this.recIDEDT.Name = "recIDEDT";
			this.recIDEDT.ReadOnly = true;
			this.recIDEDT.Size = new System.Drawing.Size(48, 20);
			this.recIDEDT.TabIndex = 2;
			this.recIDEDT.Text = "";
			this.recIDEDT.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 24);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(56, 23);
			this.label6.TabIndex = 1;
			this.label6.Text = "Record ID";
			// 
			// labelEDT
			// 
			this.labelEDT.AcceptsReturn = true;
			this.labelEDT.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.m_dsButtons1, "tblButtons.vchButtonCaption"));
			this.labelEDT.Location = new System.Drawing.Point(80, 40);
			this.labelEDT.Multiline = true;
			this.labelEDT.Name = "labelEDT";
			this.labelEDT.Size = new System.Drawing.Size(176, 40);
			this.labelEDT.TabIndex = 4;
			this.labelEDT.Text = "";
			this.labelEDT.TextChanged += new System.EventHandler(this.labelEDT_TextChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(80, 24);
			this.label1.Name = "label1";
			this.label1.TabIndex = 3;
			this.label1.Text = "&Button label text";
			// 
			// outputDirEDT
			// 
			this.outputDirEDT.Location = new System.Drawing.Point(200, 112);
			this.outputDirEDT.Name = "outputDirEDT";
			this.outputDirEDT.Size = new System.Drawing.Size(272, 20);
			this.outputDirEDT.TabIndex = 13;
			this.outputDirEDT.Text = "";
			// 
			// dirsearchBTN
			// 
			this.dirsearchBTN.Location = new System.Drawing.Point(488, 112);
			this.dirsearchBTN.Name = "dirsearchBTN";
			this.dirsearchBTN.Size = new System.Drawing.Size(24, 24);
			this.dirsearchBTN.TabIndex = 14;
			this.dirsearchBTN.Text = "...";
			this.dirsearchBTN.Click += new System.EventHandler(this.dirsearchBTN_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(200, 96);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 16);
			this.label2.TabIndex = 12;
			this.label2.Text = "Output directory";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.fileSearch1BTN,
																					this.img1EDT,
																					this.label3,
																					this.onBtnPCTL,
																					this.label4,
																					this.fileSearch2BTN,
																					this.img2EDT,
																					this.offBtnPCTL,
																					this.label5,
																					this.img3EDT,
																					this.fileSearch3BTN,
																					this.disBtnPCTL});
			this.groupBox2.Location = new System.Drawing.Point(24, 288);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(552, 216);
			this.groupBox2.TabIndex = 15;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Multi-state button Images";
			// 
			// fileSearch1BTN
			// 
			this.fileSearch1BTN.Location = new System.Drawing.Point(288, 40);
			this.fileSearch1BTN.Name = "fileSearch1BTN";
			this.fileSearch1BTN.Size = new System.Drawing.Size(24, 24);
			this.fileSearch1BTN.TabIndex = 18;
			this.fileSearch1BTN.Text = "...";
			this.fileSearch1BTN.Click += new System.EventHandler(this.fileSearch1BTN_Click);
			// 
			// img1EDT
			// 
			this.img1EDT.Location = new System.Drawing.Point(24, 40);
			this.img1EDT.Name = "img1EDT";
			this.img1EDT.Size = new System.Drawing.Size(256, 20);
			this.img1EDT.TabIndex = 17;
			this.img1EDT.Text = "";
			this.img1EDT.TextChanged += new System.EventHandler(this.img1EDT_TextChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(24, 24);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 16);
			this.label3.TabIndex = 16;
			this.label3.Text = "On Image source";
			// 
			// onBtnPCTL
			// 
			this.onBtnPCTL.BackColor = System.Drawing.SystemColors.Window;
			this.onBtnPCTL.BITMAP = null;
			this.onBtnPCTL.LABEL = null;
			this.onBtnPCTL.Location = new System.Drawing.Point(328, 24);
			this.onBtnPCTL.Name = "onBtnPCTL";
			this.onBtnPCTL.Size = new System.Drawing.Size(208, 48);
			this.onBtnPCTL.TabIndex = 19;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(24, 88);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 16);
			this.label4.TabIndex = 20;
			this.label4.Text = "Off image source";
			// 
			// fileSearch2BTN
			// 
			this.fileSearch2BTN.Location = new System.Drawing.Point(288, 104);
			this.fileSearch2BTN.Name = "fileSearch2BTN";
			this.fileSearch2BTN.Size = new System.Drawing.Size(24, 24);
			this.fileSearch2BTN.TabIndex = 22;
			this.fileSearch2BTN.Text = "...";
			this.fileSearch2BTN.Click += new System.EventHandler(this.fileSearch2BTN_Click);
			// 
			// img2EDT
			// 
			this.img2EDT.Location = new System.Drawing.Point(24, 104);
			this.img2EDT.Name = "img2EDT";
			this.img2EDT.Size = new System.Drawing.Size(256, 20);
			this.img2EDT.TabIndex = 21;
			this.img2EDT.Text = "";
			this.img2EDT.TextChanged += new System.EventHandler(this.img2EDT_TextChanged);
			// 
			// offBtnPCTL
			// 
			this.offBtnPCTL.BackColor = System.Drawing.SystemColors.Window;
			this.offBtnPCTL.BITMAP = null;
			this.offBtnPCTL.LABEL = null;
			this.offBtnPCTL.Location = new System.Drawing.Point(328, 88);
			this.offBtnPCTL.Name = "offBtnPCTL";
			this.offBtnPCTL.Size = new System.Drawing.Size(208, 48);
			this.offBtnPCTL.TabIndex = 23;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(24, 152);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(100, 16);
			this.label5.TabIndex = 24;
			this.label5.Text = "On-Click Image source";
			// 
			// img3EDT
			// 
			this.img3EDT.Location = new System.Drawing.Point(24, 168);
			this.img3EDT.Name = "img3EDT";
			this.img3EDT.Size = new System.Drawing.Size(256, 20);
			this.img3EDT.TabIndex = 25;
			this.img3EDT.Text = "";
			this.img3EDT.TextChanged += new System.EventHandler(this.img3EDT_TextChanged);
			// 
			// fileSearch3BTN
			// 
			this.fileSearch3BTN.Location = new System.Drawing.Point(288, 168);
			this.fileSearch3BTN.Name = "fileSearch3BTN";
			this.fileSearch3BTN.Size = new System.Drawing.Size(24, 24);
			this.fileSearch3BTN.TabIndex = 26;
			this.fileSearch3BTN.Text = "...";
			this.fileSearch3BTN.Click += new System.EventHandler(this.fileSearch3BTN_Click);
			// 
			// disBtnPCTL
			// 
			this.disBtnPCTL.BackColor = System.Drawing.SystemColors.Window;
			this.disBtnPCTL.BITMAP = null;
			this.disBtnPCTL.LABEL = null;
			this.disBtnPCTL.Location = new System.Drawing.Point(328, 152);
			this.disBtnPCTL.Name = "disBtnPCTL";
			this.disBtnPCTL.Size = new System.Drawing.Size(208, 48);
			this.disBtnPCTL.TabIndex = 27;
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "JPEG Files (*.jpg)|*.jpg|Windows Bitmap Files (*.BMP)|*.bmp|All Files (*.*)|*.*";
			// 
			// oleDbDataAdapter1
			// 
			this.oleDbDataAdapter1.DeleteCommand = this.oleDbDeleteCommand1;
			this.oleDbDataAdapter1.InsertCommand = this.oleDbInsertCommand1;
			this.oleDbDataAdapter1.SelectCommand = this.oleDbSelectCommand1;
			this.oleDbDataAdapter1.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																										new System.Data.Common.DataTableMapping("Table", "tblButtons", new System.Data.Common.DataColumnMapping[] {
																																																	   new System.Data.Common.DataColumnMapping("lRecID", "lRecID"),
																																																	   new System.Data.Common.DataColumnMapping("vchButtonCaption", "vchButtonCaption"),
																																																	   new System.Data.Common.DataColumnMapping("vchFileName", "vchFileName"),
																																																	   new System.Data.Common.DataColumnMapping("bMultiState", "bMultiState")})});
			this.oleDbDataAdapter1.UpdateCommand = this.oleDbUpdateCommand1;
			// 
			// oleDbDeleteCommand1
			// 
			this.oleDbDeleteCommand1.CommandText = "DELETE FROM tblButtons WHERE (lRecID = ?) AND (bMultiState = ?) AND (vchButtonCap" +
				"tion = ? OR ? IS NULL AND vchButtonCaption IS NULL) AND (vchFileName = ? OR ? IS" +
				" NULL AND vchFileName IS NULL)";
			this.oleDbDeleteCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_lRecID", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(10)), ((System.Byte)(0)), "lRecID", System.Data.DataRowVersion.Original, null));
			this.oleDbDeleteCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_bMultiState", System.Data.OleDb.OleDbType.Boolean, 2, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "bMultiState", System.Data.DataRowVersion.Original, null));
			this.oleDbDeleteCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_vchButtonCaption", System.Data.OleDb.OleDbType.VarWChar, 100, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "vchButtonCaption", System.Data.DataRowVersion.Original, null));
			this.oleDbDeleteCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_vchButtonCaption1", System.Data.OleDb.OleDbType.VarWChar, 100, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "vchButtonCaption", System.Data.DataRowVersion.Original, null));
			this.oleDbDeleteCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_vchFileName", System.Data.OleDb.OleDbType.VarWChar, 255, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "vchFileName", System.Data.DataRowVersion.Original, null));
			this.oleDbDeleteCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_vchFileName1", System.Data.OleDb.OleDbType.VarWChar, 255, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "vchFileName", System.Data.DataRowVersion.Original, null));
			// 
			// oleDbInsertCommand1
			// 
			this.oleDbInsertCommand1.CommandText = "INSERT INTO tblButtons(vchButtonCaption, vchFileName, bMultiState) VALUES (?, ?, " +
				"?)";
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("vchButtonCaption", System.Data.OleDb.OleDbType.VarWChar, 100, "vchButtonCaption"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("vchFileName", System.Data.OleDb.OleDbType.VarWChar, 255, "vchFileName"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("bMultiState", System.Data.OleDb.OleDbType.Boolean, 2, "bMultiState"));
			// 
			// oleDbSelectCommand1
			// 
			this.oleDbSelectCommand1.CommandText = "SELECT lRecID, vchButtonCaption, vchFileName, bMultiState FROM tblButtons";
			this.oleDbSelectCommand1.Connection = this.oleDbConnection1;
			// 
			// oleDbConnection1
			// 
			this.oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Password=\"\";User ID=Admin;Data Source=D:\\data\\" +
				"Database\\BtnGen2DB.mdb;Mode=Share Deny None;Extended Properties=\"\";Jet OLEDB:Sy" +
				"stem database=\"\";Jet OLEDB:Registry Path=\"\";Jet OLEDB:Database Password=\"\";Jet" +
				" OLEDB:Engine Type=5;Jet OLEDB:Database Locking Mode=1;Jet OLEDB:Global Partial " +
				"Bulk Ops=2;Jet OLEDB:Global Bulk Transactions=1;Jet OLEDB:New Database Password=\"\"" +
				";Jet OLEDB:Create System Database=False;Jet OLEDB:Encrypt Database=False;Jet OLE" +
				"DB:Don\'t Copy Locale on Compact=False;Jet OLEDB:Compact Without Replica Repair=F" +
				"alse;Jet OLEDB:SFP=False";
			// 
			// oleDbUpdateCommand1
			// 
			this.oleDbUpdateCommand1.CommandText = "UPDATE tblButtons SET vchButtonCaption = ?, vchFileName = ?, bMultiState = ? WHERE" +
				" (lRecID = ?) AND (bMultiState = ?) AND (vchButtonCaption = ? OR ? IS NULL AND v" +
				"chButtonCaption IS NULL) AND (vchFileName = ? OR ? IS NULL AND vchFileName IS NU" +
				"LL)";
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("vchButtonCaption", System.Data.OleDb.OleDbType.VarWChar, 100, "vchButtonCaption"));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("vchFileName", System.Data.OleDb.OleDbType.VarWChar, 255, "vchFileName"));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("bMultiState", System.Data.OleDb.OleDbType.Boolean, 2, "bMultiState"));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_lRecID", System.Data.OleDb.OleDbType.Integer, 0, System.Data.ParameterDirection.Input, false, ((System.Byte)(10)), ((System.Byte)(0)), "lRecID", System.Data.DataRowVersion.Original, null));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_bMultiState", System.Data.OleDb.OleDbType.Boolean, 2, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "bMultiState", System.Data.DataRowVersion.Original, null));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_vchButtonCaption", System.Data.OleDb.OleDbType.VarWChar, 100, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "vchButtonCaption", System.Data.DataRowVersion.Original, null));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_vchButtonCaption1", System.Data.OleDb.OleDbType.VarWChar, 100, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "vchButtonCaption", System.Data.DataRowVersion.Original, null));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_vchFileName", System.Data.OleDb.OleDbType.VarWChar, 255, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "vchFileName", System.Data.DataRowVersion.Original, null));
			this.oleDbUpdateCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("Original_vchFileName1", System.Data.OleDb.OleDbType.VarWChar, 255, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "vchFileName", System.Data.DataRowVersion.Original, null));
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.singleBtnPCTL,
																					this.fileSearch4BTN,
																					this.img4EDT,
																					this.label8});
			this.groupBox3.Location = new System.Drawing.Point(24, 192);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(552, 88);
			this.groupBox3.TabIndex = 16;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Single state button image";
			// 
			// singleBtnPCTL
			// 
			this.singleBtnPCTL.BackColor = System.Drawing.SystemColors.Window;
			this.singleBtnPCTL.BITMAP = null;
			this.singleBtnPCTL.LABEL = null;
			this.singleBtnPCTL.Location = new System.Drawing.Point(328, 24);
			this.singleBtnPCTL.Name = "singleBtnPCTL";
			this.singleBtnPCTL.Size = new System.Drawing.Size(208, 48);
			this.singleBtnPCTL.TabIndex = 3;
			// 
			// fileSearch4BTN
			// 
			this.fileSearch4BTN.Location = new System.Drawing.Point(288, 40);
			this.fileSearch4BTN.Name = "fileSearch4BTN";
			this.fileSearch4BTN.Size = new System.Drawing.Size(24, 23);
			this.fileSearch4BTN.TabIndex = 2;
			this.fileSearch4BTN.Text = "...";
			this.fileSearch4BTN.Click += new System.EventHandler(this.fileSearch4BTN_Click);
			// 
			// img4EDT
			// 
			this.img4EDT.Location = new System.Drawing.Point(24, 40);
			this.img4EDT.Name = "img4EDT";
			this.img4EDT.Size = new System.Drawing.Size(256, 20);
			this.img4EDT.TabIndex = 1;
			this.img4EDT.Text = "";
			this.img4EDT.TextChanged += new System.EventHandler(this.img4EDT_TextChanged);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(24, 24);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(100, 16);
			this.label8.TabIndex = 0;
			this.label8.Text = "Image source";
			// 
			// axFolderPicker1
			// 
			this.axFolderPicker1.ContainingControl = this;
			this.axFolderPicker1.Enabled = true;
			this.axFolderPicker1.Location = new System.Drawing.Point(304, 80);
			this.axFolderPicker1.Name = "axFolderPicker1";
			this.axFolderPicker1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axFolderPicker1.OcxState")));
			this.axFolderPicker1.Size = new System.Drawing.Size(100, 24);
			this.axFolderPicker1.TabIndex = 18;
			// 
			// MainFrm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(592, 519);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.groupBox3,
																		  this.groupBox2,
																		  this.groupBox1,
																		  this.toolBar1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.Name = "MainFrm";
			this.Text = "Button Generator";
			this.Load += new System.EventHandler(this.MainFrm_Load);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_dsButtons1)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.axFolderPicker1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Runs the message loop until the form closes. The STAThread attribute is needed
			// because the form hosts an ActiveX control and shows common dialogs.
			Application.Run(new MainFrm());
		}

		private void ID_Tools_Options_Click(object sender, System.EventArgs e)
		{
			// The options dialog is modal and is disposed as soon as it closes; nothing from it is
			// read back here.
			optionsFrm optDlg = new optionsFrm();
			optDlg.ShowDialog(this);
			optDlg.Dispose();
		}

		private void ID_File_Exit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void dirsearchBTN_Click(object sender, System.EventArgs e)
		{
			// Passes this form's window handle to the picker control.
			axFolderPicker1.ParentWndHandle = (int)(this.Handle);
			String folderPath;
			folderPath = axFolderPicker1.GetFolderPath();
			// A result of zero or one character leaves the output directory unchanged.
			if (folderPath.Length > 1)
				outputDirEDT.Text = folderPath;
		}

		/// <summary>
		/// All four image pickers share openFileDialog1 and its filter. Setting the path box raises
		/// that box's TextChanged handler, which reloads every preview.
		/// </summary>
		private void fileSearch1BTN_Click(object sender, System.EventArgs e)
		{
			DialogResult dr;

			dr = openFileDialog1.ShowDialog (this);
			if (dr == DialogResult.OK)
			{
				img1EDT.Text = openFileDialog1.FileName;
			}
		}

		private void fileSearch2BTN_Click(object sender, System.EventArgs e)
		{
			DialogResult dr;

			dr = openFileDialog1.ShowDialog (this);
			if (dr == DialogResult.OK)
			{
				img2EDT.Text = openFileDialog1.FileName;
			}
		}

		private void fileSearch3BTN_Click(object sender, System.EventArgs e)
		{
			DialogResult dr;

			dr = openFileDialog1.ShowDialog (this);
			if (dr == DialogResult.OK)
			{
				img3EDT.Text = openFileDialog1.FileName;
			}
		}

		/// <summary>
		/// Refreshes all four previews. The caption is always reassigned. A bitmap is replaced only
		/// when its path box names an existing file, so clearing a path, or a path typed halfway,
		/// keeps the previous image. Every call reloads all four files.
		/// </summary>
		public void UpdateBtnImages()
		{
			onBtnPCTL.LABEL = labelEDT.Text;
			// File.Exists returns false for an empty or malformed path instead of throwing, so an
			// empty box at startup is skipped; a file that exists but is not an image makes the
			// Bitmap constructor throw.
			if (System.IO.File.Exists (img1EDT.Text))
				onBtnPCTL.BITMAP = new Bitmap (img1EDT.Text);
			
			offBtnPCTL.LABEL = labelEDT.Text;
			if (System.IO.File.Exists (img2EDT.Text))
				offBtnPCTL.BITMAP = new Bitmap (img2EDT.Text);
			
			disBtnPCTL.LABEL = labelEDT.Text;
			if (System.IO.File.Exists (img3EDT.Text))
				disBtnPCTL.BITMAP = new Bitmap (img3EDT.Text);
			
			singleBtnPCTL.LABEL = labelEDT.Text;
			if (System.IO.File.Exists (img4EDT.Text))
				singleBtnPCTL.BITMAP = new Bitmap (img4EDT.Text);

		}


		/// <summary>
		/// All five TextChanged handlers call the same refresh, so a change to any path or to the
		/// caption reloads all four previews.
		/// </summary>
		private void img1EDT_TextChanged(object sender, System.EventArgs e)
		{
			UpdateBtnImages();
		}

		private void img2EDT_TextChanged(object sender, System.EventArgs e)
		{
			UpdateBtnImages();
		}

		private void img3EDT_TextChanged(object sender, System.EventArgs e)
		{
			UpdateBtnImages();
		}

		private void img4EDT_TextChanged(object sender, System.EventArgs e)
		{
			UpdateBtnImages();
		}

		/// <summary>
		/// labelEDT is bound to vchButtonCaption, so moving to another record changes its text and
		/// raises this handler too; the previews then carry the current record's caption.
		/// </summary>
		private void labelEDT_TextChanged(object sender, System.EventArgs e)
		{
			UpdateBtnImages();	
		}

		private void ID_Format_Label_Font_Click(object sender, System.EventArgs e)
		{
			DialogResult dr;

			dr = fontDialog1.ShowDialog (this);
			if (dr == DialogResult.OK)
			{
				// The four previews share one font, so every saved state uses the same caption
				// style.
				onBtnPCTL.Font = fontDialog1.Font;
				offBtnPCTL.Font = fontDialog1.Font;
				disBtnPCTL.Font = fontDialog1.Font;
				singleBtnPCTL.Font = fontDialog1.Font;
				// The previews receive their caption and image again after the new font has been
				// set on each of them.
				UpdateBtnImages();
			}
		}

		private void ID_Format_Label_Color_Click(object sender, System.EventArgs e)
		{
			DialogResult dr;

			dr = colorDialog1.ShowDialog (this);
			if (dr == DialogResult.OK)
			{
				// The four previews share one caption colour.
				onBtnPCTL.ForeColor = colorDialog1.Color;
				offBtnPCTL.ForeColor = colorDialog1.Color;
				disBtnPCTL.ForeColor = colorDialog1.Color;
				singleBtnPCTL.ForeColor = colorDialog1.Color;
				// Same refresh as the font handler, with the new colour already set on each
				// preview.
				UpdateBtnImages();
			}
		}

		private void ID_FILE_Export_Click(object sender, System.EventArgs e)
		{
			// Export runs through a modal progress dialog that is disposed when it closes.
			PrgressFrmDlg progressDlg = new PrgressFrmDlg();
			
			progressDlg.ShowDialog (this);
			progressDlg.Dispose();
		}

		//////////////////////////////////////////////////////
		// ExportBtnImagesSingle ()
		//
		// Make and export the button images based upon 
		// this recipe
		//
		//////////////////////////////////////////////////////
		public bool  ExportBtnImagesSingle()
		{
			// The checks run in order: a non-empty output folder, an existing target folder, then
			// the required preview bitmaps. The first check that fails shows an error, restores
			// the cursor and returns false. Files are written only after all three pass. The
			// output path is the folder, a separator, and then either the base file name or the
			// shortened caption followed by the record ID. A state digit and an extension are
			// appended to it when saving.
			String strBaseOutPath;
			String strOutPath;
			int nLength;

			// The cursor is saved so that every return path can put it back.
			Cursor holdCursor = this.Cursor;
			this.Cursor = Cursors.WaitCursor;
			
			// Get the output directory path
			strBaseOutPath = outputDirEDT.Text;
			nLength = strBaseOutPath.Length;
			// An empty output directory stops the export before anything is written, and the
			// cursor is restored first.
			if (nLength == 0)
			{
				MessageBox.Show (this, "Ouput Directory is empty", 
									Application.ProductName,
									MessageBoxButtons.OK,
									MessageBoxIcon.Error);
				this.Cursor = holdCursor;
				
				return (false);
			}

			// For the out file:  get the base output directory 
			// and the calculated file name
			if (strBaseOutPath[nLength-1] == System.IO.Path.DirectorySeparatorChar)
			{
				// For example "C:\out\" is kept as is, while "C:\out" gains the separator, so both
				// give "C:\out\". Only DirectorySeparatorChar is checked.
				strOutPath = strBaseOutPath;
			}
			else
			{
				strOutPath = strBaseOutPath;
				strOutPath += System.IO.Path.DirectorySeparatorChar;
			}


			// If a base file name was not supplied then get one from the 
			// text entered into the button
			if (baseFileNameEDT.Text.Length > 0)
				strOutPath += baseFileNameEDT.Text;
			else
			{
				// With no base name, the caption and record ID form the name. For example, caption
				// "Log In" and record 7 give "LogIn7". recIDEDT is bound to lRecID, so the number
				// is that of the current record.
				strOutPath += (MakeOutFileName());
				strOutPath += (recIDEDT.Text);
			}

			// A folder that does not exist, such as a mistyped output directory or one named by a
			// separator in the file name, cannot take the files, so nothing is written.
			String strOutDir = System.IO.Path.GetDirectoryName (strOutPath);
			if (!System.IO.Directory.Exists (strOutDir))
			{
				MessageBox.Show (this, "Directory does not exist: " + strOutDir, 
									Application.ProductName,
									MessageBoxButtons.OK,
									MessageBoxIcon.Error);
				this.Cursor = holdCursor;

				return (false);
			}

			// A state whose image source is not set has no preview to save, so nothing is written.
			if (mulstateCHK.Checked
				? onBtnPCTL.BITMAP == null || offBtnPCTL.BITMAP == null || disBtnPCTL.BITMAP == null
				: singleBtnPCTL.BITMAP == null)
			{
				MessageBox.Show (this, "Image source is empty", 
									Application.ProductName,
									MessageBoxButtons.OK,
									MessageBoxIcon.Error);
				this.Cursor = holdCursor;

				return (false);
			}

			// Only the JPG cases use this encoder and the quality-100 parameter. The other formats
			// go through ImageFormat.
			ImageCodecInfo info = GetEncoderInfo("image/jpeg");
			System.Drawing.Imaging.Encoder myEncoder = System.Drawing.Imaging.Encoder.Quality;
			EncoderParameter myEncoderParameter;
			
			// One parameter slot holds the quality. The 100L literal matters: a plain 100 would
			// bind to the byte overload of EncoderParameter, while the quality encoder expects a
			// long value.
			EncoderParameters myEncoderParameters = new EncoderParameters(1);

			// Save the bitmap as a JPG file with quality level 100.
			myEncoderParameter = new EncoderParameter(myEncoder, 100L);
			myEncoderParameters.Param[0] = myEncoderParameter;

			// Multi-state writes three files, each with a state digit before the extension; the
			// else branch writes one file with the extension straight after the name.
			if (mulstateCHK.Checked)
			{
				// The case numbers follow the combo item order. Any other value saves nothing, and
				// the method still returns true.
				switch (m_nGrfxType)
				{
				case 0:
					// State suffixes are off = 1, on = 2 and on-click = 3. For example,
					// "/tmp/out/LogIn7" becomes "/tmp/out/LogIn72.png" for the on image.
					onBtnPCTL.BITMAP.Save (strOutPath+"2.png", ImageFormat.Png);
					offBtnPCTL.BITMAP.Save (strOutPath+"1.png", ImageFormat.Png);
					disBtnPCTL.BITMAP.Save (strOutPath+"3.png", ImageFormat.Png);
					break;
				// JPG goes through the codec found by MIME type and the quality parameter, not
				// through ImageFormat.Jpeg.
				case 1:
					onBtnPCTL.BITMAP.Save (strOutPath+"2.jpg", info, myEncoderParameters);
					offBtnPCTL.BITMAP.Save (strOutPath+"1.jpg", info, myEncoderParameters);
					disBtnPCTL.BITMAP.Save (strOutPath+"3.jpg", info, myEncoderParameters);
					break;
				case 2:
					onBtnPCTL.BITMAP.Save (strOutPath+"2.gif", ImageFormat.Gif);
					offBtnPCTL.BITMAP.Save (strOutPath+"1.gif", ImageFormat.Gif);
					disBtnPCTL.BITMAP.Save (strOutPath+"3.gif", ImageFormat.Gif);
					break;
				case 3:
					onBtnPCTL.BITMAP.Save (strOutPath+"2.bmp", ImageFormat.Bmp);
					offBtnPCTL.BITMAP.Save (strOutPath+"1.bmp", ImageFormat.Bmp);
					disBtnPCTL.BITMAP.Save (strOutPath+"3.bmp", ImageFormat.Bmp);
					break;
				}
			}
			else
			{
				// One file with no state digit, e.g. "C:\out\LogIn7.png".
				switch (m_nGrfxType)
				{
				case 0:
					singleBtnPCTL.BITMAP.Save (strOutPath+".png", ImageFormat.Png);
					break;
				case 1:
					singleBtnPCTL.BITMAP.Save (strOutPath+".jpg", info, myEncoderParameters);
					break;
				case 2:
					singleBtnPCTL.BITMAP.Save (strOutPath+".gif", ImageFormat.Gif);
					break;
				case 3:
					singleBtnPCTL.BITMAP.Save (strOutPath+".bmp", ImageFormat.Bmp);
					break;
				}
			}

			
			this.Cursor = holdCursor;
			return (true);
		}

		/// <summary>
		/// Returns the first installed encoder whose MIME type matches exactly, or null if none
		/// does.
		/// </summary>
		private static ImageCodecInfo GetEncoderInfo(String mimeType)
		{
		    int j;
			ImageCodecInfo[] encoders;
			// GetImageEncoders lists the installed GDI+ encoders. The comparison below is ordinal
			// and case-sensitive, so "image/JPEG" would find nothing.
			encoders = ImageCodecInfo.GetImageEncoders();
			for(j = 0; j < encoders.Length; ++j)
			{
				if(encoders[j].MimeType == mimeType)
					return encoders[j];
			}
			return null;
		}

		/// <summary>
		/// Strips spaces, tabs, LF and CR from the caption and keeps at most the first five
		/// remaining characters. For example, "Log In\r\nNow" becomes "LogInNow", then "LogIn". An
		/// empty caption gives an empty result.
		/// </summary>
		public string MakeOutFileName()
		{
			string tempStr;
			int length;
			int nCount;
			tempStr = "";
			string baseStr = labelEDT.Text;
			char c;

			length = baseStr.Length;
			for (nCount = 0; nCount < length; ++nCount)
			{
				c = baseStr[nCount];
				// Only these four whitespace characters are removed; punctuation and all other
				// characters, path separators included, stay in the name.
				if ((c != ' ') && (c != '\t') && (c != '\n') && (c != '\r'))
				{
					tempStr += baseStr[nCount];
				}
			}
			// Short strings are taken whole, since Substring(0, 5) would throw when there are
			// fewer than five characters.
			if (tempStr.Length <= 5)
				baseStr = tempStr.Substring (0, tempStr.Length);
			else
				baseStr = tempStr.Substring (0, 5);
			
			return (baseStr);
		}

		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// The toolbar holds only ExportBtn, so the handler does not check which button was
			// clicked. The Boolean result is ignored because each false return has already shown
			// its message.
			ExportBtnImagesSingle();	
		}

		private void MainFrm_Load(object sender, System.EventArgs e)
		{
			// Save text color for window; it's used for enabled and
			// disabled controls
			m_colTextColor = this.ForeColor;

			// Get the output directory and the search file string
			Microsoft.Win32.RegistryKey rkBaseKey = Microsoft.Win32.Registry.CurrentUser;
			Microsoft.Win32.RegistryKey rk 
				= rkBaseKey.OpenSubKey ("SOFTWARE\\" 
										+ System.Windows.Forms.Application.CompanyName
										+ "\\" + System.Windows.Forms.Application.ProductName
										+ "\\settings");

			if (rk != null)
			{
				// Setting the image paths raises their TextChanged handlers, so the previews load
				// from these files during Load.
				outputDirEDT.Text = (string)rk.GetValue("OutputDirPath");
				
				// A missing value returns null, and a TextBox treats a null Text as empty, so
				// absent settings leave these boxes blank.
				img1EDT.Text = (string)rk.GetValue("ImageFile1Path");
				img2EDT.Text = (string)rk.GetValue("ImageFile2Path");
				img3EDT.Text = (string)rk.GetValue("ImageFile3Path");
				img4EDT.Text = (string)rk.GetValue("ImageFile4Path");

				
				rk.Close();
			}

			// Setting the index raises SelectedIndexChanged, which writes the same value back into
			// m_nGrfxType.
			grfxTypeCMBO.SelectedIndex = m_nGrfxType;

			//////////////////////////
			// Get the data
			//////////////////////////
			try
			{
				// Open the connection
				this.oleDbConnection1.Open();

				// Fill our dataset
				this.oleDbDataAdapter1.Fill (this.m_dsButtons1);
				// The label is refreshed by hand after Fill because m_dsButtons1_PositionChanged
				// is an ordinary method wired to no event; every navigation method calls it the
				// same way.
				m_dsButtons1_PositionChanged();

			}

			catch (System.Exception de) when (de is System.Data.DataException || de is System.Data.Common.DbException)
			{
				// The filter catches only data and provider errors, OleDbException among them
				// since it derives from DbException. Any other exception leaves Load, and the
				// finally block still closes the connection.
				MessageBox.Show (null, de.Message,
									Application.ProductName,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
			}

			finally
			{
				// Close connection
				this.oleDbConnection1.Close();
			}
		}

		private void ID_Data_Edit_Data_Click(object sender, System.EventArgs e)
		{
			// The dataset on this form changes only through the refill below, after the editor
			// closes.
			DataEditor editor = new DataEditor();
			DialogResult dr;

			dr = editor.ShowDialog (this);
			if (dr == DialogResult.OK)
			{
				// Reloads only when the editor closed with OK and reports a change.
				if (editor.m_bHasDataBeenModified)
				{
					Cursor holdCursor = this.Cursor;
					try
					{
						// Open the connection
						this.Cursor = Cursors.WaitCursor;

						this.oleDbConnection1.Open();

						// Clear comes first because Fill adds or refreshes rows but never removes
						// them, so rows deleted in the editor would otherwise remain.
						this.m_dsButtons1.Clear();

						// Fill our dataset
						this.oleDbDataAdapter1.Fill (this.m_dsButtons1);
						// The row count may have changed, so the position label is rebuilt.
						m_dsButtons1_PositionChanged();

					}

					catch (System.Exception de) when (de is System.Data.DataException || de is System.Data.Common.DbException)
					{
						MessageBox.Show (null, de.Message,
											Application.ProductName,
										    MessageBoxButtons.OK,
										    MessageBoxIcon.Error);
					}

					finally
					{
						// Close connection
						this.oleDbConnection1.Close();
						this.Cursor = holdCursor;
					}

					this.Cursor = holdCursor;
				}

			}
			// Disposed whatever the dialog result.
			editor.Dispose();

		}

		private void m_dsButtons1_PositionChanged()
		{
			// Position is zero-based, so 1 is added for display, as in "3 of  10". With no rows
			// the CurrencyManager position is -1, which shows "0 of  0".
			lblNavLocation.Text = (this.BindingContext [m_dsButtons1, "tblButtons"].Position+1).ToString()
									+ " of  "
									+ this.BindingContext [m_dsButtons1, "tblButtons"].Count.ToString();

			
		}

		private void btnNavNext_Click(object sender, System.EventArgs e)
		{
			MoveNext();
		}

		private void btnNavPrev_Click(object sender, System.EventArgs e)
		{
			MovePrev();	
		}

		private void btnNavFirst_Click(object sender, System.EventArgs e)
		{
			MoveFirst();
		}

		private void btnLast_Click(object sender, System.EventArgs e)
		{
			MoveLast();	
		}

		private void ID_File_Save_Click(object sender, System.EventArgs e)
		{
			ExportBtnImagesSingle();
		}

		private void ID_Help_About_Click(object sender, System.EventArgs e)
		{
			AboutDlgFrm aboutDlg = new AboutDlgFrm();

			aboutDlg.ShowDialog(this);
			aboutDlg.Dispose();
		}

		//////////////////////////////////////////////////////
		// public void	MoveFirst()
		//
		//////////////////////////////////////////////////////
		public void MoveFirst()
		{
			// Change record position in the button record set
			this.BindingContext [m_dsButtons1, "tblButtons"].Position = 0;

			// Setting Position moves every bound control to that row. labelEDT's TextChanged
			// handler then refreshes the previews, and the label is updated by hand afterwards.
			m_dsButtons1_PositionChanged();

		}
		//////////////////////////////////////////////////////
		// public void	MoveNext()
		//
		//////////////////////////////////////////////////////
		public void MoveNext()
		{
			// Change record position in the button record set
			this.BindingContext [m_dsButtons1, "tblButtons"].Position = 
				this.BindingContext [m_dsButtons1, "tblButtons"].Position + 1;

			// The CurrencyManager clamps Position to the valid range, so Next on the last row
			// stays there and the label text does not change.
			m_dsButtons1_PositionChanged();

		}

		//////////////////////////////////////////////////////
		// public void	MovePrev()
		//
		//////////////////////////////////////////////////////
		public void MovePrev()
		{
			// Change record position in the button record set
			this.BindingContext [m_dsButtons1, "tblButtons"].Position = 
				this.BindingContext [m_dsButtons1, "tblButtons"].Position - 1;

			// Likewise, Prev on the first row stays at position 0.
			m_dsButtons1_PositionChanged();

		}

		//////////////////////////////////////////////////////
		// public void	MoveLast()
		//
		//////////////////////////////////////////////////////
		public void MoveLast()
		{
			// Change record position in the button record set
			this.BindingContext [m_dsButtons1, "tblButtons"].Position = 
				m_dsButtons1.Tables["tblButtons"].Rows.Count - 1;

			// With rows present this is Count - 1, the last row. It counts the Rows of tblButtons
			// directly instead of using the manager's Count.
			m_dsButtons1_PositionChanged();

		}

		//////////////////////////////////////////////////////
		// public int	GetRecordCount ()
		//
		//////////////////////////////////////////////////////
		public int	GetRecordCount ()
		{
			// Uses Tables[0] rather than naming tblButtons, so it agrees with the navigation
			// methods only while tblButtons is the dataset's first table.
			int		nCount;

			// Counts the rows of the first table in the dataset.
			nCount = m_dsButtons1.Tables[0].Rows.Count;

			return (nCount);
		}

		private void fileSearch4BTN_Click(object sender, System.EventArgs e)
		{
			DialogResult dr;

			dr = openFileDialog1.ShowDialog (this);
			if (dr == DialogResult.OK)
			{
				// As with the other three pickers, setting the path raises TextChanged and reloads
				// the previews.
				img4EDT.Text = openFileDialog1.FileName;
			}
		}

		/// <summary>
		/// Only the in-memory choice changes here. The next export uses it.
		/// </summary>
		private void grfxTypeCMBO_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			m_nGrfxType = grfxTypeCMBO.SelectedIndex;
		}

		
	} // MainFrm
} // BtnGen2
