/*
 * Tests the connect flow against the StandIn fixture shared by the "server" collection: a
 * successful connect filling the database tree, failed logins reported in a message and the status
 * bar, clearing the remembered server name, and refreshing the tree. xUnit runs the classes of one
 * collection one after another and passes the same StandIn into each constructor. That is why
 * tests that change the server's tables undo the change before they end.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SQLViewer.Tests
{
	[Collection("server")]
	public class ConnectTests
	{
		readonly StandIn server;

		public ConnectTests(StandIn server)
		{
			this.server = server;
		}

		static string[] Texts(TreeNode node)
		{
			// Keeps the child nodes in tree order, so Assert.Equal on the result also checks their
			// order.
			return node.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
		}

		[Fact]
		public void ConnectFillsTheTreeWithDatabasesAndTheirObjects()
		{
			var main = App.Connected(server);
			try
			{
				var tree = Ui.Field<TreeView>(main, "treeDB");
				Assert.Equal("Server:" + server.Server, tree.Nodes[0].Text);
				// Exactly master and shop are expected, so any extra database left on the shared
				// server would fail this line.
				Assert.Equal(new[] { "master", "shop" }, Texts(App.Node(main, "データベース")));
				Assert.Equal(new[] { "テーブル", "ビュー", "システムテーブル" }, Texts(App.Node(main, "データベース", "shop")));
				Assert.Equal(new[] { "items" }, Texts(App.Node(main, "データベース", "shop", "テーブル")));
				Assert.Equal(new[] { "cheap" }, Texts(App.Node(main, "データベース", "shop", "ビュー")));
				Assert.Contains("sysobjects", Texts(App.Node(main, "データベース", "shop", "システムテーブル")));
				Assert.Equal(new[] { "テーブルデータ", "テーブル定義" }, Texts(App.Node(main, "データベース", "shop", "テーブル", "items")));
				var status = Ui.Field<StatusBar>(main, "stMainBar");
				Assert.Equal(" 接続成功", status.Panels[1].Text);
				// The title carries the "User ID=" piece built by GetConClass, which shows that
				// SQL Server authentication was used.
				Assert.StartsWith("SQL Server Viewer  -  [User ID=" + StandIn.User + "]", main.Text);
				Assert.True(Ui.Field<Panel>(main, "panelSqlOperator").Enabled);
				Assert.True(Ui.Field<MenuItem>(main, "menuRefresh").Enabled);
			}
			finally { main.Dispose(); }
		}

		[Fact]
		public void WrongPasswordReportsTheFailure()
		{
			var main = App.Start();
			try
			{
				// Exactly one text is expected, and it must hold the server's login-failed
				// message; afterwards menuRefresh stays disabled because no connection exists.
				var texts = Ui.Modal(() => Ui.Click(main, "menuConnect_Click"),
					App.Login(server.Server, StandIn.User, "wrong"), DialogResult.OK);
				Assert.Contains("Login failed for user '" + StandIn.User + "'.", Assert.Single(texts));
				Assert.Equal(" 接続失敗", Ui.Field<StatusBar>(main, "stMainBar").Panels[1].Text);
				Assert.False(Ui.Field<MenuItem>(main, "menuRefresh").Enabled);

				texts = Ui.Modal(() => Ui.Click(main, "menuConnect_Click"), (Action<Form>)(f =>
				{
					Ui.Field<RadioButton>(f, "rdoWindows").Checked = true;
					Ui.Click(f, "btnConnect_Click");
				}), DialogResult.OK);
				// Windows login sends no user, so the failure is not the SQL login's.
				Assert.DoesNotContain("Login failed", Assert.Single(texts));
				Assert.Equal(" 接続失敗", Ui.Field<StatusBar>(main, "stMainBar").Panels[1].Text);
			}
			finally { main.Dispose(); }
		}

		[Fact]
		public void ClearServerNameEmptiesTheLoginDialogsServer()
		{
			var main = App.Start();
			try
			{
				// The name typed into one dialog only shows up in a later new frmConnect if it
				// reached ServerName.ini, which the constructor reads.
				App.Login("remembered", "sa", "pw")(new frmConnect());
				Assert.Equal("remembered", Ui.Field<TextBox>(new frmConnect(), "txtServer").Text);
				// Clearing gives one message and empties the file rather than deleting it, so a
				// new dialog reads an empty name.
				Assert.Single(Ui.Modal(() => Ui.Click(main, "menuServerNameClear_Click"), DialogResult.OK));
				Assert.Equal(string.Empty, File.ReadAllText("ServerName.ini"));
				Assert.Equal(string.Empty, Ui.Field<TextBox>(new frmConnect(), "txtServer").Text);
			}
			finally { main.Dispose(); }
		}

		[Fact]
		public void RefreshReadsTheTreeAgain()
		{
			var main = App.Connected(server);
			try
			{
				// The table is created directly on the server, so it can only appear in the tree
				// through the refresh handler.
				server.Sql("shop", "CREATE TABLE refreshed(a int);");
				Ui.Click(main, "menuRefresh_Click");
				Assert.Contains("refreshed", Texts(App.Node(main, "データベース", "shop", "テーブル")));
				// Dropping the table checks that the context menu refresh also rereads the tree,
				// and it leaves the shared server as it was.
				server.Sql("shop", "DROP TABLE refreshed;");
				Ui.Click(main, "cMenuRefresh_Click");
				Assert.DoesNotContain("refreshed", Texts(App.Node(main, "データベース", "shop", "テーブル")));
			}
			finally { main.Dispose(); }
		}
	}
}
