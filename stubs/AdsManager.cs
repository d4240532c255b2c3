// Stand-in for the ad service (not the service): it prints what it was asked to show, and
// shows nothing.
using UnityEngine;

public class AdsManager {
	public static AdsManager instance = new AdsManager();

	// 0->バナー 1->動画 2->アプリウォール
	public void ctrlShowWall(int type){ Debug.Log("Ads: wall " + type); }
	public void ctrlShowIcon(int no, bool view){ Debug.Log("Ads: icon " + no + " " + view); }
	public void ctrlShowIntersU(bool view){ Debug.Log("Ads: interstitial " + view); }
}
