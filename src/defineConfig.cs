/*
 * Holds the two display settings file names as relative-path constants; the grid form loads the
 * user one.
 */
using System.Windows.Forms;
 
namespace SQLViewer
{
	/// <summary>
	/// 設定ファイルのパスを定義するクラスです。
	/// </summary>
	public class defineConfig
	{
		// 既定の表示設定ファイル
		public const string NormalConfigFile = "DefaultConfig.dcf";
		public const string UserConfigFile = "UserConfig.dcf";

		public defineConfig()
		{
		}
	}
}
