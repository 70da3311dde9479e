/*
 * Tests the table window on a connected main window: showing a table's data and definition, the
 * database and table boxes that follow the tree selection, and CSV export and update from both the
 * main toolbar and the table window. xUnit creates a new instance for each test, so each one gets
 * its own window, which Dispose closes. Shown returns the DataTable bound to the active child's
 * grid. That shows what a click actually put on screen.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace SQLViewer.Tests
{
	[Collection("server")]
	public class TableTests : IDisposable
	{
		readonly StandIn server;
		readonly frmMain main;

		public TableTests(StandIn server)
		{
			this.server = server;
			main = App.Connected(server);
		}

		public void Dispose()
		{
			main.Dispose();
		}

		DataTable Shown()
		{
			var grid = Ui.Field<DataGrid>(main.ActiveMdiChild, "dataGrid1");
			// DataMember selects the bound table within the grid's DataSet.
			return ((DataSet)grid.DataSource).Tables[grid.DataMember];
		}

		[Fact]
		public void TableDataFillsTheActiveWindowAndTheRecordList()
		{
			// The table is created, picked up by a refresh, and then dropped, so the tree still
			// lists a table that no longer exists on the server.
			server.Sql("shop", "CREATE TABLE gone(a int);");
			Ui.Click(main, "menuRefresh_Click");
			server.Sql("shop", "DROP TABLE gone;");
			var texts = Ui.Modal(() => App.Open(main, "データベース", "shop", "テーブル", "gone", "テーブルデータ"), DialogResult.OK);
			// Opening the dropped table shows exactly one message, holding the server's error.
			Assert.Contains("no such table: gone", Assert.Single(texts));
			App.Open(main, "データベース", "shop", "テーブル", "items", "テーブルデータ");
			var table = Shown();
			Assert.Equal(3, table.Rows.Count);
			Assert.Equal("りんご", table.Rows[0]["name"]);
			Assert.Equal("テーブル items", main.ActiveMdiChild.Text);
			Assert.Equal("3", ((frmTable)main.ActiveMdiChild).stRowCount);
			var records = Ui.Field<CheckedListBox>(main, "checkedRecordListBox");
			// The record list puts "*" before the columns in table order, and only "*" starts
			// checked.
			Assert.Equal(new[] { "*", "id", "name", "price" }, records.Items.Cast<string>().ToArray());
			Assert.Equal(new[] { "*" }, records.CheckedItems.Cast<string>().ToArray());
		}

		[Fact]
		public void TableDefinitionListsTheColumns()
		{
			App.Open(main, "データベース", "shop", "テーブル", "items", "テーブル定義");
			var table = Shown();
			Assert.Equal(new[] { "列名", "データ型名", "サイズ", "桁数", "小数以", "ＮＵＬＬ" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray());
			// Each definition row holds the name, type name and four numbers, which arrive as long
			// values; price is the row whose last value is 1.
			Assert.Equal(new object[] { "name", "nvarchar", 40L, 20L, 0L, 0L }, table.Rows[1].ItemArray);
			Assert.Equal(new object[] { "price", "float", 8L, 53L, 0L, 1L }, table.Rows[2].ItemArray);
		}

		[Fact]
		public void SelectingNodesFillsTheDbAndTableBoxes()
		{
			var tree = Ui.Field<TreeView>(main, "treeDB");
			var db = Ui.Field<TextBox>(main, "txtDB");
			var tbl = Ui.Field<TextBox>(main, "txtTable");
			tree.SelectedNode = App.Node(main, "データベース", "shop", "ビュー", "cheap");
			// Selecting a view fills both boxes, and selecting the テーブル folder after it leaves
			// them unchanged.
			Assert.Equal("shop|cheap", db.Text + "|" + tbl.Text);
			tree.SelectedNode = App.Node(main, "データベース", "shop", "テーブル");
			Assert.Equal("shop|cheap", db.Text + "|" + tbl.Text);
			tree.SelectedNode = App.Node(main, "データベース", "shop", "テーブル", "items", "テーブル定義");
			Assert.Equal("shop|items", db.Text + "|" + tbl.Text);
			tree.SelectedNode = App.Node(main, "データベース", "master");
			// Selecting a database node clears the table box.
			Assert.Equal("master|", db.Text + "|" + tbl.Text);
		}

		[Fact]
		public void MainWindowSaveCsvWritesTheActiveWindowsRows()
		{
			App.Open(main, "データベース", "shop", "テーブル", "items", "テーブルデータ");
			var bar = Ui.Field<ToolBar>(main, "toolBarSqlOpe");
			var button = bar.Buttons.Cast<ToolBarButton>().Single(b => (string)b.Tag == "SaveCsv");
			string path = Ui.TempFile(".csv");
			Assert.Empty(Ui.Modal(() => Ui.Call(main, "toolBarSqlOpe_ButtonClick", bar, new ToolBarButtonClickEventArgs(button)), path));
			// The main toolbar's CSV has no header and no quoting, and each field is followed by a
			// comma. The comma in "pen, blue" is written as is, the empty price becomes nothing,
			// and a final line break ends the file.
			Assert.Equal("1,りんご,120.5,\r\n2,pen, blue,80,\r\n3,say \"hi\",,\r\n" + Environment.NewLine, File.ReadAllText(path, Encoding.GetEncoding("shift_jis")));
			Assert.Contains("ファイルに出力しました。", Ui.Field<TextBox>(main, "txtSqlLog").Text);
		}

		[Fact]
		public void TableWindowSavesQuotedCsvAndUpdates()
		{
			App.Open(main, "データベース", "shop", "テーブル", "items", "テーブルデータ");
			var table = (frmTable)main.ActiveMdiChild;
			var bar = Ui.Field<ToolBar>(table, "toolBarTable");
			string path = Ui.TempFile(".csv");
			var texts = Ui.Modal(() => Ui.Call(table, "toolBarTable_ButtonClick", bar, new ToolBarButtonClickEventArgs(bar.Buttons[1])),
				DialogResult.Yes, path, DialogResult.OK);
			Assert.Equal(new[] { "データをCSVファイルに保存しますか？", "ファイルに出力しました。" }, texts);
			// The table window's CSV quotes every field, puts a quoted header first and doubles
			// embedded quotes, so "hi" becomes ""hi"".
			Assert.Equal("\"id\",\"name\",\"price\"," + Environment.NewLine + "\"1\",\"りんご\",\"120.5\",\r\n\"2\",\"pen, blue\",\"80\",\r\n\"3\",\"say \"\"hi\"\"\",\"\",\r\n" + Environment.NewLine,
				File.ReadAllText(path, Encoding.GetEncoding("shift_jis")));

			texts = Ui.Modal(() => Ui.Call(table, "toolBarTable_ButtonClick", bar, new ToolBarButtonClickEventArgs(bar.Buttons[0])),
				DialogResult.Yes, DialogResult.OK);
			Assert.Equal(new[] { "データをアップデートしますか？", "アップデートしました。" }, texts);
			// The toolbar button and btnUpdate ask the same confirmation, and since the grid was
			// not edited, items keeps its 3 rows.
			texts = Ui.Modal(() => Ui.Click(table, "btnUpdate_Click"), DialogResult.Yes, DialogResult.OK);
			Assert.Equal(new[] { "データをアップデートしますか？", "アップデートしました。" }, texts);
			Assert.Equal(3L, server.Scalar("shop", "select count(*) from items"));
		}
	}
}
