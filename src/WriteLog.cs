/*
 * Static file logger. On first use it opens one append-mode stream whose file name carries the
 * year, month, day and hour. Each call writes a line with an optional HH:mm:ss time and a level
 * prefix. That stream is reused until OnDestroy closes it, so a later hour only gets a new file
 * after a close and reopen.
 */
using UnityEngine;
using System.IO;

public class WriteLog
{
	public static FileStream	_file = null;
	public static StreamWriter	_sw = null;
	
	static int 					_level = 3;
	static bool					_time = true;//時間表示するか
	static string				_strLog = "log : ";//0
	static string				_strWarning = "warning : ";//1
	static string				_strError = "error : ";//2
	
	public static void Start()//new WriteLogした後に呼ぶ
	{
		// Start resets the level and the time flag on each call, but it opens the stream only when
		// none is open.
		Level = 3;//レベルのセット
		PrintTime = true;//時間表示
				
		// ファイル名を取得
		if ( _file == null)
		{
			//ファイルパスの確定
			string	filePath = pathForDocumentsFile(GetFileName());

			// ファイルストリームを作る
			_file = new FileStream(filePath, FileMode.Append, FileAccess.Write);

			//ライター作成
			_sw = new StreamWriter(_file);
		}
	}
	
	
	public static void OnDestroy()//削除する場合に呼ぶ
	{
		if(_sw != null) { _sw.Close();_sw = null;}
		if(_file != null) {_file.Close();_file = null;}
	}
	
	
	/// <summary>
	/// ログレベルのゲッターセッター
	/// </summary>
	public static int Level
	{
		set
		{
			_level = value;
			switch(_level)
			{
				// Level 0 empties all three prefixes. Levels 1 and 2 keep whatever prefixes are
				// already set, so 0 followed by 1 leaves them empty. Only level 3 restores them.
				case 0: _strLog = string.Empty;_strWarning = string.Empty;_strError = string.Empty;	break;	//0も特に意味はなくそのまま
				case 1: 					break;	//1も特に意味はなくそのまま
				case 2:						break;	//2もログ出すか出さないかは独自
				case 3:	//3のときはログに何かわかるようにつける
					_strLog = "log : ";_strWarning = "warning : ";_strError = "error : ";
					break;
			}
		}
		
		get
		{
			return _level;
		}
	}
	
	/// <summary>
	/// 時間表示をするかゲッターセッター
	/// </summary>
	public static bool PrintTime
	{
		set
		{
			_time = value;
		}
		
		get
		{
			return _time;
		}
	}
	
	/// <summary>
	/// プリントの時に入る時間の取得
	/// </summary>
	/// <returns>時間</returns>
	public static string GetPrintTime()
	{
		return (PrintTime) ? System.DateTime.Now.ToString("HH:mm:ss") + " : " : string.Empty;
	}
	
	/// <summary>
	/// ファイル名を取得(1時間毎にファイルを作る)
	/// </summary>
	/// <returns>ファイル名</returns>
	public static string GetFileName()
	{
		return "lineJelly_" + System.DateTime.Now.ToString("yyyyMMddHH") + ".log";
	}
	
	/// <summary>
	/// ファイルにログを書き込む
	/// </summary>
	/// <param name="str"></param>
	public static void writeStringToFile(object str)
	{
		// Logging opens the file lazily, so Start does not need to be called first.
		if(_file == null) { Start();}
		
		if ( _sw != null)
		{
			// ファイルに書き込む
			_sw.WriteLine(str);
		}
	}

	/// <summary>
	/// ファイルパス取得
	/// </summary>
	/// <param name="filename">ファイル名</param>
	/// <returns>フルパス名</returns>
	public static string pathForDocumentsFile(string filename)
	{
		//ファイルの出力先を決める
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			//iPhone
			string path = Application.dataPath.Substring(0, Application.dataPath.Length - 5);
			// On iOS this drops the last five characters of dataPath and then its final path
			// segment, and writes under a Documents folder there.
			path = path.Substring(0, path.LastIndexOf('/'));
			return Path.Combine(Path.Combine(path, "Documents"), filename);
		}
		else if(Application.platform == RuntimePlatform.Android)
		{
			//andoroid
			string path = Application.persistentDataPath;
			// On Android and on other platforms the file goes in the parent folder of
			// persistentDataPath or dataPath.
			path = path.Substring(0, path.LastIndexOf('/'));
			return Path.Combine(path, filename);
		}
		else
		{
			//その他
			string path = Application.dataPath;
			path = path.Substring(0, path.LastIndexOf('/'));
			return Path.Combine(path, filename);
		}
	}
	
	//ログ出力系
	public static void Log(object arg)			{ writeStringToFile(GetPrintTime() + _strLog + arg);}
	public static void LogWarning(object arg)	{ writeStringToFile(GetPrintTime() + _strWarning + arg);}
	public static void LogError(object arg)		{ writeStringToFile(GetPrintTime() + _strError + arg);}
}
