namespace BtnGen2.Tests
{
	using System.IO;
	using System.Linq;
	using System.Windows.Forms;
	using NUnit.Framework;

	[TestFixture]
	public class MainWindowTests : ProgramFixture
	{
		[Test]
		public void ShowsTheDatabasesRecordsAndNavigatesThem()
		{
			AddRecord("Log In", null, false);
			AddRecord("Cancel", "cancelbtn", true);
			Start();

			Assert.AreEqual("1", Field<TextBox>(main, "recIDEDT").Text);
			Assert.AreEqual("Log In", Field<TextBox>(main, "labelEDT").Text);
			Assert.IsFalse(Field<CheckBox>(main, "mulstateCHK").Checked);

			Click(main, "btnNavNext");
			Assert.AreEqual("2 of  2", Field<Label>(main, "lblNavLocation").Text);
			Assert.AreEqual("Cancel", Field<TextBox>(main, "labelEDT").Text);
			Assert.AreEqual("cancelbtn", Field<TextBox>(main, "baseFileNameEDT").Text);
			Assert.IsTrue(Field<CheckBox>(main, "mulstateCHK").Checked);

			Click(main, "btnNavFirst");
			Assert.AreEqual("1 of  2", Field<Label>(main, "lblNavLocation").Text);
		}

		[Test]
		public void SaveWritesTheRecordsImagesIntoTheOutputDirectory()
		{
			AddRecord("Log In\r\nNow", null, false);
			AddRecord("Go", "gobtn", true);
			Start();

			Click(main, "ID_File_Save");
			// The first five characters of the caption without blanks, then the record id.
			Assert.IsTrue(File.Exists(Path.Combine(outDir, "LogIn1.png")));

			Click(main, "btnNavNext");
			// A trailing separator is not doubled.
			Field<TextBox>(main, "outputDirEDT").Text = outDir + Path.DirectorySeparatorChar;
			Click(main, "ID_File_Save");
			CollectionAssert.AreEquivalent(
				new string[] {"LogIn1.png", "gobtn1.png", "gobtn2.png", "gobtn3.png"},
				Directory.GetFiles(outDir).Select(Path.GetFileName));
			// Nothing lands beside the output directory.
			Assert.AreEqual(2, Directory.GetFiles(dir).Length);
		}

		[Test]
		public void SaveWithAnEmptyOutputDirectoryShowsAnErrorAndWritesNothing()
		{
			AddRecord("Log In", null, false);
			Start();
			Field<TextBox>(main, "outputDirEDT").Text = "";

			string caption = null;
			Answer("MessageBoxForm", delegate(Form box) { caption = box.Text; Press(box, "OK"); });
			Click(main, "ID_File_Save");

			Assert.AreEqual(Application.ProductName, caption);
			Assert.AreEqual(0, Directory.GetFiles(outDir).Length);
			Assert.AreEqual(2, Directory.GetFiles(dir).Length);
		}

		[Test]
		public void ExportWritesEveryRecordsImages()
		{
			AddRecord("One", null, false);
			AddRecord("Two", null, false);
			AddRecord("Three", "third", true);
			Start();

			Click(main, "ID_FILE_Export");

			CollectionAssert.AreEquivalent(
				new string[] {"One1.png", "Two2.png", "third1.png", "third2.png", "third3.png"},
				Directory.GetFiles(outDir).Select(Path.GetFileName));
		}

		[Test]
		public void ExportWithAnEmptyOutputDirectoryStopsAtTheFirstRecord()
		{
			AddRecord("One", null, false);
			AddRecord("Two", null, false);
			Start();
			Field<TextBox>(main, "outputDirEDT").Text = "";

			int errors = 0;
			Answer("MessageBoxForm", delegate(Form box) { ++errors; Press(box, "OK"); });
			Click(main, "ID_FILE_Export");

			Assert.AreEqual(1, errors);
			Assert.AreEqual(2, Directory.GetFiles(dir).Length);
		}

		[Test]
		public void FolderButtonPutsTheChosenFolderIntoTheOutputDirectory()
		{
			Start();
			TextBox outputDir = Field<TextBox>(main, "outputDirEDT");
			string chosen = Path.Combine(dir, "chosen");
			Directory.CreateDirectory(chosen);
			// The user browses to the folder: the dialog starts there.
			Field<AxFOLDERPICKERLib.AxFolderPicker>(main, "axFolderPicker1").StartingPoint = chosen;

			Answer("DialogForm", delegate(Form dialog) { Press(dialog, "Cancel"); });
			Click(main, "dirsearchBTN");
			Assert.AreEqual(outDir, outputDir.Text);

			Answer("DialogForm", delegate(Form dialog) { Press(dialog, "OK"); });
			Click(main, "dirsearchBTN");
			Assert.AreEqual(chosen, outputDir.Text);
		}
	}
}
