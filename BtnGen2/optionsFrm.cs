/*
 * Runs an options dialog that keeps the program's image paths, output folder, database file and
 * graphics format in the registry. The private fields are the state shared between the registry
 * and the controls. The constructor calls ReadRegValues to fill the fields, Load copies the fields
 * into the controls, and OK copies the controls back into the fields before WriteRegValues stores
 * them. Image and database files are picked with open-file dialogs, and the output folder is
 * picked with an ActiveX folder picker. Settings live under
 * SOFTWARE\<CompanyName>\<ProductName>\settings, in the current-user hive for most values and the
 * local-machine hive for the database path.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;



namespace BtnGen2
{
	/// <summary>
	/// Summary description for optionsFrm.
	/// </summary>
	public class optionsFrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage OptionsPage1;
        private System.Windows.Forms.Button OK;
        private System.Windows.Forms.Button Cancel;
        private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button fileSearch1BTN;
		private System.Windows.Forms.TextBox img1EDT;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button fileSearch2BTN;
		private System.Windows.Forms.TextBox img2EDT;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button fileSearch3BTN;
		private System.Windows.Forms.TextBox img3EDT;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button dirsearchBTN;
		private System.Windows.Forms.TextBox outputDirEDT;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.TabPage OptionsPage2;
		private System.Windows.Forms.Button dbFileSearchBTN;
		private System.Windows.Forms.TextBox dbFilePathEDT;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.OpenFileDialog openFileDialog2;
		private System.Windows.Forms.TextBox img4EDT;
		private System.Windows.Forms.Button fileSearch4BTN;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TabPage OptionsPage3;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox grfxTypeCMBO;
        /// <summary>
        /// ActiveX folder picker, used only by dirsearchBTN_Click to choose the output directory.
        /// </summary>
        private AxFOLDERPICKERLib.AxFolderPicker axFolderPicker1;
        /// <summary>
        /// One field is reused for each key opened, and it is closed right after each use.
        /// </summary>
        private Microsoft.Win32.RegistryKey m_RegKey;
        /// <summary>
        /// These fields mirror the text boxes. A registry value that is absent leaves its field
        /// null, and assigning null to TextBox.Text shows an empty box.
        /// </summary>
        private string m_strDbFilePath;
        private string m_strOutDirPath;
        private string m_strImageFile1;
        private string m_strImageFile2;
        private string m_strImageFile3;
        private string m_strImageFile4;
        /// <summary>
        /// Index into grfxTypeCMBO. It is public, so it can be read from outside the form after the
        /// dialog closes.
        /// </summary>
        public int m_nGrfxType;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Builds the controls, then loads the registry into the fields. The controls stay empty
		/// until Load runs, and the result of ReadRegValues is ignored, so missing keys just leave
		/// the defaults.
		/// </summary>
		public optionsFrm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// This must be set before ReadRegValues so that a missing GraphicsType value falls
			// back to index 0.
			m_nGrfxType = 0;
            ReadRegValues();
		}        
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only when called through Dispose(), not from the
            // finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(optionsFrm));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.OptionsPage1 = new System.Windows.Forms.TabPage();
            this.dirsearchBTN = new System.Windows.Forms.Button();
            this.outputDirEDT = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.fileSearch3BTN = new System.Windows.Forms.Button();
            this.img3EDT = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.fileSearch2BTN = new System.Windows.Forms.Button();
            this.img2EDT = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.fileSearch1BTN = new System.Windows.Forms.Button();
            this.img1EDT = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.img4EDT = new System.Windows.Forms.TextBox();
            this.fileSearch4BTN = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.OptionsPage2 = new System.Windows.Forms.TabPage();
            this.dbFileSearchBTN = new System.Windows.Forms.Button();
            this.dbFilePathEDT = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.OptionsPage3 = new System.Windows.Forms.TabPage();
            this.label9 = new System.Windows.Forms.Label();
            this.grfxTypeCMBO = new System.Windows.Forms.ComboBox();
            this.OK = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialog2 = new System.Windows.Forms.OpenFileDialog();
            this.axFolderPicker1 = new AxFOLDERPICKERLib.AxFolderPicker();
            this.tabControl1.SuspendLayout();
            this.OptionsPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.OptionsPage2.SuspendLayout();
            this.OptionsPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axFolderPicker1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                      this.OptionsPage1,
                                                                                      this.OptionsPage2,
                                                                                      this.OptionsPage3});
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(400, 320);
            this.tabControl1.TabIndex = 0;
            // 
            // OptionsPage1
            // 
            this.OptionsPage1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                       this.dirsearchBTN,
                                                                                       this.outputDirEDT,
                                                                                       this.label2,
                                                                                       this.groupBox1});
            this.OptionsPage1.Location = new System.Drawing.Point(4, 22);
            this.OptionsPage1.Name = "OptionsPage1";
            this.OptionsPage1.Size = new System.Drawing.Size(392, 294);
            this.OptionsPage1.TabIndex = 0;
            this.OptionsPage1.Text = "General";
            // 
            // dirsearchBTN
            // 
            this.dirsearchBTN.Location = new System.Drawing.Point(328, 256);
            this.dirsearchBTN.Name = "dirsearchBTN";
            this.dirsearchBTN.Size = new System.Drawing.Size(24, 24);
            this.dirsearchBTN.TabIndex = 12;
            this.dirsearchBTN.Text = "...";
            this.dirsearchBTN.Click += new System.EventHandler(this.dirsearchBTN_Click);
            // 
            // outputDirEDT
            // 
            this.outputDirEDT.Location = new System.Drawing.Point(40, 256);
            this.outputDirEDT.Name = "outputDirEDT";
            this.outputDirEDT.Size = new System.Drawing.Size(280, 20);
            this.outputDirEDT.TabIndex = 11;
            this.outputDirEDT.Text = "";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(40, 240);
            this.label2.Name = "label2";
            this.label2.TabIndex = 10;
            this.label2.Text = "Output directory";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.fileSearch3BTN,
                                                                                    this.img3EDT,
                                                                                    this.label5,
                                                                                    this.fileSearch2BTN,
                                                                                    this.img2EDT,
                                                                                    this.label4,
                                                                                    this.fileSearch1BTN,
                                                                                    this.img1EDT,
                                                                                    this.label3,
                                                                                    this.img4EDT,
                                                                                    this.fileSearch4BTN,
                                                                                    this.label6});
            this.groupBox1.Location = new System.Drawing.Point(16, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(360, 216);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Image path";
            // 
            // fileSearch3BTN
            // 
            this.fileSearch3BTN.Location = new System.Drawing.Point(312, 184);
            this.fileSearch3BTN.Name = "fileSearch3BTN";
            this.fileSearch3BTN.Size = new System.Drawing.Size(24, 24);
            this.fileSearch3BTN.TabIndex = 17;
            this.fileSearch3BTN.Text = "...";
            this.fileSearch3BTN.Click += new System.EventHandler(this.fileSearch3BTN_Click);
            // 
            // img3EDT
            // 
            this.img3EDT.Location = new System.Drawing.Point(24, 184);
            this.img3EDT.Name = "img3EDT";
            this.img3EDT.Size = new System.Drawing.Size(280, 20);
            this.img3EDT.TabIndex = 16;
            this.img3EDT.Text = "";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(24, 168);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 16);
            this.label5.TabIndex = 15;
            this.label5.Text = "On-Click image";
            // 
            // fileSearch2BTN
            // 
            this.fileSearch2BTN.Location = new System.Drawing.Point(312, 136);
            this.fileSearch2BTN.Name = "fileSearch2BTN";
            this.fileSearch2BTN.Size = new System.Drawing.Size(24, 24);
            this.fileSearch2BTN.TabIndex = 14;
            this.fileSearch2BTN.Text = "...";
            this.fileSearch2BTN.Click += new System.EventHandler(this.fileSearch2BTN_Click);
            // 
            // img2EDT
            // 
            this.img2EDT.Location = new System.Drawing.Point(24, 136);
            this.img2EDT.Name = "img2EDT";
            this.img2EDT.Size = new System.Drawing.Size(280, 20);
            this.img2EDT.TabIndex = 13;
            this.img2EDT.Text = "";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(24, 120);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 16);
            this.label4.TabIndex = 12;
            this.label4.Text = "Off image";
            // 
            // fileSearch1BTN
            // 
            this.fileSearch1BTN.Location = new System.Drawing.Point(312, 88);
            this.fileSearch1BTN.Name = "fileSearch1BTN";
            this.fileSearch1BTN.Size = new System.Drawing.Size(24, 24);
            this.fileSearch1BTN.TabIndex = 11;
            this.fileSearch1BTN.Text = "...";
            this.fileSearch1BTN.Click += new System.EventHandler(this.fileSearch1BTN_Click);
            // 
            // img1EDT
            // 
            this.img1EDT.Location = new System.Drawing.Point(24, 88);
            this.img1EDT.Name = "img1EDT";
            this.img1EDT.Size = new System.Drawing.Size(280, 20);
            this.img1EDT.TabIndex = 10;
            this.img1EDT.Text = "";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(24, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 16);
            this.label3.TabIndex = 9;
            this.label3.Text = "On image";
            // 
            // img4EDT
            // 
            this.img4EDT.Location = new System.Drawing.Point(24, 40);
            this.img4EDT.Name = "img4EDT";
            this.img4EDT.Size = new System.Drawing.Size(280, 20);
            this.img4EDT.TabIndex = 10;
            this.img4EDT.Text = "";
            // 
            // fileSearch4BTN
            // 
            this.fileSearch4BTN.Location = new System.Drawing.Point(312, 40);
            this.fileSearch4BTN.Name = "fileSearch4BTN";
            this.fileSearch4BTN.Size = new System.Drawing.Size(24, 24);
            this.fileSearch4BTN.TabIndex = 11;
            this.fileSearch4BTN.Text = "...";
            this.fileSearch4BTN.Click += new System.EventHandler(this.fileSearch4BTN_Click);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(24, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 16);
            this.label6.TabIndex = 9;
            this.label6.Text = "Single state image";
            // 
            // OptionsPage2
            // 
            this.OptionsPage2.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                       this.dbFileSearchBTN,
                                                                                       this.dbFilePathEDT,
                                                                                       this.label1});
            this.OptionsPage2.Location = new System.Drawing.Point(4, 22);
            this.OptionsPage2.Name = "OptionsPage2";
            this.OptionsPage2.Size = new System.Drawing.Size(392, 294);
            this.OptionsPage2.TabIndex = 1;
            this.OptionsPage2.Text = "Database";
            // 
            // dbFileSearchBTN
            // 
            this.dbFileSearchBTN.Location = new System.Drawing.Point(304, 40);
            this.dbFileSearchBTN.Name = "dbFileSearchBTN";
            this.dbFileSearchBTN.Size = new System.Drawing.Size(24, 24);
            this.dbFileSearchBTN.TabIndex = 14;
            this.dbFileSearchBTN.Text = "...";
            this.dbFileSearchBTN.Click += new System.EventHandler(this.dbFileSearchBTN_Click);
            // 
            // dbFilePathEDT
            // 
            this.dbFilePathEDT.Location = new System.Drawing.Point(16, 40);
            this.dbFilePathEDT.Name = "dbFilePathEDT";
            this.dbFilePathEDT.Size = new System.Drawing.Size(280, 20);
            this.dbFilePathEDT.TabIndex = 13;
            this.dbFilePathEDT.Text = "";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 16);
            this.label1.TabIndex = 12;
            this.label1.Text = "Databse file";
            // 
            // OptionsPage3
            // 
            this.OptionsPage3.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                       this.label9,
                                                                                       this.grfxTypeCMBO});
            this.OptionsPage3.Location = new System.Drawing.Point(4, 22);
            this.OptionsPage3.Name = "OptionsPage3";
            this.OptionsPage3.Size = new System.Drawing.Size(392, 294);
            this.OptionsPage3.TabIndex = 2;
            this.OptionsPage3.Text = "Graphics";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(16, 16);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(72, 16);
            this.label9.TabIndex = 19;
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
            this.grfxTypeCMBO.Location = new System.Drawing.Point(16, 32);
            this.grfxTypeCMBO.Name = "grfxTypeCMBO";
            this.grfxTypeCMBO.Size = new System.Drawing.Size(96, 21);
            this.grfxTypeCMBO.TabIndex = 18;
            // 
            // OK
            // 
            this.OK.Location = new System.Drawing.Point(224, 336);
            this.OK.Name = "OK";
            this.OK.TabIndex = 1;
            this.OK.Text = "OK";
            this.OK.Click += new System.EventHandler(this.OK_Click);
            // 
            // Cancel
            // 
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Location = new System.Drawing.Point(312, 336);
            this.Cancel.Name = "Cancel";
            this.Cancel.TabIndex = 2;
            this.Cancel.Text = "CANCEL";
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "JPEG Files (*.jpg)|*.jpg|Windows Bitmap files (*.bmp)|*.bmp|All Files (*.*)|*.*";
            // 
            // openFileDialog2
            // 
            this.openFileDialog2.Filter = "Jet Database Files (*.mdb)|*.mdb|All Files (*.*)|*.*";
            // 
            // axFolderPicker1
            // 
            this.axFolderPicker1.Enabled = true;
            this.axFolderPicker1.Location = new System.Drawing.Point(96, 336);
            this.axFolderPicker1.Name = "axFolderPicker1";
            this.axFolderPicker1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axFolderPicker1.OcxState")));
            this.axFolderPicker1.Size = new System.Drawing.Size(100, 32);
            this.axFolderPicker1.TabIndex = 3;
            // 
            // optionsFrm
            // 
            this.AcceptButton = this.OK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.Cancel;
            this.ClientSize = new System.Drawing.Size(400, 375);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.axFolderPicker1,
                                                                          this.Cancel,
                                                                          this.OK,
                                                                          this.tabControl1});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "optionsFrm";
            this.Text = "Options";
            this.Load += new System.EventHandler(this.optionsFrm_Load);
            this.tabControl1.ResumeLayout(false);
            this.OptionsPage1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.OptionsPage2.ResumeLayout(false);
            this.OptionsPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axFolderPicker1)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion


        /// <summary>
        /// Even when WriteRegValues shows its message and returns false, the dialog still closes,
        /// and any values written before the failure remain stored.
        /// </summary>
        private void OK_Click(object sender, System.EventArgs e)
        {
            // The fields must be copied from the controls before writing. SetValue rejects null,
            // and TextBox.Text never returns null.
            UpdateData(true);
            WriteRegValues();
            Close();
        }

        private void Cancel_Click(object sender, System.EventArgs e)
        {
            // The dialog closes without touching the fields or the registry.
            Close();    
        }

        /// <summary>
        /// Picks the output directory with the ActiveX picker instead of a file dialog.
        /// </summary>
        private void dirsearchBTN_Click(object sender, System.EventArgs e)
        {
            // The picker is given this form's window handle before every call.
            axFolderPicker1.ParentWndHandle = Handle.ToInt32();
            string strFolder = axFolderPicker1.GetFolderPath();
            // Only a result longer than one character replaces the text. Anything shorter leaves
            // the previous folder in place.
            if (strFolder.Length > 1)
            {
                outputDirEDT.Text = strFolder;
            }        
        }

        private void fileSearch1BTN_Click(object sender, System.EventArgs e)
        {
            // All four image buttons share openFileDialog1, so each pick starts from whatever file
            // was chosen last.
            DialogResult rc = openFileDialog1.ShowDialog(this);
            if (rc == DialogResult.OK) 
            {
                img1EDT.Text = openFileDialog1.FileName;                
            }
        }

        /// <summary>
        /// Same as the first image button, but fills the Off image box.
        /// </summary>
        private void fileSearch2BTN_Click(object sender, System.EventArgs e)
        {
            DialogResult rc = openFileDialog1.ShowDialog(this);
            if (rc == DialogResult.OK) 
            {
                img2EDT.Text = openFileDialog1.FileName;                
            }
        }

        private void fileSearch3BTN_Click(object sender, System.EventArgs e)
        {
            DialogResult rc = openFileDialog1.ShowDialog(this);
            if (rc == DialogResult.OK) 
            {
                img3EDT.Text = openFileDialog1.FileName;                
            }
        }

		/// <summary>
		/// true copies controls to fields; false copies fields to controls.
		/// </summary>
		public void UpdateData(bool IsSaving)   //true=save to variable; false=read from variable(s)
		{
			if (IsSaving==true)
			{
				m_strOutDirPath = outputDirEDT.Text;
                m_strImageFile1 = img1EDT.Text;
                m_strImageFile2 = img2EDT.Text;
                m_strImageFile3 = img3EDT.Text;
				m_strImageFile4 = img4EDT.Text;
                m_strDbFilePath = dbFilePathEDT.Text;
				// The saved value is the list position (PNG=0, JPG=1, GIF=2, BMP=3), so reordering
				// the combo items changes the meaning of settings already stored.
				m_nGrfxType = grfxTypeCMBO.SelectedIndex;
			}
			else //(IsSaving==false)
			{
                outputDirEDT.Text = m_strOutDirPath;
                img1EDT.Text = m_strImageFile1;
                img2EDT.Text = m_strImageFile2;
                img3EDT.Text = m_strImageFile3;
				img4EDT.Text = m_strImageFile4;
                dbFilePathEDT.Text = m_strDbFilePath;
				// The index must be -1..3, because the combo holds four items. Any other stored
				// value throws when the form loads.
				grfxTypeCMBO.SelectedIndex = m_nGrfxType;
			}
		}

        /// <summary>
        /// Stores the fields, not the controls, so UpdateData(true) must run first. CreateSubKey
        /// opens the key if it exists or creates it. The method returns true only when both the
        /// user key and the machine key were opened.
        /// </summary>
        public bool WriteRegValues()
        { 
            m_RegKey = Registry.CurrentUser.CreateSubKey( 
                "SOFTWARE\\" + Application.CompanyName + 
                "\\" + Application.ProductName + "\\settings");

            if (m_RegKey == null) {
                MessageBox.Show(this,"Could not create/open a registry\n" + 
                    "key for the application", Application.ProductName, 
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
                } 

            // String fields are stored as string values and m_nGrfxType as a 32-bit integer, which
            // ReadRegValues relies on when it casts them back.
            m_RegKey.SetValue("OutputDirPath", m_strOutDirPath);
            m_RegKey.SetValue("ImageFile1Path", m_strImageFile1);
            m_RegKey.SetValue("ImageFile2Path", m_strImageFile2);
            m_RegKey.SetValue("ImageFile3Path", m_strImageFile3);
            m_RegKey.SetValue("ImageFile4Path", m_strImageFile4);
			m_RegKey.SetValue("GraphicsType", m_nGrfxType);
			// The key is closed before the field is reused for the machine key.
			m_RegKey.Close();

			// The database path is kept per machine, while every other setting is kept per user. A
			// failure on the user key returns before this point, so the database path is then not
			// saved. A user without the rights to the machine key gets the message below.
			try
			{
				m_RegKey = Registry.LocalMachine.CreateSubKey( 
					"SOFTWARE\\" + Application.CompanyName + 
					"\\" + Application.ProductName + "\\settings");
			}
			catch (Exception e) when (e is UnauthorizedAccessException || e is System.Security.SecurityException)
			{
				// An access denial is turned into a null key, so it shows the same message as a
				// null result from CreateSubKey.
				m_RegKey = null;
			}

			if (m_RegKey == null) {
				MessageBox.Show(this,"Could not create/open a registry\n" + 
					"key for the application", Application.ProductName, 
					MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return false;
			} 

			// Only the database path goes into the machine key.
			m_RegKey.SetValue("DbFilePath", m_strDbFilePath);
			m_RegKey.Close();

            return true;
        }

		/// <summary>
		/// Opens the keys read-only. A missing user key leaves the five user fields unchanged. The
		/// method returns false only when the machine key is missing, even if the user values were
		/// read. For example, on a first run with neither key present, every string stays null,
		/// m_nGrfxType stays 0, and false is returned, so Load shows empty boxes with PNG selected.
		/// </summary>
		public bool ReadRegValues()
        {
			m_RegKey = Registry.CurrentUser.OpenSubKey( 
				"SOFTWARE\\" + Application.CompanyName + 
				"\\" + Application.ProductName + "\\settings");

			if (m_RegKey != null) 
            {
                // An absent value casts to null. A value stored with a non-string type would throw
                // here.
                m_strOutDirPath = (string)m_RegKey.GetValue("OutputDirPath");
                m_strImageFile1 = (string)m_RegKey.GetValue("ImageFile1Path");
                m_strImageFile2 = (string)m_RegKey.GetValue("ImageFile2Path");
                m_strImageFile3 = (string)m_RegKey.GetValue("ImageFile3Path");
				m_strImageFile4 = (string)m_RegKey.GetValue("ImageFile4Path");
				// GraphicsType is written as an int by SetValue, so it reads back as an int. When
				// the value is absent, the current m_nGrfxType (0 from the constructor) is kept.
				m_nGrfxType = (int)m_RegKey.GetValue("GraphicsType", m_nGrfxType);
                m_RegKey.Close();
				} 

			// The machine key is read separately, so it can be missing while the user key exists.
			m_RegKey = Registry.LocalMachine.OpenSubKey( 
				"SOFTWARE\\" + Application.CompanyName + 
				"\\" + Application.ProductName + "\\settings");

			if (m_RegKey != null) 
			{
				m_strDbFilePath = (string)m_RegKey.GetValue("DbFilePath");
				m_RegKey.Close();
			} 
			else 
			{
				// False here only means the database path was not read. The user values above may
				// already be loaded.
				return false;
			}

            return true;
        }

		/// <summary>
		/// Uses its own dialog with an .mdb filter, so the folder it last used is kept apart from
		/// the image pickers.
		/// </summary>
		private void dbFileSearchBTN_Click(object sender, System.EventArgs e)
		{
			DialogResult rc = openFileDialog2.ShowDialog(this);
			if (rc == DialogResult.OK) 
			{
				dbFilePathEDT.Text = openFileDialog2.FileName;                
			}
		
		}

		/// <summary>
		/// Fills the Single state image box, which sits at the top of the group.
		/// </summary>
		private void fileSearch4BTN_Click(object sender, System.EventArgs e)
		{
			DialogResult rc = openFileDialog1.ShowDialog(this);
			if (rc == DialogResult.OK) 
			{
				img4EDT.Text = openFileDialog1.FileName;                
			}		
		}

        /// <summary>
        /// Runs after the constructor's ReadRegValues, so the fields are already set when they are
        /// copied into the controls.
        /// </summary>
        private void optionsFrm_Load(object sender, System.EventArgs e)
        {
            // The controls are filled on Load rather than in the constructor. The constructor has
            // already pulled the registry values into the fields.
            UpdateData(false);
        }
	
    }
}
