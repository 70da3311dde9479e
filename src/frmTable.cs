/*
 * Shows query results in a DataGrid, restyles the grid on load from the user config XML, writes
 * grid edits back to the database through a stored SqlDataAdapter, and exports the shown rows to a
 * Shift-JIS CSV file. Outside code pushes data in through setDataGrid, setValuesToDataGrid or
 * setDataSource, and sets the row-count panel through stRowCount. An update needs
 * setValuesToDataGrid to have supplied the adapter first. Both update paths and the CSV export
 * cast DataSource to DataSet, so while the grid holds the constructor's DataTable or a DataView
 * the cast throws and its message box reports it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Xml.XPath;
using System.Xml;
using System.IO;
using System.Text;

namespace SQLViewer
{
	/// <summary>
	/// frmTable の概要の説明です。
	/// </summary>
	public class frmTable : System.Windows.Forms.Form
	{
		private System.Windows.Forms.DataGrid dataGrid1;
		/// <summary>
		/// Stays null until setValuesToDataGrid runs; setDataGrid and setDataSource leave whatever
		/// adapter was stored before.
		/// </summary>
		private System.Data.SqlClient.SqlDataAdapter SqlAdapter;
		/// <summary>
		/// Reassigned from the grid's DataSource at each update and read nowhere else.
		/// </summary>
		private System.Data.DataSet upDataSet;
		private System.Windows.Forms.ToolBarButton toolBarBtnUpdate;
		private System.Windows.Forms.ToolBar toolBarTable;
		private System.Windows.Forms.ImageList imageListToolBar;
		private System.Windows.Forms.Button btnUpdate;
		private System.Windows.Forms.ToolBarButton toolBarBtnSaveCsv;
		private System.Windows.Forms.SaveFileDialog saveCsvDialog;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.StatusBar statusBarTable;
		private System.Windows.Forms.StatusBarPanel stPanelRowCount;
		private System.Windows.Forms.StatusBarPanel stLabelRowCount;

		// 現在のパス
		private string CurPath = String.Empty;

		/// <summary>
		/// Captures the current directory at construction so the CSV export can restore it after
		/// the save dialog.
		/// </summary>
		public frmTable()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// 結果を表示する前のグリッドにも空の DataTable を持たせる
			// (Mono の DataGrid はデータソースのないままフォーカスを失うと例外になる)
			dataGrid1.DataSource = new DataTable();

			// 現在のパスの保存
			CurPath = System.IO.Directory.GetCurrentDirectory();
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナ で生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmTable));
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.btnUpdate = new System.Windows.Forms.Button();
			this.imageListToolBar = new System.Windows.Forms.ImageList(this.components);
			this.toolBarTable = new System.Windows.Forms.ToolBar();
			this.toolBarBtnUpdate = new System.Windows.Forms.ToolBarButton();
			this.toolBarBtnSaveCsv = new System.Windows.Forms.ToolBarButton();
			this.saveCsvDialog = new System.Windows.Forms.SaveFileDialog();
			this.statusBarTable = new System.Windows.Forms.StatusBar();
			this.stLabelRowCount = new System.Windows.Forms.StatusBarPanel();
			this.stPanelRowCount = new System.Windows.Forms.StatusBarPanel();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.stLabelRowCount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.stPanelRowCount)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGrid1
			// 
			this.dataGrid1.AccessibleDescription = ((string)(resources.GetObject("dataGrid1.AccessibleDescription")));
			this.dataGrid1.AccessibleName = ((string)(resources.GetObject("dataGrid1.AccessibleName")));
			this.dataGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dataGrid1.Anchor")));
			this.dataGrid1.AlternatingBackColor = System.Drawing.SystemColors.Desktop;
			this.dataGrid1.AllowSorting = false;
			this.dataGrid1.BackColor = System.Drawing.SystemColors.ScrollBar;
			this.dataGrid1.BackgroundColor = System.Drawing.SystemColors.ControlDarkDark;
			this.dataGrid1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dataGrid1.BackgroundImage")));
			this.dataGrid1.CaptionBackColor = System.Drawing.SystemColors.Window;
			this.dataGrid1.CaptionFont = ((System.Drawing.Font)(resources.GetObject("dataGrid1.CaptionFont")));
			this.dataGrid1.CaptionForeColor = System.Drawing.SystemColors.Desktop;
			this.dataGrid1.CaptionText = resources.GetString("dataGrid1.CaptionText");
			this.dataGrid1.DataMember = "";
			this.dataGrid1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dataGrid1.Dock")));
			this.dataGrid1.Enabled = ((bool)(resources.GetObject("dataGrid1.Enabled")));
			this.dataGrid1.FlatMode = true;
			this.dataGrid1.Font = ((System.Drawing.Font)(resources.GetObject("dataGrid1.Font")));
			this.dataGrid1.ForeColor = System.Drawing.SystemColors.Desktop;
			this.dataGrid1.HeaderBackColor = System.Drawing.SystemColors.ControlDark;
			this.dataGrid1.HeaderFont = ((System.Drawing.Font)(resources.GetObject("dataGrid1.HeaderFont")));
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dataGrid1.ImeMode")));
			this.dataGrid1.Location = ((System.Drawing.Point)(resources.GetObject("dataGrid1.Location")));
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.ParentRowsBackColor = System.Drawing.SystemColors.Window;
			this.dataGrid1.ParentRowsForeColor = System.Drawing.SystemColors.Desktop;
			this.dataGrid1.ReadOnly = true;
			this.dataGrid1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dataGrid1.RightToLeft")));
			this.dataGrid1.SelectionBackColor = System.Drawing.SystemColors.MenuText;
			this.dataGrid1.SelectionForeColor = System.Drawing.SystemColors.InactiveCaption;
			this.dataGrid1.Size = ((System.Drawing.Size)(resources.GetObject("dataGrid1.Size")));
			this.dataGrid1.TabIndex = ((int)(resources.GetObject("dataGrid1.TabIndex")));
			this.dataGrid1.TabStop = false;
			this.dataGrid1.Visible = ((bool)(resources.GetObject("dataGrid1.Visible")));
			// 
			// btnUpdate
			// 
			this.btnUpdate.AccessibleDescription = ((string)(resources.GetObject("btnUpdate.AccessibleDescription")));
			this.btnUpdate.AccessibleName = ((string)(resources.GetObject("btnUpdate.AccessibleName")));
			this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnUpdate.Anchor")));
			this.btnUpdate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnUpdate.BackgroundImage")));
			this.btnUpdate.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnUpdate.Dock")));
			this.btnUpdate.Enabled = ((bool)(resources.GetObject("btnUpdate.Enabled")));
			this.btnUpdate.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnUpdate.FlatStyle")));
			this.btnUpdate.Font = ((System.Drawing.Font)(resources.GetObject("btnUpdate.Font")));
			this.btnUpdate.Image = ((System.Drawing.Image)(resources.GetObject("btnUpdate.Image")));
			this.btnUpdate.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnUpdate.ImageAlign")));
			this.btnUpdate.ImageIndex = ((int)(resources.GetObject("btnUpdate.ImageIndex")));
			this.btnUpdate.ImageList = this.imageListToolBar;
			this.btnUpdate.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnUpdate.ImeMode")));
			this.btnUpdate.Location = ((System.Drawing.Point)(resources.GetObject("btnUpdate.Location")));
			this.btnUpdate.Name = "btnUpdate";
			this.btnUpdate.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnUpdate.RightToLeft")));
			this.btnUpdate.Size = ((System.Drawing.Size)(resources.GetObject("btnUpdate.Size")));
			this.btnUpdate.TabIndex = ((int)(resources.GetObject("btnUpdate.TabIndex")));
			this.btnUpdate.Text = resources.GetString("btnUpdate.Text");
			this.btnUpdate.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnUpdate.TextAlign")));
			this.btnUpdate.Visible = ((bool)(resources.GetObject("btnUpdate.Visible")));
			this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
			// 
			// imageListToolBar
			// 
			this.imageListToolBar.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageListToolBar.ImageSize")));
			this.imageListToolBar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolBar.ImageStream")));
			this.imageListToolBar.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// toolBarTable
			// 
			this.toolBarTable.AccessibleDescription = ((string)(resources.GetObject("toolBarTable.AccessibleDescription")));
			this.toolBarTable.AccessibleName = ((string)(resources.GetObject("toolBarTable.AccessibleName")));
			this.toolBarTable.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("toolBarTable.Anchor")));
			this.toolBarTable.Appearance = ((System.Windows.Forms.ToolBarAppearance)(resources.GetObject("toolBarTable.Appearance")));
			this.toolBarTable.AutoSize = ((bool)(resources.GetObject("toolBarTable.AutoSize")));
			this.toolBarTable.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolBarTable.BackgroundImage")));
			this.toolBarTable.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																							 this.toolBarBtnUpdate,
																							 this.toolBarBtnSaveCsv});
			this.toolBarTable.ButtonSize = ((System.Drawing.Size)(resources.GetObject("toolBarTable.ButtonSize")));
			this.toolBarTable.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("toolBarTable.Dock")));
			this.toolBarTable.DropDownArrows = ((bool)(resources.GetObject("toolBarTable.DropDownArrows")));
			this.toolBarTable.Enabled = ((bool)(resources.GetObject("toolBarTable.Enabled")));
			this.toolBarTable.Font = ((System.Drawing.Font)(resources.GetObject("toolBarTable.Font")));
			this.toolBarTable.ImageList = this.imageListToolBar;
			this.toolBarTable.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("toolBarTable.ImeMode")));
			this.toolBarTable.Location = ((System.Drawing.Point)(resources.GetObject("toolBarTable.Location")));
			this.toolBarTable.Name = "toolBarTable";
			this.toolBarTable.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("toolBarTable.RightToLeft")));
			this.toolBarTable.ShowToolTips = ((bool)(resources.GetObject("toolBarTable.ShowToolTips")));
			this.toolBarTable.Size = ((System.Drawing.Size)(resources.GetObject("toolBarTable.Size")));
			this.toolBarTable.TabIndex = ((int)(resources.GetObject("toolBarTable.TabIndex")));
			this.toolBarTable.TextAlign = ((System.Windows.Forms.ToolBarTextAlign)(resources.GetObject("toolBarTable.TextAlign")));
			this.toolBarTable.Visible = ((bool)(resources.GetObject("toolBarTable.Visible")));
			this.toolBarTable.Wrappable = ((bool)(resources.GetObject("toolBarTable.Wrappable")));
			this.toolBarTable.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarTable_ButtonClick);
			// 
			// toolBarBtnUpdate
			// 
			this.toolBarBtnUpdate.Enabled = ((bool)(resources.GetObject("toolBarBtnUpdate.Enabled")));
			this.toolBarBtnUpdate.ImageIndex = ((int)(resources.GetObject("toolBarBtnUpdate.ImageIndex")));
			this.toolBarBtnUpdate.Tag = "update";
			this.toolBarBtnUpdate.Text = resources.GetString("toolBarBtnUpdate.Text");
			this.toolBarBtnUpdate.ToolTipText = resources.GetString("toolBarBtnUpdate.ToolTipText");
			this.toolBarBtnUpdate.Visible = ((bool)(resources.GetObject("toolBarBtnUpdate.Visible")));
			// 
			// toolBarBtnSaveCsv
			// 
			this.toolBarBtnSaveCsv.Enabled = ((bool)(resources.GetObject("toolBarBtnSaveCsv.Enabled")));
			this.toolBarBtnSaveCsv.ImageIndex = ((int)(resources.GetObject("toolBarBtnSaveCsv.ImageIndex")));
			this.toolBarBtnSaveCsv.Tag = "SaveCsv";
			this.toolBarBtnSaveCsv.Text = resources.GetString("toolBarBtnSaveCsv.Text");
			this.toolBarBtnSaveCsv.ToolTipText = resources.GetString("toolBarBtnSaveCsv.ToolTipText");
			this.toolBarBtnSaveCsv.Visible = ((bool)(resources.GetObject("toolBarBtnSaveCsv.Visible")));
			// 
			// saveCsvDialog
			// 
			this.saveCsvDialog.Filter = resources.GetString("saveCsvDialog.Filter");
			this.saveCsvDialog.FilterIndex = 3;
			this.saveCsvDialog.Title = resources.GetString("saveCsvDialog.Title");
			// 
			// statusBarTable
			// 
			this.statusBarTable.AccessibleDescription = ((string)(resources.GetObject("statusBarTable.AccessibleDescription")));
			this.statusBarTable.AccessibleName = ((string)(resources.GetObject("statusBarTable.AccessibleName")));
			this.statusBarTable.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("statusBarTable.Anchor")));
			this.statusBarTable.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("statusBarTable.BackgroundImage")));
			this.statusBarTable.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("statusBarTable.Dock")));
			this.statusBarTable.Enabled = ((bool)(resources.GetObject("statusBarTable.Enabled")));
			this.statusBarTable.Font = ((System.Drawing.Font)(resources.GetObject("statusBarTable.Font")));
			this.statusBarTable.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("statusBarTable.ImeMode")));
			this.statusBarTable.Location = ((System.Drawing.Point)(resources.GetObject("statusBarTable.Location")));
			this.statusBarTable.Name = "statusBarTable";
			this.statusBarTable.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																							   this.stLabelRowCount,
																							   this.stPanelRowCount});
			this.statusBarTable.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("statusBarTable.RightToLeft")));
			this.statusBarTable.ShowPanels = true;
			this.statusBarTable.Size = ((System.Drawing.Size)(resources.GetObject("statusBarTable.Size")));
			this.statusBarTable.TabIndex = ((int)(resources.GetObject("statusBarTable.TabIndex")));
			this.statusBarTable.Text = resources.GetString("statusBarTable.Text");
			this.statusBarTable.Visible = ((bool)(resources.GetObject("statusBarTable.Visible")));
			// 
			// stLabelRowCount
			// 
			this.stLabelRowCount.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("stLabelRowCount.Alignment")));
			this.stLabelRowCount.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.Raised;
			this.stLabelRowCount.Icon = ((System.Drawing.Icon)(resources.GetObject("stLabelRowCount.Icon")));
			this.stLabelRowCount.MinWidth = ((int)(resources.GetObject("stLabelRowCount.MinWidth")));
			this.stLabelRowCount.Text = resources.GetString("stLabelRowCount.Text");
			this.stLabelRowCount.ToolTipText = resources.GetString("stLabelRowCount.ToolTipText");
			this.stLabelRowCount.Width = ((int)(resources.GetObject("stLabelRowCount.Width")));
			// 
			// stPanelRowCount
			// 
			this.stPanelRowCount.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("stPanelRowCount.Alignment")));
			this.stPanelRowCount.Icon = ((System.Drawing.Icon)(resources.GetObject("stPanelRowCount.Icon")));
			this.stPanelRowCount.MinWidth = ((int)(resources.GetObject("stPanelRowCount.MinWidth")));
			this.stPanelRowCount.Text = resources.GetString("stPanelRowCount.Text");
			this.stPanelRowCount.ToolTipText = resources.GetString("stPanelRowCount.ToolTipText");
			this.stPanelRowCount.Width = ((int)(resources.GetObject("stPanelRowCount.Width")));
			// 
			// frmTable
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.statusBarTable);
			this.Controls.Add(this.toolBarTable);
			this.Controls.Add(this.btnUpdate);
			this.Controls.Add(this.dataGrid1);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "frmTable";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Load += new System.EventHandler(this.frmTable_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.stLabelRowCount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.stPanelRowCount)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		// frmTableインスタンス操作プロパティ
		private static frmTable _frmTableInstance;
		/// <summary>
		/// Static, so one value is shared by all forms; this class never assigns it itself.
		/// </summary>
		public static frmTable frmTableInstance 
		{
			get { return frmTable._frmTableInstance; }
			set { frmTable._frmTableInstance = value; }
		}

		// DataSetの値をDataGridにセットするメソッド
		public void setDataGrid(DataSet ds, string str, string caption)
		{
			// The data member str picks which table of ds the grid shows; SqlAdapter is not
			// touched.
			this.dataGrid1.SetDataBinding(ds, str);
			this.dataGrid1.CaptionText = caption;
		}

		// DataSetの値をDataGridにセットする
		// さらに更新用にDataAdapterを保存しておく
		public void setValuesToDataGrid(DataSet ds, string str, string caption, SqlDataAdapter adapter)
		{
			// dataGridの設定
			this.dataGrid1.SetDataBinding(ds, str);
			this.dataGrid1.CaptionText = caption;

			// Sqlの更新用(アップデート以外には使わない、、)
			// The adapter is kept only for writing edits back. Its SelectCommand is what
			// SqlCommandBuilder uses to generate the insert, update and delete commands.
			SqlAdapter = adapter;
		}

		// DataView を与えてDataGridに表示させる
		public void setDataSource(DataView dv)
		{
			// Sets no data member, and a DataView is not a DataSet, so a later update or CSV
			// export fails its cast and shows the exception message.
			this.dataGrid1.DataSource = dv;
		}

		// 行番号を与える
		public string stRowCount
		{
			set
			{
				// Stored as given, with no formatting or check.
				stPanelRowCount.Text = value;
			}
			get
			{
				return stPanelRowCount.Text;
			}
		}

		// ユーザー設定ファイルにより、表示を変更させる
		private void frmTable_Load(object sender, System.EventArgs e)
		{
			XmlDocument xdoc = new XmlDocument();
			// With no resolver, DTDs or external entities named in the file are not fetched.
			xdoc.XmlResolver = null;

			try
			{
				// The path is relative, so it resolves against the current directory. A missing
				// or malformed file is reported by the message box below.
				xdoc.Load(defineConfig.UserConfigFile);

				// DataGrid Color
				string DG_CaptionBackColor;
				string DG_CaptionForeColor;
				string DG_HeaderBackColor;
				string DG_HeaderForeColor;
				string DG_ParentRowsBackColor;
				string DG_ParentRowsForeColor;

				string DG_HeaderFont, DG_HeaderFontSize, DG_HeaderFontStyle;
				string DG_FlatMode, DG_BackColor;
				string DG_AlternatingBackColor;
				string DG_ForeColor;
				string DG_Font, DG_FontSize, DG_FontStyle;
				string DG_GridLineColor;
				string DG_LinkColor;
				string DG_SelectionBackColor;
				string DG_SelectionForeColor;
				string DG_BackgroundColor;

				XmlElement root = xdoc.DocumentElement;
				// Settings are read by position, not by element name, in the layout that
				// frmTableProperty writes: each value element is followed by its index element,
				// which is stepped over. Each value element must have a text child. A missing text
				// child makes FirstChild null and throws, and because every read comes before any
				// assignment, no setting is applied at all.
				XmlElement mainSetting = (XmlElement)root.FirstChild;

				XmlElement captionBackColor = (XmlElement)mainSetting.FirstChild;
				DG_CaptionBackColor = captionBackColor.FirstChild.Value;
				// The first NextSibling lands on the index element and the second on the next
				// value, so the 21 values sit at sibling positions 1, 3, 5 … 41. XmlDocument drops
				// whitespace-only text by default, so indentation does not shift these positions,
				// but a comment node would break the XmlElement cast.
				XmlElement captionForeColor = (XmlElement)captionBackColor.NextSibling.NextSibling;
				DG_CaptionForeColor = captionForeColor.FirstChild.Value;
				XmlElement headerBackColor = (XmlElement)captionForeColor.NextSibling.NextSibling;
				DG_HeaderBackColor = headerBackColor.FirstChild.Value;
				XmlElement headerForeColor = (XmlElement)headerBackColor.NextSibling.NextSibling;
				DG_HeaderForeColor = headerForeColor.FirstChild.Value;
				XmlElement parentRowsBackColor = (XmlElement)headerForeColor.NextSibling.NextSibling;
				DG_ParentRowsBackColor = parentRowsBackColor.FirstChild.Value;
				XmlElement parentRowsForeColor = (XmlElement)parentRowsBackColor.NextSibling.NextSibling;
				DG_ParentRowsForeColor = parentRowsForeColor.FirstChild.Value;
				XmlElement headerFont = (XmlElement)parentRowsForeColor.NextSibling.NextSibling;
				DG_HeaderFont = headerFont.FirstChild.Value;
				XmlElement headerFontSize = (XmlElement)headerFont.NextSibling.NextSibling;
				DG_HeaderFontSize = headerFontSize.FirstChild.Value;
				XmlElement headerFontStyle = (XmlElement)headerFontSize.NextSibling.NextSibling;
				DG_HeaderFontStyle = headerFontStyle.FirstChild.Value;
				XmlElement flatMode = (XmlElement)headerFontStyle.NextSibling.NextSibling;
				DG_FlatMode = flatMode.FirstChild.Value;
				XmlElement backColor = (XmlElement)flatMode.NextSibling.NextSibling;
				DG_BackColor = backColor.FirstChild.Value;
				XmlElement alternatingBackColor = (XmlElement)backColor.NextSibling.NextSibling;
				DG_AlternatingBackColor = alternatingBackColor.FirstChild.Value;
				XmlElement foreColor = (XmlElement)alternatingBackColor.NextSibling.NextSibling;
				DG_ForeColor = foreColor.FirstChild.Value;
				XmlElement dataFont = (XmlElement)foreColor.NextSibling.NextSibling;
				DG_Font = dataFont.FirstChild.Value;
				XmlElement dataFontSize = (XmlElement)dataFont.NextSibling.NextSibling;
				DG_FontSize = dataFontSize.FirstChild.Value;
				XmlElement dataFontStyle = (XmlElement)dataFontSize.NextSibling.NextSibling;
				DG_FontStyle = dataFontStyle.FirstChild.Value;
				XmlElement gridLineColor = (XmlElement)dataFontStyle.NextSibling.NextSibling;
				DG_GridLineColor = gridLineColor.FirstChild.Value;
				XmlElement linkColor = (XmlElement)gridLineColor.NextSibling.NextSibling;
				DG_LinkColor = linkColor.FirstChild.Value;
				XmlElement selectionBackColor = (XmlElement)linkColor.NextSibling.NextSibling;
				DG_SelectionBackColor = selectionBackColor.FirstChild.Value;
				XmlElement selectionForeColor = (XmlElement)selectionBackColor.NextSibling.NextSibling;
				DG_SelectionForeColor = selectionForeColor.FirstChild.Value;
				XmlElement backgroundColor = (XmlElement)selectionForeColor.NextSibling.NextSibling;
				DG_BackgroundColor = backgroundColor.FirstChild.Value;

				// データグリッドへの設定
				dataGrid1.CaptionBackColor = Color.FromName(DG_CaptionBackColor);
				// Color.FromName does not throw on a name it doesn't know, such as a misspelling;
				// it returns a color with all ARGB parts zero.
				dataGrid1.CaptionForeColor = Color.FromName(DG_CaptionForeColor);

				//ヘッダー関連
				dataGrid1.HeaderBackColor = Color.FromName(DG_HeaderBackColor);
				dataGrid1.HeaderForeColor = Color.FromName(DG_HeaderForeColor);
				dataGrid1.ParentRowsBackColor = Color.FromName(DG_ParentRowsBackColor);
				dataGrid1.ParentRowsForeColor = Color.FromName(DG_ParentRowsForeColor);
				// Only the exact, case-sensitive "Regular" or "Bold" set a header font; any other
				// style leaves it unchanged. int.Parse rejects a size such as "10.5", and the
				// throw skips every setting after this point, while the colors already applied
				// stay.
				if(String.Compare(DG_HeaderFontStyle, "Regular")==0)
				{
					System.Drawing.Font font = new Font(DG_HeaderFont, int.Parse(DG_HeaderFontSize), FontStyle.Regular);
					dataGrid1.HeaderFont = font;
				}
				else if(String.Compare(DG_HeaderFontStyle, "Bold")==0)
				{
					System.Drawing.Font font = new Font(DG_HeaderFont, int.Parse(DG_HeaderFontSize), FontStyle.Bold);
					dataGrid1.HeaderFont = font;
				}
			
				//データ関連
				if(String.Compare(DG_FlatMode, "false")==0)
				{
					// Only the exact string "false" reaches here; "False" or any other text takes
					// the else branch and keeps flat mode on.
					dataGrid1.FlatMode = false;
				}
				else
				{
					dataGrid1.FlatMode = true;
				}
				dataGrid1.BackColor = Color.FromName(DG_BackColor);
				dataGrid1.AlternatingBackColor = Color.FromName(DG_AlternatingBackColor);
				dataGrid1.ForeColor = Color.FromName(DG_ForeColor);
				// Same rule as the header font: only "Regular" or "Bold" change it, and a size
				// that isn't an integer throws.
				if(String.Compare(DG_FontStyle, "Regular")==0)
				{
					System.Drawing.Font font = new Font(DG_Font, int.Parse(DG_FontSize), FontStyle.Regular);
					dataGrid1.Font = font;
				}
				else if(String.Compare(DG_FontStyle, "Bold")==0)
				{
					System.Drawing.Font font = new Font(DG_Font, int.Parse(DG_FontSize), FontStyle.Bold);
					dataGrid1.Font = font;
				}
				dataGrid1.GridLineColor = Color.FromName(DG_GridLineColor);
				dataGrid1.LinkColor = Color.FromName(DG_LinkColor);
				dataGrid1.SelectionBackColor = Color.FromName(DG_SelectionBackColor);
				dataGrid1.SelectionForeColor = Color.FromName(DG_SelectionForeColor);
				dataGrid1.BackgroundColor = Color.FromName(DG_BackgroundColor);
			}
			catch(Exception eUserConfig_DGcolor)
			{
				// The form still opens, keeping its designer styling plus any settings applied
				// before the failure.
				MessageBox.Show(eUserConfig_DGcolor.Message);
			}

		}

		// DataGrid をツールバーから制御できるようにするメソッド
		public DataGrid GetDataGrid()
		{
			// Returns the live grid, so callers change the form's display directly.
			return dataGrid1;
		}

		// データをアップデートする
		private void btnUpdate_Click(object sender, System.EventArgs e)
		{
			// 注意！
			// アップデートをした DataSet のテーブル数は１つにすること。
			// 複数のテーブルをアップデートするとエラーになります。

			DialogResult dlgResult;
			// Unlike the toolbar's update, this always writes table 0, whichever table the grid is
			// showing.
			dlgResult = MessageBox.Show("データをアップデートしますか？", "編集をアップデート", MessageBoxButtons.YesNo);

			if (dlgResult == DialogResult.Yes)
			{
				try
				{
					// DataGrid から設定されている DataSet を取得
					upDataSet = (DataSet)dataGrid1.DataSource;

					// Constructing the builder is enough to attach it to SqlAdapter, so this
					// unused variable must be created before Update runs.
					SqlCommandBuilder sqlBuilder = new SqlCommandBuilder(SqlAdapter);
					// Update sends only added, modified or deleted rows, each through the command
					// the builder generated for it.
					SqlAdapter.Update(upDataSet.Tables[0]);

					MessageBox.Show("アップデートしました。", "完了");
				}
				catch(Exception update)
				{
					MessageBox.Show(update.Message);
				}
			}
		}

		/// <summary>
		/// Dispatches on the Tag strings set in InitializeComponent; the match is case-sensitive,
		/// and any other tag does nothing.
		/// </summary>
		private void toolBarTable_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			/*
			 * ボタン選択で該当機能を実行
			 * 「Update」・・・データベースのデータを更新
			 * 「SaveCSV」・・・データグリッド上のデータをCSVファイルに保存
			 * 
			 */

			switch(e.Button.Tag as string)
			{
				case "update":

					DialogResult dlgResult;
					dlgResult = MessageBox.Show("データをアップデートしますか？", "編集をアップデート", MessageBoxButtons.YesNo);

					if (dlgResult == DialogResult.Yes)
					{
						try
						{
							// DataGrid から設定されている DataSet を取得
							upDataSet = (DataSet)dataGrid1.DataSource;

							SqlCommandBuilder sqlBuilder = new SqlCommandBuilder(SqlAdapter);
							// Writes the table named by the grid's data member, so with several
							// tables the one on screen is saved. An empty data member names no
							// table.
							SqlAdapter.Update(upDataSet.Tables[dataGrid1.DataMember]);

							MessageBox.Show("アップデートしました。", "完了");
						}
						catch(Exception update)
						{
							MessageBox.Show(update.Message);
						}
					}
					break;

				case "SaveCsv":
					DialogResult cResult;
					cResult = MessageBox.Show("データをCSVファイルに保存しますか？", "CSVに保存", MessageBoxButtons.YesNo);

					if (cResult == DialogResult.Yes)
					{
						string colCpt = String.Empty;
						string strDat = String.Empty;
						StreamWriter sw = null;

						try
						{
							DialogResult result = this.saveCsvDialog.ShowDialog();

							if(result == DialogResult.OK)
							{
								// The save dialog may change the process directory, so it is
								// restored before later relative paths such as the config file are
								// resolved.
								Directory.SetCurrentDirectory(CurPath);
								// false overwrites an existing file instead of appending; text is
								// encoded as Shift-JIS.
								sw = new StreamWriter(saveCsvDialog.FileName, false,System.Text.Encoding.GetEncoding("shift_jis"));
								DataSet CsvDataSet = (DataSet)dataGrid1.DataSource;
								// Header captions come from table 0, while the row loop reads
								// through the grid's own binding; the two line up when the grid
								// shows table 0.
								DataTable dt = CsvDataSet.Tables[0];

								// データテーブルのカラム数を取得
								int intDataTableColSize = dt.Columns.Count;

								// CSVファイルにつける列名の書き込み
								for (int i=0; i<intDataTableColSize; i++)
								{
									// Embedded quotes are doubled and every field gets a trailing
									// comma, so columns Id and Na"me give the header
									// "Id","Na""me", with a comma at the end.
									colCpt += "\"" + dt.Columns[i].Caption.Replace("\"", "\"\"") + "\","; 
								}
								sw.WriteLine(colCpt);

								// DataGridのデータをCSVに書き込む
								DataGridCell initCell = new DataGridCell();
								// A new DataGridCell is row 0, column 0. It is a struct, so
								// changing it in the loop below does not move the grid's cursor.
								this.dataGrid1.CurrentCell = initCell;

								// Counts the rows visible through the grid's binding for this
								// source and member; an empty result writes only the header and a
								// blank line.
								int intRowSize = BindingContext[dataGrid1.DataSource, dataGrid1.DataMember].Count;

								for (int i=0; i<intRowSize; i++)
								{
									for (int j=0; j<intDataTableColSize; j++)
									{
										initCell.RowNumber = i;
										initCell.ColumnNumber = j;
										// Cells go through ToString, so a database null becomes an
										// empty quoted field.
										strDat += "\"" + this.dataGrid1[initCell].ToString().Replace("\"", "\"\"") + "\",";
									}

									// Rows end with CRLF here, and WriteLine below appends one
									// more line break, so the file ends with an empty line.
									strDat += "\r\n";
								}

								sw.WriteLine(strDat);

								// Closing here flushes the file before the success message; the
								// second Close in finally then has no further effect.
								sw.Close();
								MessageBox.Show("ファイルに出力しました。", "完了");
							}
						}
						catch(Exception ec)
						{
							MessageBox.Show(ec.Message);
						}
						finally
						{
							//例外時もファイルを閉じる
							if(sw != null) sw.Close();
						}

					}
					break;
			}
		}
	}
}
