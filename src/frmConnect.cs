/*
 * Shows a login dialog for a SQL Server connection and turns its input into the pieces of a
 * connection string. The constructor fills the server box from ServerName.ini in the current
 * working folder. The connect button writes the server name back to that file, sets blnConnect and
 * closes the dialog. A caller checks btnState once the dialog has closed and, if it is true, calls
 * GetConClass. GetConClass reads the controls at that moment and picks the authentication pieces
 * from whichever radio button is checked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace SQLViewer
{
	/// <summary>
	/// SQL Server へのログインダイアログです。
	/// </summary>
	public class frmConnect : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelServer;
		private System.Windows.Forms.TextBox txtServer;
		private System.Windows.Forms.GroupBox groupLogin;
		/// <summary>
		/// rdoSqlServer starts checked, so unless the user switches, GetConClass takes the SQL
		/// Server authentication branch.
		/// </summary>
		private System.Windows.Forms.RadioButton rdoWindows;
		private System.Windows.Forms.RadioButton rdoSqlServer;
		private System.Windows.Forms.Label labelUser;
		private System.Windows.Forms.TextBox txtUser;
		private System.Windows.Forms.Label labelPassword;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Button btnConnect;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		// 接続ボタンで閉じた場合のみ true
		private bool blnConnect = false;

		// サーバー名を記憶するファイル
		private string IniFile = "ServerName.ini";

		/// <summary>
		/// IniFile is a relative name, so both reading and writing resolve it against the current
		/// working folder, not the program's folder; if the file is missing, the server box stays
		/// empty.
		/// </summary>
		public frmConnect()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// 前回「接続」を押したときに入力されていたサーバー名を表示
			if(File.Exists(IniFile))
			{
				StreamReader sr = new StreamReader(IniFile);
				// ReadToEnd takes the whole file, and btnConnect_Click writes it with Write and no
				// line break, so the text comes back exactly as typed.
				txtServer.Text = sr.ReadToEnd();
				sr.Close();
			}
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only an explicit Dispose call passes true; the finalizer path skips managed
			// components and goes straight to the base class.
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
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.labelServer = new System.Windows.Forms.Label();
			this.txtServer = new System.Windows.Forms.TextBox();
			this.groupLogin = new System.Windows.Forms.GroupBox();
			this.rdoWindows = new System.Windows.Forms.RadioButton();
			this.rdoSqlServer = new System.Windows.Forms.RadioButton();
			this.labelUser = new System.Windows.Forms.Label();
			this.txtUser = new System.Windows.Forms.TextBox();
			this.labelPassword = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.btnConnect = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.groupLogin.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelServer
			// 
			this.labelServer.Location = new System.Drawing.Point(12, 16);
			this.labelServer.Name = "labelServer";
			this.labelServer.Size = new System.Drawing.Size(72, 16);
			this.labelServer.TabIndex = 0;
			this.labelServer.Text = "サーバー名";
			// 
			// txtServer
			// 
			this.txtServer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtServer.Location = new System.Drawing.Point(92, 12);
			this.txtServer.Name = "txtServer";
			this.txtServer.Size = new System.Drawing.Size(196, 19);
			this.txtServer.TabIndex = 1;
			this.txtServer.Text = "";
			// 
			// groupLogin
			// 
			this.groupLogin.Controls.Add(this.rdoWindows);
			this.groupLogin.Controls.Add(this.rdoSqlServer);
			this.groupLogin.Controls.Add(this.labelUser);
			this.groupLogin.Controls.Add(this.txtUser);
			this.groupLogin.Controls.Add(this.labelPassword);
			this.groupLogin.Controls.Add(this.txtPassword);
			this.groupLogin.Location = new System.Drawing.Point(12, 40);
			this.groupLogin.Name = "groupLogin";
			this.groupLogin.Size = new System.Drawing.Size(276, 128);
			this.groupLogin.TabIndex = 2;
			this.groupLogin.TabStop = false;
			this.groupLogin.Text = "接続方法";
			// 
			// rdoWindows
			// 
			this.rdoWindows.Location = new System.Drawing.Point(12, 18);
			this.rdoWindows.Name = "rdoWindows";
			this.rdoWindows.Size = new System.Drawing.Size(250, 20);
			this.rdoWindows.TabIndex = 0;
			this.rdoWindows.Text = "Windows 認証を使用する";
			// 
			// rdoSqlServer
			// 
			this.rdoSqlServer.Checked = true;
			this.rdoSqlServer.Location = new System.Drawing.Point(12, 40);
			this.rdoSqlServer.Name = "rdoSqlServer";
			this.rdoSqlServer.Size = new System.Drawing.Size(250, 20);
			this.rdoSqlServer.TabIndex = 1;
			this.rdoSqlServer.TabStop = true;
			this.rdoSqlServer.Text = "SQL Server 認証を使用する";
			// 
			// labelUser
			// 
			this.labelUser.Location = new System.Drawing.Point(28, 70);
			this.labelUser.Name = "labelUser";
			this.labelUser.Size = new System.Drawing.Size(72, 16);
			this.labelUser.TabIndex = 2;
			this.labelUser.Text = "ログイン名";
			// 
			// txtUser
			// 
			this.txtUser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtUser.Location = new System.Drawing.Point(108, 66);
			this.txtUser.Name = "txtUser";
			this.txtUser.Size = new System.Drawing.Size(156, 19);
			this.txtUser.TabIndex = 3;
			this.txtUser.Text = "";
			// 
			// labelPassword
			// 
			this.labelPassword.Location = new System.Drawing.Point(28, 98);
			this.labelPassword.Name = "labelPassword";
			this.labelPassword.Size = new System.Drawing.Size(72, 16);
			this.labelPassword.TabIndex = 4;
			this.labelPassword.Text = "パスワード";
			// 
			// txtPassword
			// 
			this.txtPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPassword.Location = new System.Drawing.Point(108, 94);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(156, 19);
			this.txtPassword.TabIndex = 5;
			this.txtPassword.Text = "";
			// 
			// btnConnect
			// 
			this.btnConnect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnConnect.Location = new System.Drawing.Point(132, 178);
			this.btnConnect.Name = "btnConnect";
			this.btnConnect.Size = new System.Drawing.Size(72, 22);
			this.btnConnect.TabIndex = 3;
			this.btnConnect.Text = "接続";
			this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCancel.Location = new System.Drawing.Point(216, 178);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 22);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// frmConnect
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(300, 212);
			this.Controls.Add(this.labelServer);
			this.Controls.Add(this.txtServer);
			this.Controls.Add(this.groupLogin);
			this.Controls.Add(this.btnConnect);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmConnect";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "SQL Server への接続";
			this.groupLogin.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		// 接続ボタンで閉じたかどうかを返す
		public bool btnState()
		{
			// The flag starts false and only btnConnect_Click sets it true, so closing the dialog
			// any other way reports false.
			return blnConnect;
		}

		// 入力内容から接続文字列クラスを作成する
		// frmMain は各要素を区切りなしで連結するので、空でない要素は ";" で終わる
		public ConnectionStringClass GetConClass()
		{
			// Each call builds a new object from the controls' current text.
			ConnectionStringClass ConStrClass = new ConnectionStringClass();

			// Every non-empty piece ends in ";" because the pieces are joined with no separator;
			// for example, server "db1" gives "Server=db1;".
			ConStrClass.pServer = "Server=" + txtServer.Text + ";";
			// The database is always master, whatever the user entered.
			ConStrClass.pDatabase = "Database=master;";
			ConStrClass.pPooling = "Pooling=false;";

			if(rdoSqlServer.Checked)
			{
				ConStrClass.pIntegrated_Security = "Integrated Security=false;";
				ConStrClass.pUserID = "User ID=" + txtUser.Text + ";";
				ConStrClass.pPassword = "Password=" + txtPassword.Text + ";";
			}
			else
			{
				// Windows 認証ではユーザー名とパスワードを送らない
				ConStrClass.pIntegrated_Security = "Integrated Security=true;";
				// Empty strings add nothing when the pieces are joined, so no User ID or Password
				// key appears.
				ConStrClass.pUserID = string.Empty;
				ConStrClass.pPassword = string.Empty;
			}
			return ConStrClass;
		}

		private void btnConnect_Click(object sender, System.EventArgs e)
		{
			//ini Fileの書き込み
			StreamWriter sw = new StreamWriter(IniFile,false);
			sw.Write(txtServer.Text);
			sw.Close();

			// The flag is set before Close, so btnState already returns true when the caller
			// resumes after the dialog.
			blnConnect = true;
			this.Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Resetting to false covers the case of a dialog instance that is shown again after an
			// earlier connect.
			blnConnect = false;
			this.Close();
		}
	}
}
