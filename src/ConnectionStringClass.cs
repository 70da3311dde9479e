//文字列に基づいて変更可能な文字列の処理が許可されます。


namespace SQLViewer
{
	/// <summary>
	/// ConnectionStringClass の概要の説明です。
	/// </summary>
	public class ConnectionStringClass
	{
		//接続文字列を変更可能な方法で処理するクラスです。
		private string Server;
		/// <summary>
		/// These fields hold the separate parts of a connection string as plain text. Each one
		/// stays null until its setter runs.
		/// </summary>
		private string Integrated_Security;
		private string UserID;
		private string Password;
		private string Database;
		private string Pooling;
		private string Timeout;

		/// <summary>
		/// Nothing in the class parses, checks or joins these parts; it only stores and returns
		/// them.
		/// </summary>
		public ConnectionStringClass()
		{
		}

		public string pServer
		{
			get{return Server;}
			set{Server = value;}
		}

		public string pIntegrated_Security
		{
			get{return Integrated_Security;}
			set{Integrated_Security = value;}
		}
		public string pUserID
		{
			get{return UserID;}
			set{UserID = value;}
		}
		public string pPassword
		{
			get{return Password;}
			set{Password = value;}
		}
		public string pDatabase
		{
			get{return Database;}
			set{Database = value;}
		}
		public string pPooling
		{
			get{return Pooling;}
			set{Pooling = value;}
		}
		/// <summary>
		/// Timeout and Pooling are held as text rather than as a number or flag, and nothing here
		/// checks their form.
		/// </summary>
		public string pTimeout
		{
			get{return Timeout;}
			set{Timeout = value;}
		}
	}
}
