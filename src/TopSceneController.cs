/*
 * A static flag that can be read without any instance.
 */
using UnityEngine;

public class TopSceneController : MonoBehaviour {

	public static bool TopSceneFlg;		// タイトル画面かどうか
}
