/*
 * Receives the end of an alpha fade, sends the set message to the first GameManager found, then
 * can destroy its own object.
 */
using UnityEngine;

/// <summary>
/// エフェクトのフェード終了を受ける
/// </summary>
public class EndAnimeTarget : MonoBehaviour {

	public string stEndEvent;	// 終了時に GameManager へ送るメソッド名
	public bool blDestroyFlg;	// 終了時に破棄するかどうか

	void EndAnime(){
		if(!string.IsNullOrEmpty(stEndEvent)){
			GameManager gm = FindObjectOfType( typeof(GameManager) ) as GameManager;
			if(null != gm){
				gm.gameObject.SendMessage(stEndEvent);
			}
		}
		if(blDestroyFlg){
			Destroy(gameObject);
		}
	}
}
