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
				var child = Assert.IsType<frmTable>(Assert.Single(main.MdiChildren));
				Assert.Equal(FormWindowState.Maximized, child.WindowState);
				Assert.Same(child, frmTable.frmTableInstance);
				var grid = Ui.Field<DataGrid>(child, "dataGrid1");
				// UserConfig.dcf: Navy caption, Lavender alternating rows, Gray background, bold header.
				Assert.Equal(Color.FromName("Navy"), grid.CaptionBackColor);
				Assert.Equal(Color.FromName("Lavender"), grid.AlternatingBackColor);
				Assert.Equal(Color.FromName("Gray"), grid.BackgroundColor);
				Assert.Equal(Color.FromName("Silver"), grid.GridLineColor);
				Assert.True(grid.HeaderFont.Bold);
			}
			finally { main.Dispose(); }
		}
	}
}
