namespace BtnGen2.Tests
{
	using System.Data;
	using System.Windows.Forms;
	using NUnit.Framework;

	[TestFixture]
	public class DialogTests : ProgramFixture
	{
		/// <summary>
		/// The records that the Data > Edit data grid shows.
		/// </summary>
		private static DataTable GridRecords(Form editor)
		{
			DataGrid grid = Field<DataGrid>(editor, "dataGrid1");
			return ((DataSet)grid.DataSource).Tables[grid.DataMember];
		}

		[Test]
		public void EditDataWritesRecordsOnOkAndNothingOnCancel()
		{
			AddRecord("Log In", null, false);
			AddRecord("Cancel", "cancelbtn", true);
			Start();

			Answer("DataEditor", delegate(Form editor)
			{
				DataTable records = GridRecords(editor);
				// A record whose file name is null is changed, another deleted, a third added.
				records.Rows[0]["vchButtonCaption"] = "Sign In";
				records.Rows[1].Delete();
				DataRow added = records.NewRow();
				added["vchButtonCaption"] = "Help";
				records.Rows.Add(added);
				Press(editor, "OK");
			});
			Click(main, "ID_Data_Edit_Data");
			CollectionAssert.AreEqual(new string[] {"1|Sign In||False", "3|Help||False"}, Records());

			Answer("DataEditor", delegate(Form editor)
			{
				GridRecords(editor).Rows[0].Delete();
				Press(editor, "CANCEL");
			});
			Click(main, "ID_Data_Edit_Data");
			CollectionAssert.AreEqual(new string[] {"1|Sign In||False", "3|Help||False"}, Records());
		}

		[Test]
		public void RecordsAddedInEditDataAreReloadedWithoutDoubles()
		{
			AddRecord("Log In", null, false);
			AddRecord("Cancel", "cancelbtn", true);
			Start();

			Answer("DataEditor", delegate(Form editor)
			{
				DataRow added = GridRecords(editor).NewRow();
				added["vchButtonCaption"] = "Help";
				GridRecords(editor).Rows.Add(added);
				Press(editor, "OK");
			});
			Click(main, "ID_Data_Edit_Data");

			Assert.AreEqual(3, main.GetRecordCount());
			Click(main, "btnLast");
			Assert.AreEqual("Help", Field<TextBox>(main, "labelEDT").Text);
			Assert.AreEqual("3 of  3", Field<Label>(main, "lblNavLocation").Text);
		}

		[Test]
		public void AboutNamesTheProgram()
		{
			Start();

			string shown = null;
			Answer("AboutDlgFrm", delegate(Form about)
			{
				shown = Field<Label>(about, "nameLBL").Text;
				Press(about, "OK");
			});
			Click(main, "ID_Help_About");

			StringAssert.Contains(Application.ProductName, shown);
			StringAssert.Contains(Application.ProductVersion, shown);
		}
	}
}
