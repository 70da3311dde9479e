/*
 * Tests the table property dialog: editing colours, saving them to UserConfig.dcf, styling new
 * table windows, the preview grid, saving and opening other .dcf files, defaults, Apply and
 * Cancel. The test changes the shared UserConfig.dcf, so it reads the file first and writes the
 * saved text back in finally. The XML is checked through Values, and the combo boxes through
 * Index.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace SQLViewer.Tests
{
	public class TablePropertyTests
	{
		/// <summary>
		/// The combo index is the KnownColor value counted from ActiveBorder; for example,
		/// ActiveBorder gives 0 and ActiveCaption gives 1.
		/// </summary>
		static int Index(KnownColor color)
		{
			return (int)color - (int)KnownColor.ActiveBorder;
		}

		static string[] Values(string file)
		{
			var doc = new XmlDocument();
			doc.Load(file);
			// Takes the inner text of each child of the root's first element, in document order,
			// so position identifies each setting.
			return doc.DocumentElement.FirstChild.ChildNodes.Cast<XmlNode>().Select(n => n.InnerText).ToArray();
		}

		[Fact]
		public void PropertiesEditSaveLoadAndStyleNewTableWindows()
		{
			string saved = File.ReadAllText(defineConfig.UserConfigFile);
			var main = App.Start();
			try
			{
				var prop = Ui.Field<frmTableProperty>(main, "TProp");
				var alternating = Ui.Field<ComboBox>(prop, "cmbAlternatingBackColor");
				var caption = Ui.Field<ComboBox>(prop, "cmbCaptionBackColor");
				Assert.Empty(Ui.Modal(() => Ui.Click(main, "menuTableProperty_Click"), (Action<Form>)(f =>
				{
					Assert.Equal(Index(KnownColor.Navy), caption.SelectedIndex);
					Assert.Equal(Index(KnownColor.Lavender), alternating.SelectedIndex);
					Assert.Equal("Bold", Ui.Field<ComboBox>(prop, "cmbHeaderFontStyle").SelectedItem);
					Assert.Equal("9", Ui.Field<ComboBox>(prop, "cmbFontSize").SelectedItem);
					alternating.SelectedIndex = Index(KnownColor.Honeydew);
					Ui.Click(prop, "btnOK_Click");
				})));
				string[] values = Values(defineConfig.UserConfigFile);
				// There are 42 values; positions 0 and 1 hold the caption colour's name and index,
				// and positions 22 and 23 hold the alternating row colour's.
				Assert.Equal(42, values.Length);
				Assert.Equal(new[] { "Navy", Index(KnownColor.Navy).ToString() }, values.Take(2));
				Assert.Equal(new[] { "Honeydew", Index(KnownColor.Honeydew).ToString() }, values.Skip(22).Take(2));

				// A window added after OK picks up the newly saved Honeydew rows.
				Ui.Click(main, "menuAddForm_Click");
				Assert.Equal(Color.FromName("Honeydew"), Ui.Field<DataGrid>(main.ActiveMdiChild, "dataGrid1").AlternatingBackColor);

				Assert.Empty(Ui.Modal(() => Ui.Click(prop, "btnOpenDataGrid_Click"), (Action<Form>)(f =>
				{
					var grid = Ui.Field<DataGrid>(f, "dataGrid1");
					// The preview grid shows three rows, styled with the colours in effect.
					Assert.Equal(3, ((DataSet)grid.DataSource).Tables[0].Rows.Count);
					Assert.Equal(Color.FromName("Honeydew"), grid.AlternatingBackColor);
					Assert.Equal(Color.FromName("Navy"), grid.CaptionBackColor);
					f.Close();
				})));

				string file = Ui.TempFile(".dcf");
				Assert.Empty(Ui.Modal(() => Ui.Click(prop, "btnSaveFile_Click"), file));
				// Saving to another file writes the same 42 values as UserConfig.dcf.
				Assert.Equal(values, Values(file));

				Ui.Click(prop, "btnDefault_Click");
				Assert.Equal(Index(KnownColor.ActiveCaption), caption.SelectedIndex);
				Assert.Equal(Index(KnownColor.Window), alternating.SelectedIndex);
				Assert.Equal("Regular", Ui.Field<ComboBox>(prop, "cmbHeaderFontStyle").SelectedItem);

				Assert.Empty(Ui.Modal(() => Ui.Click(prop, "btnOpenFile_Click"), file));
				Assert.Equal(Index(KnownColor.Navy), caption.SelectedIndex);
				Assert.Equal(Index(KnownColor.Honeydew), alternating.SelectedIndex);
				File.WriteAllText(file, "<UserConfig>");
				// A truncated file produces two messages, and the second asks the user to fill the
				// missing settings or press the default button.
				var texts = Ui.Modal(() => Ui.Click(prop, "btnOpenFile_Click"), file, DialogResult.OK, DialogResult.OK);
				Assert.Equal("未定義箇所を定義するか、デフォルトボタンをクリックしてください。", texts[1]);

				// From another working folder the preview reports the missing files and still opens.
				string folder = Directory.GetCurrentDirectory();
				Directory.SetCurrentDirectory(Path.GetTempPath());
				try { texts = Ui.Modal(() => Ui.Click(prop, "btnOpenDataGrid_Click"), (Action<Form>)(f => f.DialogResult = DialogResult.Cancel), DialogResult.OK, DialogResult.OK); }
				finally { Directory.SetCurrentDirectory(folder); }
				// The first message names Sample.xml, which cannot be found from the temporary
				// folder.
				Assert.Contains("Sample.xml", texts[0]);

				Ui.Click(prop, "btnDefault_Click");
				// Apply writes the defaults at once, so the file's first value becomes
				// ActiveCaption.
				Ui.Click(prop, "btnApply_Click");
				Assert.Equal("ActiveCaption", Values(defineConfig.UserConfigFile)[0]);
				caption.SelectedIndex = Index(KnownColor.Red);
				Assert.Empty(Ui.Modal(() => Ui.Click(main, "menuTableProperty_Click"), (Action<Form>)(f => Ui.Click(prop, "btnCancel_Click"))));
				// Changing a combo and then cancelling leaves the file unchanged.
				Assert.Equal("ActiveCaption", Values(defineConfig.UserConfigFile)[0]);
			}
			finally
			{
				main.Dispose();
				// Writing the saved text back restores UserConfig.dcf for the other tests, even
				// after a failure.
				File.WriteAllText(defineConfig.UserConfigFile, saved);
			}
		}
	}
}
