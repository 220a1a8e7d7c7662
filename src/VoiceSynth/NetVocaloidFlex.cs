/*
 * Sends a VXML document to a remote voice-synthesis API, waits for the job and downloads the audio
 * to a local file. GetVoiceData posts the request, polls RequestStatus up to five times with
 * sleeps, downloads from the returned URL, then calls RequestFinalize. Every request carries the
 * parameters from GetAuthParams. Each response is XML whose root vws element has a status child
 * that decides the outcome.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Xml.Linq;
using System.Threading;

namespace VoiceSynth
{
	public class NetVocaloidFlex
	{
		/* "Unix時刻"原点*/
		static DateTime unixTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
		
		/* "サーバーURL */
		static string urlApi = "http://api.example/vws.php";
		
		/* デバイスID */
		private string devid = null;
		
		/* デバイス鍵 */
		private string devkey = null;
		
		/**
		 * コンストラクタ
		 * @param String devId デバイスID
		 * @param String devKey デバイス鍵
		 */
		public NetVocaloidFlex (string devId, string devKey)
		{
			devid = devId;
			devkey = devKey;
		}
		
		
		
		public string GetVoiceData(string inVxml , string fileName){
			// The path is resolved against the current directory before any network call, and that
			// full path is returned.
			string filePath = Path.GetFullPath(fileName);
			
			
			/* API呼び出し準備 */
			string param = "ope=request" + GetAuthParams();
			
			/* POSTで接続 */
			using WebClient wc = new WebClient();
			string resultTicketXML = wc.UploadString(urlApi + "?" + param, inVxml);
			
			/* 取得結果の解析 */
			XDocument doc1 = XDocument.Parse(resultTicketXML);
			var q1 = from item in doc1.Elements("vws")
					 select new
			{
				status = item.Element ("status"),
				ticketId = item.Element ("ticketId"),
				retryAfter = item.Element ("retryAfter"),
				message = item.Element ("message")
			};
			// First throws if the response root is not a vws element.
			var qFirst = q1.First ();
			
			/* 結果判定 */
			if (qFirst.status.Value == "ok") {
				// 解析して値を変数に格納
				string ticketId = qFirst.ticketId.Value;
				// 実行ステータス確認推奨時間
				int retryAfter = Convert.ToInt32(qFirst.retryAfter.Value);
				
				// 5回までstatusで状態確認
				for (int i = 0; i < 5; i++) {
					// スリープして待機
					System.Threading.Thread.Sleep (retryAfter * 1000);
					
					// リクエストで取得した番号を指定して作業状態確認 URL か int:待機時間 が帰ってくる
					string result2 = RequestStatus (ticketId);
					
					// int の時は終わって無いので待機時間を渡して処理を継続する
					int.TryParse (result2, out retryAfter);
					// 0のときはデータが入っている→ダウンロードして終了
					if (retryAfter == 0) {
						// ダウンロード実行
						using WebClient wc2 = new WebClient ();
						wc2.DownloadFile (result2, filePath);
						
						// 終了報告
						RequestFinalize (ticketId);
						
						// 終わったのでループ離脱
						break;
					}
				}
				// 5回までにチケットが終わらなければファイルは無いので例外する
				if (retryAfter != 0) {
					// Reached when all five checks answered "working" with a nonzero wait.
					throw new System.Exception ("ticket " + ticketId + " is not done after 5 status checks");
				}
				
			}else{
				// 失敗した場合は理由を上に投げて例外する
				throw new System.Exception(qFirst.message.Value);
			}
			
			/* ファイルパス返す */
			return filePath;
			
			
		}
		
		/// <summary>
		/// Returns the wait text while the job is working and the download URL when it is done.
		/// Throws with the server message on error, and returns null for any other status.
		/// </summary>
		private string RequestStatus(string ticketId){
			string param = "ope=query&id=" + ticketId + GetAuthParams();
			
			using WebClient wc = new WebClient ();
			string result = wc.DownloadString (urlApi + "?" + param);
			
			XDocument doc1 = XDocument.Parse (result);
			var q1 = from item in doc1.Elements ("vws")
				select new {
					status = item.Element ("status"),
					url = item.Element ("url"),
					retryAfter = item.Element ("retryAfter"),
					message = item.Element ("message")
				};
			var qFirst = q1.First ();
			
			switch (qFirst.status.Value) {
				case "working":
					return qFirst.retryAfter.Value;
				case "done":
					return qFirst.url.Value;
				case "error":
					throw new System.Exception (qFirst.message.Value);
			}
			
			return null;
		}
		
		/// <summary>
		/// Reports the ticket as finished. Returns "ok" on success, throws with the server message
		/// on error, and returns null otherwise.
		/// </summary>
		private string RequestFinalize(string ticketId){
			
			string param = "ope=done&id=" + ticketId + GetAuthParams();
			
			using WebClient wc = new WebClient ();
			string result = wc.DownloadString (urlApi + "?" + param);
			
			XDocument doc1 = XDocument.Parse(result);
			var q1 = from item in doc1.Elements ("vws")
				select new {
					status = item.Element ("status"),
					message = item.Element ("message")
				};
			var qFirst = q1.First ();
			
			switch (qFirst.status.Value) {
				case "ok":
					return qFirst.status.Value;
				case "error":
					throw new System.Exception (qFirst.message.Value);
			}
			
			return null;
			
		}
		
		/**
		 * 認証用パラメータを取得する。
		 * @return 
		 */
		private string GetAuthParams()
		{
			DateTime time = DateTime.Now;
			TimeSpan ts = time.ToUniversalTime() - unixTime;
			// Whole seconds since the Unix epoch in UTC, truncated, so 90.7 seconds becomes 90.
			long ctime = (long)ts.TotalSeconds;
			
			// The sign is the hex SHA-1 of devid, devkey and ctime joined with no separator. Only
			// devid, sign and ctime go into the query.
			string sign = this.GetSHA1String(devid.ToString() + devkey.ToString() + ctime.ToString());
			return "&devid=" + devid + "&sign=" + sign + "&ctime=" + ctime;
		}
		
		
		/**
		 * SHA-1のHEX文字列を取得（バイナリモード）
		 * @param string target 対象とする文字列。
		 * @return 
		 */
		public string GetSHA1String(string target)
		{
			byte[] bSrcData = Encoding.UTF8.GetBytes(target);
			SHA1CryptoServiceProvider sha1CSP = new SHA1CryptoServiceProvider();
			byte[] bytes = sha1CSP.ComputeHash(bSrcData);
			// BitConverter yields "AB-CD-…". Lowercasing and dropping dashes gives 40 hex
			// characters.
			return BitConverter.ToString(bytes).ToLower().Replace("-", "");
		}
		
		/**
		 * SHA-1のHEX文字列を取得（ファイルモード）
		 * @param string fileName ファイル名（パス含む）
		 * @return 
		 */
		public string GetSHA1File(string fileName)
		{
			FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
			SHA1CryptoServiceProvider sha1CSP = new SHA1CryptoServiceProvider();
			// Hashes the whole file stream, giving the same format as GetSHA1String.
			byte[] bytes = sha1CSP.ComputeHash(fs);
			fs.Close();
			return BitConverter.ToString(bytes).ToLower().Replace("-", "");
		}
		
	}
}
