using UnityEngine;

/// <summary>
/// LINE、Twitter、ストアを開く
/// </summary>
public class SocialManager : MonoBehaviour {

	public string stShortURL;			// アプリの短縮URL
	public string stStoreURL_iOS;		// App Store のページ
	public string stStoreURL_Android;	// Google Play のページ

	private static SocialManager myInstance;
	public static SocialManager Instance{
		get{
			if( myInstance==null ){
				myInstance = FindObjectOfType( typeof(SocialManager) ) as SocialManager;
			}
			return myInstance;
		}
	}

	public void call_Line_ShortURL(){
		OpenLine(stShortURL);
	}
	public void call_Twitter_ShortURL(){
		OpenTwitter(stShortURL);
	}
	public void call_Line_URL(int no, string text){
		OpenLine(text + " " + stShortURL);
	}
	public void call_Twitter_URL(int no, string text){
		OpenTwitter(text + " " + stShortURL);
	}

	// 現在の端末OSに合わせたストア
	public void call_ReviewURL(){
#if UNITY_IPHONE
		Application.OpenURL(stStoreURL_iOS);
#else
		Application.OpenURL(stStoreURL_Android);
#endif
	}

	void OpenLine(string text){
		Application.OpenURL("line://msg/text/" + System.Uri.EscapeDataString(text));
	}
	void OpenTwitter(string text){
		Application.OpenURL("https://twitter.com/intent/tweet?text=" + System.Uri.EscapeDataString(text));
	}
}
