/*
 * Lets the user pick colors, fonts and a header flat mode for a data grid, and saves the picks as
 * an XML settings file. Load fills every color list with the KnownColor values from ActiveBorder
 * to YellowGreen and both font lists with installed families that have a Regular style. It then
 * restores the selections from defineConfig.UserConfigFile. exportUserDCF writes each setting as a
 * value element followed by an index element, and importUserDCF and importNormalDCF read those
 * elements strictly by position and restore selections by index. Because of that, write order,
 * read order and list-fill order must match, and every file action first resets the current
 * directory to CurPath.
 */
namespace SQLViewer
{
	using System;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.IO;
	using System.Xml;
	using System.Drawing.Text;

	/// <summary>
	/// データグリッドの表示プロパティを設定するフォームです。
	/// </summary>
	public class frmTableProperty : System.Windows.Forms.Form
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// OK writes the user settings file and closes, Cancel closes without writing, and Apply
		/// writes the file and leaves the form open.
		/// </summary>
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnApply;
		/// <summary>
		/// Each color combo holds System.Drawing.Color objects once Load has filled it.
		/// DrawItem_BmpStr casts items back to Color and exportUserDCF relies on the "Color [Name]"
		/// text, so only Color values may be added.
		/// </summary>
		private System.Windows.Forms.ComboBox cmbHeaderBackColor;
		private System.Windows.Forms.ComboBox cmbCaptionForeColor;
		private System.Windows.Forms.ComboBox cmbCaptionBackColor;
		private System.Windows.Forms.Label labelHeaderBackColor;
		private System.Windows.Forms.Label labelCaptionForeColor;
		private System.Windows.Forms.Label labelCaptionBackColor;
		/// <summary>
		/// The designer gives the style list two fixed strings: index 0 is Regular and index 1 is
		/// Bold.
		/// </summary>
		private System.Windows.Forms.ComboBox cmbHeaderFontStyle;
		/// <summary>
		/// Size item i holds the text of i + 1, so a size of "9" is stored with index 8.
		/// </summary>
		private System.Windows.Forms.ComboBox cmbHeaderFontSize;
		private System.Windows.Forms.ComboBox cmbHeaderFontName;
		private System.Windows.Forms.ComboBox cmbParentForeColor;
		private System.Windows.Forms.ComboBox cmbParentBackColor;
		private System.Windows.Forms.ComboBox cmbHeaderForeColor;
		private System.Windows.Forms.Label labelParentForeColor;
		private System.Windows.Forms.Label labelParentBackColor;
		private System.Windows.Forms.Label labelHeaderFontStyle;
		private System.Windows.Forms.Label labelHeaderFontSize;
		private System.Windows.Forms.Label labelHeaderFont;
		private System.Windows.Forms.Label labelHeaderForeColor;
		private System.Windows.Forms.Label labelHeaderFlatMode;
		/// <summary>
		/// Holds the strings "false" and "true" at indexes 0 and 1; exportUserDCF saves both the
		/// chosen string and its index.
		/// </summary>
		private System.Windows.Forms.ComboBox cmbHeaderFlatMode;
		private System.Windows.Forms.ComboBox cmbBackColor;
		private System.Windows.Forms.Label labelAlternatingBackColor;
		private System.Windows.Forms.Label labelBackColor;
		private System.Windows.Forms.ComboBox cmbAlternatingBackColor;
		private System.Windows.Forms.ComboBox cmbSelectionForeColor;
		private System.Windows.Forms.ComboBox cmbSelectionBackColor;
		private System.Windows.Forms.ComboBox cmbLinkColor;
		private System.Windows.Forms.ComboBox cmbGridColor;
		private System.Windows.Forms.ComboBox cmbForeColor;
		private System.Windows.Forms.Label labelForeFontStyle;
		private System.Windows.Forms.Label labelForeFontSize;
		private System.Windows.Forms.Label labelFontName;
		private System.Windows.Forms.Label labelSelectionForeColor;
		private System.Windows.Forms.Label labelSelectionBackColor;
		private System.Windows.Forms.Label labelLinkColor;
		private System.Windows.Forms.Label labelGridColor;
		private System.Windows.Forms.Label labelForeColor;
		/// <summary>
		/// The body font style and size lists use the same fixed items as the header ones, so their
		/// indexes map the same way.
		/// </summary>
		private System.Windows.Forms.ComboBox cmbFontStyle;
		private System.Windows.Forms.ComboBox cmbFontSize;
		private System.Windows.Forms.ComboBox cmbFontName;
		private System.Windows.Forms.ComboBox cmbDataGridBackGroundColor;
		private System.Windows.Forms.Label labelDataGridBackGroundColor;
		private System.Windows.Forms.Button btnOpenDataGrid;
		private System.Windows.Forms.Button btnDefault;
		private System.Windows.Forms.Button btnSaveFile;
		private System.Windows.Forms.Button btnOpenFile;
		/// <summary>
		/// FilterIndex is 1-based, so 2 preselects the second filter, the dcf files, in both
		/// dialogs.
		/// </summary>
		private System.Windows.Forms.SaveFileDialog saveXmlFileDialog;
		private System.Windows.Forms.OpenFileDialog openXmlFileDialog;
		/// <summary>
		/// Working directory at construction. Every handler that touches a file sets the current
		/// directory back to this first, because a file dialog can move it. Any relative path would
		/// otherwise resolve against the folder the user last browsed.
		/// </summary>
		private string CurPath = string.Empty;


