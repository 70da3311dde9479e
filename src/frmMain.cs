/*
 * Main MDI window of a SQL Server browser. It builds a tree of server, databases, object
 * categories and objects, and runs SQL typed into an editor pane. menuConnect_Click must run
 * first: it stores ConStrClass, fills the tree through RefreshTreeDB and enables the editor pane
 * and refresh menu. Every later query reuses the single `con` connection, rebuilding its
 * connection string each time with a Database= part taken from the tree selection. Results go into
 * the active frmTable child window through the static frmTable.frmTableInstance; messages and
 * errors are appended to txtSqlLog. MdiChildNumber counts open child windows and guards every path
 * that writes to a child.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Resources;

namespace SQLViewer
{
	public class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shared by the tree refresh, the table double-click and ExecSQL. Each one overwrites
		/// ConnectionString and opens and closes the connection itself, so only one of them can use
		/// it at a time.
		/// </summary>
		SqlConnection    con = new SqlConnection();
		private System.Windows.Forms.MainMenu mainMenu1;
		/// <summary>
		/// Starts at 1 because Form1_Load shows the first child window before it attaches the
		/// MdiClient add and remove handlers, so that window is never counted by them.
		/// </summary>
		int MdiChildNumber = 1;

		/// <summary>
		/// Connection-string pieces returned by the connect dialog. They are concatenated with no
		/// separators, so each piece carries its own terminator. Until a successful connect this is
		/// unset, which is why the SQL pane and the refresh menu start disabled.
		/// </summary>
		private ConnectionStringClass ConStrClass;

		private System.Windows.Forms.MenuItem menuAddForm;
		private System.Windows.Forms.MenuItem menuExit;
		private System.Windows.Forms.MenuItem menuTForm_Cascade;
		private System.Windows.Forms.MenuItem menuTForm_Vertical;
		private System.Windows.Forms.MenuItem menuTForm_Arrange;
		private System.Windows.Forms.MenuItem menuTForm_Horizon;
		private System.Windows.Forms.MenuItem menuConnect;

		/// <summary>
		/// Lists object names by sysobjects type, sorted by name: S is used for the system-table
		/// category, U for the user-table category and V for the view category of each database
		/// node.
		/// </summary>
		private string SysSQL = "select name from sysobjects where xtype = 'S'  order by name";
		private string UserSQL = "select name from sysobjects where xtype = 'U'   order by name";
		private string ViewSQL = "select name from sysobjects where xtype = 'V'   order by name";

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TreeView treeDB;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuRefresh;
		private System.Windows.Forms.StatusBarPanel statusCon;
		private System.Windows.Forms.StatusBarPanel statusState;
		private System.Windows.Forms.ImageList imageTreeDB;
		private System.Windows.Forms.MenuItem menuServerNameClear;

		/// <summary>
		/// A single dialog instance is created with the form and shown modally again on every Table
		/// Property click, so any state it holds carries over between openings.
		/// </summary>
		private frmTableProperty TProp = new frmTableProperty();
		private System.Windows.Forms.MenuItem menuTableProperty;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.Panel panelSqlOperator;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtDB;
		private System.Windows.Forms.Button btnExec;
		private System.Windows.Forms.TextBox txtSQL;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtTable;
		private System.Windows.Forms.TabControl tabSqlOperator;
		private System.Windows.Forms.TabPage tabSqlLog;
		private System.Windows.Forms.TabPage tabSqlEditor;
		private System.Windows.Forms.TextBox txtSqlLog;
		private System.Windows.Forms.ContextMenu cMenuTree;
		private System.Windows.Forms.MenuItem cMenuRefresh;
		private System.Windows.Forms.Panel panelTreeOperator;

		/// <summary>
		/// Working directory captured at startup. The file save and load paths restore it after
		/// their dialogs, because a file dialog can change the process current directory.
		/// </summary>
		public string CurPath = string.Empty;
		private System.Windows.Forms.SaveFileDialog saveCsvDialog;

		private System.Windows.Forms.MenuItem menuHelp;
		private System.Windows.Forms.MenuItem menuAbout;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.ToolBar toolBarSqlLog;
		private System.Windows.Forms.ToolBarButton toolBarBtnSave;
		private System.Windows.Forms.ImageList imageToolBarIcon;
		private System.Windows.Forms.SaveFileDialog saveLogDialog;
		private System.Windows.Forms.ToolBar toolBarSqlOpe;
		private System.Windows.Forms.ToolBarButton toolBarBtnLoadSql;
		private System.Windows.Forms.ToolBarButton toolBarBtnSaveSql;
		private System.Windows.Forms.SaveFileDialog saveSqlDialog;
		private System.Windows.Forms.OpenFileDialog openSqlDialog;
		private System.Windows.Forms.ToolBarButton toolBarBtnClear;
		private System.Windows.Forms.Splitter splitter3;
		private System.Windows.Forms.Panel panelSQL;
		private System.Windows.Forms.ToolBarButton toolBarBtnSQLClear;
		private System.Windows.Forms.ToolBarButton toolBarBtnExec;
		private System.Windows.Forms.ToolBarButton toolBarBtnSaveCsv;
		private System.Windows.Forms.MenuItem menuWindow;
		private System.Windows.Forms.MenuItem menuFile;
		private System.Windows.Forms.MenuItem menuTool;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuSQLEditor;
		private System.Windows.Forms.MenuItem menuSQLPane;
		private System.Windows.Forms.MenuItem menuTreeDB;
		private System.Windows.Forms.CheckedListBox checkedListSQL;
		private System.Windows.Forms.Splitter splitter2;
		private System.Windows.Forms.TabControl tabControlSQL;
		private System.Windows.Forms.TabPage tabDCL;
		private System.Windows.Forms.Splitter splitter4;
		private System.Windows.Forms.MenuItem menuRecordPane;
		private System.Windows.Forms.CheckedListBox checkedRecordListBox;
		private System.Windows.Forms.TabPage tabHistory;
		private System.Windows.Forms.TabPage tabDDL;
		private System.Windows.Forms.TabPage tabDML;
		private System.Windows.Forms.CheckedListBox checkedListDDL;
		private System.Windows.Forms.CheckedListBox checkedListDML;
		private System.Windows.Forms.TabPage tabSP;
		private System.Windows.Forms.CheckedListBox checkedListDCL;
		private System.Windows.Forms.TabControl tabControlHistory;
		private System.Windows.Forms.TabControl tabControlSQLPanel;
		private System.Windows.Forms.TabPage tabSQL;
		private System.Windows.Forms.Button btnCloseSQLPanel;
		private System.Windows.Forms.Label labelSQLCapPanel;
		private System.Windows.Forms.MenuItem menuNewExec;
		private System.Windows.Forms.MenuItem menuActiveExec;
		private System.Windows.Forms.ContextMenu cMenuExec;
		private System.Windows.Forms.StatusBar stMainBar;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.CheckedListBox checkedListSP;

		public frmMain()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// Mono は既定フォントの大きさに合わせて子コントロールを拡大し、アンカー付きの
			// 「実行」ボタンが画面の外に出るため、自動スケーリングをしない
			this.AutoScale = false;

			// Captured after InitializeComponent and before any dialog can run, so it holds the
			// directory the process started in.
			CurPath = System.IO.Directory.GetCurrentDirectory();

			// Makes the Window menu list the open child windows so the user can switch between
			// them.
			menuWindow.MdiList = true;
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if (components != null) 
				{
					components.Dispose();
				}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds the layout. The tree pane is docked left and the SQL-assist pane right; the
		/// editor and log tabs sit at the bottom, and the centre is left to the MDI client. Toolbar
		/// button Tag strings such as "ExecSQL" and "SaveCsv" are the keys the ButtonClick switches
		/// dispatch on. The DML list item order SELECT, INSERT, UPDATE, DELETE, WHERE is relied on
		/// by index in checkedListDML_SelectedIndexChanged. Tab order puts the editor at index 0
		/// and the message log at index 1.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmMain));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuFile = new System.Windows.Forms.MenuItem();
			this.menuConnect = new System.Windows.Forms.MenuItem();
			this.menuRefresh = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuExit = new System.Windows.Forms.MenuItem();
			this.menuWindow = new System.Windows.Forms.MenuItem();
			this.menuAddForm = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuTForm_Horizon = new System.Windows.Forms.MenuItem();
			this.menuTForm_Vertical = new System.Windows.Forms.MenuItem();
			this.menuTForm_Cascade = new System.Windows.Forms.MenuItem();
			this.menuTForm_Arrange = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuTableProperty = new System.Windows.Forms.MenuItem();
			this.menuTool = new System.Windows.Forms.MenuItem();
			this.menuServerNameClear = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuTreeDB = new System.Windows.Forms.MenuItem();
			this.menuSQLEditor = new System.Windows.Forms.MenuItem();
			this.menuSQLPane = new System.Windows.Forms.MenuItem();
			this.menuRecordPane = new System.Windows.Forms.MenuItem();
			this.menuHelp = new System.Windows.Forms.MenuItem();
			this.menuAbout = new System.Windows.Forms.MenuItem();
			this.panelTreeOperator = new System.Windows.Forms.Panel();
			this.splitter4 = new System.Windows.Forms.Splitter();
			this.checkedRecordListBox = new System.Windows.Forms.CheckedListBox();
			this.treeDB = new System.Windows.Forms.TreeView();
			this.cMenuTree = new System.Windows.Forms.ContextMenu();
			this.cMenuRefresh = new System.Windows.Forms.MenuItem();
			this.panelSqlOperator = new System.Windows.Forms.Panel();
			this.stMainBar = new System.Windows.Forms.StatusBar();
			this.statusCon = new System.Windows.Forms.StatusBarPanel();
			this.statusState = new System.Windows.Forms.StatusBarPanel();
			this.tabSqlOperator = new System.Windows.Forms.TabControl();
			this.tabSqlEditor = new System.Windows.Forms.TabPage();
			this.toolBarSqlOpe = new System.Windows.Forms.ToolBar();
			this.toolBarBtnSaveSql = new System.Windows.Forms.ToolBarButton();
			this.toolBarBtnLoadSql = new System.Windows.Forms.ToolBarButton();
			this.toolBarBtnSQLClear = new System.Windows.Forms.ToolBarButton();
			this.toolBarBtnExec = new System.Windows.Forms.ToolBarButton();
			this.toolBarBtnSaveCsv = new System.Windows.Forms.ToolBarButton();
			this.cMenuExec = new System.Windows.Forms.ContextMenu();
			this.menuActiveExec = new System.Windows.Forms.MenuItem();
			this.menuNewExec = new System.Windows.Forms.MenuItem();
			this.imageToolBarIcon = new System.Windows.Forms.ImageList(this.components);
			this.btnExec = new System.Windows.Forms.Button();
			this.txtSQL = new System.Windows.Forms.TextBox();
			this.tabSqlLog = new System.Windows.Forms.TabPage();
			this.toolBarSqlLog = new System.Windows.Forms.ToolBar();
			this.toolBarBtnSave = new System.Windows.Forms.ToolBarButton();
			this.toolBarBtnClear = new System.Windows.Forms.ToolBarButton();
			this.txtSqlLog = new System.Windows.Forms.TextBox();
			this.imageTreeDB = new System.Windows.Forms.ImageList(this.components);
			this.checkedListSQL = new System.Windows.Forms.CheckedListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtDB = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtTable = new System.Windows.Forms.TextBox();
			this.saveCsvDialog = new System.Windows.Forms.SaveFileDialog();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.saveLogDialog = new System.Windows.Forms.SaveFileDialog();
			this.saveSqlDialog = new System.Windows.Forms.SaveFileDialog();
			this.openSqlDialog = new System.Windows.Forms.OpenFileDialog();
			this.panelSQL = new System.Windows.Forms.Panel();
			this.labelSQLCapPanel = new System.Windows.Forms.Label();
			this.btnCloseSQLPanel = new System.Windows.Forms.Button();
			this.tabControlSQLPanel = new System.Windows.Forms.TabControl();
			this.tabSQL = new System.Windows.Forms.TabPage();
			this.tabControlHistory = new System.Windows.Forms.TabControl();
			this.tabHistory = new System.Windows.Forms.TabPage();
			this.tabControlSQL = new System.Windows.Forms.TabControl();
			this.tabDDL = new System.Windows.Forms.TabPage();
			this.checkedListDDL = new System.Windows.Forms.CheckedListBox();
			this.tabDML = new System.Windows.Forms.TabPage();
			this.checkedListDML = new System.Windows.Forms.CheckedListBox();
			this.tabDCL = new System.Windows.Forms.TabPage();
			this.checkedListDCL = new System.Windows.Forms.CheckedListBox();
			this.tabSP = new System.Windows.Forms.TabPage();
			this.checkedListSP = new System.Windows.Forms.CheckedListBox();
			this.splitter3 = new System.Windows.Forms.Splitter();
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.panelTreeOperator.SuspendLayout();
			this.panelSqlOperator.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusCon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusState)).BeginInit();
			this.tabSqlOperator.SuspendLayout();
			this.tabSqlEditor.SuspendLayout();
			this.tabSqlLog.SuspendLayout();
			this.panelSQL.SuspendLayout();
			this.tabControlSQLPanel.SuspendLayout();
			this.tabSQL.SuspendLayout();
			this.tabControlHistory.SuspendLayout();
			this.tabHistory.SuspendLayout();
			this.tabControlSQL.SuspendLayout();
			this.tabDDL.SuspendLayout();
			this.tabDML.SuspendLayout();
			this.tabDCL.SuspendLayout();
			this.tabSP.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuFile,
																					  this.menuWindow,
																					  this.menuTool,
																					  this.menuHelp});
			// 
			// menuFile
			// 
			this.menuFile.Index = 0;
			this.menuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuConnect,
																					 this.menuRefresh,
																					 this.menuItem5,
																					 this.menuExit});
			this.menuFile.Text = "ファイル(&F)";
			// 
			// menuConnect
			// 
			this.menuConnect.Index = 0;
			this.menuConnect.Text = "データベースに接続(&C)";
			this.menuConnect.Click += new System.EventHandler(this.menuConnect_Click);
			// 
			// menuRefresh
			// 
			this.menuRefresh.Enabled = false;
			this.menuRefresh.Index = 1;
			this.menuRefresh.Text = "リフレッシュ(&R)";
			this.menuRefresh.Click += new System.EventHandler(this.menuRefresh_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 2;
			this.menuItem5.Text = "-";
			// 
			// menuExit
			// 
			this.menuExit.Index = 3;
			this.menuExit.Text = "アプリケーションの終了(&X)";
			this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
			// 
			// menuWindow
			// 
			this.menuWindow.Index = 1;
			this.menuWindow.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.menuAddForm,
																					   this.menuItem3,
																					   this.menuTForm_Horizon,
																					   this.menuTForm_Vertical,
																					   this.menuTForm_Cascade,
																					   this.menuTForm_Arrange,
																					   this.menuItem4,
																					   this.menuTableProperty});
			this.menuWindow.Text = "ウィンドウ(&W)";
			// 
			// menuAddForm
			// 
			this.menuAddForm.Index = 0;
			this.menuAddForm.Text = "テーブルフォームを追加(&A)";
			this.menuAddForm.Click += new System.EventHandler(this.menuAddForm_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 1;
			this.menuItem3.Text = "-";
			// 
			// menuTForm_Horizon
			// 
			this.menuTForm_Horizon.Index = 2;
			this.menuTForm_Horizon.Text = "上下に並べて表示(&O)";
			this.menuTForm_Horizon.Click += new System.EventHandler(this.menuTForm_Horizon_Click);
			// 
			// menuTForm_Vertical
			// 
			this.menuTForm_Vertical.Index = 3;
			this.menuTForm_Vertical.Text = "左右に並べて表示(&V)";
			this.menuTForm_Vertical.Click += new System.EventHandler(this.menuTForm_Vertical_Click);
			// 
			// menuTForm_Cascade
			// 
			this.menuTForm_Cascade.Index = 4;
			this.menuTForm_Cascade.Text = "重ねて表示(&C)";
			this.menuTForm_Cascade.Click += new System.EventHandler(this.menuTForm_Cascade_Click);
			// 
			// menuTForm_Arrange
			// 
			this.menuTForm_Arrange.Index = 5;
			this.menuTForm_Arrange.Text = "アイコンの整列(&I)";
			this.menuTForm_Arrange.Click += new System.EventHandler(this.menuTForm_Arrange_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 6;
			this.menuItem4.Text = "-";
			// 
			// menuTableProperty
			// 
			this.menuTableProperty.Index = 7;
			this.menuTableProperty.Text = "テーブルプロパティ(&P)";
			this.menuTableProperty.Click += new System.EventHandler(this.menuTableProperty_Click);
			// 
			// menuTool
			// 
			this.menuTool.Index = 2;
			this.menuTool.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuServerNameClear,
																					 this.menuItem6,
																					 this.menuItem2,
																					 this.menuItem1,
																					 this.menuTreeDB,
																					 this.menuSQLEditor,
																					 this.menuSQLPane,
																					 this.menuRecordPane});
			this.menuTool.Text = "設定(&S)";
			// 
			// menuServerNameClear
			// 
			this.menuServerNameClear.Index = 0;
			this.menuServerNameClear.Text = "サーバー名のクリア(&C)";
			this.menuServerNameClear.Click += new System.EventHandler(this.menuServerNameClear_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 1;
			this.menuItem6.Text = "-";
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 2;
			this.menuItem2.Text = "SQL履歴のクリア(&S)";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 3;
			this.menuItem1.Text = "-";
			// 
			// menuTreeDB
			// 
			this.menuTreeDB.Checked = true;
			this.menuTreeDB.Index = 4;
			this.menuTreeDB.Text = "ツリーペインの表示(&T)";
			this.menuTreeDB.Click += new System.EventHandler(this.menuTreeDB_Click);
			// 
			// menuSQLEditor
			// 
			this.menuSQLEditor.Checked = true;
			this.menuSQLEditor.Index = 5;
			this.menuSQLEditor.Text = "SQLエディタの表示(&E)";
			this.menuSQLEditor.Click += new System.EventHandler(this.menuSQLEditor_Click);
			// 
			// menuSQLPane
			// 
			this.menuSQLPane.Checked = true;
			this.menuSQLPane.Index = 6;
			this.menuSQLPane.Text = "SQL支援ペインの表示(&P)";
			this.menuSQLPane.Click += new System.EventHandler(this.menuSQLPane_Click);
			// 
			// menuRecordPane
			// 
			this.menuRecordPane.Checked = true;
			this.menuRecordPane.Index = 7;
			this.menuRecordPane.Text = "レコードリストの表示(&R)";
			this.menuRecordPane.Click += new System.EventHandler(this.menuRecordPane_Click);
			// 
			// menuHelp
			// 
			this.menuHelp.Index = 3;
			this.menuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuAbout});
			this.menuHelp.Text = "ヘルプ(&H)";
			// 
			// menuAbout
			// 
			this.menuAbout.Index = 0;
			this.menuAbout.Text = "バージョン情報(&A)";
			this.menuAbout.Click += new System.EventHandler(this.menuAbout_Click);
			// 
			// panelTreeOperator
			// 
			this.panelTreeOperator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelTreeOperator.Controls.Add(this.splitter4);
			this.panelTreeOperator.Controls.Add(this.checkedRecordListBox);
			this.panelTreeOperator.Controls.Add(this.treeDB);
			this.panelTreeOperator.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelTreeOperator.Location = new System.Drawing.Point(0, 0);
			this.panelTreeOperator.Name = "panelTreeOperator";
			this.panelTreeOperator.Size = new System.Drawing.Size(200, 561);
			this.panelTreeOperator.TabIndex = 5;
			// 
			// splitter4
			// 
			this.splitter4.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter4.Location = new System.Drawing.Point(0, 468);
			this.splitter4.Name = "splitter4";
			this.splitter4.Size = new System.Drawing.Size(196, 3);
			this.splitter4.TabIndex = 21;
			this.splitter4.TabStop = false;
			// 
			// checkedRecordListBox
			// 
			this.checkedRecordListBox.CheckOnClick = true;
			this.checkedRecordListBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkedRecordListBox.Location = new System.Drawing.Point(0, 468);
			this.checkedRecordListBox.Name = "checkedRecordListBox";
			this.checkedRecordListBox.Size = new System.Drawing.Size(196, 88);
			this.checkedRecordListBox.TabIndex = 20;
			this.checkedRecordListBox.SelectedIndexChanged += new System.EventHandler(this.checkedRecordListBox_SelectedIndexChanged);
			// 
			// treeDB
			// 
			this.treeDB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.treeDB.ContextMenu = this.cMenuTree;
			this.treeDB.Dock = System.Windows.Forms.DockStyle.Top;
			this.treeDB.ImageIndex = -1;
			this.treeDB.Indent = 14;
			this.treeDB.ItemHeight = 16;
			this.treeDB.Location = new System.Drawing.Point(0, 0);
			this.treeDB.Name = "treeDB";
			this.treeDB.SelectedImageIndex = -1;
			this.treeDB.Size = new System.Drawing.Size(196, 468);
			this.treeDB.TabIndex = 19;
			this.treeDB.DoubleClick += new System.EventHandler(this.treeDB_Click);
			this.treeDB.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeDB_AfterSelect);
			// 
			// cMenuTree
			// 
			this.cMenuTree.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.cMenuRefresh});
			// 
			// cMenuRefresh
			// 
			this.cMenuRefresh.Index = 0;
			this.cMenuRefresh.Text = "リフレッシュ(&R)";
			this.cMenuRefresh.Click += new System.EventHandler(this.cMenuRefresh_Click);
			// 
			// panelSqlOperator
			// 
			this.panelSqlOperator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelSqlOperator.Controls.Add(this.stMainBar);
			this.panelSqlOperator.Controls.Add(this.tabSqlOperator);
			this.panelSqlOperator.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelSqlOperator.Enabled = false;
			this.panelSqlOperator.Location = new System.Drawing.Point(203, 349);
			this.panelSqlOperator.Name = "panelSqlOperator";
			this.panelSqlOperator.Size = new System.Drawing.Size(357, 212);
			this.panelSqlOperator.TabIndex = 16;
			// 
			// stMainBar
			// 
			this.stMainBar.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.stMainBar.Location = new System.Drawing.Point(0, 188);
			this.stMainBar.Name = "stMainBar";
			this.stMainBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						 this.statusCon,
																						 this.statusState});
			this.stMainBar.ShowPanels = true;
			this.stMainBar.Size = new System.Drawing.Size(353, 20);
			this.stMainBar.TabIndex = 40;
			// 
			// statusCon
			// 
			this.statusCon.Width = 120;
			// 
			// statusState
			// 
			this.statusState.Width = 90;
			// 
			// tabSqlOperator
			// 
			this.tabSqlOperator.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tabSqlOperator.Controls.Add(this.tabSqlEditor);
			this.tabSqlOperator.Controls.Add(this.tabSqlLog);
			this.tabSqlOperator.ImageList = this.imageTreeDB;
			this.tabSqlOperator.ItemSize = new System.Drawing.Size(88, 22);
			this.tabSqlOperator.Location = new System.Drawing.Point(0, 2);
			this.tabSqlOperator.Name = "tabSqlOperator";
			this.tabSqlOperator.SelectedIndex = 0;
			this.tabSqlOperator.Size = new System.Drawing.Size(353, 186);
			this.tabSqlOperator.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
			this.tabSqlOperator.TabIndex = 42;
			// 
			// tabSqlEditor
			// 
			this.tabSqlEditor.Controls.Add(this.toolBarSqlOpe);
			this.tabSqlEditor.Controls.Add(this.btnExec);
			this.tabSqlEditor.Controls.Add(this.txtSQL);
			this.tabSqlEditor.Location = new System.Drawing.Point(4, 26);
			this.tabSqlEditor.Name = "tabSqlEditor";
			this.tabSqlEditor.Size = new System.Drawing.Size(345, 156);
			this.tabSqlEditor.TabIndex = 1;
			this.tabSqlEditor.Text = "SQLエディタ";
			// 
			// toolBarSqlOpe
			// 
			this.toolBarSqlOpe.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBarSqlOpe.AutoSize = false;
			this.toolBarSqlOpe.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																							 this.toolBarBtnSaveSql,
																							 this.toolBarBtnLoadSql,
																							 this.toolBarBtnSQLClear,
																							 this.toolBarBtnExec,
																							 this.toolBarBtnSaveCsv});
			this.toolBarSqlOpe.ButtonSize = new System.Drawing.Size(23, 20);
			this.toolBarSqlOpe.DropDownArrows = true;
			this.toolBarSqlOpe.ImageList = this.imageToolBarIcon;
			this.toolBarSqlOpe.Location = new System.Drawing.Point(0, 0);
			this.toolBarSqlOpe.Name = "toolBarSqlOpe";
			this.toolBarSqlOpe.ShowToolTips = true;
			this.toolBarSqlOpe.Size = new System.Drawing.Size(345, 22);
			this.toolBarSqlOpe.TabIndex = 43;
			this.toolBarSqlOpe.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarSqlOpe_ButtonClick);
			// 
			// toolBarBtnSaveSql
			// 
			this.toolBarBtnSaveSql.ImageIndex = 3;
			this.toolBarBtnSaveSql.Tag = "SaveSql";
			this.toolBarBtnSaveSql.ToolTipText = "SQLを保存";
			// 
			// toolBarBtnLoadSql
			// 
			this.toolBarBtnLoadSql.ImageIndex = 2;
			this.toolBarBtnLoadSql.Tag = "LoadSql";
			this.toolBarBtnLoadSql.ToolTipText = "SQLをロード";
			// 
			// toolBarBtnSQLClear
			// 
			this.toolBarBtnSQLClear.ImageIndex = 4;
			this.toolBarBtnSQLClear.Tag = "SQLClear";
			this.toolBarBtnSQLClear.ToolTipText = "SQLをクリア";
			// 
			// toolBarBtnExec
			// 
			this.toolBarBtnExec.DropDownMenu = this.cMenuExec;
			this.toolBarBtnExec.ImageIndex = 6;
			this.toolBarBtnExec.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.toolBarBtnExec.Tag = "ExecSQL";
			this.toolBarBtnExec.ToolTipText = "SQLステートメントを実行";
			// 
			// toolBarBtnSaveCsv
			// 
			this.toolBarBtnSaveCsv.ImageIndex = 1;
			this.toolBarBtnSaveCsv.Tag = "SaveCsv";
			this.toolBarBtnSaveCsv.ToolTipText = "CSVに保存";
			// 
			// cMenuExec
			// 
			this.cMenuExec.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuActiveExec,
																					  this.menuNewExec});
			// 
			// menuActiveExec
			// 
			this.menuActiveExec.Index = 0;
			this.menuActiveExec.Text = "アクティブなウィンドウに実行";
			this.menuActiveExec.Click += new System.EventHandler(this.menuActiveExec_Click);
			// 
			// menuNewExec
			// 
			this.menuNewExec.Index = 1;
			this.menuNewExec.Text = "新しいウィンドウに実行";
			this.menuNewExec.Click += new System.EventHandler(this.menuNewExec_Click);
			// 
			// imageToolBarIcon
			// 
			this.imageToolBarIcon.ImageSize = new System.Drawing.Size(16, 16);
			this.imageToolBarIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageToolBarIcon.ImageStream")));
			this.imageToolBarIcon.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// btnExec
			// 
			this.btnExec.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnExec.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnExec.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnExec.Location = new System.Drawing.Point(300, 130);
			this.btnExec.Name = "btnExec";
			this.btnExec.Size = new System.Drawing.Size(40, 22);
			this.btnExec.TabIndex = 26;
			this.btnExec.Text = "実行";
			this.btnExec.Click += new System.EventHandler(this.btnExec_Click);
			// 
			// txtSQL
			// 
			this.txtSQL.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtSQL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtSQL.Location = new System.Drawing.Point(0, 22);
			this.txtSQL.Multiline = true;
			this.txtSQL.Name = "txtSQL";
			this.txtSQL.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtSQL.Size = new System.Drawing.Size(298, 131);
			this.txtSQL.TabIndex = 25;
			this.txtSQL.Text = "";
			this.txtSQL.TextChanged += new System.EventHandler(this.txtSQL_TextChanged);
			// 
			// tabSqlLog
			// 
			this.tabSqlLog.Controls.Add(this.toolBarSqlLog);
			this.tabSqlLog.Controls.Add(this.txtSqlLog);
			this.tabSqlLog.Location = new System.Drawing.Point(4, 26);
			this.tabSqlLog.Name = "tabSqlLog";
			this.tabSqlLog.Size = new System.Drawing.Size(345, 156);
			this.tabSqlLog.TabIndex = 0;
			this.tabSqlLog.Text = "メッセージ";
			// 
			// toolBarSqlLog
			// 
			this.toolBarSqlLog.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBarSqlLog.AutoSize = false;
			this.toolBarSqlLog.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																							 this.toolBarBtnSave,
																							 this.toolBarBtnClear});
			this.toolBarSqlLog.ButtonSize = new System.Drawing.Size(23, 20);
			this.toolBarSqlLog.DropDownArrows = true;
			this.toolBarSqlLog.ImageList = this.imageToolBarIcon;
			this.toolBarSqlLog.Location = new System.Drawing.Point(0, 0);
			this.toolBarSqlLog.Name = "toolBarSqlLog";
			this.toolBarSqlLog.ShowToolTips = true;
			this.toolBarSqlLog.Size = new System.Drawing.Size(345, 22);
			this.toolBarSqlLog.TabIndex = 1;
			this.toolBarSqlLog.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarSqlLog_ButtonClick);
			// 
			// toolBarBtnSave
			// 
			this.toolBarBtnSave.ImageIndex = 0;
			this.toolBarBtnSave.Tag = "Save";
			this.toolBarBtnSave.ToolTipText = "ログを保存";
			// 
			// toolBarBtnClear
			// 
			this.toolBarBtnClear.ImageIndex = 4;
			this.toolBarBtnClear.Tag = "LogClear";
			this.toolBarBtnClear.ToolTipText = "ログをクリア";
			// 
			// txtSqlLog
			// 
			this.txtSqlLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtSqlLog.BackColor = System.Drawing.Color.White;
			this.txtSqlLog.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtSqlLog.Location = new System.Drawing.Point(0, 24);
			this.txtSqlLog.Multiline = true;
			this.txtSqlLog.Name = "txtSqlLog";
			this.txtSqlLog.ReadOnly = true;
			this.txtSqlLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtSqlLog.Size = new System.Drawing.Size(345, 132);
			this.txtSqlLog.TabIndex = 0;
			this.txtSqlLog.Text = "";
			// 
			// imageTreeDB
			// 
			this.imageTreeDB.ImageSize = new System.Drawing.Size(16, 16);
			this.imageTreeDB.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageTreeDB.ImageStream")));
			this.imageTreeDB.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// checkedListSQL
			// 
			this.checkedListSQL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.checkedListSQL.CheckOnClick = true;
			this.checkedListSQL.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkedListSQL.HorizontalScrollbar = true;
			this.checkedListSQL.Location = new System.Drawing.Point(0, 0);
			this.checkedListSQL.Name = "checkedListSQL";
			this.checkedListSQL.Size = new System.Drawing.Size(164, 240);
			this.checkedListSQL.TabIndex = 44;
			this.checkedListSQL.SelectedIndexChanged += new System.EventHandler(this.checkedListSQL_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("MS UI Gothic", 9F);
			this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(34, 16);
			this.label1.TabIndex = 28;
			this.label1.Text = "DB：";
			// 
			// txtDB
			// 
			this.txtDB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtDB.Location = new System.Drawing.Point(56, 6);
			this.txtDB.Name = "txtDB";
			this.txtDB.Size = new System.Drawing.Size(112, 19);
			this.txtDB.TabIndex = 27;
			this.txtDB.Text = "";
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("MS UI Gothic", 9F);
			this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label5.Location = new System.Drawing.Point(8, 28);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(48, 16);
			this.label5.TabIndex = 36;
			this.label5.Text = "TABLE：";
			// 
			// txtTable
			// 
			this.txtTable.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtTable.Location = new System.Drawing.Point(56, 26);
			this.txtTable.Name = "txtTable";
			this.txtTable.Size = new System.Drawing.Size(112, 19);
			this.txtTable.TabIndex = 35;
			this.txtTable.Text = "";
			// 
			// saveCsvDialog
			// 
			this.saveCsvDialog.Filter = "すべてのファイル(*.*)|*.*|テキストファイル(*.txt)|*.txt|CSVファイル(*.csv)|*.csv";
			this.saveCsvDialog.FilterIndex = 3;
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(200, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 561);
			this.splitter1.TabIndex = 10;
			this.splitter1.TabStop = false;
			// 
			// saveLogDialog
			// 
			this.saveLogDialog.Filter = "すべてのファイル(*.*)|*.*|テキストファイル(*.txt)|*.txt|Logファイル(*.log)|*.log";
			this.saveLogDialog.FilterIndex = 3;
			// 
			// saveSqlDialog
			// 
			this.saveSqlDialog.Filter = "すべてのファイル(*.*)|*.*|テキストファイル(*.txt)|*.txt|SQLファイル(*.sql)|*.sql";
			this.saveSqlDialog.FilterIndex = 3;
			// 
			// openSqlDialog
			// 
			this.openSqlDialog.Filter = "すべてのファイル(*.*)|*.*|テキストファイル(*.txt)|*.txt|SQLファイル(*.sql)|*.sql";
			this.openSqlDialog.FilterIndex = 3;
			// 
			// panelSQL
			// 
			this.panelSQL.AutoScroll = true;
			this.panelSQL.BackColor = System.Drawing.SystemColors.HotTrack;
			this.panelSQL.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelSQL.Controls.Add(this.labelSQLCapPanel);
			this.panelSQL.Controls.Add(this.btnCloseSQLPanel);
			this.panelSQL.Controls.Add(this.tabControlSQLPanel);
			this.panelSQL.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelSQL.Location = new System.Drawing.Point(560, 0);
			this.panelSQL.Name = "panelSQL";
			this.panelSQL.Size = new System.Drawing.Size(186, 561);
			this.panelSQL.TabIndex = 12;
			// 
			// labelSQLCapPanel
			// 
			this.labelSQLCapPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelSQLCapPanel.BackColor = System.Drawing.SystemColors.HotTrack;
			this.labelSQLCapPanel.Font = new System.Drawing.Font("Arial Black", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelSQLCapPanel.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.labelSQLCapPanel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelSQLCapPanel.Location = new System.Drawing.Point(0, 0);
			this.labelSQLCapPanel.Name = "labelSQLCapPanel";
			this.labelSQLCapPanel.Size = new System.Drawing.Size(162, 20);
			this.labelSQLCapPanel.TabIndex = 23;
			this.labelSQLCapPanel.Text = "SQL　PANE";
			// 
			// btnCloseSQLPanel
			// 
			this.btnCloseSQLPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCloseSQLPanel.BackColor = System.Drawing.Color.Red;
			this.btnCloseSQLPanel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCloseSQLPanel.Font = new System.Drawing.Font("Arial Black", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnCloseSQLPanel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.btnCloseSQLPanel.Location = new System.Drawing.Point(162, 0);
			this.btnCloseSQLPanel.Name = "btnCloseSQLPanel";
			this.btnCloseSQLPanel.Size = new System.Drawing.Size(20, 20);
			this.btnCloseSQLPanel.TabIndex = 21;
			this.btnCloseSQLPanel.Text = "×";
			this.btnCloseSQLPanel.Click += new System.EventHandler(this.btnCloseSQLPanel_Click);
			// 
			// tabControlSQLPanel
			// 
			this.tabControlSQLPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControlSQLPanel.Controls.Add(this.tabSQL);
			this.tabControlSQLPanel.Location = new System.Drawing.Point(0, 20);
			this.tabControlSQLPanel.Name = "tabControlSQLPanel";
			this.tabControlSQLPanel.SelectedIndex = 0;
			this.tabControlSQLPanel.Size = new System.Drawing.Size(182, 538);
			this.tabControlSQLPanel.TabIndex = 20;
			// 
			// tabSQL
			// 
			this.tabSQL.Controls.Add(this.label1);
			this.tabSQL.Controls.Add(this.label5);
			this.tabSQL.Controls.Add(this.txtDB);
			this.tabSQL.Controls.Add(this.tabControlHistory);
			this.tabSQL.Controls.Add(this.tabControlSQL);
			this.tabSQL.Controls.Add(this.txtTable);
			this.tabSQL.Location = new System.Drawing.Point(4, 21);
			this.tabSQL.Name = "tabSQL";
			this.tabSQL.Size = new System.Drawing.Size(174, 513);
			this.tabSQL.TabIndex = 0;
			this.tabSQL.Text = "SQL";
			// 
			// tabControlHistory
			// 
			this.tabControlHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControlHistory.Controls.Add(this.tabHistory);
			this.tabControlHistory.Location = new System.Drawing.Point(0, 246);
			this.tabControlHistory.Name = "tabControlHistory";
			this.tabControlHistory.SelectedIndex = 0;
			this.tabControlHistory.Size = new System.Drawing.Size(172, 266);
			this.tabControlHistory.TabIndex = 47;
			// 
			// tabHistory
			// 
			this.tabHistory.Controls.Add(this.checkedListSQL);
			this.tabHistory.Location = new System.Drawing.Point(4, 21);
			this.tabHistory.Name = "tabHistory";
			this.tabHistory.Size = new System.Drawing.Size(164, 241);
			this.tabHistory.TabIndex = 0;
			this.tabHistory.Text = "履歴";
			// 
			// tabControlSQL
			// 
			this.tabControlSQL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControlSQL.Controls.Add(this.tabDDL);
			this.tabControlSQL.Controls.Add(this.tabDML);
			this.tabControlSQL.Controls.Add(this.tabDCL);
			this.tabControlSQL.Controls.Add(this.tabSP);
			this.tabControlSQL.Location = new System.Drawing.Point(0, 48);
			this.tabControlSQL.Name = "tabControlSQL";
			this.tabControlSQL.SelectedIndex = 0;
			this.tabControlSQL.Size = new System.Drawing.Size(176, 198);
			this.tabControlSQL.TabIndex = 46;
			// 
			// tabDDL
			// 
			this.tabDDL.Controls.Add(this.checkedListDDL);
			this.tabDDL.Location = new System.Drawing.Point(4, 21);
			this.tabDDL.Name = "tabDDL";
			this.tabDDL.Size = new System.Drawing.Size(168, 173);
			this.tabDDL.TabIndex = 1;
			this.tabDDL.Text = "DDL";
			// 
			// checkedListDDL
			// 
			this.checkedListDDL.CheckOnClick = true;
			this.checkedListDDL.ColumnWidth = 10;
			this.checkedListDDL.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkedListDDL.HorizontalScrollbar = true;
			this.checkedListDDL.Items.AddRange(new object[] {
																"CREATE DATABASE",
																"DROP DATABASE",
																"CREATE TABLE",
																"DROP TABLE",
																"ALTER TABLE"});
			this.checkedListDDL.Location = new System.Drawing.Point(0, 0);
			this.checkedListDDL.Name = "checkedListDDL";
			this.checkedListDDL.Size = new System.Drawing.Size(168, 172);
			this.checkedListDDL.TabIndex = 45;
			this.checkedListDDL.SelectedIndexChanged += new System.EventHandler(this.checkedListDDL_SelectedIndexChanged);
			// 
			// tabDML
			// 
			this.tabDML.Controls.Add(this.checkedListDML);
			this.tabDML.Location = new System.Drawing.Point(4, 21);
			this.tabDML.Name = "tabDML";
			this.tabDML.Size = new System.Drawing.Size(168, 187);
			this.tabDML.TabIndex = 2;
			this.tabDML.Text = "DML";
			// 
			// checkedListDML
			// 
			this.checkedListDML.CheckOnClick = true;
			this.checkedListDML.ColumnWidth = 10;
			this.checkedListDML.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkedListDML.HorizontalScrollbar = true;
			this.checkedListDML.Items.AddRange(new object[] {
																"SELECT",
																"INSERT",
																"UPDATE",
																"DELETE",
																"WHERE"});
			this.checkedListDML.Location = new System.Drawing.Point(0, 0);
			this.checkedListDML.Name = "checkedListDML";
			this.checkedListDML.Size = new System.Drawing.Size(168, 187);
			this.checkedListDML.TabIndex = 46;
			this.checkedListDML.SelectedIndexChanged += new System.EventHandler(this.checkedListDML_SelectedIndexChanged);
			// 
			// tabDCL
			// 
			this.tabDCL.Controls.Add(this.checkedListDCL);
			this.tabDCL.Location = new System.Drawing.Point(4, 21);
			this.tabDCL.Name = "tabDCL";
			this.tabDCL.Size = new System.Drawing.Size(168, 187);
			this.tabDCL.TabIndex = 0;
			this.tabDCL.Text = "DCL";
			// 
			// checkedListDCL
			// 
			this.checkedListDCL.CheckOnClick = true;
			this.checkedListDCL.ColumnWidth = 10;
			this.checkedListDCL.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkedListDCL.HorizontalScrollbar = true;
			this.checkedListDCL.Items.AddRange(new object[] {
																"BEGIN TRAN",
																"SAVE TRAN",
																"ROLLBACK TRAN",
																"COMMIT TRAN"});
			this.checkedListDCL.Location = new System.Drawing.Point(0, 0);
			this.checkedListDCL.Name = "checkedListDCL";
			this.checkedListDCL.Size = new System.Drawing.Size(168, 187);
			this.checkedListDCL.TabIndex = 47;
			this.checkedListDCL.SelectedIndexChanged += new System.EventHandler(this.checkedListDCL_SelectedIndexChanged);
			// 
			// tabSP
			// 
			this.tabSP.Controls.Add(this.checkedListSP);
			this.tabSP.Location = new System.Drawing.Point(4, 21);
			this.tabSP.Name = "tabSP";
			this.tabSP.Size = new System.Drawing.Size(168, 187);
			this.tabSP.TabIndex = 3;
			this.tabSP.Text = "StoredProc";
			// 
			// checkedListSP
			// 
			this.checkedListSP.CheckOnClick = true;
			this.checkedListSP.ColumnWidth = 10;
			this.checkedListSP.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkedListSP.HorizontalScrollbar = true;
			this.checkedListSP.Items.AddRange(new object[] {
															   "SP_MONITOR",
															   "SP_HELP",
															   "SP_WHO",
															   "SP_RENAME"});
			this.checkedListSP.Location = new System.Drawing.Point(0, 0);
			this.checkedListSP.Name = "checkedListSP";
			this.checkedListSP.Size = new System.Drawing.Size(168, 187);
			this.checkedListSP.TabIndex = 46;
			this.checkedListSP.SelectedIndexChanged += new System.EventHandler(this.checkedListSP_SelectedIndexChanged);
			// 
			// splitter3
			// 
			this.splitter3.Dock = System.Windows.Forms.DockStyle.Right;
			this.splitter3.Location = new System.Drawing.Point(558, 0);
			this.splitter3.Name = "splitter3";
			this.splitter3.Size = new System.Drawing.Size(2, 349);
			this.splitter3.TabIndex = 13;
			this.splitter3.TabStop = false;
			// 
			// splitter2
			// 
			this.splitter2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter2.Location = new System.Drawing.Point(203, 346);
			this.splitter2.Name = "splitter2";
			this.splitter2.Size = new System.Drawing.Size(355, 3);
			this.splitter2.TabIndex = 18;
			this.splitter2.TabStop = false;
			// 
			// frmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(746, 561);
			this.Controls.Add(this.splitter2);
			this.Controls.Add(this.splitter3);
			this.Controls.Add(this.panelSqlOperator);
			this.Controls.Add(this.panelSQL);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.panelTreeOperator);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.IsMdiContainer = true;
			this.Menu = this.mainMenu1;
			this.Name = "frmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Mdi Viewer";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.panelTreeOperator.ResumeLayout(false);
			this.panelSqlOperator.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.statusCon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusState)).EndInit();
			this.tabSqlOperator.ResumeLayout(false);
			this.tabSqlEditor.ResumeLayout(false);
			this.tabSqlLog.ResumeLayout(false);
			this.panelSQL.ResumeLayout(false);
			this.tabControlSQLPanel.ResumeLayout(false);
			this.tabSQL.ResumeLayout(false);
			this.tabControlHistory.ResumeLayout(false);
			this.tabHistory.ResumeLayout(false);
			this.tabControlSQL.ResumeLayout(false);
			this.tabDDL.ResumeLayout(false);
			this.tabDML.ResumeLayout(false);
			this.tabDCL.ResumeLayout(false);
			this.tabSP.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Runs the message loop on this form; closing it ends the application.
			frmMain form = new frmMain();
			System.Windows.Forms.Application.Run(form);
		}

		/// <summary>
		/// Opens an extra empty table window. Its addition to the MDI client raises ControlAdded,
		/// which bumps MdiChildNumber.
		/// </summary>
		private void menuAddForm_Click(object sender, System.EventArgs e)
		{

			frmTable frmT = new frmTable();	

			// MDIウィンドウだという事を明示的に示す
			frmT.MdiParent = this;

			frmT.Show();

		}

		private void menuRefresh_Click(object sender, System.EventArgs e)
		{
			this.RefreshTreeDB(ConStrClass);				
		}

		/// <summary>
		/// Modal, so the main window is blocked until the dialog closes.
		/// </summary>
		private void menuTableProperty_Click(object sender, System.EventArgs e)
		{
			TProp.ShowDialog();
		}

		/// <summary>
		/// Toggles the tree pane and keeps the menu check mark in step with its visibility. The SQL
		/// editor, SQL pane and record pane handlers below follow the same pattern.
		/// </summary>
		private void menuTreeDB_Click(object sender, System.EventArgs e)
		{
			if(menuTreeDB.Checked)
			{
				panelTreeOperator.Visible = false;
				menuTreeDB.Checked = false;
			}
			else
			{
				panelTreeOperator.Visible = true;
				menuTreeDB.Checked = true;
			}
		}

		private void menuSQLEditor_Click(object sender, System.EventArgs e)
		{
			if(menuSQLEditor.Checked)
			{
				panelSqlOperator.Visible = false;
				menuSQLEditor.Checked = false;
			}
			else
			{
				panelSqlOperator.Visible = true;
				menuSQLEditor.Checked = true;
			}		
		}

		private void menuSQLPane_Click(object sender, System.EventArgs e)
		{
			if(menuSQLPane.Checked)
			{
				panelSQL.Visible = false;
				menuSQLPane.Checked = false;
			}
			else
			{
				panelSQL.Visible = true;
				menuSQLPane.Checked = true;
			}				
		}

		/// <summary>
		/// When the column list is hidden the tree is docked Fill so it takes the whole pane. When
		/// the list is shown the tree goes back to Top with its fixed height above splitter4, and
		/// the list fills the rest.
		/// </summary>
		private void menuRecordPane_Click(object sender, System.EventArgs e)
		{
			if(menuRecordPane.Checked)
			{
				checkedRecordListBox.Visible = false;
				menuRecordPane.Checked = false;
				treeDB.Dock = DockStyle.Fill;
			}
			else
			{
				checkedRecordListBox.Visible = true;
				menuRecordPane.Checked = true;
				treeDB.Dock = DockStyle.Top;
			}				
		}

		/// <summary>
		/// Opens one maximized table window at startup so queries have a target without the user
		/// adding one.
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
		{
			frmTable frmT = new frmTable();	

			// MDIウィンドウだという事を明示的に示す
			frmT.MdiParent = this;

			frmT.WindowState = FormWindowState.Maximized;

			// Seeds the static instance that frmTable-targeting code reads. Later handlers
			// reassign it to ActiveMdiChild before each use.
			frmTable.frmTableInstance = frmT;

			frmT.Show();

			// The MDI client is a control in this form's Controls collection. Its ControlAdded and
			// ControlRemoved events fire as child windows open and close, which keeps
			// MdiChildNumber current.
			MdiClient mc = GetMdiClient(this);

			mc.ControlAdded   += new ControlEventHandler(mc_ControlAdded);
			mc.ControlRemoved += new ControlEventHandler(mc_ControlRemoved);

			treeDB.ImageList = imageTreeDB;

		}
		
		/// <summary>
		/// Each child window added to the MDI client increments the count; ControlRemoved below
		/// decrements it when a child closes.
		/// </summary>
		private void mc_ControlAdded(object sender, ControlEventArgs e) 
		{
			MdiChildNumber = MdiChildNumber + 1;
		}

		private void mc_ControlRemoved(object sender, ControlEventArgs e) 
		{
			MdiChildNumber = MdiChildNumber - 1;
		}

		/// <summary>
		/// Scans the form's top-level controls and returns the first MdiClient, or null when none
		/// is found; one is present when IsMdiContainer is true.
		/// </summary>
		public static MdiClient GetMdiClient(Form f) 
		{
			foreach (Control c in f.Controls) 
			{
				if (c is MdiClient)
					return (MdiClient)c;
			}
			return null;
		}
		private void menuExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		/// <summary>
		/// Runs the editor text, then records it in history unless an item with exactly the same
		/// text (case-sensitive String.Compare) is already listed.
		/// </summary>
		private void btnExec_Click(object sender, System.EventArgs e)
		{
			ExecSQL();

			bool blnAppendFlag = false;

			foreach(object o in checkedListSQL.Items)
			{
				if(String.Compare( txtSQL.Text , o.ToString() ) == 0 )
				{
					blnAppendFlag = true;
				}
			}

			if(blnAppendFlag == false)
			{
				checkedListSQL.Items.Add(txtSQL.Text);
			}

			// Copies the checked indices into a new ArrayList first, because unchecking items
			// changes CheckedIndices and would break enumeration of the live collection.
			foreach(int i in new System.Collections.ArrayList(checkedListSQL.CheckedIndices))
			{
				checkedListSQL.SetItemChecked(i, false);
			}
		}

		private void menuTForm_Horizon_Click(object sender, System.EventArgs e)
		{
			// 上下に並べて表示
			LayoutMdi(MdiLayout.TileHorizontal);
		}

		private void menuTForm_Vertical_Click(object sender, System.EventArgs e)
		{
			// 左右に並べて表示
			LayoutMdi(MdiLayout.TileVertical);
		}

		private void menuTForm_Cascade_Click(object sender, System.EventArgs e)
		{
			// 重ねて表示
			LayoutMdi(MdiLayout.Cascade);
		}

		private void menuTForm_Arrange_Click(object sender, System.EventArgs e)
		{
			// アイコンの整列
			LayoutMdi(MdiLayout.ArrangeIcons);
		}

		/// <summary>
		/// Template fillers: each replaces the editor text with a statement whose ? marks what the
		/// user must fill in. The table templates quote txtTable as a double-quoted identifier.
		/// </summary>
		private void btnCreateDB_Click(object sender, System.EventArgs e)
		{
			// DB作成
			txtSQL.Text = @"CREATE DATABASE ""?"";";			
		}

		/// <summary>
		/// The message asks the user to select some database other than the one being dropped.
		/// ExecSQL connects to the database chosen in the tree, and SQL Server will not drop the
		/// database the session is using.
		/// </summary>
		private void btnDropDB_Click(object sender, System.EventArgs e)
		{
			// DB削除
			MessageBox.Show("削除するデータベース以外のデータベースを、\nデータベース一覧から選択してください。","DB削除",MessageBoxButtons.OK,MessageBoxIcon.Information);
			txtSQL.Text = @"DROP DATABASE ""?"";";			
		}

		private void btnTabelCreate_Click(object sender, System.EventArgs e)
		{
			// TBL作成
			txtSQL.Text = @"CREATE TABLE ""?""(ここを書く);";			

		}

		private void btnTableDelete_Click(object sender, System.EventArgs e)
		{
			// TBL 削除
			txtSQL.Text = "DROP TABLE " + '"' + txtTable.Text +  '"' + ";";

		}

		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			// Select Table
			txtSQL.Text =  "SELECT * FROM "  + '"' + txtTable.Text +  '"' + ";";

		}

		private void btnInsert_Click(object sender, System.EventArgs e)
		{
			// Insert 'txtTable.Text'
			txtSQL.Text =  "INSERT INTO "  + '"' + txtTable.Text +  '"' + " VALUES(?);";
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			// Delete 'txtTable.Text'
			txtSQL.Text =  "DELETE FROM "  + '"' + txtTable.Text + @""" WHERE ?;";

		}

		private void btnUpdate_Click(object sender, System.EventArgs e)
		{
			// Update 'txtTable.Text'
			txtSQL.Text =  "UPDATE " + '"' + txtTable.Text + '"' + " SET WHERE?;";

		}

		/// <summary>
		/// Leaves a literal new-name placeholder in the text, for the user to replace before
		/// running.
		/// </summary>
		private void btnRename_Click(object sender, System.EventArgs e)
		{
			txtSQL.Text = "sp_rename '" + txtTable.Text + @"','新テーブル名';";

		}
		/// <summary>
		/// Truncates ServerName.ini in the current working directory to zero length after the user
		/// confirms. The path is relative, so it depends on that directory.
		/// </summary>
		private void menuServerNameClear_Click(object sender, System.EventArgs e)
		{
			if(  MessageBox.Show("ログインダイアログからサーバー名をクリアします。\nよろしいですか？","サーバー名のクリア",MessageBoxButtons.OKCancel,MessageBoxIcon.Question) == DialogResult.OK)
			{
				//ini Fileの書き込み
				StreamWriter sw = new StreamWriter("ServerName.ini",false);
				sw.Write(String.Empty);
				sw.Close();

			}
		}
		/// <summary>
		/// Shows the connect dialog modally and proceeds only when frm.btnState() returns true. The
		/// status bar shows the server in panel 0 and the connection state in panel 1 throughout.
		/// </summary>
		private void menuConnect_Click(object sender, System.EventArgs e)
		{
			frmConnect frm = new frmConnect();
			frm.ShowDialog();// モーダルでフォーム起動
			if(frm.btnState() == true)
			{
				ConStrClass = frm.GetConClass();
				this.stMainBar.Panels[0].Text = ConStrClass.pServer;
				this.stMainBar.Panels[1].Text = " 接続中...";
				// The panes and the refresh menu are enabled only when the tree built without an
				// outer error. On failure they keep their previous state.
				if(RefreshTreeDB(ConStrClass) == true)
				{
					this.panelSqlOperator.Enabled = true;
					this.panelTreeOperator.Enabled = true;
					this.menuRefresh.Enabled = true;
					// When the security piece contains "false", the title shows pUserID with its
					// last character dropped. Otherwise it reports integrated authentication.
					if(ConStrClass.pIntegrated_Security.IndexOf("false") != -1)
					{
					this.Text = "SQL Server Viewer  -  [" + ConStrClass.pUserID.Remove(ConStrClass.pUserID.Length - 1, 1) + "]";
					}
					else
					{
						this.Text = "SQL Server Viewer  - [Windows統合認証]";
					}
					this.stMainBar.Panels[0].Text = ConStrClass.pServer;
					this.stMainBar.Panels[1].Text = " 接続成功";
				}
				else
				{
					this.stMainBar.Panels[0].Text = ConStrClass.pServer;
					this.stMainBar.Panels[1].Text = " 接続失敗";
				}
			}
		}

		/// <summary>
		/// Wired to the tree's DoubleClick. It acts only on the leaf nodes below each table, view
		/// or system table, loading either the rows or the column definition into the active table
		/// window.
		/// </summary>
		private void treeDB_Click(object sender, System.EventArgs e)
		{
			TreeNode TNode = this.treeDB.SelectedNode;

			//スキーマ選択時終了
			if(this.treeDB.SelectedNode == null)
			{
				return;
			}
			// Depth test relies on short-circuit &&. Each check fails on a shallower node before
			// the next Parent is dereferenced. A leaf sits five levels below the server node:
			// server > folder > database > category > object > leaf. So only a leaf has Parent×5
			// equal to Nodes[0]; for example a category node fails at its Parent.Parent.Parent
			// check.
			if( TNode != treeDB.Nodes[0] &&
				TNode.Parent != treeDB.Nodes[0] &&
				TNode.Parent.Parent != treeDB.Nodes[0] &&
				TNode.Parent.Parent.Parent != treeDB.Nodes[0] &&
				TNode.Parent.Parent.Parent.Parent != treeDB.Nodes[0] &&
				TNode.Parent.Parent.Parent.Parent.Parent == treeDB.Nodes[0])
			{
				// Skipped with a prompt when no child window is open, because results must go into
				// a frmTable.
				if(MdiChildNumber !=0 )
				{

					frmTable.frmTableInstance = (frmTable)this.ActiveMdiChild ;
					SqlDataAdapter Adapter;
					DataSet ds = new DataSet();

					// From a leaf, Parent is the object and Parent.Parent.Parent is the database
					// node.
					string db =  TNode.Parent.Parent.Parent.Text;
					string tbl = TNode.Parent.Text;
					this.txtDB.Text = db;
					this.txtTable.Text = tbl;

					// Reconnects to the chosen database by putting a Database= part between the
					// server piece and the authentication pieces.
					con.ConnectionString = 
						ConStrClass.pServer +
						"Database=" + db + ";" + 
						ConStrClass.pIntegrated_Security +
						ConStrClass.pPooling +
						ConStrClass.pUserID + 
						ConStrClass.pPassword;

					//	テーブルフォームにデータソースをセット
					string colSQL = "SELECT syscolumns.name FROM syscolumns " +
						"LEFT OUTER JOIN sysobjects ON syscolumns.id = sysobjects.id " +
						"JOIN systypes ON syscolumns.xusertype = systypes.xusertype " +
						"WHERE sysobjects.name = @tbl " +
						"order by syscolumns.colid;";

					string TBLnameSQL = string.Empty;

					//テーブルデータで判断
					if(TNode == TNode.Parent.Nodes[0])
					{
						// Leaf 0 is the data leaf. Any " in the name is doubled inside a
						// double-quoted identifier, so a name a"b becomes "a""b".
						TBLnameSQL = "select * from " + '"' + tbl.Replace("\"", "\"\"") + '"';
					}
					else if(TNode == TNode.Parent.Nodes[1]) // テーブル定義
					{
						// Leaf 1 is the definition leaf; GetSQL_tblDef returns a column-metadata
						// query for this object name.
						TBLnameSQL = this.GetSQL_tblDef(tbl);
					}

						//クエリ設定
						Adapter = new SqlDataAdapter(TBLnameSQL ,con);

					try
					{

						con.Open();	

						// The DataTable is named after the object, and that same name is passed to
						// setValuesToDataGrid as its table and caption arguments along with the
						// adapter.
						Adapter.Fill(ds, tbl);

						frmTable.frmTableInstance.setValuesToDataGrid(ds , tbl , tbl , Adapter);
						frmTable.frmTableInstance.Text = @"テーブル " + tbl;
						frmTable.frmTableInstance.stRowCount = ds.Tables[0].Rows.Count.ToString();
	                    


						//レコードリストクリア
						checkedRecordListBox.Items.Clear();

						// Loads the column names into the record list, with the name bound as a
						// 128-character NVarChar parameter rather than spliced into the text.
						SqlCommand  colselect = new SqlCommand(colSQL ,con);
						colselect.Parameters.Add("@tbl", SqlDbType.NVarChar, 128).Value = tbl;
						SqlDataReader colr = colselect.ExecuteReader();
						// Entry 0 is always "*". The DML builders and
						// checkedRecordListBox_SelectedIndexChanged treat index 0 as the
						// all-columns choice, and it starts checked.
						this.checkedRecordListBox.Items.Add("*");
						while(colr.Read())
						{
							//レコード名読み出し
							this.checkedRecordListBox.Items.Add(colr.GetString(0));
						}

						//レコードチェックリストの　*　を選択
						this.checkedRecordListBox.SetItemChecked(0,true);

						colr.Close();						

						//ここでクローズ
						con.Close();
					}
					catch(Exception err)
					{
						//エラー時もクローズ
						con.Close();
						MessageBox.Show(err.Message,"テーブル表示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					}					

				}
				else
				{
					MessageBox.Show("テーブルフォームを追加してください。");
				}
			}		
		
		}

		/// <summary>
		/// Clears and rebuilds the whole tree. An error on the server or the database list is shown
		/// in a message box and returns false. An error on one database only logs to txtSqlLog and
		/// moves on to the next database, so one inaccessible database leaves its categories empty.
		/// </summary>
		private bool RefreshTreeDB(ConnectionStringClass conStrClass)
		{
			treeDB.Nodes.Clear();
			// First connection uses the stored pDatabase piece, only to list databases on the
			// server.
			con.ConnectionString = 
				ConStrClass.pServer +
				ConStrClass.pDatabase +
				ConStrClass.pIntegrated_Security +
				ConStrClass.pPooling +
				ConStrClass.pUserID + 
				ConStrClass.pPassword;

			try{
				con.Open();
				SqlCommand select = new SqlCommand("select name from sysdatabases",con);
				SqlDataReader r = select.ExecuteReader();
				// Server node text is pServer with its last character dropped and '=' turned into
				// ':'. For example a piece "Server=host;" would show as "Server:host".
				treeDB.Nodes.Add(ConStrClass.pServer.Replace("=",":").Remove(ConStrClass.pServer.Length - 1,1) );
				treeDB.Nodes[0].ImageIndex = 0;
				treeDB.Nodes[0].SelectedImageIndex = 0;

				// Add Database Folder
				treeDB.Nodes[0].Nodes.Add("データベース");
				treeDB.Nodes[0].Nodes[0].ImageIndex = 1;
				treeDB.Nodes[0].Nodes[0].SelectedImageIndex = 1;

				// Add Database or Table Name
				int count = 0;
				// The count of database nodes is kept so the later loops can index them; Nodes.Add
				// appends, so index count is the node just added.
				while(r.Read())
				{
					treeDB.Nodes[0].Nodes[0].Nodes.Add(r.GetString(0));
					treeDB.Nodes[0].Nodes[0].Nodes[count].ImageIndex =  2;
					treeDB.Nodes[0].Nodes[0].Nodes[count].SelectedImageIndex = 2;
					count++;
				}
				// Reader and connection are closed before the per-database loop, because that loop
				// reopens `con` with a different connection string.
				r.Close();
				//here conClose
				con.Close();

				// Every database gets three categories in a fixed order: 0 user tables, 1 views, 2
				// system tables. The readers below fill them by those indices, and treeDB_Click
				// relies on the order of the data and definition leaves.
				for(int i = 0 ; i < count ; i++)
				{
					treeDB.Nodes[0].Nodes[0].Nodes[i].Nodes.Add("テーブル");
					treeDB.Nodes[0].Nodes[0].Nodes[i].Nodes.Add("ビュー");
					treeDB.Nodes[0].Nodes[0].Nodes[i].Nodes.Add("システムテーブル");

					treeDB.Nodes[0].Nodes[0].Nodes[i].Nodes[0].ImageIndex = 3;
					treeDB.Nodes[0].Nodes[0].Nodes[i].Nodes[1].ImageIndex = 3;
					treeDB.Nodes[0].Nodes[0].Nodes[i].Nodes[2].ImageIndex = 3;
					treeDB.Nodes[0].Nodes[0].Nodes[i].Nodes[0].SelectedImageIndex = 3;
					treeDB.Nodes[0].Nodes[0].Nodes[i].Nodes[1].SelectedImageIndex = 3;
					treeDB.Nodes[0].Nodes[0].Nodes[i].Nodes[2].SelectedImageIndex = 3;

				}

				// For each database, a fresh connection string naming it is set before opening.
				for(int i = 0 ; i < count ; i++)
				{
					try
					{
						con.ConnectionString =
							ConStrClass.pServer +
							"Database=" + treeDB.Nodes[0].Nodes[0].Nodes[i].Text + ";" +
							ConStrClass.pIntegrated_Security +
							ConStrClass.pPooling +
							ConStrClass.pUserID + 
							ConStrClass.pPassword;

						//Here ConnectionOPEN
						con.Open();

						/////////////////
						// SQL Text
						/////////////////
	              
						SqlCommand selectSys = new SqlCommand(SysSQL,con);
						SqlCommand selectUser = new SqlCommand(UserSQL,con);
						SqlCommand selectView = new SqlCommand(ViewSQL,con);
	 
						// The three readers run one after another, each closed before the next
						// opens, because one connection carries only one open reader at a time by
						// default. Each object gets a data leaf (image 5) and a definition leaf
						// (image 6) in that order.
						SqlDataReader ru = selectUser.ExecuteReader();
						int j = 0;
						while(ru.Read())
						{
							//テーブル
							treeDB.Nodes[0].Nodes[0].Nodes[i].Nodes[0].Nodes.Add(ru.GetString(0));
							//テーブルアイコン
							treeDB.Nodes[0].Nodes[0].Nodes[i].Nodes[0].Nodes[j].ImageIndex = 4;
							treeDB.Nodes[0].Nodes[0].Nodes[i].Nodes[0].Nodes[j].SelectedImageIndex = 4;
							//テーブルデータ
							treeDB.Nodes[0].Nodes[0].Nodes[i].Nodes[0].Nodes[j].Nodes.Add("テーブルデータ");
							treeDB.Nodes[0].Nodes[0].Nodes[i].Nodes[0].Nodes[j].Nodes.Add("テーブル定義");
							//テーブルデータアイコン
							treeDB.Nodes[0].Nodes[0].Nodes[i].Nodes[0].Nodes[j].Nodes[0].ImageIndex = 5;
							treeDB.Nodes[0].Nodes[0].Nodes[i].Nodes[0].Nodes[j].Nodes[1].ImageIndex = 6;
							treeDB.Nodes[0].Nodes[0].Nodes[i].Nodes[0].Nodes[j].Nodes[0].SelectedImageIndex = 5;
							treeDB.Nodes[0].Nodes[0].Nodes[i].Nodes[0].Nodes[j].Nodes[1].SelectedImageIndex = 6;
							j++;
						}
						ru.Close();


						SqlDataReader rv = selectView.ExecuteReader();
						int l = 0;
						while(rv.Read())
						{
							//ビュー
							treeDB.Nodes[0].Nodes[0].Nodes[i].Nodes[1].Nodes.Add(rv.GetString(0));
							//ビューイメージ、アクティベートビューイメージ
							treeDB.Nodes[0].Nodes[0].Nodes[i].Nodes[1].Nodes[l].ImageIndex = 4;
							treeDB.Nodes[0].Nodes[0].Nodes[i].Nodes[1].Nodes[l].SelectedImageIndex = 4;
							//ビュー
							treeDB.Nodes[0].Nodes[0].Nodes[i].Nodes[1].Nodes[l].Nodes.Add("テーブルデータ");
							treeDB.Nodes[0].Nodes[0].Nodes[i].Nodes[1].Nodes[l].Nodes.Add("テーブル定義");
							//ビュー定義イメージ
							treeDB.Nodes[0].Nodes[0].Nodes[i].Nodes[1].Nodes[l].Nodes[0].ImageIndex = 5;
							treeDB.Nodes[0].Nodes[0].Nodes[i].Nodes[1].Nodes[l].Nodes[1].ImageIndex = 6;
							//ビューアクティブイメージ
							treeDB.Nodes[0].Nodes[0].Nodes[i].Nodes[1].Nodes[l].Nodes[0].SelectedImageIndex = 5;
							treeDB.Nodes[0].Nodes[0].Nodes[i].Nodes[1].Nodes[l].Nodes[1].SelectedImageIndex = 6;
							l++;
						}
						rv.Close();	                

						SqlDataReader rs = selectSys.ExecuteReader();
						int k = 0;

						while(rs.Read())
						{
							treeDB.Nodes[0].Nodes[0].Nodes[i].Nodes[2].Nodes.Add(rs.GetString(0));
							treeDB.Nodes[0].Nodes[0].Nodes[i].Nodes[2].Nodes[k].ImageIndex = 4;
							treeDB.Nodes[0].Nodes[0].Nodes[i].Nodes[2].Nodes[k].SelectedImageIndex = 4;
							treeDB.Nodes[0].Nodes[0].Nodes[i].Nodes[2].Nodes[k].Nodes.Add("テーブルデータ");
							treeDB.Nodes[0].Nodes[0].Nodes[i].Nodes[2].Nodes[k].Nodes.Add("テーブル定義");
							treeDB.Nodes[0].Nodes[0].Nodes[i].Nodes[2].Nodes[k].Nodes[0].ImageIndex = 5;
							treeDB.Nodes[0].Nodes[0].Nodes[i].Nodes[2].Nodes[k].Nodes[1].ImageIndex = 6;

							treeDB.Nodes[0].Nodes[0].Nodes[i].Nodes[2].Nodes[k].Nodes[0].SelectedImageIndex = 5;
							treeDB.Nodes[0].Nodes[0].Nodes[i].Nodes[2].Nodes[k].Nodes[1].SelectedImageIndex = 6;

							k++;
						}
						rs.Close();

					}
					catch(Exception e)
					{

						// Logs the error and continues; the Close after the catch runs for every
						// database, failed or not.
						this.txtSqlLog.Text = this.txtSqlLog.Text + e.Message + "\r\n";
					}

					con.Close();

				}
				//ここまでDBの中のテーブルクローズ　ここまでインフォメーションノード
            treeDB.Nodes[0].Expand();
            // Expands only the server and database-folder levels, so each database's categories
            // stay collapsed.
            treeDB.Nodes[0].Nodes[0].Expand();
            return true;

			}
			catch(Exception e)
			{
				// Reached when the server connect or the database listing fails; the false return
				// leaves menuConnect_Click reporting failure.
				MessageBox.Show(e.Message);
				return false;
			}

		}

		private void cMenuRefresh_Click(object sender, System.EventArgs e)
		{
			RefreshTreeDB(ConStrClass);
		}

		private void menuAbout_Click(object sender, System.EventArgs e)
		{
			About   ad = new About();
			ad.ShowDialog();
		}

		private void toolBarSqlLog_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Dispatches on the clicked button's Tag string set in InitializeComponent.
			switch((string)e.Button.Tag)
			{
				case "Save":
					//ログ保存
					// 1.名を付けて保存ダイアログ表示
					// 2.上書き確認	

					DateTime dt = System.DateTime.Now;
					// Default log name joins year, month, day, hour, minute and second with no
					// zero padding. For example hour 9, minute 7 and second 2 contribute "972", so
					// different times can give the same name.
					string str =  dt.Year.ToString() + dt.Month.ToString() + dt.Day.ToString() + dt.Hour.ToString() + dt.Minute.ToString() + dt.Second.ToString() + ".log"; 
					saveLogDialog.FileName = str;
					DialogResult result = saveLogDialog.ShowDialog();

					if(result == DialogResult.OK)
					{
						//ディレクトリをプログラムと同じディレクトリに戻す
						System.IO.Directory.SetCurrentDirectory(CurPath);

						StreamWriter sw = new StreamWriter(@saveLogDialog.FileName,false,System.Text.Encoding.GetEncoding("shift_jis"));

						sw.Write(txtSqlLog.Text);

						sw.Close();
					}
					break;

				case "LogClear":
					// Clears the log only after OK is confirmed.
					DialogResult drs = MessageBox.Show("ログをクリアしますか?","ログのクリア",MessageBoxButtons.OKCancel);
					if(drs == DialogResult.OK)
					{
						txtSqlLog.Clear();
					}
					break;

			}
		}

		private void toolBarSqlOpe_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Editor toolbar dispatch by Tag. File saves and loads use Shift_JIS encoding and
			// reset the working directory to CurPath after the dialog.
			switch((string)e.Button.Tag)
			{
				case "SaveCsv":

					/////////////////////////////////
					//テキストファイルに現在のテーブルビュー結果を出力
					/////////////////////////////////

					string str = String.Empty;
					StreamWriter csvWriter = null;

					try
					{
						// Without an open child window there is no grid to export, so only a log
						// line is written.
						if(MdiChildNumber != 0)
						{
							DialogResult result = saveCsvDialog.ShowDialog();

							if(result == DialogResult.OK)
							{
								//ディレクトリをプログラムと同じディレクトリに戻す
								System.IO.Directory.SetCurrentDirectory(CurPath);

								//csv 書き込み

								csvWriter = new StreamWriter(@saveCsvDialog.FileName,false,System.Text.Encoding.GetEncoding("shift_jis"));

								//DataGridからデータを取得
								///テーブルレコード数
								////////////////////////////////
								frmTable.frmTableInstance = (frmTable)this.ActiveMdiChild ;
								// Exports what the active window's grid shows. The row count comes
								// from the grid's binding context, and the column count from the
								// first table of its DataSet source.
								DataGrid dg = frmTable.frmTableInstance.GetDataGrid();

								int MaxRecord = dg.BindingContext[dg.DataSource, dg.DataMember].Count;
								//テーブルカラム数
								DataSet        ds     = (DataSet)dg.DataSource;
								DataTable      table  = ds.Tables[0] ;
								int colNum = table.Columns.Count;
								//Cell情報
								DataGridCell cell;

								dg.CurrentCell = new DataGridCell(0,0);
								// Each cell is written with ToString and followed by a comma,
								// including the last one, with no quoting. Two rows of a,b and c,d
								// produce "a,b," and "c,d," on separate lines, and WriteLine adds
								// a final extra line break.
								for(int i=0; i < MaxRecord; i++)
								{
									//セルカラム作成
									for(int j=0; j < colNum; j++)
									{
										cell = new DataGridCell(i, j);
										str = str + dg[cell].ToString() + ",";
									}
									str = str + "\r\n";
								}
								//csv 出力
								csvWriter.WriteLine(str);

								//ファイルを閉じる
								csvWriter.Close();

								txtSqlLog.Text = txtSqlLog.Text + ">>>>>>>>>>>>>>>>>>>>>>\r\n";
								txtSqlLog.Text = txtSqlLog.Text + "ファイルに出力しました。\r\n";
								txtSqlLog.Text = txtSqlLog.Text + "<<<<<<<<<<<<<<<<<<<<<<\r\n";
							}
						}
						else
						{
								txtSqlLog.Text = txtSqlLog.Text + ">>>>>>>>>>>>>>>>>>>>>>\r\n";
								txtSqlLog.Text = txtSqlLog.Text + "テーブルフォームを追加してください。\r\n";
								txtSqlLog.Text = txtSqlLog.Text + "<<<<<<<<<<<<<<<<<<<<<<\r\n";

						}
					}
					catch (Exception eb)
					{
						MessageBox.Show(eb.Message);
					}
					finally
					{
						//例外時もファイルを閉じる
						if(csvWriter != null) csvWriter.Close();
					}

					break;

				// Offers SQL.sql as the default name and writes the editor text unchanged.
				case "SaveSql":
					//現在のSQLをファイルに保存
					string fileName = "SQL.sql";
					saveSqlDialog.FileName = fileName;
					DialogResult rSaveSql = saveSqlDialog.ShowDialog();
					if( rSaveSql == DialogResult.OK)
					{
						System.IO.Directory.SetCurrentDirectory(CurPath);
						StreamWriter sw = new StreamWriter(@saveSqlDialog.FileName,false,System.Text.Encoding.GetEncoding("shift_jis"));
						sw.Write(txtSQL.Text);
						sw.Close();
					}
					break;

				// Replaces the editor text with the whole file, read as Shift_JIS.
				case "LoadSql":
					//現在のSQLをファイルから取り込み
					DialogResult rLoadSql = openSqlDialog.ShowDialog();
					if( rLoadSql == DialogResult.OK)
					{
						System.IO.Directory.SetCurrentDirectory(CurPath);
						StreamReader sr = new StreamReader(@openSqlDialog.FileName,System.Text.Encoding.GetEncoding("shift_jis"));
						txtSQL.Text = sr.ReadToEnd();
						sr.Close();
					}
					break;

				case "SQLClear":
					//現在のSQLをクリア
					txtSQL.Clear();
					break;

				case "ExecSQL":
					// Unlike the button and the menu items, this path adds the text to history
					// without checking for an identical entry.
					this.ExecSQL();

					//履歴に保存
					checkedListSQL.Items.Add(txtSQL.Text);

					//ヒストリーのチェックボックスクリア
					foreach(int i in new System.Collections.ArrayList(checkedListSQL.CheckedIndices))
					{
						checkedListSQL.SetItemChecked(i, false);
					}

					break;

			}		
		}

		// SQLエディタ実行
		public void ExecSQL()
		{
			// Runs the editor text against the database the tree selection belongs to, then
			// switches to the log tab and scrolls it to the end. The inner try logs statement
			// failures with the command text. The outer try logs failures before the command is
			// built, such as the connect.
			SqlDataAdapter Adapter;
			SqlCommand select;
			DataSet ds = new DataSet();


			try
			{
				// Server node, database folder or no selection leaves no database to connect to,
				// so it logs a prompt and returns before opening the connection.
				string strDB = string.Empty;
				///////////////////////////
				// DBの選択されたノードを取得 
				///////////////////////////
				if( this.treeDB.SelectedNode == null ||
					this.treeDB.SelectedNode == this.treeDB.Nodes[0] ||
					this.treeDB.SelectedNode == this.treeDB.Nodes[0].Nodes[0]
					)
				{
					txtSqlLog.Text = txtSqlLog.Text + ">>>>>>>>>>>>>>>>>>>>>>\r\n";
					txtSqlLog.Text = txtSqlLog.Text + "オブジェクトを選択してください。\r\n";
					txtSqlLog.Text = txtSqlLog.Text + "<<<<<<<<<<<<<<<<<<<<<<\r\n";

					txtSqlLog.Select(txtSqlLog.Text.Length,0);
					tabSqlOperator.SelectedIndex = 1;
					txtSqlLog.Focus();
					txtSqlLog.ScrollToCaret();

					return;
				}

				// Walks up from the selection to the node whose parent is the database folder. A
				// database, category, object or leaf selection all resolve to the same database
				// name.
				if(this.treeDB.SelectedNode.Parent == this.treeDB.Nodes[0].Nodes[0])
				{
					strDB = this.treeDB.SelectedNode.Text ;	
				}
				else if(this.treeDB.SelectedNode.Parent.Parent == this.treeDB.Nodes[0].Nodes[0])
				{
					strDB = this.treeDB.SelectedNode.Parent.Text ;	
				}
				else if(this.treeDB.SelectedNode.Parent.Parent.Parent == this.treeDB.Nodes[0].Nodes[0])
				{
					strDB = this.treeDB.SelectedNode.Parent.Parent.Text ;	
				}
				else if(this.treeDB.SelectedNode.Parent.Parent.Parent.Parent == this.treeDB.Nodes[0].Nodes[0])
				{
					strDB = this.treeDB.SelectedNode.Parent.Parent.Parent.Text ;	
				}

				// Same concatenation as the tree refresh, with the resolved database name
				// inserted.
				con.ConnectionString =
					ConStrClass.pServer +
					"Database=" + strDB + ";" +
					ConStrClass.pIntegrated_Security +
					ConStrClass.pPooling +
					ConStrClass.pUserID + 
					ConStrClass.pPassword;

				// A single SqlCommand and SqlDataAdapter are built over the same text, so the grid
				// branch and the non-query branches run identical SQL.
				con.Open();
				select = new SqlCommand(txtSQL.Text ,con);

				Adapter = new SqlDataAdapter(txtSQL.Text ,con);

				try
				{
					// SELECT and sp_ text shown in the grid is run once, by Adapter.Fill below;
					// every other branch runs it with ExecuteNonQuery.
					int result = -1;

					//SELECT文のみ　テーブルグリッド表示 
					if(	String.Compare( txtSQL.Text , 0 , "select" , 0 , 6 , true ) == 0 ||
						String.Compare( txtSQL.Text , 0 , "sp_"    , 0 , 3 , true ) == 0 ) 
					{
						// Text must begin at its first character with "select" or "sp_", compared
						// without case; leading spaces send it to the non-query branch. sp_rename
						// is carved out of the grid branch and reports affected rows instead.
						if(String.Compare( txtSQL.Text , 0 , "sp_rename" , 0 , 9 , true ) != 0)
						{
							//テーブル表示時また、現在開いていればアクティブ
							if(MdiChildNumber != 0)
							{
								frmTable.frmTableInstance = (frmTable)this.ActiveMdiChild ;
								Adapter.Fill(ds,"table01");
								frmTable.frmTableInstance.setDataGrid(ds,"table01",select.CommandText);
								frmTable.frmTableInstance.Text = @"テーブル " + select.CommandText;

								txtSqlLog.Text = txtSqlLog.Text + ">>>>>>>>>>>>>>>>>>>>>>\r\n";
								txtSqlLog.Text = txtSqlLog.Text + select.CommandText + "\r\n";
								txtSqlLog.Text = txtSqlLog.Text + "SQL ステートメントは正常に実行されました。\r\n";
								txtSqlLog.Text = txtSqlLog.Text + "<<<<<<<<<<<<<<<<<<<<<<\r\n";

								frmTable.frmTableInstance.stRowCount = ds.Tables[0].Rows.Count.ToString();
							}
							else
							{
								// With no child window the statement is still executed as a
								// non-query before the user is told to add a table window.
								select.ExecuteNonQuery();
								MessageBox.Show("テーブルフォームを追加してください。");

								txtSqlLog.Text = txtSqlLog.Text + ">>>>>>>>>>>>>>>>>>>>>>\r\n";
								txtSqlLog.Text = txtSqlLog.Text + select.CommandText + "\r\n";
								txtSqlLog.Text = txtSqlLog.Text + "テーブルフォームを追加してください。\r\n";
								txtSqlLog.Text = txtSqlLog.Text + "<<<<<<<<<<<<<<<<<<<<<<\r\n";
							}
						}
						else
						{
							result = select.ExecuteNonQuery();
							txtSqlLog.Text = txtSqlLog.Text + ">>>>>>>>>>>>>>>>>>>>>>\r\n";
							txtSqlLog.Text = txtSqlLog.Text + select.CommandText + "\r\n";
							txtSqlLog.Text = txtSqlLog.Text + "SQL ステートメントは正常に実行されました。\r\n";

							if(result >= 0)
							{
								txtSqlLog.Text = txtSqlLog.Text + result.ToString() + "行が影響を受けました。\r\n";
							}
							txtSqlLog.Text = txtSqlLog.Text + "<<<<<<<<<<<<<<<<<<<<<<\r\n";

						}
					}
					else
					{
						result = select.ExecuteNonQuery();
						//結果をSQLエディタへ出力
						txtSqlLog.Text = txtSqlLog.Text + ">>>>>>>>>>>>>>>>>>>>>>\r\n";
						txtSqlLog.Text = txtSqlLog.Text + select.CommandText + "\r\n";
						txtSqlLog.Text = txtSqlLog.Text + "SQL ステートメントは正常に実行されました。\r\n";
						if(result >= 0)
						{
							txtSqlLog.Text = txtSqlLog.Text + result.ToString() + "行が影響を受けました。\r\n";
						}
						txtSqlLog.Text = txtSqlLog.Text + "<<<<<<<<<<<<<<<<<<<<<<\r\n";

					}
				}
				catch(Exception eb)
				{
					//結果をSQLエディタへ出力
					txtSqlLog.Text = txtSqlLog.Text + ">>>>>>>>>>>>>>>>>>>>>>\r\n";
					txtSqlLog.Text = txtSqlLog.Text + select.CommandText + "\r\n";
					txtSqlLog.Text = txtSqlLog.Text + eb.Message + "\r\n";
					txtSqlLog.Text = txtSqlLog.Text + "<<<<<<<<<<<<<<<<<<<<<<\r\n";
				}


			}
			catch(Exception e)
			{
				txtSqlLog.Text = txtSqlLog.Text + ">>>>>>>>>>>>>>>>>>>>>>\r\n";
				txtSqlLog.Text = txtSqlLog.Text + e.Message + "\r\n";
				txtSqlLog.Text = txtSqlLog.Text + "<<<<<<<<<<<<<<<<<<<<<<\r\n";


			}
			// Runs on every path except the early no-selection return: caret to the end of the
			// log, switch to tab 1 (the message log), then scroll there.
			txtSqlLog.Select(txtSqlLog.Text.Length,0);
			tabSqlOperator.SelectedIndex = 1;
			txtSqlLog.Focus();
			txtSqlLog.ScrollToCaret();

			// The connection is closed and disposed here; the next caller reassigns
			// ConnectionString before opening it again.
			con.Close();
			con.Dispose();
		}

		void Adapter_FillError(object sender, System.Data.FillErrorEventArgs e)
		{
			MessageBox.Show("0件処理");
		}

		/// <summary>
		/// Returns a column definition query: name, type, length, precision, scale and nullability
		/// in column order. The table name is embedded as a string literal.
		/// </summary>
		public string GetSQL_tblDef(string TableName)
		{
			// Null becomes an empty name, and single quotes are doubled for the literal, so
			// O'Brien becomes O''Brien.
			string name = TableName == null ? string.Empty : TableName.Replace("'", "''");
			string colSQL = "SELECT syscolumns.name AS 列名 " + 
				",systypes.name as データ型名 " +
				",syscolumns.length as サイズ " +
				", syscolumns.prec as 桁数 " +
				", syscolumns.scale as 小数以 " +
				", syscolumns.isnullable as ＮＵＬＬ " +
				"FROM syscolumns " +
				"LEFT OUTER JOIN sysobjects ON syscolumns.id = sysobjects.id " +
				"JOIN systypes ON syscolumns.xusertype = systypes.xusertype " +
				"WHERE sysobjects.name = '" + name + "' " +
				"order by syscolumns.colid;";
			return colSQL;

		}
		private void txtSQL_TextChanged(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Rebuilds the editor text from every checked history entry in list order, each followed
		/// by a line break, so several past statements can be combined into one batch.
		/// </summary>
		private void checkedListSQL_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			txtSQL.Text = string.Empty;
			foreach (object o in checkedListSQL.CheckedItems)
			{
				txtSQL.Text += this.checkedListSQL.GetItemText(o) + "\r\n";
			}
		}

		/// <summary>
		/// Rebuilds the editor from all checked DDL keywords. The two table forms append txtTable
		/// unquoted; for example DROP TABLE with table T1 gives "DROP TABLE T1;".
		/// </summary>
		private void checkedListDDL_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string tbl = this.txtTable.Text;

			txtSQL.Text = string.Empty;

			foreach (object o in checkedListDDL.CheckedItems)
			{
				switch(this.checkedListDDL.GetItemText(o))
				{
					case "CREATE DATABASE" :
						txtSQL.Text = txtSQL.Text + this.checkedListDDL.GetItemText(o) + " ;\r\n";
						break;
			
					case "DROP DATABASE":
						txtSQL.Text = txtSQL.Text + this.checkedListDDL.GetItemText(o) + " ;\r\n";
						break;

					case "CREATE TABLE":
						txtSQL.Text = txtSQL.Text + this.checkedListDDL.GetItemText(o) + " ;\r\n";
						break;

					case "DROP TABLE":
						txtSQL.Text = txtSQL.Text + this.checkedListDDL.GetItemText(o) + " " + tbl + ";\r\n";
						break;

					case "ALTER TABLE":
						txtSQL.Text = txtSQL.Text + this.checkedListDDL.GetItemText(o) + " " + tbl + ";\r\n";
						break;

				}
			
			}
		}

		/// <summary>
		/// Builds a statement skeleton from the clicked DML item and the columns checked in the
		/// record list. SELECT, INSERT, UPDATE and DELETE are mutually exclusive, and checking one
		/// also unchecks WHERE. WHERE appends to the current text, so it must be checked after the
		/// statement.
		/// </summary>
		private void checkedListDML_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string tbl = this.txtTable.Text;
			string strSQL = string.Empty;
			bool first;

			// Branches on the clicked index, then on whether that item is now checked.
			if(checkedListDML.SelectedIndex == 0)//SELECT
			{
				if(checkedListDML.GetItemChecked(0) == true)
				{
					// 　他のDML選択を解除する
					if(checkedListDML.GetItemChecked(1) == true)
					{
						checkedListDML.SetItemChecked(1,false);
					}
					if(checkedListDML.GetItemChecked(2) == true)
					{
						checkedListDML.SetItemChecked(2,false);
					}
					if(checkedListDML.GetItemChecked(3) == true)
					{
						checkedListDML.SetItemChecked(3,false);
					}
					if(checkedListDML.GetItemChecked(4) == true)
					{
						checkedListDML.SetItemChecked(4,false);
					}

					strSQL = string.Empty;

					// The first column gets no leading comma. Columns a and b give "SELECT", then
					// "a", and "b" on separate lines, then FROM "T"; "*" is written unquoted.
					first = true;
					foreach(object o in checkedRecordListBox.CheckedItems)
					{
						if(first == true)
						{
							first = false;
						}
						else
						{
							strSQL = strSQL + ",";
						}

						if(String.Compare("*",o.ToString())==0)
						{
							strSQL = strSQL + "\r\n" + o.ToString();
						}
						else
						{
							strSQL = strSQL + "\r\n" + '"' + o.ToString()  + '"';
						}
					}

					this.txtSQL.Text = "SELECT" + strSQL + "\r\nFROM " + '"' + tbl + '"' + "\r\n";
				}
				else
				{
					txtSQL.Text = string.Empty;
				}

			}
			else if (checkedListDML.SelectedIndex == 1)
			{
				if(checkedListDML.GetItemChecked(1) == true)
				{
					//  他のDML選択を解除する
					if(checkedListDML.GetItemChecked(0) == true)
					{
						checkedListDML.SetItemChecked(0,false);
					}
					if(checkedListDML.GetItemChecked(2) == true)
					{
						checkedListDML.SetItemChecked(2,false);
					}
					if(checkedListDML.GetItemChecked(3) == true)
					{
						checkedListDML.SetItemChecked(3,false);
					}
					if(checkedListDML.GetItemChecked(4) == true)
					{
						checkedListDML.SetItemChecked(4,false);
					}

					strSQL = string.Empty;

					first = true;
					foreach(object o in checkedRecordListBox.CheckedItems)
					{
						if(first == true)
						{
							first = false;
						}
						else
						{
							strSQL = strSQL + ",";
						}
						// One empty-string value per checked entry, the "*" entry included, so the
						// value count matches the checked entries rather than the table's columns.
						strSQL = strSQL + "\r\n" + "''";
					}

					this.txtSQL.Text = "INSERT INTO " + '"' + tbl + '"' + " VALUES" + "\r\n(" + strSQL +")\r\n"; 
				}

			}
			else if (checkedListDML.SelectedIndex == 2)
			{
				if(checkedListDML.GetItemChecked(2) == true)
				{
					//  他のDML選択を解除する
					if(checkedListDML.GetItemChecked(0) == true)
					{
						checkedListDML.SetItemChecked(0,false);
					}
					if(checkedListDML.GetItemChecked(1) == true)
					{
						checkedListDML.SetItemChecked(1,false);
					}
					if(checkedListDML.GetItemChecked(3) == true)
					{
						checkedListDML.SetItemChecked(3,false);
					}
					if(checkedListDML.GetItemChecked(4) == true)
					{
						checkedListDML.SetItemChecked(4,false);
					}

					strSQL = string.Empty;

					first = true;
					foreach(object o in checkedRecordListBox.CheckedItems)
					{
						if(first == true)
						{
							first = false;
						}
						else
						{
							strSQL = strSQL + ",";
						}

						// "*" gets no assignment, but the comma logic still counts it. Checking
						// only "*" leaves an empty SET clause.
						if(String.Compare("*",o.ToString())!=0)
						{
							strSQL = strSQL + "\r\n" + '"' + o.ToString() +'"' + " = " +"''";
						}
					}

					this.txtSQL.Text = "UPDATE " + '"' + tbl + '"' + " SET " + strSQL + "\r\n";

				}

			}
			else if (checkedListDML.SelectedIndex == 3)
			{
				if(checkedListDML.GetItemChecked(3) == true)
				{

					//  他のDML選択を解除する
					if(checkedListDML.GetItemChecked(0) == true)
					{
						checkedListDML.SetItemChecked(0,false);
					}
					if(checkedListDML.GetItemChecked(1) == true)
					{
						checkedListDML.SetItemChecked(1,false);
					}
					if(checkedListDML.GetItemChecked(2) == true)
					{
						checkedListDML.SetItemChecked(2,false);
					}
					if(checkedListDML.GetItemChecked(4) == true)
					{
						checkedListDML.SetItemChecked(4,false);
					}

					// Table name is appended without quotes and no WHERE is added; checking WHERE
					// next appends one.
					this.txtSQL.Text = "DELETE " + tbl + "\r\n";
				}
			}
			else if (checkedListDML.SelectedIndex == 4)
			{
				// Each checked column becomes a parenthesised quoted name joined by " and ",
				// wrapped in an outer pair. Columns a and b give WHERE (("a") and ("b")); with a
				// line break before each column.
				if(checkedListDML.GetItemChecked(4) == true)
				{
					strSQL = string.Empty;

					first = true;
					foreach(object o in checkedRecordListBox.CheckedItems)
					{
						if(first == true)
						{
							first = false;
						}
						else
						{
							strSQL = strSQL + " and " ;
						}
						
						strSQL = strSQL + "\r\n" + "(" + '"' + o.ToString() + '"' + ")" ;

					}

					this.txtSQL.Text = this.txtSQL.Text + "WHERE " + "(" + strSQL + ")" + ";\r\n";

				}
				else
				{

					// Unchecking WHERE resets the other four items and empties the editor.
					checkedListDML.SetItemChecked(0,false);
					checkedListDML.SetItemChecked(3,false);
					checkedListDML.SetItemChecked(1,false);
					checkedListDML.SetItemChecked(2,false);
			
					txtSQL.Text = string.Empty;
				}

			}
		}

		/// <summary>
		/// Keeps "*" and specific columns exclusive: selecting entry 0 unchecks every column, and
		/// selecting any column unchecks "*". It acts on the selected index, not the check state.
		/// </summary>
		private void checkedRecordListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(checkedRecordListBox.SelectedIndex == 0)
			{
				for(int i = 1 ; i < this.checkedRecordListBox.Items.Count ; i++)
				{
					checkedRecordListBox.SetItemChecked(i,false);
				}
			}
			else
			{
				checkedRecordListBox.SetItemChecked(0,false);
			}
		}

		/// <summary>
		/// Rebuilds the editor from all checked transaction keywords in list order, with no
		/// transaction names.
		/// </summary>
		private void checkedListDCL_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			txtSQL.Text = string.Empty;

			foreach (object o in checkedListDCL.CheckedItems)
			{
				switch(this.checkedListDCL.GetItemText(o))
				{
					case "BEGIN TRAN":
						txtSQL.Text = txtSQL.Text + this.checkedListDCL.GetItemText(o) + " ;\r\n";
						break;
			
					case "SAVE TRAN":
						txtSQL.Text = txtSQL.Text + this.checkedListDCL.GetItemText(o) + " ;\r\n";
						break;

					case "ROLLBACK TRAN":
						txtSQL.Text = txtSQL.Text + this.checkedListDCL.GetItemText(o) + " ;\r\n";
						break;

					case "COMMIT TRAN":
						txtSQL.Text = txtSQL.Text + this.checkedListDCL.GetItemText(o) + ";\r\n";
						break;
				}			
			}
		}

		/// <summary>
		/// Hides the SQL pane and clears the menu check so the menu toggle stays in step.
		/// </summary>
		private void btnCloseSQLPanel_Click(object sender, System.EventArgs e)
		{
			panelSQL.Visible = false;
			menuSQLPane.Checked = false;
			//menu_SQLの状態を変更
		}

		/// <summary>
		/// Same run-then-record sequence as btnExec_Click: duplicate text is not added twice, and
		/// all history checks are cleared.
		/// </summary>
		private void menuActiveExec_Click(object sender, System.EventArgs e)
		{
			this.ExecSQL();
			
			//履歴の表示
			bool blnAppendFlag = false;

			foreach(object o in checkedListSQL.Items)
			{
				if(String.Compare( txtSQL.Text , o.ToString() ) == 0 )
				{
					blnAppendFlag = true;
				}
			}

			//リストの中に同じ物が存在しない場合だけ追加する
			if(blnAppendFlag == false)
			{
				checkedListSQL.Items.Add(txtSQL.Text);
			}

			//ヒストリーのチェックボックスクリア
			foreach(int i in new System.Collections.ArrayList(checkedListSQL.CheckedIndices))
			{
				checkedListSQL.SetItemChecked(i, false);
			}

		}

		/// <summary>
		/// The new window is shown before ExecSQL, so it is the active child that ExecSQL casts and
		/// fills.
		/// </summary>
		private void menuNewExec_Click(object sender, System.EventArgs e)
		{
			//新しいwinで実行
			frmTable frmT = new frmTable();	

			// MDIウィンドウだという事を明示的に示す
			frmT.MdiParent = this;

			frmT.Show();
			
			
			
			this.ExecSQL();
			
			//履歴の保存
			bool blnAppendFlag = false;

			foreach(object o in checkedListSQL.Items)
			{
				if(String.Compare( txtSQL.Text , o.ToString() ) == 0 )
				{
					blnAppendFlag = true;
				}
			}

			//リストの中に同じ物が存在しない場合だけ追加する
			if(blnAppendFlag == false)
			{
				checkedListSQL.Items.Add(txtSQL.Text);
			}

			//ヒストリーのチェックボックスクリア
			foreach(int i in new System.Collections.ArrayList(checkedListSQL.CheckedIndices))
			{
				checkedListSQL.SetItemChecked(i, false);
			}

		}

		/// <summary>
		/// Removes every history entry.
		/// </summary>
		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			//履歴クリア
			this.checkedListSQL.Items.Clear();
		}

		/// <summary>
		/// Rebuilds the editor from the checked procedures. SP_RENAME gets two placeholder
		/// arguments written directly after the name, as "SP_RENAME'object_name','new_name' ;".
		/// </summary>
		private void checkedListSP_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			txtSQL.Text = string.Empty;

			foreach (object o in checkedListSP.CheckedItems)
			{
				switch(this.checkedListSP.GetItemText(o))
				{
					case "SP_RENAME":
						txtSQL.Text = txtSQL.Text + "SP_RENAME" + @"'object_name'" + @",'new_name'" + " ;\r\n";
						break;
			
					case "SP_MONITOR":
						txtSQL.Text = txtSQL.Text + "SP_MONITOR" + ";\r\n";
						break;

					case "SP_WHO":
						txtSQL.Text = txtSQL.Text + "SP_WHO" + ";\r\n";
						break;

					case "SP_HELP":
						txtSQL.Text = txtSQL.Text + this.checkedListSP.GetItemText(o) + ";\r\n";
						break;
				}			
			}
		}

		/// <summary>
		/// Copies the database and object name of the new selection into txtDB and txtTable, which
		/// the DDL, DML and template builders read.
		/// </summary>
		private void treeDB_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			TreeNode TNode = this.treeDB.SelectedNode;

			//スキーマ選択時終了
			if(this.treeDB.SelectedNode == null)
			{
				return;
			}
			// Server and folder nodes carry no database, so the fields are left unchanged.
			if( TNode == treeDB.Nodes[0] ||
				TNode.Parent == treeDB.Nodes[0])
			{
				return;
			}

			// Depth is found by how many Parent steps reach the server node: 2 for a database, 3
			// for a category, which is skipped, 4 for an object and 5 for a leaf.
			if(TNode.Parent.Parent == treeDB.Nodes[0])
			{
				// データベース
				this.txtDB.Text = TNode.Text;
				this.txtTable.Text = string.Empty;
			}
			else if(TNode.Parent.Parent.Parent == treeDB.Nodes[0])
			{
				return;
			}
			else if(TNode.Parent.Parent.Parent.Parent == treeDB.Nodes[0])
			{
				// テーブル
				this.txtDB.Text = TNode.Parent.Parent.Text;
				this.txtTable.Text = TNode.Text;
			}
			else if(TNode.Parent.Parent.Parent.Parent.Parent == treeDB.Nodes[0])
			{
				// テーブルデータ・テーブル定義
				this.txtDB.Text = TNode.Parent.Parent.Parent.Text;
				// For a leaf, the object name comes from its parent and the database from three
				// levels up.
				this.txtTable.Text = TNode.Parent.Text;
			}

		}
	}
}
