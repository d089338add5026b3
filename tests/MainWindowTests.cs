/*
 * Drives the main window through its menu items, buttons and dialogs, and checks the records it
 * shows, the image files it writes to the output folder and the previews it draws. Each test seeds
 * the database with AddRecord and then calls Start, after the fixture's SetUp has made the
 * folders, the source image and the registry settings. A dialog's Answer is registered before the
 * click that opens it, because the timer must already be running while the dialog is modal. Field
 * and Click reach private controls and menu items by their field names.
 */
namespace BtnGen2.Tests
{
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.IO;
	using System.Linq;
	using System.Windows.Forms;
	using Microsoft.Win32;
	using NUnit.Framework;

	[TestFixture]
	public class MainWindowTests : ProgramFixture
	{
		[Test]
		public void ShowsTheDatabasesRecordsAndNavigatesThem()
		{
			// Records are added before Start so that the window loads them; the first inserted
			// record is expected to get id 1.
			AddRecord("Log In", null, false);
			AddRecord("Cancel", "cancelbtn", true);
			Start();

			Assert.AreEqual("1", Field<TextBox>(main, "recIDEDT").Text);
			Assert.AreEqual("Log In", Field<TextBox>(main, "labelEDT").Text);
			Assert.IsFalse(Field<CheckBox>(main, "mulstateCHK").Checked);

			Click(main, "btnNavNext");
			// The expected text has two blanks before the count, and the assertion compares it
			// exactly.
			Assert.AreEqual("2 of  2", Field<Label>(main, "lblNavLocation").Text);
			Assert.AreEqual("Cancel", Field<TextBox>(main, "labelEDT").Text);
			Assert.AreEqual("cancelbtn", Field<TextBox>(main, "baseFileNameEDT").Text);
			Assert.IsTrue(Field<CheckBox>(main, "mulstateCHK").Checked);

			Click(main, "btnNavFirst");
			Assert.AreEqual("1 of  2", Field<Label>(main, "lblNavLocation").Text);
		}

		[Test]
		public void AMissingDatabaseFileIsReportedAndTheWindowOpensWithoutRecords()
		{
			// The registry's DbFilePath still names the deleted file, so loading meets a missing
			// database.
			File.Delete(dbPath);
			int errors = 0;
			// The answer is registered before Start because the error box is expected while the
			// window loads.
			Answer("MessageBoxForm", delegate(Form box) { ++errors; Press(box, "OK"); });
			Start();

			Assert.AreEqual(1, errors);
			Assert.IsTrue(main.Visible);
			Assert.AreEqual(0, main.GetRecordCount());

			// Data > Edit data reports it too, and closes with nothing to edit.
			Answer("MessageBoxForm", delegate(Form box) { ++errors; Press(box, "OK"); });
			Click(main, "ID_Data_Edit_Data");
			Assert.AreEqual(2, errors);
			// Opening the data editor must not create the database file again.
			Assert.IsFalse(File.Exists(dbPath));
		}

		[Test]
		public void SaveWritesTheRecordsImagesIntoTheOutputDirectory()
		{
			// The caption "Log In\r\nNow" loses its blanks to become "LogIn\r\nNow", and its first
			// five characters, "LogIn", keep the line break out of the file name.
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
			// A multi-state record with a file name is expected to give three files, that name
			// with 1, 2 and 3, beside the earlier LogIn1.png.
			CollectionAssert.AreEquivalent(
				new string[] {"LogIn1.png", "gobtn1.png", "gobtn2.png", "gobtn3.png"},
				Directory.GetFiles(outDir).Select(Path.GetFileName));
			// Nothing lands beside the output directory.
			Assert.AreEqual(2, Directory.GetFiles(dir).Length);
		}

		[Test]
		public void SaveWithAnEmptyOrMissingOutputDirectoryShowsAnErrorAndWritesNothing()
		{
			AddRecord("Log In", null, false);
			Start();
			// There are two failing cases: an empty text and a folder that does not exist.
			foreach (string outputDir in new string[] {"", Path.Combine(dir, "missing")})
			{
				Field<TextBox>(main, "outputDirEDT").Text = outputDir;

				string caption = null;
				Answer("MessageBoxForm", delegate(Form box) { caption = box.Text; Press(box, "OK"); });
				Click(main, "ID_File_Save");

				// The outputDir message names the case that failed.
				Assert.AreEqual(Application.ProductName, caption, outputDir);
				// The wait cursor must be restored after the error too.
				Assert.AreEqual(Cursors.Default, main.Cursor);
			}
			Assert.AreEqual(0, Directory.GetFiles(outDir).Length);
			// The two files are the database and source.png, so nothing was written into the
			// installation folder.
			Assert.AreEqual(2, Directory.GetFiles(dir).Length);
		}

