/*
 * Shows the button records in a grid bound to a typed data set and writes the user's changes back.
 * The constructor builds the connection string from the database path in the machine-wide
 * settings. Load opens the connection, fills the data set and closes the connection again. OK lets
 * the adapter send each inserted, changed or deleted row through its own command, whose WHERE
 * clause compares every column with the row's original value.
 */
namespace BtnGen2
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data.OleDb;


	/// <summary>
	/// Data > Edit data: a grid of the button records. OK writes the changes to the database and
	/// closes with DialogResult.OK; Cancel closes and writes nothing.
	/// </summary>
	public class DataEditor : System.Windows.Forms.Form
	{
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.Button OK;
		private System.Windows.Forms.Button Cancel;
		private System.Data.OleDb.OleDbDataAdapter oleDbDataAdapter1;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbCommand oleDbSelectCommand1;
		private System.Data.OleDb.OleDbCommand oleDbInsertCommand1;
		private System.Data.OleDb.OleDbCommand oleDbUpdateCommand1;
		private System.Data.OleDb.OleDbCommand oleDbDeleteCommand1;
		private m_dsButtons m_dsButtons1;
		/// <summary>
		/// Set by OK when any record was written, so that the caller reloads its records.
		/// </summary>
		public bool m_bHasDataBeenModified;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DataEditor()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_bHasDataBeenModified = false;

			// The database file is the one the main window reads, from the machine-wide settings.
			string strDbFilePath = "";
			// A missing key leaves the path empty, so the connection string ends at "Data
			// Source=". Open in Load then fails, and the dialog shows the message and closes.
			Microsoft.Win32.RegistryKey rk 
				= Microsoft.Win32.Registry.LocalMachine.OpenSubKey ("SOFTWARE\\" 
										+ System.Windows.Forms.Application.CompanyName
										+ "\\" + System.Windows.Forms.Application.ProductName
										+ "\\settings");

			if (rk != null)
			{
				// A missing value gives null, which the concatenation below treats as empty.
				strDbFilePath = (string)rk.GetValue ("DbFilePath");
				rk.Close();
			}

			this.oleDbConnection1.ConnectionString 
					= "Provider=Microsoft.Jet.OLEDB.4.0;User ID=Admin;Data Source=" + strDbFilePath;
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
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.m_dsButtons1 = new BtnGen2.m_dsButtons();
			this.OK = new System.Windows.Forms.Button();
			this.Cancel = new System.Windows.Forms.Button();
			this.oleDbDataAdapter1 = new System.Data.OleDb.OleDbDataAdapter();
			this.oleDbDeleteCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
			this.oleDbInsertCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbSelectCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbUpdateCommand1 = new System.Data.OleDb.OleDbCommand();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_dsButtons1)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGrid1
			// 
			this.dataGrid1.DataMember = "tblButtons";
			this.dataGrid1.DataSource = this.m_dsButtons1;
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(8, 8);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.Size = new System.Drawing.Size(576, 280);
			this.dataGrid1.TabIndex = 0;
			// 
			// m_dsButtons1
			// 
			this.m_dsButtons1.DataSetName = "m_dsButtons";
			this.m_dsButtons1.Locale = new System.Globalization.CultureInfo("en-US");
			this.m_dsButtons1.Namespace = "http://www.tempuri.org/m_dsButtons.xsd";
			// 
			// OK
			// 
			this.OK.Location = new System.Drawing.Point(416, 304);
			this.OK.Name = "OK";
			this.OK.TabIndex = 1;
			this.OK.Text = "OK";
			this.OK.Click += new System.EventHandler(this.OK_Click);
			// 
			// Cancel
			// 
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new System.Drawing.Point(504, 304);
			this.Cancel.Name = "Cancel";
			this.Cancel.TabIndex = 2;
			this.Cancel.Text = "CANCEL";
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
			this.oleDbDeleteCommand1.Connection = this.oleDbConnection1;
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
			this.oleDbInsertCommand1.Connection = this.oleDbConnection1;
			this.oleDbInsertCommand1.CommandText = "INSERT INTO tblButtons(vchButtonCaption, vchFileName, bMultiState) VALUES (?, ?, " +
				"?)";
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("vchButtonCaption", System.Data.OleDb.OleDbType.VarWChar, 100, "vchButtonCaption"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("vchFileName", System.Data.OleDb.OleDbType.VarWChar, 255, "vchFileName"));
			this.oleDbInsertCommand1.Parameters.Add(new System.Data.OleDb.OleDbParameter("bMultiState", System.Data.OleDb.OleDbType.Boolean, 2, "bMultiState"));
			// 
			// oleDbSelectCommand1
			// 
			this.oleDbSelectCommand1.Connection = this.oleDbConnection1;
			this.oleDbSelectCommand1.CommandText = "SELECT lRecID, vchButtonCaption, vchFileName, bMultiState FROM tblButtons";
			// 
			// oleDbUpdateCommand1
			// 
			this.oleDbUpdateCommand1.Connection = this.oleDbConnection1;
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
			// DataEditor
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.Cancel;
			this.ClientSize = new System.Drawing.Size(592, 341);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.Cancel,
																		  this.OK,
																		  this.dataGrid1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DataEditor";
			this.ShowInTaskbar = false;
			this.Text = "Edit data";
			this.Load += new System.EventHandler(this.DataEditor_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_dsButtons1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void DataEditor_Load(object sender, System.EventArgs e)
		{
			try
			{
				this.oleDbConnection1.Open();
				// The adapter's table mapping sends the selected rows into tblButtons, the table
				// the grid shows.
				this.oleDbDataAdapter1.Fill (this.m_dsButtons1);
			}
			catch (System.Exception de) when (de is System.Data.DataException || de is System.Data.Common.DbException)
			{
				// Without the records there is nothing to edit.
				MessageBox.Show (this, de.Message, Application.ProductName,
								 MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.Close();
			}
			finally
			{
				// Runs after the error path's Close too, so the connection is not left open.
				this.oleDbConnection1.Close();
			}
		}

		private void OK_Click(object sender, System.EventArgs e)
		{
			// Ends the edit of the grid's current row, so that it is written too.
			this.BindingContext [m_dsButtons1, "tblButtons"].EndCurrentEdit();

			// Update opens and closes the connection itself and returns the number of rows
			// written. With no change it returns 0, and the flag stays false.
			if (this.oleDbDataAdapter1.Update (this.m_dsButtons1) > 0)
				m_bHasDataBeenModified = true;

			// The OK button has no DialogResult of its own, so the dialog closes only here, after
			// the write.
			this.DialogResult = DialogResult.OK;
		}
	}
}
