using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SQLViewer.Tests
{
	/// <summary>Reaches the forms' private members and answers their modal dialogs.</summary>
	static class Ui
	{
		const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		public static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, All).GetValue(o);
		}

		public static object Call(object o, string name, params object[] args)
		{
			try { return o.GetType().GetMethod(name, All).Invoke(o, args); }
			catch (TargetInvocationException e) { throw e.InnerException; }
		}

		// Calls an event handler as its control does.
		public static void Click(object form, string handler)
		{
			Call(form, handler, form, EventArgs.Empty);
		}

		// A new path in the tests' own folder.
		public static string TempFile(string ext)
		{
			string dir = Path.Combine(Path.GetTempPath(), "sqlviewer-tests");
			Directory.CreateDirectory(dir);
			return Path.Combine(dir, Guid.NewGuid().ToString("N") + ext);
		}

		public static void Pump()
		{
			for (int i = 0; i < 10; i++) Application.DoEvents();
		}

		/// <summary>
		/// Runs the action and answers each modal dialog it opens, in order: a DialogResult closes a
		/// message box, a string is the path chosen in a file dialog, an Action&lt;Form&gt; handles the
		/// program's own dialog. Returns the message boxes' texts; one past the answers is closed with
		/// Cancel and noted as unexpected.
		/// </summary>
		public static List<string> Modal(Action action, params object[] answers)
		{
			var texts = new List<string>();
			var queue = new Queue<object>(answers);
			var seen = new HashSet<Form>();
			var timer = new Timer { Interval = 50 };
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
				{
					if (!f.Modal || !f.Visible || seen.Contains(f)) continue;
					seen.Add(f);
					object answer = queue.Count > 0 ? queue.Dequeue() : null;
					string type = f.GetType().Name;
					if (type == "MessageBoxForm")
					{
						texts.Add(Field<string>(f, "msgbox_text"));
						if (!(answer is DialogResult)) texts.Add("UNEXPECTED");
						f.DialogResult = answer is DialogResult ? (DialogResult)answer : DialogResult.Cancel;
					}
					else if (type == "DialogForm" && answer is string)
					{
						// What the dialog's own OK button leaves behind, without its clean-up, after
						// which Mono's timers of the thread stop.
						var dialog = f.GetType().GetField("owner", All).GetValue(f);
						typeof(FileDialog).GetField("fileNames", All).SetValue(dialog, new[] { (string)answer });
						typeof(FileDialog).GetField("disable_form_closed_event", All).SetValue(dialog, true);
						f.DialogResult = DialogResult.OK;
					}
					else if (answer is Action<Form>)
					{
						((Action<Form>)answer)(f);
					}
					else
					{
						texts.Add("UNEXPECTED " + type);
						f.DialogResult = DialogResult.Cancel;
					}
					break;
				}
			};
			timer.Start();
			try { action(); Pump(); }
			finally { timer.Stop(); timer.Dispose(); }
			return texts;
		}
	}

	/// <summary>The SQL Server stand-in of stubs/, started on a free port with a new data folder.</summary>
	public class StandIn : IDisposable
	{
		public const string User = "viewer", Password = "secret";
		readonly Process process;
		public readonly string Data;
		public readonly string Server;

		public StandIn()
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			while (!File.Exists(Path.Combine(dir, "stubs", "sqlserver.py"))) dir = Path.GetDirectoryName(dir);
			Data = Path.Combine(Path.GetTempPath(), "sqlviewer-test-" + Guid.NewGuid().ToString("N"));
			var info = new ProcessStartInfo("python3", string.Format("\"{0}\" --data \"{1}\" --login {2}:{3} --port 0",
				Path.Combine(dir, "stubs", "sqlserver.py"), Data, User, Password))
			{ UseShellExecute = false, RedirectStandardOutput = true };
			process = Process.Start(info);
			string line = process.StandardOutput.ReadLine();
			Server = line.Substring(line.IndexOf("127.0.0.1:")).Replace(':', ',');
			Sql("master", "CREATE DATABASE shop;");
			Sql("shop", "CREATE TABLE items(id integer primary key, name nvarchar(20) not null, price float);" +
				"INSERT INTO items VALUES(1, 'りんご', 120.5);INSERT INTO items VALUES(2, 'pen, blue', 80);" +
				"INSERT INTO items VALUES(3, 'say \"hi\"', NULL);CREATE VIEW cheap AS SELECT name FROM items WHERE price < 100;");
		}

		SqlConnection Open(string db)
		{
			var con = new SqlConnection(string.Format("Server={0};Database={1};User ID={2};Password={3};Pooling=false;", Server, db, User, Password));
			con.Open();
			return con;
		}

		public int Sql(string db, string text)
		{
			using (var con = Open(db)) return new SqlCommand(text, con).ExecuteNonQuery();
		}

		public object Scalar(string db, string text)
		{
			using (var con = Open(db)) return new SqlCommand(text, con).ExecuteScalar();
		}

		public void Dispose()
		{
			if (!process.HasExited) process.Kill();
			process.WaitForExit();
			Directory.Delete(Data, true);
		}
	}

	[CollectionDefinition("server")]
	public class ServerCollection : ICollectionFixture<StandIn> { }

	/// <summary>Starts the program as frmMain.Main does and connects it through the login dialog.</summary>
	static class App
	{
		public static frmMain Start()
		{
			var main = new frmMain();
			Assert.Empty(Ui.Modal(main.Show));
			return main;
		}

		public static Action<Form> Login(string server, string user, string password)
		{
			return f =>
			{
				Ui.Field<TextBox>(f, "txtServer").Text = server;
				Ui.Field<TextBox>(f, "txtUser").Text = user;
				Ui.Field<TextBox>(f, "txtPassword").Text = password;
				Ui.Click(f, "btnConnect_Click");
			};
		}

		public static frmMain Connected(StandIn server)
		{
			var main = Start();
			var texts = Ui.Modal(() => Ui.Click(main, "menuConnect_Click"), Login(server.Server, StandIn.User, StandIn.Password));
			Assert.Empty(texts);
			return main;
		}

		// Finds a node by its path of texts below the server node.
		public static TreeNode Node(frmMain main, params string[] path)
		{
			TreeNode node = Ui.Field<TreeView>(main, "treeDB").Nodes[0];
			foreach (string text in path)
			{
				TreeNode next = null;
				foreach (TreeNode child in node.Nodes) if (child.Text == text) next = child;
				Assert.True(next != null, "no node " + text + " under " + node.Text);
				node = next;
			}
			return node;
		}

		// Selects a node and double-clicks it, as the user does in the tree.
		public static void Open(frmMain main, params string[] path)
		{
			Ui.Field<TreeView>(main, "treeDB").SelectedNode = Node(main, path);
			Ui.Click(main, "treeDB_Click");
			Ui.Pump();
		}
	}
}
