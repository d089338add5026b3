/*
 * Drives the program's dialogs through the main window and checks what they leave in the database,
 * the main window and the registry. Each test stores its records or settings, starts the program,
 * hands Answer the steps to take inside a dialog, and then clicks the menu item that opens it. The
 * two Options tests cover a missing per-user settings key and a machine-wide key that cannot be
 * created.
 */
namespace BtnGen2.Tests
{
	using System;
	using System.Data;
	using System.Diagnostics;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms;
	using Microsoft.Win32;
	using NUnit.Framework;

	[TestFixture]
	public class DialogTests : ProgramFixture
	{
		/// <summary>
		/// The records that the Data > Edit data grid shows.
		/// </summary>
		private static DataTable GridRecords(Form editor)
		{
			// Reads the table through the grid's own DataSource and DataMember, so the test edits
			// the very rows the grid is bound to.
			DataGrid grid = Field<DataGrid>(editor, "dataGrid1");
			return ((DataSet)grid.DataSource).Tables[grid.DataMember];
		}

		private static void DeleteTheSecondAndAddHelp(Form editor)
		{
			DataTable records = GridRecords(editor);
			// Rows[1] is the record added second, "Cancel". The new row gets no file name, and
			// bMultiState keeps the data set's default of false.
			records.Rows[1].Delete();
			DataRow added = records.NewRow();
			added["vchButtonCaption"] = "Help";
			records.Rows.Add(added);
		}

		[Test]
		public void EditDataWritesRecordsOnOkAndNothingOnCancel()
		{
			AddRecord("Log In", null, false);
			AddRecord("Cancel", "cancelbtn", true);
			Start();

			Answer("DataEditor", delegate(Form editor)
			{
				// A record whose file name is null is changed, another deleted, a third added.
				GridRecords(editor).Rows[0]["vchButtonCaption"] = "Sign In";
				DeleteTheSecondAndAddHelp(editor);
				Press(editor, "OK");
			});
			Click(main, "ID_Data_Edit_Data");
			// Help is numbered 3, after the deleted record 2, and a null file name shows as an
			// empty field.
			CollectionAssert.AreEqual(new string[] {"1|Sign In||False", "3|Help||False"}, Records());

			Answer("DataEditor", delegate(Form editor)
			{
				GridRecords(editor).Rows[0].Delete();
				Press(editor, "CANCEL");
			});
			Click(main, "ID_Data_Edit_Data");
			// Unchanged, because Cancel wrote nothing, although record 1 was deleted in the grid.
			CollectionAssert.AreEqual(new string[] {"1|Sign In||False", "3|Help||False"}, Records());
		}

		[Test]
		public void RecordsAddedAndDeletedInEditDataAreReloadedWithoutDoubles()
		{
			AddRecord("Log In", null, false);
			AddRecord("Cancel", "cancelbtn", true);
			Start();

			Answer("DataEditor", delegate(Form editor)
			{
				DeleteTheSecondAndAddHelp(editor);
				Press(editor, "OK");
			});
			Click(main, "ID_Data_Edit_Data");

			// Two records, not the old rows plus the reloaded ones.
			Assert.AreEqual(2, main.GetRecordCount());
			Click(main, "btnLast");
			Assert.AreEqual("Help", Field<TextBox>(main, "labelEDT").Text);
			Assert.AreEqual("2 of  2", Field<Label>(main, "lblNavLocation").Text);
			Click(main, "btnNavPrev");
			Assert.AreEqual("Log In", Field<TextBox>(main, "labelEDT").Text);
		}

		[Test]
		public void OptionsWithoutUserSettingsKeepTheDatabasePathAndWriteTheRest()
		{
			Registry.CurrentUser.DeleteSubKeyTree(SettingsKey);
			Start();
			string[] images = new string[4];
			for (int n = 0; n < 4; ++n)
				images[n] = SourceImage("image" + (n + 1) + ".png", Color.White);

			string shownDbPath = null;
			Answer("optionsFrm", delegate(Form options)
			{
				shownDbPath = Field<TextBox>(options, "dbFilePathEDT").Text;
				Field<TextBox>(options, "outputDirEDT").Text = outDir;
				for (int n = 0; n < 4; ++n)
					Field<TextBox>(options, "img" + (n + 1) + "EDT").Text = images[n];
				Field<ComboBox>(options, "grfxTypeCMBO").SelectedIndex = 3;
				Press(options, "OK");
			});
			Click(main, "ID_Tools_Options");
			// Both the path shown and the path stored are the machine-wide one, though no user
			// settings exist.
			Assert.AreEqual(dbPath, shownDbPath);
			Assert.AreEqual(dbPath, Registry.LocalMachine.OpenSubKey(SettingsKey).GetValue("DbFilePath"));

			main.Dispose();
			// Starting again makes the main window read the settings the dialog wrote.
			Start();
			Assert.AreEqual(outDir, Field<TextBox>(main, "outputDirEDT").Text);
			for (int n = 0; n < 4; ++n)
				Assert.AreEqual(images[n], Field<TextBox>(main, "img" + (n + 1) + "EDT").Text);
			// The type chosen by index 3 in Options comes back as BMP after the restart.
			Assert.AreEqual("BMP", Field<ComboBox>(main, "grfxTypeCMBO").Text);

			Answer("optionsFrm", delegate(Form options)
			{
				Field<TextBox>(options, "outputDirEDT").Text = dir;
				Field<TextBox>(options, "dbFilePathEDT").Text = "";
				Press(options, "CANCEL");
			});
			Click(main, "ID_Tools_Options");
			// Cancel leaves the output directory and the database path as OK stored them.
			Assert.AreEqual(outDir, Registry.CurrentUser.OpenSubKey(SettingsKey).GetValue("OutputDirPath"));
			Assert.AreEqual(dbPath, Registry.LocalMachine.OpenSubKey(SettingsKey).GetValue("DbFilePath"));
		}

		private static void Chattr(string flag, string path)
		{
			// chattr +i makes the directory immutable, so no entry can be created in it, and -i
			// undoes that. A non-zero exit fails the test.
			using (Process chattr = Process.Start("chattr", flag + " " + path))
			{
				chattr.WaitForExit();
				Assert.AreEqual(0, chattr.ExitCode, "chattr " + flag);
			}
		}

		[Test]
		public void OptionsWithoutRightsToTheMachineKeySaySoAndKeepTheUserSettings()
		{
			Start();
			Registry.LocalMachine.DeleteSubKeyTree(SettingsKey);
			// The machine-wide key cannot be created, as for a user without administrator rights.
			string parent = Path.GetDirectoryName(Path.Combine(Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH"),
				"LocalMachine", SettingsKey.Replace('\\', '/').ToLowerInvariant()));
			// parent is the directory that would hold the key's own directory in Mono's registry
			// store.
			Chattr("+i", parent);
			try
			{
				string caption = null;
				Answer("optionsFrm", delegate(Form options)
				{
					Field<TextBox>(options, "outputDirEDT").Text = dir;
					Answer("MessageBoxForm", delegate(Form box) { caption = box.Text; Press(box, "OK"); });
					Press(options, "OK");
				});
				Click(main, "ID_Tools_Options");
				// The message box that Options shows carries the program name as its caption.
				Assert.AreEqual(Application.ProductName, caption);
			}
			finally
			{
				// Removes the attribute even when the test fails, so that the store can be changed
				// again.
				Chattr("-i", parent);
			}
			// The per-user setting is written although the machine-wide write failed.
			Assert.AreEqual(dir, Registry.CurrentUser.OpenSubKey(SettingsKey).GetValue("OutputDirPath"));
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
