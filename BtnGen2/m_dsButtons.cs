namespace BtnGen2
{
	using System;
	using System.Data;


	/// <summary>
	/// The button records: the table tblButtons, keyed by lRecID so that a refill replaces the
	/// rows it holds.
	/// </summary>
	public class m_dsButtons : System.Data.DataSet
	{
		public m_dsButtons()
		{
			DataTable tblButtons = this.Tables.Add("tblButtons");

			DataColumn lRecID = tblButtons.Columns.Add("lRecID", typeof(int));
			lRecID.AutoIncrement = true;
			tblButtons.Columns.Add("vchButtonCaption", typeof(string));
			tblButtons.Columns.Add("vchFileName", typeof(string));
			// A new record must bind to the check box and insert into a not-null column.
			DataColumn bMultiState = tblButtons.Columns.Add("bMultiState", typeof(bool));
			bMultiState.AllowDBNull = false;
			bMultiState.DefaultValue = false;

			tblButtons.PrimaryKey = new DataColumn[] {lRecID};
		}
	}
}