		/// <summary>
		/// Records the current directory only after the controls are built; no settings file is
		/// read until Load.
		/// </summary>
		public frmTableProperty()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// 現在のディレクトリを取得
			CurPath = Directory.GetCurrentDirectory();

		}

		/// <summary>
		/// 使用されているリソースに後処理を行います。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is released only when disposing is true, that is, from an explicit
			// Dispose rather than from finalization.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base Form disposes the child controls added in InitializeComponent.
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmTableProperty));
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnApply = new System.Windows.Forms.Button();
			this.cmbHeaderBackColor = new System.Windows.Forms.ComboBox();
			this.cmbCaptionForeColor = new System.Windows.Forms.ComboBox();
			this.cmbCaptionBackColor = new System.Windows.Forms.ComboBox();
			this.labelHeaderBackColor = new System.Windows.Forms.Label();
			this.labelCaptionForeColor = new System.Windows.Forms.Label();
			this.labelCaptionBackColor = new System.Windows.Forms.Label();
			this.cmbHeaderFontStyle = new System.Windows.Forms.ComboBox();
			this.cmbHeaderFontSize = new System.Windows.Forms.ComboBox();
			this.cmbHeaderFontName = new System.Windows.Forms.ComboBox();
			this.cmbParentForeColor = new System.Windows.Forms.ComboBox();
			this.cmbParentBackColor = new System.Windows.Forms.ComboBox();
			this.cmbHeaderForeColor = new System.Windows.Forms.ComboBox();
			this.labelParentForeColor = new System.Windows.Forms.Label();
			this.labelParentBackColor = new System.Windows.Forms.Label();
			this.labelHeaderFontStyle = new System.Windows.Forms.Label();
			this.labelHeaderFontSize = new System.Windows.Forms.Label();
			this.labelHeaderFont = new System.Windows.Forms.Label();
			this.labelHeaderForeColor = new System.Windows.Forms.Label();
			this.labelHeaderFlatMode = new System.Windows.Forms.Label();
			this.cmbHeaderFlatMode = new System.Windows.Forms.ComboBox();
			this.cmbBackColor = new System.Windows.Forms.ComboBox();
			this.labelAlternatingBackColor = new System.Windows.Forms.Label();
			this.labelBackColor = new System.Windows.Forms.Label();
			this.cmbAlternatingBackColor = new System.Windows.Forms.ComboBox();
			this.cmbSelectionForeColor = new System.Windows.Forms.ComboBox();
			this.cmbSelectionBackColor = new System.Windows.Forms.ComboBox();
			this.cmbLinkColor = new System.Windows.Forms.ComboBox();
			this.cmbGridColor = new System.Windows.Forms.ComboBox();
			this.cmbForeColor = new System.Windows.Forms.ComboBox();
			this.labelForeFontStyle = new System.Windows.Forms.Label();
			this.labelForeFontSize = new System.Windows.Forms.Label();
			this.labelFontName = new System.Windows.Forms.Label();
			this.labelSelectionForeColor = new System.Windows.Forms.Label();
			this.labelSelectionBackColor = new System.Windows.Forms.Label();
			this.labelLinkColor = new System.Windows.Forms.Label();
			this.labelGridColor = new System.Windows.Forms.Label();
			this.labelForeColor = new System.Windows.Forms.Label();
			this.cmbFontStyle = new System.Windows.Forms.ComboBox();
			this.cmbFontSize = new System.Windows.Forms.ComboBox();
			this.cmbFontName = new System.Windows.Forms.ComboBox();
			this.cmbDataGridBackGroundColor = new System.Windows.Forms.ComboBox();
			this.labelDataGridBackGroundColor = new System.Windows.Forms.Label();
			this.btnSaveFile = new System.Windows.Forms.Button();
			this.btnDefault = new System.Windows.Forms.Button();
			this.btnOpenFile = new System.Windows.Forms.Button();
			this.btnOpenDataGrid = new System.Windows.Forms.Button();
			this.saveXmlFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.openXmlFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnOK.Location = new System.Drawing.Point(368, 384);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(64, 22);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCancel.Location = new System.Drawing.Point(440, 384);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(64, 22);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnApply
			// 
			this.btnApply.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnApply.Location = new System.Drawing.Point(584, 384);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(64, 22);
			this.btnApply.TabIndex = 2;
			this.btnApply.Text = "適用";
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// cmbHeaderBackColor
			// 
			this.cmbHeaderBackColor.Location = new System.Drawing.Point(144, 80);
			this.cmbHeaderBackColor.Name = "cmbHeaderBackColor";
			this.cmbHeaderBackColor.Size = new System.Drawing.Size(176, 20);
			this.cmbHeaderBackColor.TabIndex = 26;
			// 
			// cmbCaptionForeColor
			// 
			this.cmbCaptionForeColor.Location = new System.Drawing.Point(144, 48);
			this.cmbCaptionForeColor.Name = "cmbCaptionForeColor";
			this.cmbCaptionForeColor.Size = new System.Drawing.Size(176, 20);
			this.cmbCaptionForeColor.TabIndex = 25;
			// 
			// cmbCaptionBackColor
			// 
			this.cmbCaptionBackColor.Location = new System.Drawing.Point(144, 16);
			this.cmbCaptionBackColor.Name = "cmbCaptionBackColor";
			this.cmbCaptionBackColor.Size = new System.Drawing.Size(176, 20);
			this.cmbCaptionBackColor.TabIndex = 24;
			// 
			// labelHeaderBackColor
			// 
			this.labelHeaderBackColor.Location = new System.Drawing.Point(8, 80);
			this.labelHeaderBackColor.Name = "labelHeaderBackColor";
			this.labelHeaderBackColor.Size = new System.Drawing.Size(120, 16);
			this.labelHeaderBackColor.TabIndex = 23;
			this.labelHeaderBackColor.Text = "ヘッダーの背景色";
			// 
			// labelCaptionForeColor
			// 
			this.labelCaptionForeColor.Location = new System.Drawing.Point(8, 48);
			this.labelCaptionForeColor.Name = "labelCaptionForeColor";
			this.labelCaptionForeColor.Size = new System.Drawing.Size(120, 16);
			this.labelCaptionForeColor.TabIndex = 22;
			this.labelCaptionForeColor.Text = "キャプションのテキスト色";
			// 
			// labelCaptionBackColor
			// 
			this.labelCaptionBackColor.Location = new System.Drawing.Point(8, 16);
			this.labelCaptionBackColor.Name = "labelCaptionBackColor";
			this.labelCaptionBackColor.Size = new System.Drawing.Size(120, 16);
			this.labelCaptionBackColor.TabIndex = 21;
			this.labelCaptionBackColor.Text = "キャプションの背景色";
			// 
			// cmbHeaderFontStyle
			// 
			this.cmbHeaderFontStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbHeaderFontStyle.Items.AddRange(new object[] {
																"Regular",
																"Bold"});
			this.cmbHeaderFontStyle.Location = new System.Drawing.Point(152, 264);
			this.cmbHeaderFontStyle.Name = "cmbHeaderFontStyle";
			this.cmbHeaderFontStyle.Size = new System.Drawing.Size(80, 20);
			this.cmbHeaderFontStyle.TabIndex = 62;
			// 
			// cmbHeaderFontSize
			// 
			this.cmbHeaderFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbHeaderFontSize.Items.AddRange(new object[] {
																"1",
																"2",
																"3",
																"4",
																"5",
																"6",
																"7",
																"8",
																"9",
																"10",
																"11",
																"12",
																"13",
																"14",
																"15",
																"16",
																"17",
																"18",
																"19",
																"20"});
			this.cmbHeaderFontSize.Location = new System.Drawing.Point(152, 240);
			this.cmbHeaderFontSize.Name = "cmbHeaderFontSize";
			this.cmbHeaderFontSize.Size = new System.Drawing.Size(80, 20);
			this.cmbHeaderFontSize.TabIndex = 61;
			// 
			// cmbHeaderFontName
			// 
			this.cmbHeaderFontName.Location = new System.Drawing.Point(144, 208);
			this.cmbHeaderFontName.Name = "cmbHeaderFontName";
			this.cmbHeaderFontName.Size = new System.Drawing.Size(176, 20);
			this.cmbHeaderFontName.TabIndex = 60;
			// 
			// cmbParentForeColor
			// 
			this.cmbParentForeColor.Location = new System.Drawing.Point(144, 176);
			this.cmbParentForeColor.Name = "cmbParentForeColor";
			this.cmbParentForeColor.Size = new System.Drawing.Size(176, 20);
			this.cmbParentForeColor.TabIndex = 59;
			// 
			// cmbParentBackColor
			// 
			this.cmbParentBackColor.Location = new System.Drawing.Point(144, 144);
			this.cmbParentBackColor.Name = "cmbParentBackColor";
			this.cmbParentBackColor.Size = new System.Drawing.Size(176, 20);
			this.cmbParentBackColor.TabIndex = 58;
			// 
			// cmbHeaderForeColor
			// 
			this.cmbHeaderForeColor.Location = new System.Drawing.Point(144, 112);
			this.cmbHeaderForeColor.Name = "cmbHeaderForeColor";
			this.cmbHeaderForeColor.Size = new System.Drawing.Size(176, 20);
			this.cmbHeaderForeColor.TabIndex = 57;
			// 
			// labelParentForeColor
			// 
			this.labelParentForeColor.Location = new System.Drawing.Point(8, 176);
			this.labelParentForeColor.Name = "labelParentForeColor";
			this.labelParentForeColor.Size = new System.Drawing.Size(120, 16);
			this.labelParentForeColor.TabIndex = 56;
			this.labelParentForeColor.Text = "親行領域のテキスト色";
			// 
			// labelParentBackColor
			// 
			this.labelParentBackColor.Location = new System.Drawing.Point(8, 144);
			this.labelParentBackColor.Name = "labelParentBackColor";
			this.labelParentBackColor.Size = new System.Drawing.Size(112, 16);
			this.labelParentBackColor.TabIndex = 55;
			this.labelParentBackColor.Text = "親行領域の背景色";
			// 
			// labelHeaderFontStyle
			// 
			this.labelHeaderFontStyle.Location = new System.Drawing.Point(8, 264);
			this.labelHeaderFontStyle.Name = "labelHeaderFontStyle";
			this.labelHeaderFontStyle.Size = new System.Drawing.Size(122, 16);
			this.labelHeaderFontStyle.TabIndex = 54;
			this.labelHeaderFontStyle.Text = "ヘッダーのフォントスタイル";
			// 
			// labelHeaderFontSize
			// 
			this.labelHeaderFontSize.Location = new System.Drawing.Point(8, 240);
			this.labelHeaderFontSize.Name = "labelHeaderFontSize";
			this.labelHeaderFontSize.Size = new System.Drawing.Size(122, 16);
			this.labelHeaderFontSize.TabIndex = 53;
			this.labelHeaderFontSize.Text = "ヘッダーのフォントサイズ";
			// 
			// labelHeaderFont
			// 
			this.labelHeaderFont.Location = new System.Drawing.Point(8, 208);
			this.labelHeaderFont.Name = "labelHeaderFont";
			this.labelHeaderFont.Size = new System.Drawing.Size(112, 16);
			this.labelHeaderFont.TabIndex = 52;
			this.labelHeaderFont.Text = "ヘッダーのフォント名";
			// 
			// labelHeaderForeColor
			// 
			this.labelHeaderForeColor.Location = new System.Drawing.Point(8, 112);
			this.labelHeaderForeColor.Name = "labelHeaderForeColor";
			this.labelHeaderForeColor.Size = new System.Drawing.Size(120, 16);
			this.labelHeaderForeColor.TabIndex = 51;
			this.labelHeaderForeColor.Text = "ヘッダーのテキスト色";
			// 
			// labelHeaderFlatMode
			// 
			this.labelHeaderFlatMode.Location = new System.Drawing.Point(8, 288);
			this.labelHeaderFlatMode.Name = "labelHeaderFlatMode";
			this.labelHeaderFlatMode.Size = new System.Drawing.Size(120, 16);
			this.labelHeaderFlatMode.TabIndex = 68;
			this.labelHeaderFlatMode.Text = "ヘッダーのフラットモード";
			// 
			// cmbHeaderFlatMode
			// 
			this.cmbHeaderFlatMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbHeaderFlatMode.Items.AddRange(new object[] {
																   "false",
																   "true"});
			this.cmbHeaderFlatMode.Location = new System.Drawing.Point(152, 288);
			this.cmbHeaderFlatMode.Name = "cmbHeaderFlatMode";
			this.cmbHeaderFlatMode.Size = new System.Drawing.Size(80, 20);
			this.cmbHeaderFlatMode.TabIndex = 69;
			// 
			// cmbBackColor
			// 
			this.cmbBackColor.Location = new System.Drawing.Point(480, 16);
			this.cmbBackColor.Name = "cmbBackColor";
			this.cmbBackColor.Size = new System.Drawing.Size(176, 20);
			this.cmbBackColor.TabIndex = 70;
			// 
			// labelAlternatingBackColor
			// 
			this.labelAlternatingBackColor.Location = new System.Drawing.Point(336, 48);
			this.labelAlternatingBackColor.Name = "labelAlternatingBackColor";
			this.labelAlternatingBackColor.Size = new System.Drawing.Size(142, 16);
			this.labelAlternatingBackColor.TabIndex = 67;
			this.labelAlternatingBackColor.Text = "列、行の背景色(交互変換)";
			// 
			// labelBackColor
			// 
			this.labelBackColor.Location = new System.Drawing.Point(336, 16);
			this.labelBackColor.Name = "labelBackColor";
			this.labelBackColor.Size = new System.Drawing.Size(112, 16);
			this.labelBackColor.TabIndex = 66;
			this.labelBackColor.Text = "列、行の背景色";
			// 
			// cmbAlternatingBackColor
			// 
			this.cmbAlternatingBackColor.Location = new System.Drawing.Point(480, 48);
			this.cmbAlternatingBackColor.Name = "cmbAlternatingBackColor";
			this.cmbAlternatingBackColor.Size = new System.Drawing.Size(176, 20);
			this.cmbAlternatingBackColor.TabIndex = 71;
			// 
			// cmbSelectionForeColor
			// 
			this.cmbSelectionForeColor.Location = new System.Drawing.Point(480, 296);
			this.cmbSelectionForeColor.Name = "cmbSelectionForeColor";
			this.cmbSelectionForeColor.Size = new System.Drawing.Size(176, 20);
			this.cmbSelectionForeColor.TabIndex = 121;
			// 
			// cmbSelectionBackColor
			// 
			this.cmbSelectionBackColor.Location = new System.Drawing.Point(480, 264);
			this.cmbSelectionBackColor.Name = "cmbSelectionBackColor";
			this.cmbSelectionBackColor.Size = new System.Drawing.Size(176, 20);
			this.cmbSelectionBackColor.TabIndex = 120;
			// 
			// cmbLinkColor
			// 
			this.cmbLinkColor.Location = new System.Drawing.Point(480, 232);
			this.cmbLinkColor.Name = "cmbLinkColor";
			this.cmbLinkColor.Size = new System.Drawing.Size(176, 20);
			this.cmbLinkColor.TabIndex = 119;
			// 
			// cmbGridColor
			// 
			this.cmbGridColor.Location = new System.Drawing.Point(480, 200);
			this.cmbGridColor.Name = "cmbGridColor";
			this.cmbGridColor.Size = new System.Drawing.Size(176, 20);
			this.cmbGridColor.TabIndex = 118;
			// 
			// cmbForeColor
			// 
			this.cmbForeColor.Location = new System.Drawing.Point(480, 80);
			this.cmbForeColor.Name = "cmbForeColor";
			this.cmbForeColor.Size = new System.Drawing.Size(176, 20);
			this.cmbForeColor.TabIndex = 114;
			// 
			// labelForeFontStyle
			// 
			this.labelForeFontStyle.Location = new System.Drawing.Point(336, 168);
			this.labelForeFontStyle.Name = "labelForeFontStyle";
			this.labelForeFontStyle.Size = new System.Drawing.Size(154, 16);
			this.labelForeFontStyle.TabIndex = 113;
			this.labelForeFontStyle.Text = "コントロール内のフォントスタイル";
			// 
			// labelForeFontSize
			// 
			this.labelForeFontSize.Location = new System.Drawing.Point(336, 144);
			this.labelForeFontSize.Name = "labelForeFontSize";
			this.labelForeFontSize.Size = new System.Drawing.Size(152, 16);
			this.labelForeFontSize.TabIndex = 112;
			this.labelForeFontSize.Text = "コントロール内のフォントサイズ";
			// 
			// labelFontName
			// 
			this.labelFontName.Location = new System.Drawing.Point(336, 112);
			this.labelFontName.Name = "labelFontName";
			this.labelFontName.Size = new System.Drawing.Size(136, 16);
			this.labelFontName.TabIndex = 111;
			this.labelFontName.Text = "コントロール内のフォント名";
			// 
			// labelSelectionForeColor
			// 
			this.labelSelectionForeColor.Location = new System.Drawing.Point(336, 296);
			this.labelSelectionForeColor.Name = "labelSelectionForeColor";
			this.labelSelectionForeColor.Size = new System.Drawing.Size(104, 16);
			this.labelSelectionForeColor.TabIndex = 110;
			this.labelSelectionForeColor.Text = "選択行のテキスト色";
			// 
			// labelSelectionBackColor
			// 
			this.labelSelectionBackColor.Location = new System.Drawing.Point(336, 264);
			this.labelSelectionBackColor.Name = "labelSelectionBackColor";
			this.labelSelectionBackColor.Size = new System.Drawing.Size(112, 16);
			this.labelSelectionBackColor.TabIndex = 109;
			this.labelSelectionBackColor.Text = "選択行の背景色";
			// 
			// labelLinkColor
			// 
			this.labelLinkColor.Location = new System.Drawing.Point(336, 232);
			this.labelLinkColor.Name = "labelLinkColor";
			this.labelLinkColor.Size = new System.Drawing.Size(136, 16);
			this.labelLinkColor.TabIndex = 108;
			this.labelLinkColor.Text = "子リンク内部のテキスト色";
			// 
			// labelGridColor
			// 
			this.labelGridColor.Location = new System.Drawing.Point(336, 200);
			this.labelGridColor.Name = "labelGridColor";
			this.labelGridColor.Size = new System.Drawing.Size(112, 16);
			this.labelGridColor.TabIndex = 107;
			this.labelGridColor.Text = "グリッドラインの色";
			// 
			// labelForeColor
			// 
			this.labelForeColor.Location = new System.Drawing.Point(336, 80);
			this.labelForeColor.Name = "labelForeColor";
			this.labelForeColor.Size = new System.Drawing.Size(136, 16);
			this.labelForeColor.TabIndex = 106;
			this.labelForeColor.Text = "コントロール内のテキスト色";
			// 
			// cmbFontStyle
			// 
			this.cmbFontStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFontStyle.Items.AddRange(new object[] {
															  "Regular",
															  "Bold"});
			this.cmbFontStyle.Location = new System.Drawing.Point(496, 168);
			this.cmbFontStyle.Name = "cmbFontStyle";
			this.cmbFontStyle.Size = new System.Drawing.Size(80, 20);
			this.cmbFontStyle.TabIndex = 117;
			// 
			// cmbFontSize
			// 
			this.cmbFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFontSize.Items.AddRange(new object[] {
															 "1",
															 "2",
															 "3",
															 "4",
															 "5",
															 "6",
															 "7",
															 "8",
															 "9",
															 "10",
															 "11",
															 "12",
															 "13",
															 "14",
															 "15",
															 "16",
															 "17",
															 "18",
															 "19",
															 "20"});
			this.cmbFontSize.Location = new System.Drawing.Point(496, 144);
			this.cmbFontSize.Name = "cmbFontSize";
			this.cmbFontSize.Size = new System.Drawing.Size(80, 20);
			this.cmbFontSize.TabIndex = 116;
			// 
			// cmbFontName
			// 
			this.cmbFontName.Location = new System.Drawing.Point(480, 112);
			this.cmbFontName.Name = "cmbFontName";
			this.cmbFontName.Size = new System.Drawing.Size(176, 20);
			this.cmbFontName.TabIndex = 115;
			// 
			// cmbDataGridBackGroundColor
			// 
			this.cmbDataGridBackGroundColor.Location = new System.Drawing.Point(480, 328);
			this.cmbDataGridBackGroundColor.Name = "cmbDataGridBackGroundColor";
			this.cmbDataGridBackGroundColor.Size = new System.Drawing.Size(176, 20);
			this.cmbDataGridBackGroundColor.TabIndex = 123;
			// 
			// labelDataGridBackGroundColor
			// 
			this.labelDataGridBackGroundColor.Location = new System.Drawing.Point(336, 328);
			this.labelDataGridBackGroundColor.Name = "labelDataGridBackGroundColor";
			this.labelDataGridBackGroundColor.Size = new System.Drawing.Size(120, 16);
			this.labelDataGridBackGroundColor.TabIndex = 122;
			this.labelDataGridBackGroundColor.Text = "データグリッドの背景色";
			// 
			// btnSaveFile
			// 
			this.btnSaveFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSaveFile.Location = new System.Drawing.Point(8, 344);
			this.btnSaveFile.Name = "btnSaveFile";
			this.btnSaveFile.Size = new System.Drawing.Size(152, 24);
			this.btnSaveFile.TabIndex = 302;
			this.btnSaveFile.Text = "現在の設定をファイルに保存";
			this.btnSaveFile.Click += new System.EventHandler(this.btnSaveFile_Click);
			// 
			// btnDefault
			// 
			this.btnDefault.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDefault.Location = new System.Drawing.Point(512, 384);
			this.btnDefault.Name = "btnDefault";
			this.btnDefault.Size = new System.Drawing.Size(64, 22);
			this.btnDefault.TabIndex = 305;
			this.btnDefault.Text = "デフォルト";
			this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
			// 
			// btnOpenFile
			// 
			this.btnOpenFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnOpenFile.Location = new System.Drawing.Point(166, 344);
			this.btnOpenFile.Name = "btnOpenFile";
			this.btnOpenFile.Size = new System.Drawing.Size(136, 24);
			this.btnOpenFile.TabIndex = 306;
			this.btnOpenFile.Text = "定義ファイルをロード";
			this.btnOpenFile.Click += new System.EventHandler(this.btnOpenFile_Click);
			// 
			// btnOpenDataGrid
			// 
			this.btnOpenDataGrid.Location = new System.Drawing.Point(8, 384);
			this.btnOpenDataGrid.Name = "btnOpenDataGrid";
			this.btnOpenDataGrid.Size = new System.Drawing.Size(154, 24);
			this.btnOpenDataGrid.TabIndex = 307;
			this.btnOpenDataGrid.Text = "データグリッドを確認";
			this.btnOpenDataGrid.Click += new System.EventHandler(this.btnOpenDataGrid_Click);
			// 
			// saveXmlFileDialog
			// 
			this.saveXmlFileDialog.FileName = "テーブル定義ファイル.dcf";
			this.saveXmlFileDialog.Filter = "すべてのファイル(*.*)|*.*|dcfファイル(*.dcf)|*.dcf";
			this.saveXmlFileDialog.FilterIndex = 2;
			// 
			// openXmlFileDialog
			// 
			this.openXmlFileDialog.Filter = "すべてのファイル(*.*)|*.*|dcfファイル(*.dcf)|*.dcf";
			this.openXmlFileDialog.FilterIndex = 2;
			// 
			// frmTableProperty
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(666, 419);
			this.Controls.Add(this.btnOpenDataGrid);
			this.Controls.Add(this.btnOpenFile);
			this.Controls.Add(this.btnDefault);
			this.Controls.Add(this.btnSaveFile);
			this.Controls.Add(this.cmbDataGridBackGroundColor);
			this.Controls.Add(this.labelDataGridBackGroundColor);
			this.Controls.Add(this.cmbSelectionForeColor);
			this.Controls.Add(this.cmbSelectionBackColor);
			this.Controls.Add(this.cmbLinkColor);
			this.Controls.Add(this.cmbGridColor);
			this.Controls.Add(this.cmbForeColor);
			this.Controls.Add(this.labelForeFontStyle);
			this.Controls.Add(this.labelForeFontSize);
			this.Controls.Add(this.labelFontName);
			this.Controls.Add(this.labelSelectionForeColor);
			this.Controls.Add(this.labelSelectionBackColor);
			this.Controls.Add(this.labelLinkColor);
			this.Controls.Add(this.labelGridColor);
			this.Controls.Add(this.labelForeColor);
			this.Controls.Add(this.cmbFontStyle);
			this.Controls.Add(this.cmbFontSize);
			this.Controls.Add(this.cmbFontName);
			this.Controls.Add(this.labelHeaderFlatMode);
			this.Controls.Add(this.cmbHeaderFlatMode);
			this.Controls.Add(this.cmbBackColor);
			this.Controls.Add(this.labelAlternatingBackColor);
			this.Controls.Add(this.labelBackColor);
			this.Controls.Add(this.cmbAlternatingBackColor);
			this.Controls.Add(this.cmbHeaderFontStyle);
			this.Controls.Add(this.cmbHeaderFontSize);
			this.Controls.Add(this.cmbHeaderFontName);
			this.Controls.Add(this.cmbParentForeColor);
			this.Controls.Add(this.cmbParentBackColor);
			this.Controls.Add(this.cmbHeaderForeColor);
			this.Controls.Add(this.labelParentForeColor);
			this.Controls.Add(this.labelParentBackColor);
			this.Controls.Add(this.labelHeaderFontStyle);
			this.Controls.Add(this.labelHeaderFontSize);
			this.Controls.Add(this.labelHeaderFont);
			this.Controls.Add(this.labelHeaderForeColor);
			this.Controls.Add(this.cmbHeaderBackColor);
			this.Controls.Add(this.cmbCaptionForeColor);
			this.Controls.Add(this.cmbCaptionBackColor);
			this.Controls.Add(this.labelHeaderBackColor);
			this.Controls.Add(this.labelCaptionForeColor);
			this.Controls.Add(this.labelCaptionBackColor);
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmTableProperty";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "テーブルプロパティ";
			this.Load += new System.EventHandler(this.frmTableProperty_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Writes the selections to the user settings file, then closes. The close happens even
		/// when the write fails, because exportUserDCF shows its own error and does not rethrow.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			Directory.SetCurrentDirectory(CurPath);
			exportUserDCF(defineConfig.UserConfigFile);
			this.Close();
		}

		/// <summary>
		/// Closes without writing, so selections made since the last Apply, OK or file save are not
		/// stored anywhere.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void frmTableProperty_Closing(object sender, CancelEventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Replaces the current selections with those from the default settings file. Nothing is
		/// written until Apply or OK.
		/// </summary>
		private void btnDefault_Click(object sender, System.EventArgs e)
		{
			Directory.SetCurrentDirectory(CurPath);
			importNormalDCF();
		}

		/// <summary>
		/// Same write as OK, but the form stays open so the user can keep adjusting.
		/// </summary>
		private void btnApply_Click(object sender, System.EventArgs e)
		{
			// dcfファイルに書き込み
			Directory.SetCurrentDirectory(CurPath);
			exportUserDCF(defineConfig.UserConfigFile);
		}

		/// <summary>
		/// Writes the selections to a file the user names. The user settings file used by OK and
		/// Apply is left as it was.
		/// </summary>
		private void btnSaveFile_Click(object sender, System.EventArgs e)
		{
			// The directory reset comes after the dialog closes, since browsing inside it can
			// change the current directory.
			DialogResult dr = saveXmlFileDialog.ShowDialog();
			if(dr == DialogResult.OK)
			{
				Directory.SetCurrentDirectory(CurPath);
				exportUserDCF(saveXmlFileDialog.FileName);
			}
		}

		/// <summary>
		/// Loads a chosen file into the combos only. Its values reach the user settings file on the
		/// next Apply or OK.
		/// </summary>
		private void btnOpenFile_Click(object sender, System.EventArgs e)
		{
			DialogResult dr = openXmlFileDialog.ShowDialog();
			if (dr == DialogResult.OK)
			{
				Directory.SetCurrentDirectory(CurPath);
				importUserDCF(openXmlFileDialog.FileName);
			}
		}

		/// <summary>
		/// Opens the sample grid window modally and releases it when the user closes it.
		/// </summary>
		private void btnOpenDataGrid_Click(object sender, System.EventArgs e)
		{

			dataGridSample dgSample;
			dgSample = new dataGridSample();
			// ShowDialog blocks until the sample window closes. A modally shown form is hidden
			// rather than disposed on close, which is why Dispose follows.
			dgSample.ShowDialog();
			dgSample.Dispose();

		}

		/// <summary>
		/// Builds every list before importing the user file, because importUserDCF restores
		/// selections by index and an index past the end of a list throws.
		/// </summary>
		private void frmTableProperty_Load(object sender, System.EventArgs e)
		{
			try
			{
				/* 初期化 */
				cmbCaptionBackColor.Items.Clear();
				// Clearing first keeps each list's indexes in line with the fill loops below, so
				// index 0 is always the first color or font added here.
				cmbCaptionForeColor.Items.Clear();
				cmbHeaderBackColor.Items.Clear();
				cmbHeaderForeColor.Items.Clear();
				cmbParentBackColor.Items.Clear();
				cmbParentForeColor.Items.Clear();
				cmbHeaderFontName.Items.Clear();
				cmbBackColor.Items.Clear();
				cmbForeColor.Items.Clear();
				cmbAlternatingBackColor.Items.Clear();
				cmbFontName.Items.Clear();
				cmbGridColor.Items.Clear();
				cmbLinkColor.Items.Clear();
				cmbSelectionBackColor.Items.Clear();
				cmbSelectionForeColor.Items.Clear();
				cmbDataGridBackGroundColor.Items.Clear();
				
				// キャプション背景色の設定
				cmbCaptionBackColor.DropDownStyle = ComboBoxStyle.DropDownList;
				// OwnerDrawFixed makes the combo raise DrawItem for each item at one fixed height.
				// DropDownList lets the user pick only an existing item, so a selection is always
				// a Color that DrawItem_BmpStr can cast.
				cmbCaptionBackColor.DrawMode = DrawMode.OwnerDrawFixed;
				// A height of 20 leaves room for the 12-pixel-high swatch that DrawItem_BmpStr
				// paints, plus the centering offset.
				cmbCaptionBackColor.ItemHeight = 20;
				cmbCaptionBackColor.DrawItem += new DrawItemEventHandler(this.cmbCaptionBackColor_DrawItem);
				// Walks the KnownColor enum by value from ActiveBorder to YellowGreen inclusive.
				// List index i therefore holds the color whose enum value is ActiveBorder plus i,
				// and saved indexes depend on this order.
				for (System.Drawing.KnownColor kc = System.Drawing.KnownColor.ActiveBorder;kc <= System.Drawing.KnownColor.YellowGreen; kc += 1)
				{
					cmbCaptionBackColor.Items.Add(System.Drawing.Color.FromKnownColor(kc));
				}
				// Selects the third color, ActiveBorder + 2 in enum order. Only this list gets a
				// starting selection here; the others stay at -1 unless the import at the end of
				// Load sets them.
				cmbCaptionBackColor.SelectedIndex = 2;

				// キャプションテキスト色の設定
				cmbCaptionForeColor.DropDownStyle = ComboBoxStyle.DropDownList;
				cmbCaptionForeColor.DrawMode = DrawMode.OwnerDrawFixed;
				cmbCaptionForeColor.ItemHeight = 20;
				// Each color list gets its own DrawItem handler, and each of those handlers
				// forwards to DrawItem_BmpStr.
				cmbCaptionForeColor.DrawItem += new DrawItemEventHandler(this.cmbCaptionForeColor_DrawItem);
				for (System.Drawing.KnownColor kc = System.Drawing.KnownColor.ActiveBorder;kc <= System.Drawing.KnownColor.YellowGreen; kc += 1)
				{
					cmbCaptionForeColor.Items.Add(System.Drawing.Color.FromKnownColor(kc));
				}

				// ヘッダー背景色の設定
				cmbHeaderBackColor.DropDownStyle = ComboBoxStyle.DropDownList;
				cmbHeaderBackColor.DrawMode = DrawMode.OwnerDrawFixed;
				cmbHeaderBackColor.ItemHeight = 20;
				cmbHeaderBackColor.DrawItem += new DrawItemEventHandler(this.cmbHeaderBackColor_DrawItem);
				for (System.Drawing.KnownColor kc = System.Drawing.KnownColor.ActiveBorder;kc <= System.Drawing.KnownColor.YellowGreen; kc += 1)
				{
					cmbHeaderBackColor.Items.Add(System.Drawing.Color.FromKnownColor(kc));
				}

				// ヘッダーテキスト色の設定
				cmbHeaderForeColor.DropDownStyle = ComboBoxStyle.DropDownList;
				cmbHeaderForeColor.DrawMode = DrawMode.OwnerDrawFixed;
				cmbHeaderForeColor.ItemHeight = 20;
				cmbHeaderForeColor.DrawItem += new DrawItemEventHandler(this.cmbHeaderForeColor_DrawItem);
				for (System.Drawing.KnownColor kc = System.Drawing.KnownColor.ActiveBorder;kc <= System.Drawing.KnownColor.YellowGreen; kc += 1)
				{
					cmbHeaderForeColor.Items.Add(System.Drawing.Color.FromKnownColor(kc));
				}

				// 親テーブルの背景色の設定
				cmbParentBackColor.DropDownStyle = ComboBoxStyle.DropDownList;
				cmbParentBackColor.DrawMode = DrawMode.OwnerDrawFixed;
				cmbParentBackColor.ItemHeight = 20;
				cmbParentBackColor.DrawItem += new DrawItemEventHandler(this.cmbParentBackColor_DrawItem);
				for (System.Drawing.KnownColor kc = System.Drawing.KnownColor.ActiveBorder;kc <= System.Drawing.KnownColor.YellowGreen; kc += 1)
				{
					cmbParentBackColor.Items.Add(System.Drawing.Color.FromKnownColor(kc));
				}

				// 親テーブルのテキスト色の設定
				cmbParentForeColor.DropDownStyle = ComboBoxStyle.DropDownList;
				cmbParentForeColor.DrawMode = DrawMode.OwnerDrawFixed;
				cmbParentForeColor.ItemHeight = 20;
				cmbParentForeColor.DrawItem += new DrawItemEventHandler(this.cmbParentForeColor_DrawItem);
				for (System.Drawing.KnownColor kc = System.Drawing.KnownColor.ActiveBorder;kc <= System.Drawing.KnownColor.YellowGreen; kc += 1)
				{
					cmbParentForeColor.Items.Add(System.Drawing.Color.FromKnownColor(kc));
				}

				// ヘッダーフォントの設定
				cmbHeaderFontName.DropDownStyle = ComboBoxStyle.DropDownList;
				cmbHeaderFontName.DrawMode = DrawMode.OwnerDrawFixed;
				cmbHeaderFontName.ItemHeight = 20;
				// The header font list uses cmbFontName_DrawItem, the same handler as the body
				// font list; both draw through DrawItem_Str.
				cmbHeaderFontName.DrawItem += new DrawItemEventHandler(this.cmbFontName_DrawItem);
				// Font lists follow the order of the installed families, so their indexes can
				// differ between machines or after fonts change. importUserDCF guards those two
				// assignments separately for that reason.
				InstalledFontCollection ifc = new InstalledFontCollection();
				FontFamily[] ff = ifc.Families;
				foreach ( FontFamily f in ff)
				{
					// Only families that offer Regular are listed. DrawItem_Str builds new
					// Font(name, size), which asks for the Regular style, so it is built only for
					// families that have it.
					if (f.IsStyleAvailable(FontStyle.Regular))
					{
						cmbHeaderFontName.Items.Add(f.Name);
					}
				}

				//四角型の背景色の設定
				cmbBackColor.DropDownStyle = ComboBoxStyle.DropDownList;
				cmbBackColor.DrawMode = DrawMode.OwnerDrawFixed;
				cmbBackColor.ItemHeight = 20;
				cmbBackColor.DrawItem += new DrawItemEventHandler(this.cmbBackColor_DrawItem);
				for (System.Drawing.KnownColor kc = System.Drawing.KnownColor.ActiveBorder;kc <= System.Drawing.KnownColor.YellowGreen; kc += 1)
				{
					cmbBackColor.Items.Add(System.Drawing.Color.FromKnownColor(kc));
				}
		
				// 交互背景の背景色の設定
				cmbAlternatingBackColor.DropDownStyle = ComboBoxStyle.DropDownList;
				cmbAlternatingBackColor.DrawMode = DrawMode.OwnerDrawFixed;
				cmbAlternatingBackColor.ItemHeight = 20;
				cmbAlternatingBackColor.DrawItem += new DrawItemEventHandler(this.cmbAlternatingBackColor_DrawItem);
				for (System.Drawing.KnownColor kc = System.Drawing.KnownColor.ActiveBorder;kc <= System.Drawing.KnownColor.YellowGreen; kc += 1)
				{
					cmbAlternatingBackColor.Items.Add(System.Drawing.Color.FromKnownColor(kc));
				}

				//グリッド上のテキスト色の設定
				cmbForeColor.DropDownStyle = ComboBoxStyle.DropDownList;
				cmbForeColor.DrawMode = DrawMode.OwnerDrawFixed;
				cmbForeColor.ItemHeight = 20;
				cmbForeColor.DrawItem += new DrawItemEventHandler(this.cmbForeColor_DrawItem);
				for (System.Drawing.KnownColor kc = System.Drawing.KnownColor.ActiveBorder;kc <= System.Drawing.KnownColor.YellowGreen; kc += 1)
				{
					cmbForeColor.Items.Add(System.Drawing.Color.FromKnownColor(kc));
				}

				// グリッド上のグリッド色の設定
				cmbGridColor.DropDownStyle = ComboBoxStyle.DropDownList;
				cmbGridColor.DrawMode = DrawMode.OwnerDrawFixed;
				cmbGridColor.ItemHeight = 20;
				cmbGridColor.DrawItem += new DrawItemEventHandler(this.cmbGridColor_DrawItem);
				for (System.Drawing.KnownColor kc = System.Drawing.KnownColor.ActiveBorder;kc <= System.Drawing.KnownColor.YellowGreen; kc += 1)
				{
					cmbGridColor.Items.Add(System.Drawing.Color.FromKnownColor(kc));
				}

				// 子リンクの色の設定
				cmbLinkColor.DropDownStyle = ComboBoxStyle.DropDownList;
				cmbLinkColor.DrawMode = DrawMode.OwnerDrawFixed;
				cmbLinkColor.ItemHeight = 20;
				cmbLinkColor.DrawItem += new DrawItemEventHandler(this.cmbLinkColor_DrawItem);
				for (System.Drawing.KnownColor kc = System.Drawing.KnownColor.ActiveBorder;kc <= System.Drawing.KnownColor.YellowGreen; kc += 1)
				{
					cmbLinkColor.Items.Add(System.Drawing.Color.FromKnownColor(kc));
				}

				// 選択行の背景色の設定
				cmbSelectionBackColor.DropDownStyle = ComboBoxStyle.DropDownList;
				cmbSelectionBackColor.DrawMode = DrawMode.OwnerDrawFixed;
				cmbSelectionBackColor.ItemHeight = 20;
				cmbSelectionBackColor.DrawItem += new DrawItemEventHandler(this.cmbSelectionBackColor_DrawItem);
				for (System.Drawing.KnownColor kc = System.Drawing.KnownColor.ActiveBorder;kc <= System.Drawing.KnownColor.YellowGreen; kc += 1)
				{
					cmbSelectionBackColor.Items.Add(System.Drawing.Color.FromKnownColor(kc));
				}

				// 選択行のテキスト色の設定
				cmbSelectionForeColor.DropDownStyle = ComboBoxStyle.DropDownList;
				cmbSelectionForeColor.DrawMode = DrawMode.OwnerDrawFixed;
				cmbSelectionForeColor.ItemHeight = 20;
				cmbSelectionForeColor.DrawItem += new DrawItemEventHandler(this.cmbSelectionForeColor_DrawItem);
				for (System.Drawing.KnownColor kc = System.Drawing.KnownColor.ActiveBorder;kc <= System.Drawing.KnownColor.YellowGreen; kc += 1)
				{
					cmbSelectionForeColor.Items.Add(System.Drawing.Color.FromKnownColor(kc));
				}

                // データグリッドの背景色の設定
                cmbDataGridBackGroundColor.DropDownStyle = ComboBoxStyle.DropDownList;
                cmbDataGridBackGroundColor.DrawMode = DrawMode.OwnerDrawFixed;
                cmbDataGridBackGroundColor.ItemHeight = 20;
                cmbDataGridBackGroundColor.DrawItem += new DrawItemEventHandler(this.cmbDataGridBackGroundColor_DrawItem);
                for (System.Drawing.KnownColor kc = System.Drawing.KnownColor.ActiveBorder; kc <= System.Drawing.KnownColor.YellowGreen; kc += 1)
                {
                    cmbDataGridBackGroundColor.Items.Add(System.Drawing.Color.FromKnownColor(kc));
                }

				// テキスト色のフォント設定 
				cmbFontName.DropDownStyle = ComboBoxStyle.DropDownList;
				cmbFontName.DrawMode = DrawMode.OwnerDrawFixed;
				cmbFontName.ItemHeight = 20;
				cmbFontName.DrawItem += new DrawItemEventHandler(this.cmbFontName_DrawItem);
				// A second collection feeds the body font list. It is built the same way, so with
				// the same fonts installed both lists hold the same names in the same order.
				InstalledFontCollection ifc2 = new InstalledFontCollection();
				FontFamily[] ff2 = ifc2.Families;
				foreach ( FontFamily f in ff2)
				{
					if (f.IsStyleAvailable(FontStyle.Regular))
					{
						cmbFontName.Items.Add(f.Name);
					}
				}

				// ユーザファイルを開く。
				importUserDCF(defineConfig.UserConfigFile);

			}
			catch(System.Exception)
			{
				// Any failure while filling the lists ends here; importUserDCF reports its own.
				// Lists filled before the failure keep their items.
				MessageBox.Show("未定義箇所を定義するか、デフォルトボタンをクリックしてください。","デフォルト",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

		/// <summary>
		///  フォント名
		/// </summary>
		private void cmbFontName_DrawItem(object sender, DrawItemEventArgs e)
		{
			// Font-name items are plain strings, so they go to the text-only painter.
			DrawItem_Str(sender, e);
		}

		/// <summary>
		/// キャプション背景色
		/// </summary>
		private void cmbCaptionBackColor_DrawItem(object sender, DrawItemEventArgs e)
		{
			// Forwards to the shared swatch-and-text painter; the item at e.Index must be a Color.
			DrawItem_BmpStr(sender, e);
		}

		/// <summary>
		/// キャプションテキスト色
		/// </summary>
		private void cmbCaptionForeColor_DrawItem(object sender, DrawItemEventArgs e)
		{
			DrawItem_BmpStr(sender, e);
		}

		/// <summary>
		/// ヘッダー背景色
		/// </summary>
		private void cmbHeaderBackColor_DrawItem(object sender, DrawItemEventArgs e)
		{
			DrawItem_BmpStr(sender, e);
		}

		/// <summary>
		/// ヘッダーテキスト色
		/// </summary>
		private void cmbHeaderForeColor_DrawItem(object sender, DrawItemEventArgs e)
		{
			DrawItem_BmpStr(sender, e);
		}

		/// <summary>
		///  親テーブルの背景色
		/// </summary>
		private void cmbParentBackColor_DrawItem(object sender, DrawItemEventArgs e)
		{
			DrawItem_BmpStr(sender, e);
		}

		/// <summary>
		/// 親テーブルのテキスト色
		/// </summary>
		private void cmbParentForeColor_DrawItem(object sender, DrawItemEventArgs e)
		{
			DrawItem_BmpStr(sender, e);
		}

		/// <summary>
		/// ヘッダーフォント
		/// </summary>
		private void cmbHeaderFont_DrawItem(object sender, DrawItemEventArgs e)
		{
			DrawItem_Str(sender, e);
		}

		/// <summary>
		/// 背景色
		/// </summary>
		private void cmbBackColor_DrawItem(object sender, DrawItemEventArgs e)
		{
			DrawItem_BmpStr(sender, e);
		}

		/// <summary>
		/// 交互背景の背景色
		/// </summary>
		private void cmbAlternatingBackColor_DrawItem(object sender, DrawItemEventArgs e)
		{
			DrawItem_BmpStr(sender, e);
		}

		/// <summary>
		/// データグリッドのテキスト色
		/// </summary>
		private void cmbForeColor_DrawItem(object sender, DrawItemEventArgs e)
		{
			// Like the other color handlers, this one only forwards so that each list keeps a
			// distinct handler name.
			DrawItem_BmpStr(sender, e);
		}

		/// <summary>
		/// グリッドラインの色
		/// </summary>
		private void cmbGridColor_DrawItem(object sender, DrawItemEventArgs e)
		{
			DrawItem_BmpStr(sender, e);
		}

		/// <summary>
		/// 子テーブルのリンク色
		/// </summary>
		private void cmbLinkColor_DrawItem(object sender, DrawItemEventArgs e)
		{
			DrawItem_BmpStr(sender, e);
		}

		/// <summary>
		/// 選択行の背景色
		/// </summary>
		private void cmbSelectionBackColor_DrawItem(object sender, DrawItemEventArgs e)
		{
			DrawItem_BmpStr(sender, e);
		}

		/// <summary>
		/// 選択行のテキスト色
		/// </summary>
		private void cmbSelectionForeColor_DrawItem(object sender, DrawItemEventArgs e)
		{
			DrawItem_BmpStr(sender, e);
		}

        /// <summary>
        /// データグリッドの背景色
        /// </summary>
        private void cmbDataGridBackGroundColor_DrawItem(object sender, DrawItemEventArgs e)
        {
            // The grid background list paints exactly like the other color lists.
            DrawItem_BmpStr(sender, e);
        }

		/// <summary>
		/// ドロップダウンリストの 項目描画(文字列のみ)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DrawItem_Str(Object sender, DrawItemEventArgs e)
		{
			// 背景の描画
			e.DrawBackground();

			// Contorolの Itemsに格納されているオブジェクトを取得
			ComboBox Owner = (ComboBox)sender;
			String InputText;

			// e.Index is -1 when the closed combo's edit area is painted with nothing selected; a
			// fixed prompt is drawn then instead of an item.
			if (e.Index > -1)
			{
				// The item's text also serves as the font family name passed to the Font below, so
				// each font name is shown in its own face at the combo's font size.
				InputText = Owner.Items[e.Index].ToString();
			}
			else
			{
				InputText =  "選択してください";
			}

			// 出力フォントの設定
			Font font = new Font(InputText,Owner.Font.Size);
            

			// テキストを出力する際のBrushを作る
			Brush drawBrush = new SolidBrush(e.ForeColor);

			// テキストを出力する際の垂直方向の列置合わせ
			Single vPitch = (e.Bounds.Height - e.Graphics.MeasureString(InputText, font).Height) / 2;


			// テキストの出力
			e.Graphics.DrawString( InputText,  // 出力文字列
				font,             // 出力フォント
				drawBrush,        // 文字列を出力する際のブラシ
				e.Bounds.X,	      // 描画原点座標X値 
				e.Bounds.Y + vPitch);// 描画原点座標Y値 

			// フォントを開放
			font.Dispose();
			// ブラシを開放
			drawBrush.Dispose();

			// フォーカス矩形の描画
			e.DrawFocusRectangle();

		}

		/// <summary>
		/// ドロップダウンリストの 項目描画 (画像と文字列)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DrawItem_BmpStr(Object sender, DrawItemEventArgs e)
		{
			// 背景の描画
			e.DrawBackground();

			// Swatch bitmap, 33 by 12 pixels. If the text measures 12 high in a 20-pixel item,
			// vPitch is (20 - 12) / 2 = 4, and the swatch is drawn at Y + 1 + 4.
			Bitmap bmp = new Bitmap(33,12);
			// Graphics for painting into the swatch; it is disposed at the end together with the
			// bitmap.
			Graphics grBmp = Graphics.FromImage(bmp);

			// ContorolのItemsに格納されているオブジェクトを取得
			ComboBox Owner = (ComboBox)sender;
			String InputText;

			// As in DrawItem_Str, -1 means the edit area with no selection. The swatch is then
			// left unpainted.
			if (e.Index > -1)
			{
				InputText = Owner.Items[e.Index].ToString();
			}
			else
			{
				InputText = "選択してください";
			}

			// 出力フォントの設定
			Font font = new Font(InputText, Owner.Font.Size);
          
			// テキストを出力する際のBrushを作る
			Brush drawBrush = new SolidBrush(e.ForeColor);

			// テキストを出力する際の垂直方向の列置合わせ
			Single vPitch = (e.Bounds.Height - e.Graphics.MeasureString(InputText, font).Height) / 2;

			// テキストの出力
			e.Graphics.DrawString(InputText, // 出力文字列
				font,             // 出力フォント
				drawBrush,        // 文字列を出力する際のブラシ
				e.Bounds.X,	      // 描画原点座標X値 
				e.Bounds.Y + vPitch);// 描画原点座標Y値 
            
			// 色の描画
			if (e.Index > -1)
			{
				// Brushを作成
				Brush myCustomBrush = new SolidBrush((Color)Owner.Items[e.Index]);
                
				// Bmpを項目の色で塗りつぶし
				grBmp.FillRectangle(myCustomBrush, grBmp.VisibleClipBounds);
				// The brush is needed only for this fill, so it is released at once.
				myCustomBrush.Dispose();
			}

			// Bmpを描画
			e.Graphics.DrawImageUnscaled(bmp, e.Bounds.X, e.Bounds.Y + 1 + (Int32)vPitch);
        
			// フォーカス矩形の描画
			e.DrawFocusRectangle();

			// Released after all drawing on e.Graphics is finished. DrawItem fires for every
			// visible item on each repaint, so each call builds and frees its own font, brush and
			// bitmap.
			font.Dispose();
			drawBrush.Dispose();
			grBmp.Dispose();
			bmp.Dispose();
		}

		/// <summary>
		/// エクスポートユーザDCFファイル
		/// </summary>
		/// <param name="SaveFileName"></param>
		private void exportUserDCF(string SaveFileName)
		{
			// DataGrid Configファイルを出力する。
			try
			{
				// Color.ToString() on a known color gives "Color [Name]", and removing the first 7
				// characters drops "Color [", so "Color [Red]" becomes "Red]". If a list has no
				// selection, SelectedItem is null, this line throws, and the outer catch handles
				// it.
				string CaptionBackColor = cmbCaptionBackColor.SelectedItem.ToString().Remove(0,7);
				// Trimming ']' removes the closing bracket, so "Red]" becomes "Red".
				string CaptionBackColorText = CaptionBackColor.Trim(new char[]{']'});

				string CaptionForeColor = cmbCaptionForeColor.SelectedItem.ToString().Remove(0,7);
				string CaptionForeColorText = CaptionForeColor.Trim(new char[]{']'});

				string HeaderBackColor = cmbHeaderBackColor.SelectedItem.ToString().Remove(0,7);
				string HeaderBackColorText = HeaderBackColor.Trim(new char[]{']'});

				string HeaderForeColor = cmbHeaderForeColor.SelectedItem.ToString().Remove(0,7);
				string HeaderForeColorText = HeaderForeColor.Trim(new char[]{']'});

				string ParentBackColor = cmbParentBackColor.SelectedItem.ToString().Remove(0,7);
				string ParentBackColorText = ParentBackColor.Trim(new char[]{']'});

				string ParentForeColor = cmbParentForeColor.SelectedItem.ToString().Remove(0,7);
				string ParentForeColorText = ParentForeColor.Trim(new char[]{']'});

				string BackColor = cmbBackColor.SelectedItem.ToString().Remove(0,7);
				string BackColorText = BackColor.Trim(new char[]{']'});

				string AlternatingBackColor = cmbAlternatingBackColor.SelectedItem.ToString().Remove(0,7);
				string AlternatingBackColorText = AlternatingBackColor.Trim(new char[]{']'});

				string ForeColor = cmbForeColor.SelectedItem.ToString().Remove(0,7);
				string ForeColorText = ForeColor.Trim(new char[]{']'});

				string GridColor = cmbGridColor.SelectedItem.ToString().Remove(0,7);
				string GridColorText = GridColor.Trim(new char[]{']'});

				string LinkColor = cmbLinkColor.SelectedItem.ToString().Remove(0,7);
				string LinkColorText = LinkColor.Trim(new char[]{']'});

				string SelectionBackColor = cmbSelectionBackColor.SelectedItem.ToString().Remove(0,7);
				string SelectionBackColorText = SelectionBackColor.Trim(new char[]{']'});

				string SelectionForeColor = cmbSelectionForeColor.SelectedItem.ToString().Remove(0,7);
				string SelectionForeColorText = SelectionForeColor.Trim(new char[]{']'});

				string DataGridBackGroundColor = cmbDataGridBackGroundColor.SelectedItem.ToString().Remove(0,7);
				string DataGridBackGroundColorText = DataGridBackGroundColor.Trim(new char[]{']'});

				// Font, size, style and flat-mode lists hold strings, so their text is stored
				// unchanged.
				string FontName = cmbFontName.SelectedItem.ToString();
				string FontSize = cmbFontSize.SelectedItem.ToString();
				string FontStyle = cmbFontStyle.SelectedItem.ToString();

				string HeaderFontName = cmbHeaderFontName.SelectedItem.ToString();
				string HeaderFontSize = cmbHeaderFontSize.SelectedItem.ToString();
				string HeaderFontStyle = cmbHeaderFontStyle.SelectedItem.ToString();

				string HeaderFlatMode = cmbHeaderFlatMode.SelectedItem.ToString();

				// The file is opened only after every selection has been read, so a missing
				// selection aborts before an existing file is touched. StreamWriter replaces any
				// file already at this path.
				StreamWriter writer = new StreamWriter(SaveFileName);
				// The XmlTextWriter wraps the StreamWriter, and closing it in the finally block
				// also closes the file.
				XmlTextWriter xtw = new XmlTextWriter(writer);

				// Only XmlException is handled here. Other writing errors pass through the finally
				// block, which closes the writer, and reach the outer catch.
				try
				{
					// インデントを設定	
					xtw.Indentation = 4;

					// ドキュメントの開始
					xtw.WriteStartDocument();
					// ルート要素開始
					xtw.WriteStartElement("config");
					// 第１子要素開始
					xtw.WriteStartElement("dataGridSettings");
					// dataGridSections下の子要素を出力
					xtw.WriteElementString("CaptionBackColor" ,CaptionBackColorText);
					// Each setting is a value element followed by its index element. The readers
					// step through these by position, so the order here defines the file format.
					xtw.WriteElementString("CaptionBackColorIndex" ,cmbCaptionBackColor.SelectedIndex.ToString());
					xtw.WriteElementString("CaptionForeColor" , CaptionForeColorText);
					xtw.WriteElementString("CaptionForeColorIndex" , cmbCaptionForeColor.SelectedIndex.ToString());
					xtw.WriteElementString("HeaderBackColor" , HeaderBackColorText);
					xtw.WriteElementString("HeaderBackColorIndex" , cmbHeaderBackColor.SelectedIndex.ToString());
					xtw.WriteElementString("HeaderForeColor" , HeaderForeColorText);
					xtw.WriteElementString("HeaderForeColorIndex" , cmbHeaderForeColor.SelectedIndex.ToString());
					xtw.WriteElementString("ParentBackColor" , ParentBackColorText);
					xtw.WriteElementString("ParentBackColorIndex" , cmbParentBackColor.SelectedIndex.ToString());
					xtw.WriteElementString("ParentForeColor" , ParentForeColorText);
					xtw.WriteElementString("ParentForeColorIndex" , cmbParentForeColor.SelectedIndex.ToString());
					
					// The header font block follows the parent-row colors: name, size, style, then
					// flat mode, each followed by its index.
					xtw.WriteElementString("HeaderFontName" , HeaderFontName);
					xtw.WriteElementString("HeaderFontNameIndex" , cmbHeaderFontName.SelectedIndex.ToString());
					xtw.WriteElementString("HeaderFontSize" , HeaderFontSize);
					xtw.WriteElementString("HeaderFontSizeIndex" , cmbHeaderFontSize.SelectedIndex.ToString());
					xtw.WriteElementString("HeaderFontStyle" , HeaderFontStyle);
					xtw.WriteElementString("HeaderFontStyleIndex" , cmbHeaderFontStyle.SelectedIndex.ToString());
					
					xtw.WriteElementString("HeaderFlatMode" , HeaderFlatMode);
					xtw.WriteElementString("HeaderFlatModeIndex" , cmbHeaderFlatMode.SelectedIndex.ToString());
					
					// Cell colors come next: background, alternating background, then text color,
					// matching the reading order in both import methods.
					xtw.WriteElementString("BackColor" , BackColorText);
					xtw.WriteElementString("BackColorIndex" , cmbBackColor.SelectedIndex.ToString());
					
					xtw.WriteElementString("AlternatingBackColor" , AlternatingBackColorText);
					xtw.WriteElementString("AlternatingBackColorIndex" , cmbAlternatingBackColor.SelectedIndex.ToString());	
				
					xtw.WriteElementString("ForeColor" , ForeColorText);
					xtw.WriteElementString("ForeColorIndex" , cmbForeColor.SelectedIndex.ToString());
					
					// A font name's index points into the installed-font order at save time.
					// Loading the file where the fonts differ may select another font or go out of
					// range.
					xtw.WriteElementString("FontName" , FontName);
					xtw.WriteElementString("FontNameIndex" , cmbFontName.SelectedIndex.ToString());
					xtw.WriteElementString("FontSize" , FontSize);
					xtw.WriteElementString("FontSizeIndex" , cmbFontSize.SelectedIndex.ToString());
					xtw.WriteElementString("FontStyle" , FontStyle);
					xtw.WriteElementString("FontStyle" , cmbFontStyle.SelectedIndex.ToString());
					
					// Grid line, link and selection colors follow the body font block in the same
					// value-then-index pattern.
					xtw.WriteElementString("GridColor" , GridColorText);
					xtw.WriteElementString("GridColorIndex" , cmbGridColor.SelectedIndex.ToString());
					
					xtw.WriteElementString("LinkColor" , LinkColorText);
					xtw.WriteElementString("LinkColorIndex" , cmbLinkColor.SelectedIndex.ToString());
					
					xtw.WriteElementString("SelectionBackColor" , SelectionBackColorText);
					xtw.WriteElementString("SelectionBackColorIndex" , cmbSelectionBackColor.SelectedIndex.ToString());
					
					xtw.WriteElementString("SelectionForeColor" , SelectionForeColorText);
					xtw.WriteElementString("SelectionForeColorIndex" , cmbSelectionForeColor.SelectedIndex.ToString());

					// This is the last pair. Both readers stop after it, so any element written
					// later is not read unless the readers are extended too.
					xtw.WriteElementString("DataGridBackGroundColor", DataGridBackGroundColorText);
					xtw.WriteElementString("DataGridBackGroundColorIndex", cmbDataGridBackGroundColor.SelectedIndex.ToString());

					// 第１子要素閉じる
					xtw.WriteEndElement();
					// ドキュメントの終了
					xtw.WriteEndDocument();
				}
				catch (XmlException ex)
				{
					// Shows the XML error text alone, without the prompt to select every item that
					// the outer catch adds.
					MessageBox.Show(ex.Message);
				}
				finally
				{
					// Closing flushes the buffered output. If writing stopped early, the file may
					// be left with partial XML that the readers cannot walk.
					xtw.Close();
				}
			}
			catch(System.Exception ex)
			{
					// Reached mainly when a list has no selection or the file cannot be opened.
					// Nothing is rethrown, so OK still closes the form afterwards.
					MessageBox.Show(ex.Message + "\r\nすべての項目を選択してください。","情報",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// インポートユーザDCFファイル
		/// </summary>
		/// <param name="OpenFilePath"></param>
		private void importUserDCF(String OpenFilePath)
		{
			// The whole file is parsed before any combo is touched.
			XmlDocument doc = new XmlDocument();
			// With no resolver, external DTDs and entities referenced by the file are not fetched.
			doc.XmlResolver = null;
			try
			{
				// A missing or malformed file is reported by the catch below.
				doc.Load(OpenFilePath);

				// Every local starts empty and is filled during the element walk below before any
				// of them is parsed.
				String CaptionBackColorText = String.Empty;
				String CaptionBackColorIndex = String.Empty;
				String CaptionForeColorText = String.Empty;
				String CaptionForeColorIndex = String.Empty;

				String HeaderBackColorText = String.Empty;
				String HeaderBackColorIndex = String.Empty;
				String HeaderForeColorText = String.Empty;
				String HeaderForeColorIndex = String.Empty;
				
				String ParentBackColorText = String.Empty;
				String ParentBackColorIndex = String.Empty;
				String ParentForeColorText = String.Empty;
				String ParentForeColorIndex = String.Empty;

				String HeaderFontNameText = String.Empty;
				String HeaderFontNameIndex = String.Empty;
				String HeaderFontSizeText = String.Empty;
				String HeaderFontSizeIndex = String.Empty;
				String HeaderFontStyleText = String.Empty;
				String HeaderFontStyleIndex = String.Empty;
				String HeaderFlatModeText = String.Empty;
				String HeaderFlatModeIndex = String.Empty;

				String BackColorText = String.Empty;
				String BackColorIndex = String.Empty;
				String AlternatingBackColorText = String.Empty;
				String AlternatingBackColorIndex = String.Empty;
				String ForeColorText = String.Empty;
				String ForeColorIndex = String.Empty;

				String FontNameText = String.Empty;
				String FontNameIndex = String.Empty;
				String FontSizeText = String.Empty;
				String FontSizeIndex = String.Empty;
				String FontStyleText = String.Empty;
				String FontStyleIndex = String.Empty;

				String GridColorText = String.Empty;
				String GridColorIndex = String.Empty;
				String LinkColorText = String.Empty;
				String LinkColorIndex = String.Empty;
				String SelectionBackColorText = String.Empty;
				String SelectionBackColorIndex = String.Empty;
				String SelectionForeColorText = String.Empty;
				String SelectionForeColorIndex = String.Empty;

                String DataGridBackGroundColorText = String.Empty;
                String DataGridBackGroundColorIndex = String.Empty;

				
				// ルート要素の取得
				XmlElement root = doc.DocumentElement;
				// ルート要素の一つ下の子を取得
				XmlElement dataGridSettings = (XmlElement)root.FirstChild;

				// dataGridSettingsエレメントの子を取得する。
				XmlElement CaptionBackColor				= (XmlElement)dataGridSettings.FirstChild;					CaptionBackColorText	= (CaptionBackColor).FirstChild.Value;
				// Each element is reached as the next sibling of the one before, never by name, so
				// the file must list the 42 elements in export order. Whitespace between elements
				// is dropped on load by default, so indented files still walk. A comment or a
				// missing element breaks the chain with an InvalidCastException or
				// NullReferenceException, and so does an element with no text, whose FirstChild is
				// null.
				XmlElement CaptionBackColorWork			= (XmlElement)CaptionBackColor.NextSibling;		CaptionBackColorIndex	= CaptionBackColorWork.FirstChild.Value;
				XmlElement CaptionForeColor				= (XmlElement)CaptionBackColorWork.NextSibling;	CaptionForeColorText	= CaptionForeColor.FirstChild.Value; 
				XmlElement CaptionForeColorWork			= (XmlElement)CaptionForeColor.NextSibling;		CaptionForeColorIndex	= CaptionForeColorWork.FirstChild.Value;
				XmlElement HeaderBackColor				= (XmlElement)CaptionForeColorWork.NextSibling;	HeaderBackColorText		= HeaderBackColor.FirstChild.Value;
				XmlElement HeaderBackColorWork			= (XmlElement)HeaderBackColor.NextSibling;		HeaderBackColorIndex	= HeaderBackColorWork.FirstChild.Value;
				XmlElement HeaderForeColor				= (XmlElement)HeaderBackColorWork.NextSibling;	HeaderForeColorText		= HeaderForeColor.FirstChild.Value;
				XmlElement HeaderForeColorWork			= (XmlElement)HeaderForeColor.NextSibling;		HeaderForeColorIndex	= HeaderForeColorWork.FirstChild.Value;
				XmlElement ParentBackColor				= (XmlElement)HeaderForeColorWork.NextSibling;	ParentBackColorText		= HeaderBackColor.FirstChild.Value;
				XmlElement ParentBackColorWork			= (XmlElement)ParentBackColor.NextSibling;		ParentBackColorIndex	= ParentBackColorWork.FirstChild.Value;
				XmlElement ParentForeColor				= (XmlElement)ParentBackColorWork.NextSibling;	ParentForeColorText		= ParentForeColor.FirstChild.Value;
				XmlElement ParentForeColorWork			= (XmlElement)ParentForeColor.NextSibling;		ParentForeColorIndex	= ParentForeColorWork.FirstChild.Value;

				// Header font block. Its index is applied separately below because it depends on
				// the installed fonts.
				XmlElement HeaderFontName				= (XmlElement)ParentForeColorWork.NextSibling;	HeaderFontNameText		= HeaderFontName.FirstChild.Value;	
				XmlElement HeaderFontNameWork			= (XmlElement)HeaderFontName.NextSibling;		HeaderFontNameIndex		= HeaderFontNameWork.FirstChild.Value;
				XmlElement HeaderFontSize				= (XmlElement)HeaderFontNameWork.NextSibling;	HeaderFontSizeText		= HeaderFontSize.FirstChild.Value;
				XmlElement HeaderFontSizeWork			= (XmlElement)HeaderFontSize.NextSibling;		HeaderFontSizeIndex		= HeaderFontSizeWork.FirstChild.Value;
				XmlElement HeaderFontStyle				= (XmlElement)HeaderFontSizeWork.NextSibling;	HeaderFontStyleText		= HeaderFontStyle.FirstChild.Value;
				XmlElement HeaderFontStyleWork			= (XmlElement)HeaderFontStyle.NextSibling;		HeaderFontStyleIndex	= HeaderFontStyleWork.FirstChild.Value;
				XmlElement HeaderFlatMode				= (XmlElement)HeaderFontStyleWork.NextSibling;	HeaderFlatModeText		= HeaderFlatMode.FirstChild.Value;
				XmlElement HeaderFlatModeWork			= (XmlElement)HeaderFlatMode.NextSibling;		HeaderFlatModeIndex		= HeaderFlatModeWork.FirstChild.Value;

				// Cell color block, read in the same order exportUserDCF writes it.
				XmlElement BackColor					= (XmlElement)HeaderFlatModeWork.NextSibling;	BackColorText			= BackColor.FirstChild.Value;
				XmlElement BackColorWork				= (XmlElement)BackColor.NextSibling;			BackColorIndex			= BackColorWork.FirstChild.Value;
				XmlElement AlternatingBackColor			= (XmlElement)BackColorWork.NextSibling;		AlternatingBackColorText = AlternatingBackColor.FirstChild.Value;
				XmlElement AlternatingBackColorWork		= (XmlElement)AlternatingBackColor.NextSibling;	AlternatingBackColorIndex = AlternatingBackColorWork.FirstChild.Value;
				XmlElement ForeColor					= (XmlElement)AlternatingBackColorWork.NextSibling;ForeColorText		= ForeColor.FirstChild.Value;
				XmlElement ForeColorWork				= (XmlElement)ForeColor.NextSibling;			ForeColorIndex			= ForeColorWork.FirstChild.Value;

				// Body font block; as with the header font, the name index is applied under its
				// own guard.
				XmlElement FontName						= (XmlElement)ForeColorWork.NextSibling;		FontNameText			= FontName.FirstChild.Value;
				XmlElement FontNameWork					= (XmlElement)FontName.NextSibling;				FontNameIndex			= FontNameWork.FirstChild.Value;
				XmlElement FontSize						= (XmlElement)FontNameWork.NextSibling;			FontSizeText			= FontSize.FirstChild.Value;
				XmlElement FontSizeWork					= (XmlElement)FontSize.NextSibling;				FontSizeIndex			= FontSizeWork.FirstChild.Value;
				XmlElement FontStyle					= (XmlElement)FontSizeWork.NextSibling;			FontStyleText			= FontStyle.FirstChild.Value;
				XmlElement FontStyleWork				= (XmlElement)FontStyle.NextSibling;			FontStyleIndex			= FontStyleWork.FirstChild.Value;

				XmlElement GridColor					= (XmlElement)FontStyleWork.NextSibling;		GridColorText			= GridColor.FirstChild.Value;
				XmlElement GridColorWork				= (XmlElement)GridColor.NextSibling;			GridColorIndex			= GridColorWork.FirstChild.Value;
				XmlElement LinkColor					= (XmlElement)GridColorWork.NextSibling;		LinkColorText			= LinkColor.FirstChild.Value;
				XmlElement LinkColorWork				= (XmlElement)LinkColor.NextSibling;			LinkColorIndex			= LinkColorWork.FirstChild.Value;
				XmlElement SelectionBackColor			= (XmlElement)LinkColorWork.NextSibling;		SelectionBackColorText = SelectionBackColor.FirstChild.Value;
				XmlElement SelectionBackColorWork		= (XmlElement)SelectionBackColor.NextSibling;	SelectionBackColorIndex = SelectionBackColorWork.FirstChild.Value;
				XmlElement SelectionForeColor			= (XmlElement)SelectionBackColorWork.NextSibling; SelectionForeColorText = SelectionForeColor.FirstChild.Value;
				XmlElement SelectionForeColorWork		= (XmlElement)SelectionForeColor.NextSibling;	SelectionForeColorIndex = SelectionForeColorWork.FirstChild.Value;
                XmlElement DataGridBackGroundColor      = (XmlElement)SelectionForeColorWork.NextSibling; DataGridBackGroundColorText = DataGridBackGroundColor.FirstChild.Value;
                // Final pair of the walk; any later element in the file is not read.
                XmlElement DataGridBackGroundColorWork  = (XmlElement)DataGridBackGroundColor.NextSibling; DataGridBackGroundColorIndex = DataGridBackGroundColorWork.FirstChild.Value;

				// Selections are restored only from the index elements. Load fills the color lists
				// in KnownColor order every time, so a stored color index maps back to the same
				// color. A Parse failure or an index outside -1 to Count - 1 stops the remaining
				// assignments and leaves earlier combos already changed.
				cmbCaptionBackColor.SelectedIndex		= Int32.Parse(CaptionBackColorIndex);
				cmbCaptionForeColor.SelectedIndex		= Int32.Parse(CaptionForeColorIndex);
				cmbHeaderBackColor.SelectedIndex		= Int32.Parse(HeaderBackColorIndex);
				cmbHeaderForeColor.SelectedIndex		= Int32.Parse(HeaderForeColorIndex);
				cmbParentBackColor.SelectedIndex		= Int32.Parse(ParentBackColorIndex);
				cmbParentForeColor.SelectedIndex		= Int32.Parse(ParentForeColorIndex);
				
				// Font-name indexes follow the installed-font order, so an out-of-range index is
				// caught here alone with a warning and the rest of the import carries on.
				try
				{
					cmbHeaderFontName.SelectedIndex		= Int32.Parse(HeaderFontNameIndex);
				}
				catch(System.Exception ex)
				{
					MessageBox.Show(ex.Message + "\r\nヘッダーフォント名を選択してください。","ヘッダーフォント名",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				}

				// Size index i selects the text i + 1, so a stored HeaderFontSizeIndex of 8
				// selects "9". Style index 0 or 1 selects Regular or Bold.
				cmbHeaderFontSize.SelectedIndex			= Int32.Parse(HeaderFontSizeIndex);
				cmbHeaderFontStyle.SelectedIndex		= Int32.Parse(HeaderFontStyleIndex);
				cmbHeaderFlatMode.SelectedIndex			= Int32.Parse(HeaderFlatModeIndex);
				// These three color lists share the KnownColor order, so their stored indexes map
				// directly.
				cmbBackColor.SelectedIndex				= Int32.Parse(BackColorIndex);
				cmbAlternatingBackColor.SelectedIndex	= Int32.Parse(AlternatingBackColorIndex);
				cmbForeColor.SelectedIndex				= Int32.Parse(ForeColorIndex);

				try
				{
					// Same guard as the header font: a font missing on this machine produces only
					// a warning.
					cmbFontName.SelectedIndex				= Int32.Parse(FontNameIndex);
				}
				catch(System.Exception ex)
				{
					MessageBox.Show(ex.Message + "\r\nフォント名を選択してください。","フォント名",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				}

				// Same size and style mapping as the header lists.
				cmbFontSize.SelectedIndex				= Int32.Parse(FontSizeIndex);
				cmbFontStyle.SelectedIndex				= Int32.Parse(FontStyleIndex);
				cmbGridColor.SelectedIndex				= Int32.Parse(GridColorIndex);
				cmbLinkColor.SelectedIndex				= Int32.Parse(LinkColorIndex);
				cmbSelectionBackColor.SelectedIndex		= Int32.Parse(SelectionBackColorIndex);
				cmbSelectionForeColor.SelectedIndex		= Int32.Parse(SelectionForeColorIndex);
                // The last assignment; reaching it means every setting in the file was applied.
                cmbDataGridBackGroundColor.SelectedIndex    = Int32.Parse(DataGridBackGroundColorIndex);

			}
			catch(System.Exception ex)
			{
				// Shows the exception text and then a second message. The combos keep whatever was
				// assigned before the failure.
				MessageBox.Show(ex.Message,"エラー");
				MessageBox.Show("未定義箇所を定義するか、デフォルトボタンをクリックしてください。","デフォルト",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// インポートデフォルトDCFファイル
		/// </summary>
		private void importNormalDCF()
		{
			// Reads the default settings file, which uses the same positional layout as
			// importUserDCF.
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			// Load runs outside the try below, so a missing or malformed default file throws to
			// btnDefault_Click instead of being shown here.
			doc.Load(defineConfig.NormalConfigFile);
			try
			{
				// Locals mirror those in importUserDCF and are filled by the same walk.
				String CaptionBackColorText		= String.Empty;
				String CaptionBackColorIndex	= String.Empty;
				String CaptionForeColorText		= String.Empty;
				String CaptionForeColorIndex	= String.Empty;
				String HeaderBackColorText		= String.Empty;
				String HeaderBackColorIndex		= String.Empty;
				String HeaderForeColorText		= String.Empty;
				String HeaderForeColorIndex		= String.Empty;
				String ParentBackColorText		= String.Empty;
				String ParentBackColorIndex		= String.Empty;
				String ParentForeColorText		= String.Empty;
				String ParentForeColorIndex		= String.Empty;

				String HeaderFontNameText		= String.Empty;
				String HeaderFontNameIndex		= String.Empty;
				String HeaderFontSizeText		= String.Empty;
				String HeaderFontSizeIndex		= String.Empty;
				String HeaderFontStyleText		= String.Empty;
				String HeaderFontStyleIndex		= String.Empty;
				String HeaderFlatModeText		= String.Empty;
				String HeaderFlatModeIndex		= String.Empty;

				String BackColorText			= String.Empty;
                String BackColorIndex			= String.Empty;
				String AlternatingBackColorText	= String.Empty;
                String AlternatingBackColorIndex= String.Empty;
				String ForeColorText			= String.Empty;
				String ForeColorIndex			= String.Empty;

				String FontNameText				= String.Empty;
				String FontNameIndex			= String.Empty;
				String FontSizeText				= String.Empty;
				String FontSizeIndex			= String.Empty;
				String FontStyleText			= String.Empty;
				String FontStyleIndex			= String.Empty;

				String GridColorText			= String.Empty;
				String GridColorIndex			= String.Empty;
				String LinkColorText			= String.Empty;
				String LinkColorIndex			= String.Empty;
				String SelectionBackColorText	= String.Empty;
				String SelectionBackColorIndex	= String.Empty;
				String SelectionForeColorText	= String.Empty;
                String SelectionForeColorIndex  = String.Empty;
                String DataGridBackGroundColorText  = String.Empty;
                String DataGridBackGroundColorIndex = String.Empty;
				


				// ルート要素の取得
				XmlElement root = doc.DocumentElement;
				// ルート要素の一つ下の子を取得
				XmlElement dataGridSettings = (XmlElement)root.FirstChild;

				// dataGridSettingsエレメントの子を取得する。
				XmlElement CaptionBackColor				= (XmlElement)dataGridSettings.FirstChild;						CaptionBackColorText	= (CaptionBackColor).FirstChild.Value;
				// Same sibling walk as importUserDCF, so it makes the same demands on element
				// order, text content and the absence of comments.
				XmlElement CaptionBackColorWork			= (XmlElement)CaptionBackColor.NextSibling;			CaptionBackColorIndex	= CaptionBackColorWork.FirstChild.Value;
				XmlElement CaptionForeColor				= (XmlElement)CaptionBackColorWork.NextSibling;		CaptionForeColorText	= CaptionForeColor.FirstChild.Value; 
				XmlElement CaptionForeColorWork			= (XmlElement)CaptionForeColor.NextSibling;			CaptionForeColorIndex	= CaptionForeColorWork.FirstChild.Value;
				XmlElement HeaderBackColor				= (XmlElement)CaptionForeColorWork.NextSibling;		HeaderBackColorText		= HeaderBackColor.FirstChild.Value;
				XmlElement HeaderBackColorWork			= (XmlElement)HeaderBackColor.NextSibling;			HeaderBackColorIndex	= HeaderBackColorWork.FirstChild.Value;
				XmlElement HeaderForeColor				= (XmlElement)HeaderBackColorWork.NextSibling;		HeaderForeColorText		= HeaderForeColor.FirstChild.Value;
				XmlElement HeaderForeColorWork			= (XmlElement)HeaderForeColor.NextSibling;			HeaderForeColorIndex	= HeaderForeColorWork.FirstChild.Value;
				XmlElement ParentBackColor				= (XmlElement)HeaderForeColorWork.NextSibling;		ParentBackColorText		= HeaderBackColor.FirstChild.Value;
				XmlElement ParentBackColorWork			= (XmlElement)ParentBackColor.NextSibling;			ParentBackColorIndex	= ParentBackColorWork.FirstChild.Value;
				XmlElement ParentForeColor				= (XmlElement)ParentBackColorWork.NextSibling;		ParentForeColorText		= ParentForeColor.FirstChild.Value;
				XmlElement ParentForeColorWork			= (XmlElement)ParentForeColor.NextSibling;			ParentForeColorIndex	= ParentForeColorWork.FirstChild.Value;

				// The header font name's value and index elements are stepped over here like any
				// other pair.
				XmlElement HeaderFontNameTextWork		= (XmlElement)ParentForeColorWork.NextSibling;		HeaderFontNameText		= HeaderFontNameTextWork.FirstChild.Value;	
				XmlElement HeaderFontNameWork			= (XmlElement)HeaderFontNameTextWork.NextSibling;	HeaderFontNameIndex		= HeaderFontNameWork.FirstChild.Value;
				XmlElement HeaderFontSize				= (XmlElement)HeaderFontNameWork.NextSibling;		HeaderFontSizeText		= HeaderFontSize.FirstChild.Value;
				XmlElement HeaderFontSizeWork			= (XmlElement)HeaderFontSize.NextSibling;			HeaderFontSizeIndex		= HeaderFontSizeWork.FirstChild.Value;
				XmlElement HeaderFontStyle				= (XmlElement)HeaderFontSizeWork.NextSibling;		HeaderFontStyleText		= HeaderFontStyle.FirstChild.Value;
				XmlElement HeaderFontStyleWork			= (XmlElement)HeaderFontStyle.NextSibling;			HeaderFontStyleIndex	= HeaderFontStyleWork.FirstChild.Value;
				XmlElement HeaderFlatMode				= (XmlElement)HeaderFontStyleWork.NextSibling;		HeaderFlatModeText		= HeaderFlatMode.FirstChild.Value;
				XmlElement HeaderFlatModeWork			= (XmlElement)HeaderFlatMode.NextSibling;			HeaderFlatModeIndex		= HeaderFlatModeWork.FirstChild.Value;

				XmlElement BackColor					= (XmlElement)HeaderFlatModeWork.NextSibling;		BackColorText			= BackColor.FirstChild.Value;
				XmlElement BackColorWork				= (XmlElement)BackColor.NextSibling;				BackColorIndex			= BackColorWork.FirstChild.Value;
				XmlElement AlternatingBackColor			= (XmlElement)BackColorWork.NextSibling;			AlternatingBackColorText = AlternatingBackColor.FirstChild.Value;
				XmlElement AlternatingBackColorWork		= (XmlElement)AlternatingBackColor.NextSibling;		AlternatingBackColorIndex = AlternatingBackColorWork.FirstChild.Value;
				XmlElement ForeColor					= (XmlElement)AlternatingBackColorWork.NextSibling;	ForeColorText			= ForeColor.FirstChild.Value;
				XmlElement ForeColorWork				= (XmlElement)ForeColor.NextSibling;				ForeColorIndex			= ForeColorWork.FirstChild.Value;

				XmlElement FontNameTextWork				= (XmlElement)ForeColorWork.NextSibling;			FontNameText			= FontNameTextWork.FirstChild.Value;
				XmlElement FontNameWork					= (XmlElement)FontNameTextWork.NextSibling;			FontNameIndex			= FontNameWork.FirstChild.Value;
				XmlElement FontSize						= (XmlElement)FontNameWork.NextSibling;				FontSizeText			= FontSize.FirstChild.Value;
				XmlElement FontSizeWork					= (XmlElement)FontSize.NextSibling;					FontSizeIndex			= FontSizeWork.FirstChild.Value;
				XmlElement FontStyle					= (XmlElement)FontSizeWork.NextSibling;				FontStyleText			= FontStyle.FirstChild.Value;
				XmlElement FontStyleWork				= (XmlElement)FontStyle.NextSibling;				FontStyleIndex			= FontStyleWork.FirstChild.Value;

				XmlElement GridColor					= (XmlElement)FontStyleWork.NextSibling;			GridColorText			= GridColor.FirstChild.Value;
				XmlElement GridColorWork				= (XmlElement)GridColor.NextSibling;				GridColorIndex			= GridColorWork.FirstChild.Value;
				XmlElement LinkColor					= (XmlElement)GridColorWork.NextSibling;			LinkColorText			= LinkColor.FirstChild.Value;
				XmlElement LinkColorWork				= (XmlElement)LinkColor.NextSibling;				LinkColorIndex			= LinkColorWork.FirstChild.Value;
				XmlElement SelectionBackColor			= (XmlElement)LinkColorWork.NextSibling;			SelectionBackColorText = SelectionBackColor.FirstChild.Value;
				XmlElement SelectionBackColorWork		= (XmlElement)SelectionBackColor.NextSibling;		SelectionBackColorIndex = SelectionBackColorWork.FirstChild.Value;
				XmlElement SelectionForeColor			= (XmlElement)SelectionBackColorWork.NextSibling;	SelectionForeColorText = SelectionForeColor.FirstChild.Value;
				XmlElement SelectionForeColorWork		= (XmlElement)SelectionForeColor.NextSibling;		SelectionForeColorIndex = SelectionForeColorWork.FirstChild.Value;
                XmlElement DataGridBackGroundColor      = (XmlElement)SelectionForeColorWork.NextSibling;	DataGridBackGroundColorText = DataGridBackGroundColor.FirstChild.Value;
                XmlElement DataGridBackGroundColorWork  = (XmlElement)DataGridBackGroundColor.NextSibling;	DataGridBackGroundColorIndex = DataGridBackGroundColorWork.FirstChild.Value;

 
				// コントロールに反映

				cmbCaptionBackColor.SelectedIndex		= Int32.Parse(CaptionBackColorIndex);
				// Color settings are restored by index exactly as in importUserDCF.
				cmbCaptionForeColor.SelectedIndex		= Int32.Parse(CaptionForeColorIndex);
				cmbHeaderBackColor.SelectedIndex		= Int32.Parse(HeaderBackColorIndex);
				cmbHeaderForeColor.SelectedIndex		= Int32.Parse(HeaderForeColorIndex);
				cmbParentBackColor.SelectedIndex		= Int32.Parse(ParentBackColorIndex);
				cmbParentForeColor.SelectedIndex		= Int32.Parse(ParentForeColorIndex);

				// Both font lists are set by searching for one fixed family name rather than by a
				// stored index.
				for (int i = 0;i<cmbHeaderFontName.Items.Count;i++)
				{
					// String.Compare with no options is case-sensitive and culture-aware. There is
					// no break, so if the name appeared twice the later match would stay selected.
					if (String.Compare(cmbHeaderFontName.Items[i].ToString(),"MS UI Gothic")==0)
					{
						// If no item matches, this line never runs and the list keeps its previous
						// selection.
						cmbHeaderFontName.SelectedIndex = i;
					}
				}

				// Header size, style and flat mode come from stored indexes, mapped as in
				// importUserDCF.
				cmbHeaderFontSize.SelectedIndex			= Int32.Parse(HeaderFontSizeIndex);
				cmbHeaderFontStyle.SelectedIndex		= Int32.Parse(HeaderFontStyleIndex);
				cmbHeaderFlatMode.SelectedIndex			= Int32.Parse(HeaderFlatModeIndex);

				cmbBackColor.SelectedIndex				= Int32.Parse(BackColorIndex);
				cmbAlternatingBackColor.SelectedIndex	= Int32.Parse(AlternatingBackColorIndex);
				cmbForeColor.SelectedIndex				= Int32.Parse(ForeColorIndex);

				// Same search for the body font list.
				for (int i = 0;i<cmbFontName.Items.Count;i++)
				{
					if (String.Compare(cmbFontName.Items[i].ToString(),"MS UI Gothic")==0)
					{
						cmbFontName.SelectedIndex = i;
					}
				}
				// Body size and style use the same index mapping as the header lists.
				cmbFontSize.SelectedIndex				= Int32.Parse(FontSizeIndex);
				cmbFontStyle.SelectedIndex				= Int32.Parse(FontStyleIndex);

				cmbGridColor.SelectedIndex				= Int32.Parse(GridColorIndex);
				cmbLinkColor.SelectedIndex				= Int32.Parse(LinkColorIndex);
				cmbSelectionBackColor.SelectedIndex		= Int32.Parse(SelectionBackColorIndex);
				cmbSelectionForeColor.SelectedIndex		= Int32.Parse(SelectionForeColorIndex);
                // A Parse or index error anywhere in this run stops at that point and is shown
                // below; earlier assignments stay.
                cmbDataGridBackGroundColor.SelectedIndex = Int32.Parse(DataGridBackGroundColorIndex);
				
			}
			catch(System.Exception ex)
			{
				// Only the exception text is shown here, unlike importUserDCF, which adds a second
				// prompt.
				MessageBox.Show(ex.Message);
			}

		}

	}
}
