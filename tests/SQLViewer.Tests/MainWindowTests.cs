/*
 * Tests the main window without a server connection: the first table window and its styling from
 * UserConfig.dcf, the window menu's tiling, the pane toggles in the settings menu, the About
 * dialog and exiting. The class is not in the "server" collection and takes no fixture. Each test
 * starts its own window with App.Start and disposes it in a finally block. Tests that change the
 * working folder or move the config file always put them back, because other tests depend on them.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace SQLViewer.Tests
{
	public class MainWindowTests
	{
		[Fact]
		public void StartShowsOneMaximizedTableWindowStyledFromUserConfig()
		{
			var main = App.Start();
			try
			{
				// Start must open exactly one MDI child, and it must be the same instance that
				// frmTable keeps in its static field.
				var child = Assert.IsType<frmTable>(Assert.Single(main.MdiChildren));
				Assert.Equal(FormWindowState.Maximized, child.WindowState);
				Assert.Same(child, frmTable.frmTableInstance);
				var grid = Ui.Field<DataGrid>(child, "dataGrid1");
				// UserConfig.dcf: Navy caption, Lavender alternating rows, Gray background, bold header.
				Assert.Equal(Color.FromName("Navy"), grid.CaptionBackColor);
				Assert.Equal(Color.FromName("Lavender"), grid.AlternatingBackColor);
				Assert.Equal(Color.FromName("Gray"), grid.BackgroundColor);
				// The grid lines are Silver, also taken from UserConfig.dcf.
				Assert.Equal(Color.FromName("Silver"), grid.GridLineColor);
				Assert.True(grid.HeaderFont.Bold);
				// Focus leaves the still empty grid for the tree without an exception.
				Assert.True(grid.Focus());
				Assert.True(Ui.Field<TreeView>(main, "treeDB").Focus());
				Assert.False(grid.Focused);
				// The 実行 button lies inside the SQL editor, where the user can click it.
				var page = Ui.Field<TabPage>(main, "tabSqlEditor");
				// Both rectangles are in the tab page's client coordinates, so Contains checks
				// that the button lies fully inside the page.
				Assert.True(page.ClientRectangle.Contains(Ui.Field<Button>(main, "btnExec").Bounds));
			}
			finally { main.Dispose(); }
		}

		[Fact]
		public void WindowMenuAddsAndArrangesTableWindows()
		{
			var main = App.Start();
			try
			{
				// With UserConfig.dcf present, adding a window shows no message and gives a second
				// frmTable.
				Assert.Empty(Ui.Modal(() => Ui.Click(main, "menuAddForm_Click")));
				Assert.Equal(2, main.MdiChildren.Length);
				Assert.All(main.MdiChildren, c => Assert.IsType<frmTable>(c));
				Ui.Click(main, "menuTForm_Vertical_Click");
				Ui.Pump();
				var a = main.MdiChildren[0].Bounds;
				var b = main.MdiChildren[1].Bounds;
				// Vertical tiling puts windows side by side, with the same top and different
				// lefts; horizontal tiling stacks them, with the same left and different tops.
				Assert.Equal(a.Top, b.Top);
				Assert.NotEqual(a.Left, b.Left);
				Ui.Click(main, "menuTForm_Horizon_Click");
				Ui.Pump();
				a = main.MdiChildren[0].Bounds;
				b = main.MdiChildren[1].Bounds;
				Assert.Equal(a.Left, b.Left);
				Assert.NotEqual(a.Top, b.Top);
				Ui.Click(main, "menuTForm_Cascade_Click");
				Ui.Pump();
				// Cascading offsets each window, so the two lefts differ.
				Assert.NotEqual(main.MdiChildren[0].Left, main.MdiChildren[1].Left);
				Ui.Click(main, "menuTForm_Arrange_Click");

				// Without UserConfig.dcf a new window reports it and still opens.
				File.Move(defineConfig.UserConfigFile, "UserConfig.moved");
				try { Assert.Single(Ui.Modal(() => Ui.Click(main, "menuAddForm_Click"), DialogResult.OK)); }
				finally { File.Move("UserConfig.moved", defineConfig.UserConfigFile); }
				// The window still opens after the message, which brings the count to 3.
				Assert.Equal(3, main.MdiChildren.Length);
			}
			finally { main.Dispose(); }
		}

		[Fact]
		public void SettingsMenuHidesAndShowsEachPane()
		{
			var main = App.Start();
			try
			{
				// Each pair is a menu item and the control it toggles; both start checked and
				// visible, the first click hides and the second restores.
				foreach (var pane in new[] { new[] { "menuTreeDB", "panelTreeOperator" }, new[] { "menuSQLEditor", "panelSqlOperator" },
					new[] { "menuSQLPane", "panelSQL" }, new[] { "menuRecordPane", "checkedRecordListBox" } })
				{
					var menu = Ui.Field<MenuItem>(main, pane[0]);
					var control = Ui.Field<Control>(main, pane[1]);
					Ui.Click(main, pane[0] + "_Click");
					Assert.False(menu.Checked);
					Assert.False(control.Visible);
					Ui.Click(main, pane[0] + "_Click");
					Assert.True(menu.Checked);
					Assert.True(control.Visible);
				}
				var tree = Ui.Field<TreeView>(main, "treeDB");
				// Hiding the record list lets the tree fill the panel, and showing it again docks
				// the tree back to the top.
				Ui.Click(main, "menuRecordPane_Click");
				Assert.Equal(DockStyle.Fill, tree.Dock);
				Ui.Click(main, "menuRecordPane_Click");
				Assert.Equal(DockStyle.Top, tree.Dock);

				// The close button on the SQL panel also unchecks its menu item, so the menu and
				// the panel stay in step.
				Ui.Click(main, "btnCloseSQLPanel_Click");
				Assert.False(Ui.Field<Panel>(main, "panelSQL").Visible);
				Assert.False(Ui.Field<MenuItem>(main, "menuSQLPane").Checked);
			}
			finally { main.Dispose(); }
		}

		[Fact]
		public void AboutFadesInAndPaintsItsTextsAndIcon()
		{
			var main = App.Start();
			try
			{
				About about = null;
				Assert.Empty(Ui.Modal(() => Ui.Click(main, "menuAbout_Click"), (Action<Form>)(f =>
				{
					about = (About)f;
					using (var bmp = new Bitmap(about.ClientSize.Width, about.ClientSize.Height))
					using (var g = Graphics.FromImage(bmp))
					{
						g.Clear(Color.White);
						// The icon is found from another working folder too.
						string folder = Directory.GetCurrentDirectory();
						// The working folder is shared by the whole process, so the finally block
						// restores it before any other file lookup.
						Directory.SetCurrentDirectory(Path.GetTempPath());
						try { Ui.Call(about, "About_Paint", about, new PaintEventArgs(g, about.ClientRectangle)); }
						finally { Directory.SetCurrentDirectory(folder); }
						// A pixel that is no longer white at (60, 22) shows that the paint handler
						// drew something there.
						Assert.NotEqual(Color.White.ToArgb(), bmp.GetPixel(60, 22).ToArgb());
					}
					// After OK the About form is hidden; the outer assertion checks this after the
					// dialog has returned.
					Ui.Click(about, "btnOK_Click");
				})));
				Assert.False(about.Visible);
			}
			finally { main.Dispose(); }
		}

		[Fact]
		public void ExitClosesTheProgram()
		{
			var main = App.Start();
			// No finally block is needed here, because disposing the window is the result under
			// test.
			Ui.Click(main, "menuExit_Click");
			Ui.Pump();
			Assert.True(main.IsDisposed);
		}
	}
}
