namespace BtnGen2.Tests
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.IO;
	using System.Linq;
	using System.Reflection;
	using System.Threading;
	using System.Windows.Forms;
	using Microsoft.Win32;
	using Mono.Data.Sqlite;
	using NUnit.Framework;

	/// <summary>
	/// What the installer and Tools > Options leave before the program starts: a database made from
	/// the shipped schema and named by DbFilePath, an output folder and a source image for each
	/// preview. The registry lives in the temporary folder that tests/run gives MONO_REGISTRY_PATH.
	/// </summary>
	public abstract class ProgramFixture
	{
		protected string dir;
		protected string dbPath;
		protected string outDir;
		protected MainFrm main;
		private System.Windows.Forms.Timer answering;
		private Exception unhandled;

		protected static readonly string SettingsKey = "SOFTWARE\\" + Application.CompanyName
			+ "\\" + Application.ProductName + "\\settings";

		[SetUp]
		public void CreateInstallation()
		{
			dir = Path.Combine(Path.GetTempPath(), "btngen2-" + Guid.NewGuid().ToString("N"));
			outDir = Path.Combine(dir, "out");
			Directory.CreateDirectory(outDir);
			dbPath = Path.Combine(dir, "BtnGen2DB.mdb");
			string schema = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
				"../../BtnGen2/BtnGen2DB.sql");
			Sql(File.ReadAllText(schema));
			string image = Path.Combine(dir, "source.png");
			using (Bitmap bitmap = new Bitmap(80, 24))
				bitmap.Save(image, ImageFormat.Png);

			// No setting that an earlier test wrote is left over.
			Registry.CurrentUser.DeleteSubKeyTree(SettingsKey, false);
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(SettingsKey))
				key.SetValue("DbFilePath", dbPath);
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(SettingsKey))
			{
				key.SetValue("OutputDirPath", outDir);
				for (int n = 1; n <= 4; ++n)
					key.SetValue("ImageFile" + n + "Path", image);
			}
			unhandled = null;
			Application.ThreadException += RecordUnhandled;
		}

		[TearDown]
		public void RemoveInstallation()
		{
			Application.ThreadException -= RecordUnhandled;
			if (answering != null)
				answering.Dispose();
			if (main != null)
				main.Dispose();
			Directory.Delete(dir, true);
			if (unhandled != null)
				throw new Exception("unhandled in an event handler", unhandled);
		}

		private void RecordUnhandled(object sender, ThreadExceptionEventArgs e)
		{
			unhandled = e.Exception;
			// Ends the dialog that it happened in, so that the test goes on to fail.
			foreach (Form form in new List<Form>(Application.OpenForms.Cast<Form>()))
			{
				if (form != main)
					form.Close();
			}
		}

		/// <summary>
		/// Runs an SQL text on the database file, with its '?' placeholders bound in order.
		/// </summary>
		protected void Sql(string text, params object[] values)
		{
			using (SqliteConnection connection = new SqliteConnection("Data Source=" + dbPath))
			using (SqliteCommand command = new SqliteCommand(text, connection))
			{
				foreach (object value in values)
					command.Parameters.Add(new SqliteParameter { Value = value });
				connection.Open();
				command.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// The records in the database, one "id|caption|file name|multi-state" line each.
		/// </summary>
		protected List<string> Records()
		{
			List<string> records = new List<string>();
			using (SqliteConnection connection = new SqliteConnection("Data Source=" + dbPath))
			using (SqliteCommand command = new SqliteCommand("SELECT lRecID, vchButtonCaption, vchFileName, bMultiState FROM tblButtons ORDER BY lRecID", connection))
			{
				connection.Open();
				using (SqliteDataReader reader = command.ExecuteReader())
					while (reader.Read())
						records.Add(reader[0] + "|" + reader[1] + "|" + reader[2] + "|" + reader[3]);
			}
			return records;
		}

		protected void AddRecord(string caption, string fileName, bool multiState)
		{
			Sql("INSERT INTO tblButtons(vchButtonCaption, vchFileName, bMultiState) VALUES (?, ?, ?)",
				caption, fileName, multiState);
		}

		/// <summary>
		/// Starts the main window as Main does, and lets it load and paint.
		/// </summary>
		protected MainFrm Start()
		{
			main = new MainFrm();
			main.Show();
			Application.DoEvents();
			return main;
		}

		/// <summary>
		/// Writes a source image of one colour into the installation folder and returns its path.
		/// </summary>
		protected string SourceImage(string name, Color color)
		{
			string path = Path.Combine(dir, name);
			using (Bitmap bitmap = new Bitmap(80, 24))
			{
				using (Graphics graphics = Graphics.FromImage(bitmap))
					graphics.Clear(color);
				bitmap.Save(path, ImageFormat.Png);
			}
			return path;
		}

		protected static bool SameImage(Bitmap first, Bitmap second)
		{
			for (int x = 0; x < first.Width; ++x)
				for (int y = 0; y < first.Height; ++y)
					if (first.GetPixel(x, y) != second.GetPixel(x, y))
						return false;
			return true;
		}

		protected static bool HasColor(Bitmap bitmap, Color color)
		{
			for (int x = 0; x < bitmap.Width; ++x)
				for (int y = 0; y < bitmap.Height; ++y)
					if (bitmap.GetPixel(x, y).ToArgb() == color.ToArgb())
						return true;
			return false;
		}

		/// <summary>
		/// Answers the main window's next open-file dialog by typing the path and pressing Open.
		/// </summary>
		protected void ChooseFile(string path)
		{
			OpenFileDialog dialog = Field<OpenFileDialog>(main, "openFileDialog1");
			Answer("DialogForm", delegate(Form form)
			{
				((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance)
					.GetValue(dialog)).Text = path;
				Press(form, "Open");
			});
		}

		protected static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
		}

		protected static void Click(object owner, string name)
		{
			object item = Field<object>(owner, name);
			if (item is MenuItem)
				((MenuItem)item).PerformClick();
			else
				((Button)item).PerformClick();
		}

		/// <summary>
		/// Answers the next dialog whose form type has this name, as the user would, once it shows.
		/// </summary>
		protected void Answer(string formType, Action<Form> answer)
		{
			answering = new System.Windows.Forms.Timer();
			answering.Interval = 50;
			answering.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					if (form.GetType().Name == formType && form.Visible)
					{
						answering.Stop();
						try
						{
							answer(form);
						}
						catch (Exception e)
						{
							RecordUnhandled(null, new ThreadExceptionEventArgs(e));
						}
						return;
					}
				}
			};
			answering.Start();
		}

		/// <summary>
		/// Clicks the button with this text on a dialog.
		/// </summary>
		protected static bool Press(Control parent, string text)
		{
			foreach (Control control in parent.Controls)
			{
				if (control is Button && control.Text == text)
				{
					((Button)control).PerformClick();
					return true;
				}
				if (Press(control, text))
					return true;
			}
			return false;
		}
	}
}