		[Test]
		public void ExportWritesEveryRecordsImages()
		{
			AddRecord("One", null, false);
			AddRecord("Two", null, false);
			AddRecord("Three", "third", true);
			Start();

			// Export is expected to write every record without navigating to it: ids 1 and 2 by
			// caption, and record 3 by its file name for each of three states.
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

			// With two records there is a single error box, so the loop does not go on to record
			// Two.
			Assert.AreEqual(1, errors);
			Assert.AreEqual(2, Directory.GetFiles(dir).Length);
		}

		[Test]
		public void ExportStopsAtARecordWhoseImageIsNotSet()
		{
			AddRecord("One", null, false);
			AddRecord("Two", null, true);
			AddRecord("Three", null, false);
			// No image for the On state.
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(SettingsKey))
				key.SetValue("ImageFile1Path", "");
			Start();

			int errors = 0;
			Answer("MessageBoxForm", delegate(Form box) { ++errors; Press(box, "OK"); });
			Click(main, "ID_FILE_Export");

			Assert.AreEqual(1, errors);
			CollectionAssert.AreEquivalent(new string[] {"One1.png"}, Directory.GetFiles(outDir).Select(Path.GetFileName));
			Assert.AreEqual(Cursors.Default, main.Cursor);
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
			// Cancel leaves the folder that the registry set.
			Assert.AreEqual(outDir, outputDir.Text);

			Answer("DialogForm", delegate(Form dialog) { Press(dialog, "OK"); });
			Click(main, "dirsearchBTN");
			Assert.AreEqual(chosen, outputDir.Text);
		}

		[Test]
		public void ImageButtonsShowTheChosenImageAndSaveDrawsOnIt()
		{
			AddRecord("Go", null, false);
			Start();

			// The multi-state box first: it redraws every preview.
			ChooseFile(SourceImage("blue.png", Color.Blue));
			// ChooseFile has already registered the answer, so this click opens a dialog that gets
			// the blue path.
			Click(main, "fileSearch2BTN");
			ChooseFile(SourceImage("yellow.png", Color.Yellow));
			Click(main, "fileSearch4BTN");

			// The caption is drawn in the middle, so a corner shows the image.
			Assert.AreEqual(Color.Blue.ToArgb(), Field<PreviewCtl>(main, "offBtnPCTL").BITMAP.GetPixel(0, 0).ToArgb());
			Assert.AreEqual(Color.Yellow.ToArgb(), Field<PreviewCtl>(main, "singleBtnPCTL").BITMAP.GetPixel(0, 0).ToArgb());
			Click(main, "ID_File_Save");
			using (Bitmap saved = new Bitmap(Path.Combine(outDir, "Go1.png")))
				Assert.AreEqual(Color.Yellow.ToArgb(), saved.GetPixel(0, 0).ToArgb());

			// A path typed by hand names no file until its last key: the preview keeps its image.
			TextBox single = Field<TextBox>(main, "img4EDT");
			string red = SourceImage("red.png", Color.Red);
			single.Text = "";
			// Every prefix of the path is assigned in turn, and none of them names an existing
			// file.
			foreach (char key in red.Substring(0, red.Length - 1))
				single.Text += key;
			Assert.AreEqual(Color.Yellow.ToArgb(), Field<PreviewCtl>(main, "singleBtnPCTL").BITMAP.GetPixel(0, 0).ToArgb());
			// The last key completes the name, so the preview switches to red.
			single.Text = red;
			Assert.AreEqual(Color.Red.ToArgb(), Field<PreviewCtl>(main, "singleBtnPCTL").BITMAP.GetPixel(0, 0).ToArgb());
		}

