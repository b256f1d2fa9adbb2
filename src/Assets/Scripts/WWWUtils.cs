/*
 * Coroutines that call a score web service by building request paths, yielding until the WWW
 * request completes, then using the response. Login stores its reply in the shared static
 * wwwResponse for callers to read after the coroutine ends. Score fetching writes into
 * GameMaster.instance.account, and the version check updates a UI Text.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public abstract class WWWUtils : MonoBehaviour {

	public static string wwwResponse;
	public static string webappAddress = "http://game-server.example:8080/scores";
	private static readonly string loginAddres = "/inGameLogin/";
	private static readonly string scoreAddres = "/inGameGetScore/gamemodeScore/";
	private static readonly string setScoreAddres = "/inGameGetScore/setGamemodeScore/";
	private static readonly string getGameVersion = "/getGameVersion.htm";

		public static IEnumerator WWWLogin (String username, String password) {
		string address = webappAddress + loginAddres + Uri.EscapeDataString (username) + "_" + Uri.EscapeDataString (password) + ".htm";
		WWW www = new WWW (address);
		yield return www;
		// Overwritten on every login call; it is read only after the coroutine has finished.
		wwwResponse = www.text;
	}
	
	public static IEnumerator WWWGetScore (String username, String password, Settings.GameMode mode) {
		// The mode's enum index is shifted by one, so the first mode is sent as 1.
		string address = webappAddress + scoreAddres + Uri.EscapeDataString (username) + "_" + Uri.EscapeDataString (password) + "_" + ((int) mode + 1) + ".htm";
		WWW www = new WWW (address);
		yield return www;
		string response = www.text;
		// Expects a reply such as "true_1500", whose second "_" segment is parsed into highscore
		// (1500). Int64.Parse throws if that segment is not numeric.
		if (response.Contains ("true")) {
			string[] arr = response.Split ('_');
			GameMaster.instance.account.highscore = Int64.Parse (arr [1]);
			Debug.Log ("Score got: " + GameMaster.instance.account.highscore);
		}
	}

	public static IEnumerator WWWSetScore (String username, String password, Settings.GameMode mode, long score) {
		// Unlike the other requests, the password and mode are separated by "/" here.
		string address = webappAddress + setScoreAddres + Uri.EscapeDataString (username) + "_" + Uri.EscapeDataString (password) + "/" + ((int) mode + 1) + "_" + score + ".htm";
		WWW www = new WWW (address);
		yield return www;
		Debug.Log ("Setting score: " + www.text);
	}

	public static IEnumerator WWWCheckNewVersion(Text textObject, string thisVersion) {
		string address = webappAddress + getGameVersion;
		WWW www = new WWW (address);
		yield return www;
		string newVersion = www.text.Trim ();
		// Expects a label then the version, e.g. "Version 1.2" gives "1.2". A string with no space
		// throws here.
		string version = thisVersion.Split (' ')[1];
		Debug.Log ("Compare " + newVersion + " " + version);
		// An empty reply, such as from a failed request, shows no notice.
		if (newVersion != "" && newVersion != version) {
			textObject.text = "New version available!";
		}
	}
}
