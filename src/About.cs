/*
 * Shows a fixed-size version box, centred on its parent, whose title, subtitle, version line and
 * icon are drawn by hand on every repaint. Loading runs a short fade-in and closing runs a
 * fade-out, both by stepping Opacity in a sleep loop. The OK button closes the form, and that
 * close raises Closing, which runs the fade-out.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

// バージョン情報画面
namespace SQLViewer
{
	/// <summary>
	/// About の概要の説明です。
	/// </summary>
	public class About : System.Windows.Forms.Form
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.GroupBox groupLine;
		private System.ComponentModel.Container components = null;

		public About()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			// Closing and Paint are hooked here after InitializeComponent; Load is hooked inside
			// it.
			this.Closing += new System.ComponentModel.CancelEventHandler(this.About_Closing);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.About_Paint);
		}

		/// <summary>
		/// 使われているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing)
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
		/// デザイナ サポートに必要なメソッドです。コード エディタで修正しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(About));
			this.btnOK = new System.Windows.Forms.Button();
			this.groupLine = new System.Windows.Forms.GroupBox();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(118, 122);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(88, 20);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// groupLine
			// 
			this.groupLine.Location = new System.Drawing.Point(12, 108);
			this.groupLine.Name = "groupLine";
			this.groupLine.Size = new System.Drawing.Size(304, 12);
			this.groupLine.TabIndex = 1;
			this.groupLine.TabStop = false;
			// 
			// About
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(324, 147);
			this.Controls.Add(this.groupLine);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "About";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "バージョン情報";
			this.Load += new System.EventHandler(this.About_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void About_Load(object sender, System.EventArgs e)
		{
			// FadeIn(99, 0) moves in steps of one, so the loop sets opacity to 0.99 and then 1.00,
			// two passes of 10 ms each.
			FadeIn(99, 0);
		}

		/// <summary>
		/// e.Cancel is never set, so the close always goes ahead once the fade-out loop returns.
		/// </summary>
		private void About_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			FadeOut(5);
		}

		// フォームのフェードイン処理
		private void FadeIn(int defVal, int incVal)
		{
			this.Opacity = defVal;

			// Each pass adds incVal and then one more, so the step is incVal + 1; starting at 99
			// with incVal 0 gives the values 99 and 100.
			for (int time = defVal; time <= 100; time+=incVal, time++)
			{
				this.Opacity = (double)time / 100;
				// Sleep holds the calling thread for 10 ms per step, so a fade lasts the number of
				// steps times 10 ms.
				System.Threading.Thread.Sleep(10);
			}
		}

		// フォームのフェードアウト処理
		private void FadeOut(int decVal)
		{
			// The step is decVal + 1. FadeOut(5) goes 100, 94, 88 and on down to 4, which is
			// seventeen passes or about 170 ms, and the opacity never reaches exactly zero.
			for (int time = 100; time >= 0; time-=decVal, time--)
			{
				this.Opacity = (double)time / 100;
				System.Threading.Thread.Sleep(10);
			}
		}

		// フォームメッセージ
		private void About_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Font Fnt1 = new Font("Lucida Sans Unicode",10,FontStyle.Bold);
			Font Fnt11 = new Font("Lucida Sans Unicode",17,FontStyle.Bold);
			Font Fnt12 = new Font("Lucida Sans Unicode",14,FontStyle.Bold);
			Font Fnt13 = new Font("Lucida Sans Unicode",10,FontStyle.Bold);
			SolidBrush myBrushFore = new SolidBrush(Color.DarkSlateBlue);
			SolidBrush myBrushFore2 = new SolidBrush(Color.DarkSlateBlue);
			SolidBrush myBrushFore3 = new SolidBrush(Color.Silver);

			string userStr = "quaralix* works";
			string msgStr1 = "Mdi Viewer";
			string msgStr2 = "for SQL Server & MSDE";
			string msgStr3 = "Ver 1.43 2006/11/15";

			g.DrawString(msgStr1, Fnt11, myBrushFore, 35, 10);
			// The subtitle's x offset is 35 plus the height of the 17-point title font, so
			// resizing that font moves the subtitle too.
			g.DrawString(msgStr2, Fnt12, myBrushFore ,35 + Fnt11.Height, 35);
			g.DrawString(msgStr3, Fnt13, myBrushFore2, 30, 90);
			g.DrawString(userStr, Fnt1, myBrushFore3, 220, 90);

			// The icon is read from the program's folder on every repaint.
			Bitmap bmp = new Bitmap(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AppMDI.ico"));
			g.DrawImage(bmp, 3, 15, bmp.Height, bmp.Width);

			// The bitmap, fonts and brushes are created afresh on every paint, so each one is
			// released here on every repaint.
			bmp.Dispose();
			Fnt1.Dispose();
			Fnt11.Dispose();
			Fnt12.Dispose();
			Fnt13.Dispose();
			myBrushFore.Dispose();
			myBrushFore2.Dispose();
			myBrushFore3.Dispose();
		}
	}
}
