/*
 * Shows a sample data set in a docked dialog grid, then styles that grid from the user display
 * settings file. On load it reads Sample.xml into a DataSet and binds it. It then loads
 * UserConfig.dcf and reads the text of 42 consecutive elements, which it maps by position to
 * colours, fonts and flat mode. An error in either stage is shown in a message box and does not
 * stop the form from opening.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Xml;
using System.Data.SqlClient;
using System.Drawing;

namespace SQLViewer
{
	/// <summary>
	/// dataGridSample の概要の説明です。
	/// </summary>
	public class dataGridSample : System.Windows.Forms.Form
	{
		private System.Windows.Forms.DataGrid dataGrid1;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public dataGridSample()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// 使われているリソースに後処理を実行します。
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

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。コード エディタで
		/// 修正しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(dataGridSample));
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGrid1
			// 
			this.dataGrid1.DataMember = "";
			this.dataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(0, 0);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.Size = new System.Drawing.Size(320, 233);
			this.dataGrid1.TabIndex = 1;

			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(320, 233);
			this.Controls.Add(this.dataGrid1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dataGridSample";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "dataGridSample";
			this.Load += new System.EventHandler(this.dataGridSample_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The two try blocks are independent, so a failed data read still lets the styling run,
		/// and the reverse holds too.
		/// </summary>
		private void dataGridSample_Load(object sender, System.EventArgs e)
		{
			// XMLをデータグリッドに表示
			string sampleFile = @"Sample.xml";

			// fs starts as null so that the finally block closes only a stream that was actually
			// opened.
			FileStream fs = null;
			DataSet dataSet = new System.Data.DataSet();
			try
			{
				// This file name is relative to the current working directory. The file is only
				// read.
				fs = new FileStream(sampleFile, FileMode.Open, FileAccess.Read);
				// Open and read errors are shown and the method carries on, so the grid styling
				// below still runs over an empty grid.
				dataSet.ReadXml(fs);
				// The whole DataSet is bound with an empty DataMember, so with several tables the
				// grid offers the tables to pick from.
				this.dataGrid1.DataSource = dataSet;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			finally
			{
				if(fs != null) fs.Close();
				fs = null;
			}
            
			// データグリッド　デザイン

			XmlDocument cdoc = new XmlDocument();
			// With no resolver, the settings file's DTDs and external entities are not fetched
			// while loading.
			cdoc.XmlResolver = null;

			try
			{
				// A missing or malformed settings file is reported below, and the grid keeps its
				// default style.
				cdoc.Load(defineConfig.UserConfigFile);

				// There are twenty-one val slots and twenty-two col slots, filled in read order
				// below. Each val_n feeds a grid property after all the reads are done.
				string col_1 = string.Empty; string val_1 = string.Empty;
				string col_2 = string.Empty; string val_2 = string.Empty;
				string col_3 = string.Empty; string val_3 = string.Empty;
				string col_4 = string.Empty; string val_4 = string.Empty;
				string col_5 = string.Empty; string val_5 = string.Empty;
				string col_6 = string.Empty; string val_6 = string.Empty;
				string col_7 = string.Empty; string val_7 = string.Empty;
				string col_8 = string.Empty; string val_8 = string.Empty;
				string col_9 = string.Empty; string val_9 = string.Empty;
				string col_10 = string.Empty; string val_10 = string.Empty;
				string col_11 = string.Empty; string val_11 = string.Empty;
				string col_12 = string.Empty; string val_12 = string.Empty;
				string col_13 = string.Empty; string val_13 = string.Empty;
				string col_14 = string.Empty; string val_14 = string.Empty;
				string col_15 = string.Empty; string val_15 = string.Empty;
				string col_16 = string.Empty; string val_16 = string.Empty;
				string col_17 = string.Empty; string val_17 = string.Empty;
				string col_18 = string.Empty; string val_18 = string.Empty;
				string col_19 = string.Empty; string val_19 = string.Empty;
				string col_20 = string.Empty; string val_20 = string.Empty;
				string col_21 = string.Empty; string val_21 = string.Empty;
				string col_22 = string.Empty;

				// The layout is purely positional: the root, then its first child as the settings
				// block, then that block's first child as the first entry. Element names are never
				// checked, so the entries must stay in exactly this order.
				XmlElement root = cdoc.DocumentElement;
				XmlElement csettings = (XmlElement)root.FirstChild;
				XmlElement cnodeC1 = (XmlElement)csettings.FirstChild;
				// An entry's text is taken from its first child node. An empty element has no
				// child, so FirstChild.Value throws and control goes to the catch.
				val_1 = cnodeC1.FirstChild.Value;

				// After the first entry the entries alternate: element 2 fills col_2 and element 3
				// fills val_2. In general, element 2n-2 fills col_n and element 2n-1 fills val_n
				// for n from 2 to 21, and element 42 fills col_22.
				XmlElement cnodeC2 = (XmlElement)cnodeC1.NextSibling;
				col_2 = cnodeC2.FirstChild.Value;

				// A comment node between entries fails the XmlElement cast, and fewer than 42
				// entries leaves NextSibling null. Either way the catch is reached before any
				// style is set.
				XmlElement cnodeC3 = (XmlElement)cnodeC2.NextSibling;
				val_2 = cnodeC3.FirstChild.Value;

				XmlElement cnodeC4 = (XmlElement)cnodeC3.NextSibling;
				col_3 = cnodeC4.FirstChild.Value;

				XmlElement cnodeC5 = (XmlElement)cnodeC4.NextSibling;
				val_3 = cnodeC5.FirstChild.Value;

				XmlElement cnodeC6 = (XmlElement)cnodeC5.NextSibling;
				col_4 = cnodeC6.FirstChild.Value;

				XmlElement cnodeC7 = (XmlElement)cnodeC6.NextSibling;
				val_4 = cnodeC7.FirstChild.Value;

				XmlElement cnodeC8 = (XmlElement)cnodeC7.NextSibling;
				col_5 = cnodeC8.FirstChild.Value;

				XmlElement cnodeC9 = (XmlElement)cnodeC8.NextSibling;
				val_5 = cnodeC9.FirstChild.Value;

				XmlElement cnodeC10= (XmlElement)cnodeC9.NextSibling;
				col_6 = cnodeC10.FirstChild.Value;

				XmlElement cnodeC11= (XmlElement)cnodeC10.NextSibling;
				val_6 = cnodeC11.FirstChild.Value;

				XmlElement cnodeC12= (XmlElement)cnodeC11.NextSibling;
				col_7 = cnodeC12.FirstChild.Value;

				XmlElement cnodeC13= (XmlElement)cnodeC12.NextSibling;
				val_7 = cnodeC13.FirstChild.Value;

				XmlElement cnodeC14= (XmlElement)cnodeC13.NextSibling;
				col_8 = cnodeC14.FirstChild.Value;

				XmlElement cnodeC15= (XmlElement)cnodeC14.NextSibling;
				val_8 = cnodeC15.FirstChild.Value;

				XmlElement cnodeC16= (XmlElement)cnodeC15.NextSibling;
				col_9 = cnodeC16.FirstChild.Value;

				XmlElement cnodeC17= (XmlElement)cnodeC16.NextSibling;
				val_9 = cnodeC17.FirstChild.Value;

				XmlElement cnodeC18= (XmlElement)cnodeC17.NextSibling;
				col_10 = cnodeC18.FirstChild.Value;

				XmlElement cnodeC19= (XmlElement)cnodeC18.NextSibling;
				val_10 = cnodeC19.FirstChild.Value;

				XmlElement cnodeC20= (XmlElement)cnodeC19.NextSibling;
				col_11 = cnodeC20.FirstChild.Value;

				XmlElement cnodeC21= (XmlElement)cnodeC20.NextSibling;
				val_11 = cnodeC21.FirstChild.Value;

				XmlElement cnodeC22= (XmlElement)cnodeC21.NextSibling;
				col_12 = cnodeC22.FirstChild.Value;

				XmlElement cnodeC23= (XmlElement)cnodeC22.NextSibling;
				val_12 = cnodeC23.FirstChild.Value;

				XmlElement cnodeC24= (XmlElement)cnodeC23.NextSibling;
				col_13 = cnodeC24.FirstChild.Value;

				XmlElement cnodeC25= (XmlElement)cnodeC24.NextSibling;
				val_13 = cnodeC25.FirstChild.Value;

				XmlElement cnodeC26= (XmlElement)cnodeC25.NextSibling;
				col_14 = cnodeC26.FirstChild.Value;

				XmlElement cnodeC27= (XmlElement)cnodeC26.NextSibling;
				val_14 = cnodeC27.FirstChild.Value;

				XmlElement cnodeC28= (XmlElement)cnodeC27.NextSibling;
				col_15 = cnodeC28.FirstChild.Value;

				XmlElement cnodeC29= (XmlElement)cnodeC28.NextSibling;
				val_15 = cnodeC29.FirstChild.Value;

				XmlElement cnodeC30= (XmlElement)cnodeC29.NextSibling;
				col_16 = cnodeC30.FirstChild.Value;

				XmlElement cnodeC31= (XmlElement)cnodeC30.NextSibling;
				val_16 = cnodeC31.FirstChild.Value;

				XmlElement cnodeC32= (XmlElement)cnodeC31.NextSibling;
				col_17 = cnodeC32.FirstChild.Value;

				XmlElement cnodeC33= (XmlElement)cnodeC32.NextSibling;
				val_17 = cnodeC33.FirstChild.Value;

				XmlElement cnodeC34= (XmlElement)cnodeC33.NextSibling;
				col_18 = cnodeC34.FirstChild.Value;

				XmlElement cnodeC35= (XmlElement)cnodeC34.NextSibling;
				val_18 = cnodeC35.FirstChild.Value;

				XmlElement cnodeC36= (XmlElement)cnodeC35.NextSibling;
				col_19 = cnodeC36.FirstChild.Value;

				XmlElement cnodeC37= (XmlElement)cnodeC36.NextSibling;
				val_19 = cnodeC37.FirstChild.Value;

				XmlElement cnodeC38= (XmlElement)cnodeC37.NextSibling;
				col_20 = cnodeC38.FirstChild.Value;

				XmlElement cnodeC39= (XmlElement)cnodeC38.NextSibling;
				val_20 = cnodeC39.FirstChild.Value;

				XmlElement cnodeC40= (XmlElement)cnodeC39.NextSibling;
				col_21 = cnodeC40.FirstChild.Value;

				XmlElement cnodeC41= (XmlElement)cnodeC40.NextSibling;
				val_21 = cnodeC41.FirstChild.Value;

				XmlElement cnodeC42= (XmlElement)cnodeC41.NextSibling;
				// All 42 reads finish before any property is assigned, so a short or malformed
				// file leaves the grid with its default look.
				col_22 = cnodeC42.FirstChild.Value;

				// データグリッド

				// Captionエリア背景色
				this.dataGrid1.CaptionBackColor = System.Drawing.Color.FromName(val_1);

				// Captionエリア文字色    
				this.dataGrid1.CaptionForeColor = System.Drawing.Color.FromName(val_2);

				// ヘッダエリア背景色
				this.dataGrid1.HeaderBackColor = System.Drawing.Color.FromName(val_3);

				// ヘッダエリア文字色      
				this.dataGrid1.HeaderForeColor = System.Drawing.Color.FromName(val_4);

				// 親行背景色
				this.dataGrid1.ParentRowsBackColor = System.Drawing.Color.FromName(val_5);

				// 親行文字色      
				this.dataGrid1.ParentRowsForeColor = System.Drawing.Color.FromName(val_6);

				// ヘッダエリア文字設定
				if (String.Compare(val_9,"Regular") == 0)
				{
					// val_7 is the font family and val_8 the size. int.Parse rejects a size such
					// as 9.5 with FormatException, which skips every later setting while the six
					// colours set above stay applied.
					Font ft = new Font(val_7, int.Parse(val_8), FontStyle.Regular);
					this.dataGrid1.HeaderFont = ft;
				}
				else if (String.Compare(val_9,"Bold") == 0)
				{
					// String.Compare here is case-sensitive, so only exactly Regular or Bold sets
					// a header font; any other val_9, such as bold, keeps the current one.
					Font ft = new Font(val_7, int.Parse(val_8), FontStyle.Bold);
					this.dataGrid1.HeaderFont = ft;
				}

				// Captionエリアスタイル
				if (String.Compare(val_10,"false") == 0)
				{
					// Only the exact text false turns flat mode off; any other val_10, including
					// False or an empty string, turns it on.
					dataGrid1.FlatMode = false;
				}
				else
				{
					dataGrid1.FlatMode = true;
				}
            
				// データグリッド背景色
				this.dataGrid1.BackColor = System.Drawing.Color.FromName(val_11);

				// データグリッドデータセル背景色
				this.dataGrid1.AlternatingBackColor = System.Drawing.Color.FromName(val_12);    

				// データグリッド文字色         
				this.dataGrid1.ForeColor = System.Drawing.Color.FromName(val_13);

				// データグリッド文字設定
				if (String.Compare(val_16, "Regular") == 0)
				{
					// The cell font follows the same pattern, with val_14 as the family, val_15 as
					// the integer size and val_16 as the style. A bad size here keeps the colours
					// set so far but skips the grid-line, link, selection and background colours
					// after it.
					Font ft = new Font(val_14, int.Parse(val_15), FontStyle.Regular);
					this.dataGrid1.Font = ft;
				}
				else if (String.Compare(val_16, "Bold") == 0)
				{
					Font ft = new Font(val_14,int.Parse(val_15),FontStyle.Bold);
					this.dataGrid1.Font = ft;
				}

				// 罫線色        
				this.dataGrid1.GridLineColor = System.Drawing.Color.FromName(val_17);
    
				// リンク文字色          
				this.dataGrid1.LinkColor = System.Drawing.Color.FromName(val_18);

				// 選択行背景色       
				this.dataGrid1.SelectionBackColor = System.Drawing.Color.FromName(val_19);

				// 選択行文字色       
				this.dataGrid1.SelectionForeColor = System.Drawing.Color.FromName(val_20);

				// データグリッド背景色
				this.dataGrid1.BackgroundColor = System.Drawing.Color.FromName(val_21);
			}
			catch(Exception ex)
			{
				// This catch handles every failed load, read, cast or parse. Settings assigned
				// before the failure stay on the grid.
				MessageBox.Show(ex.Message);
			}
		}
	}
}
