/*
 * Tests the SQL editor pane on a main window already connected to the shared StandIn: running
 * statements, the history list, the template lists, saving and loading SQL files, and the message
 * log. xUnit creates a new instance for each test, so every test gets its own window from the
 * constructor, and Dispose closes it. Select sets the tree node that gives a run its target. Run
 * clears the log, sets the editor text, clicks a handler, asserts that no texts come back, and
 * returns the log. Pick and ToolBar trigger list items and toolbar buttons the way a user's click
 * would.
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
	public class SqlEditorTests : IDisposable
	{
		readonly StandIn server;
		readonly frmMain main;
		readonly TextBox sql, log;

		public SqlEditorTests(StandIn server)
		{
			this.server = server;
			main = App.Connected(server);
			sql = Ui.Field<TextBox>(main, "txtSQL");
			log = Ui.Field<TextBox>(main, "txtSqlLog");
		}

		public void Dispose()
		{
			main.Dispose();
		}

		void Select(params string[] path)
		{
			Ui.Field<TreeView>(main, "treeDB").SelectedNode = App.Node(main, path);
		}

		string Run(string text, string handler = "btnExec_Click")
		{
			// The log is cleared first, so the returned text holds only this run's output.
			log.Clear();
			sql.Text = text;
			Assert.Empty(Ui.Modal(() => Ui.Click(main, handler)));
			return log.Text;
		}

		// A click on a list item: CheckOnClick toggles the check and the selection moves to it.
		void Pick(string list, int index)
		{
			var box = Ui.Field<CheckedListBox>(main, list);
			box.SetItemChecked(index, !box.GetItemChecked(index));
			// Setting SelectedIndex to the index it already has raises no SelectedIndexChanged, so
			// in that case the handler is called directly.
			if (box.SelectedIndex == index)
				Ui.Call(main, list + "_SelectedIndexChanged", box, EventArgs.Empty);
			else
				box.SelectedIndex = index;
		}

		void ToolBar(string bar, string tag)
		{
			var toolBar = Ui.Field<ToolBar>(main, bar);
			// Single throws when no button, or more than one, carries the tag, which makes a
			// missing button an immediate failure.
			var button = toolBar.Buttons.Cast<ToolBarButton>().Single(b => (string)b.Tag == tag);
			Ui.Call(main, bar + "_ButtonClick", toolBar, new ToolBarButtonClickEventArgs(button));
		}

		[Fact]
		public void ExecSqlShowsRowsLogsCountsAndErrors()
		{
			// Of the three rows in items, only one has a price above 100, so the row count is "1"
			// and the window title is "テーブル " followed by the statement.
			Select("データベース", "shop", "テーブル", "items");
			Assert.Contains("SQL ステートメントは正常に実行されました。", Run("select name from items where price > 100"));
			var table = (frmTable)main.ActiveMdiChild;
			Assert.Equal("テーブル select name from items where price > 100", table.Text);
			Assert.Equal("1", table.stRowCount);

			// Two statements joined by ";" run in one go; the missing-table error is written to
			// the log, and no message is shown.
			Assert.Contains("1行が影響を受けました。", Run("CREATE TABLE runs(a int);INSERT INTO runs VALUES(1)"));
			Assert.Contains("no such table: nothere", Run("select * from nothere"));
			Assert.Equal(1L, server.Scalar("shop", "select count(*) from runs"));
			// A line break also separates statements: the select runs and the update raises a from
			// 1 to 2.
			Run("select a from runs\r\nupdate runs set a = a + 1");
			Assert.Equal(2L, server.Scalar("shop", "select a from runs"));

			Run("sp_help");
			Assert.Equal("テーブル sp_help", table.Text);
			var shown = ((DataSet)Ui.Field<DataGrid>(table, "dataGrid1").DataSource).Tables[0];
			Assert.Contains(shown.Rows.Cast<DataRow>(), r => (string)r["Name"] == "runs");
			// sp_rename is logged as successful but without a row count.
			string renamed = Run("sp_rename 'runs','renamed'");
			Assert.Contains("SQL ステートメントは正常に実行されました。", renamed);
			Assert.DoesNotContain("行が影響を受けました", renamed);
			Assert.Equal(1L, server.Scalar("shop", "select count(*) from renamed"));

			// With only the top database folder selected there is no target object, so the run
			// logs a request to pick one.
			Select("データベース");
			Assert.Contains("オブジェクトを選択してください。", Run("select 1"));
			// The renamed table is dropped so the shared server is left as it was for the other
			// tests.
			server.Sql("shop", "DROP TABLE renamed;");
		}

		[Fact]
		public void RunButtonsAndDropDownFillTheHistory()
		{
			Select("データベース", "shop");
			var history = Ui.Field<CheckedListBox>(main, "checkedListSQL");
			Run("select 1 as one");
			// Each run below starts with a checked entry and unchecks it.
			Pick("checkedListSQL", 0);
			// Running the same statement again does not add a second history entry.
			Run("select 1 as one");
			Assert.Equal(new[] { "select 1 as one" }, history.Items.Cast<string>().ToArray());
			Assert.Empty(history.CheckedItems);

			Pick("checkedListSQL", 0);
			sql.Text = "select 2 as two";
			Assert.Empty(Ui.Modal(() => ToolBar("toolBarSqlOpe", "ExecSQL")));
			Assert.Equal("テーブル select 2 as two", main.ActiveMdiChild.Text);
			Assert.Empty(history.CheckedItems);

			Pick("checkedListSQL", 0);
			// menuActiveExec reuses the active window, so there is still one child; menuNewExec
			// opens a second window and makes it active.
			Run("select 3 as three", "menuActiveExec_Click");
			Assert.Single(main.MdiChildren);
			Assert.Empty(history.CheckedItems);
			Pick("checkedListSQL", 0);
			Run("select 4 as four", "menuNewExec_Click");
			Assert.Equal(2, main.MdiChildren.Length);
			Assert.Equal("テーブル select 4 as four", main.ActiveMdiChild.Text);
			Assert.Equal(new[] { "select 1 as one", "select 2 as two", "select 3 as three", "select 4 as four" }, history.Items.Cast<string>().ToArray());
			Assert.Empty(history.CheckedItems);

			Pick("checkedListSQL", 0);
			Pick("checkedListSQL", 2);
			// Checking entries 0 and 2 puts their texts into the editor in list order, each
			// followed by a line break.
			Assert.Equal("select 1 as one\r\nselect 3 as three\r\n", sql.Text);
			log.Clear();
			Assert.Empty(Ui.Modal(() => Ui.Click(main, "btnExec_Click")));
			Assert.Contains("SQL ステートメントは正常に実行されました。", log.Text);
			Assert.DoesNotContain("error", log.Text);
			var shown = ((DataSet)Ui.Field<DataGrid>(main.ActiveMdiChild, "dataGrid1").DataSource).Tables[0];
			// Running both statements shows the first one's result, with column "one" set to 1.
			Assert.Equal("1", shown.Rows[0]["one"].ToString());
			// menuItem2 empties the history list.
			Ui.Click(main, "menuItem2_Click");
			Assert.Empty(history.Items);
		}

		[Fact]
		public void TemplatesWriteTheEditorText()
		{
			// Opening items' data fills the record list and sets the table that the DML templates
			// use.
			App.Open(main, "データベース", "shop", "テーブル", "items", "テーブルデータ");
			Pick("checkedListDDL", 0);
			Pick("checkedListDDL", 3);
			Assert.Equal("CREATE DATABASE ;\r\nDROP TABLE items;\r\n", sql.Text);

			Pick("checkedListDML", 0);
			Assert.Equal("SELECT\r\n*\r\nFROM \"items\"\r\n", sql.Text);
			Pick("checkedRecordListBox", 2);
			Pick("checkedRecordListBox", 3);
			var records = Ui.Field<CheckedListBox>(main, "checkedRecordListBox");
			// Checking name and price removes "*" from the checked records, so the templates use
			// these two columns.
			Assert.Equal(new[] { "name", "price" }, records.CheckedItems.Cast<string>().ToArray());
			Pick("checkedListDML", 1);
			// The INSERT template writes one empty value per checked column.
			Assert.Equal("INSERT INTO \"items\" VALUES\r\n(\r\n'',\r\n'')\r\n", sql.Text);
			Pick("checkedListDML", 2);
			Assert.Equal("UPDATE \"items\" SET \r\n\"name\" = '',\r\n\"price\" = ''\r\n", sql.Text);
			Pick("checkedListDML", 4);
			// The WHERE template is added after the UPDATE text and uses the same checked columns.
			Assert.Equal("UPDATE \"items\" SET \r\n\"name\" = '',\r\n\"price\" = ''\r\nWHERE (\r\n(\"name\") and \r\n(\"price\"));\r\n", sql.Text);
			Pick("checkedListDML", 4);
			// Picking the WHERE item a second time clears the editor and every DML check.
			Assert.Equal(string.Empty, sql.Text);
			Assert.Empty(Ui.Field<CheckedListBox>(main, "checkedListDML").CheckedItems);
			Pick("checkedListDML", 3);
			Assert.Equal("DELETE items\r\n", sql.Text);
			Pick("checkedRecordListBox", 0);
			// Checking "*" again leaves it as the only checked record.
			Assert.Equal(new[] { "*" }, records.CheckedItems.Cast<string>().ToArray());

			Pick("checkedListDCL", 0);
			Pick("checkedListDCL", 3);
			Assert.Equal("BEGIN TRAN ;\r\nCOMMIT TRAN;\r\n", sql.Text);
			Pick("checkedListSP", 3);
			Assert.Equal("SP_RENAME'object_name','new_name' ;\r\n", sql.Text);
			// Unchecking SP item 3 and then checking item 2 leaves only the SP_WHO line.
			Pick("checkedListSP", 3);
			Pick("checkedListSP", 2);
			Assert.Equal("SP_WHO;\r\n", sql.Text);
		}

		[Fact]
		public void SqlFileSavesLoadsAndClears()
		{
			string path = Ui.TempFile(".sql");
			sql.Text = "SELECT 'テスト' FROM items";
			Assert.Empty(Ui.Modal(() => ToolBar("toolBarSqlOpe", "SaveSql"), path));
			// The file holds the editor text in shift_jis with nothing added, so loading it back
			// restores the text exactly.
			Assert.Equal(Encoding.GetEncoding("shift_jis").GetBytes(sql.Text), File.ReadAllBytes(path));
			ToolBar("toolBarSqlOpe", "SQLClear");
			Assert.Equal(string.Empty, sql.Text);
			Assert.Empty(Ui.Modal(() => ToolBar("toolBarSqlOpe", "LoadSql"), path));
			Assert.Equal("SELECT 'テスト' FROM items", sql.Text);
		}

		[Fact]
		public void MessageLogSavesAndClearsAfterConfirmation()
		{
			Select("データベース");
			Run("select 1");
			string path = Ui.TempFile(".log");
			Assert.Empty(Ui.Modal(() => ToolBar("toolBarSqlLog", "Save"), path));
			Assert.Equal(Encoding.GetEncoding("shift_jis").GetBytes(log.Text), File.ReadAllBytes(path));
			// LogClear asks for confirmation; Cancel keeps the log, and OK clears it after one
			// message.
			Assert.Equal(new[] { "ログをクリアしますか?" }, Ui.Modal(() => ToolBar("toolBarSqlLog", "LogClear"), DialogResult.Cancel));
			Assert.NotEqual(string.Empty, log.Text);
			Assert.Single(Ui.Modal(() => ToolBar("toolBarSqlLog", "LogClear"), DialogResult.OK));
			Assert.Equal(string.Empty, log.Text);
		}
	}
}