		[Test]
		public void GraphicTypeSetsTheFormatThatSaveWrites()
		{
			AddRecord("One", null, false);
			AddRecord("Two", "two", true);
			Start();
			ComboBox type = Field<ComboBox>(main, "grfxTypeCMBO");

			// Index 1 is expected to give .jpg and index 2 .gif. The second record is multi-state,
			// so it gets three .gif files.
			type.SelectedIndex = 1;
			Click(main, "ID_File_Save");
			Click(main, "btnNavNext");
			type.SelectedIndex = 2;
			Click(main, "ID_File_Save");

			CollectionAssert.AreEquivalent(new string[] {"One1.jpg", "two1.gif", "two2.gif", "two3.gif"},
				Directory.GetFiles(outDir).Select(Path.GetFileName));
			// The encoding is checked from the file's content, not only from its extension.
			using (Image jpg = Image.FromFile(Path.Combine(outDir, "One1.jpg")))
				Assert.AreEqual(ImageFormat.Jpeg.Guid, jpg.RawFormat.Guid);
			using (Image gif = Image.FromFile(Path.Combine(outDir, "two2.gif")))
				Assert.AreEqual(ImageFormat.Gif.Guid, gif.RawFormat.Guid);
		}

		/// <summary>
		/// The four previews. A preview disposes the image it shows at its next paint, so a test
		/// copies what it keeps.
		/// </summary>
		private PreviewCtl[] Previews()
		{
			// The order is on, off, disabled, single, and the tests take index 1 as the off
			// preview.
			return new string[] {"onBtnPCTL", "offBtnPCTL", "disBtnPCTL", "singleBtnPCTL"}
				.Select(name => Field<PreviewCtl>(main, name)).ToArray();
		}

		[Test]
		public void TypingACaptionRedrawsThePreviewsAndSaveWritesIt()
		{
			AddRecord("Log In", null, false);
			Start();
			PreviewCtl[] previews = Previews();
			// These copies are the baseline that each preview is compared with after the caption
			// changes.
			Bitmap[] before = previews.Select(preview => new Bitmap(preview.BITMAP)).ToArray();

			Field<TextBox>(main, "labelEDT").Text = "Sign On";

			for (int n = 0; n < 4; ++n)
				Assert.IsFalse(SameImage(before[n], previews[n].BITMAP), "preview " + n);
			Click(main, "ID_File_Save");
			// "Sign On" without blanks is "SignOn", and its first five characters give SignO1.png.
			using (Bitmap saved = new Bitmap(Path.Combine(outDir, "SignO1.png")))
			using (Bitmap source = new Bitmap(Path.Combine(dir, "source.png")))
			{
				// The saved file must differ from the plain source, because the caption is drawn
				// on it.
				Assert.IsFalse(SameImage(source, saved));
				// The saved image must also differ from the single preview taken before the
				// caption changed.
				Assert.IsFalse(SameImage(before[3], saved));
			}
		}

		[Test]
		public void FontAndColorChangeEveryPreviewAndAPreviewsMenuChangesItAlone()
		{
			AddRecord("Log In", null, false);
			Start();
			PreviewCtl[] previews = Previews();
			Bitmap[] before = previews.Select(preview => new Bitmap(preview.BITMAP)).ToArray();

			Answer("DialogForm", delegate(Form dialog)
			{
				// The size list is a private field of the font dialog, found by reflection inside
				// the answer.
				ListBox sizes = Field<ListBox>(Field<FontDialog>(main, "fontDialog1"), "fontsizeListBox");
				sizes.SelectedIndex = sizes.FindStringExact("20");
				Press(dialog, "OK");
			});
			Click(main, "ID_Format_Label_Font");
			for (int n = 0; n < 4; ++n)
				Assert.IsFalse(SameImage(before[n], previews[n].BITMAP), "preview " + n);

			// The dialogs open on the colour that the user then accepts.
			Field<ColorDialog>(main, "colorDialog1").Color = Color.Red;
			Answer("DialogForm", delegate(Form dialog) { Press(dialog, "OK"); });
			Click(main, "ID_Format_Label_Color");
			// A preview has its own colour dialog and menu item.
			PreviewCtl off = previews[1];
			Field<ColorDialog>(off, "colorDialog1").Color = Color.Blue;
			Answer("DialogForm", delegate(Form dialog) { Press(dialog, "OK"); });
			Click(off, "ID_Format_Color");

			foreach (PreviewCtl preview in previews)
			{
				// Red comes from the window-wide colour and must remain on every preview but the
				// off one, which shows only blue.
				Assert.AreEqual(preview != off, HasColor(preview.BITMAP, Color.Red), preview.Name);
				Assert.AreEqual(preview == off, HasColor(preview.BITMAP, Color.Blue), preview.Name);
			}
		}

		[Test]
		public void ExitClosesTheMainWindow()
		{
			Start();
			Click(main, "ID_File_Exit");
			// Exit is expected to close the window, which disposes it.
			Assert.IsTrue(main.IsDisposed);
		}
	}
}
