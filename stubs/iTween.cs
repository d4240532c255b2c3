// Stand-in for iTween (not iTween itself): MoveTo slides a local x or y over time, then sends
// its oncomplete. Only the members that the project calls.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	private Hashtable args;
	private bool axisX;
	private float from, to, time, elapsed;

	public static Hashtable Hash(params object[] args){
		Hashtable hash = new Hashtable();
		for(int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args){
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.axisX = args.ContainsKey("x");
		tween.to = System.Convert.ToSingle(args[tween.axisX ? "x" : "y"]);
		tween.time = System.Convert.ToSingle(args["time"]);
		tween.from = tween.axisX ? target.transform.localPosition.x : target.transform.localPosition.y;
	}

	// 動いているすべての iTween を止める
	public static void Stop(){
		foreach(Object tween in FindObjectsOfType(typeof(iTween))) Destroy(tween);
	}

	void Update(){
		elapsed += Time.deltaTime;
		float rate = time > 0f ? System.Math.Min(1f, elapsed / time) : 1f;
		float value = from + (to - from) * rate;
		if(axisX) transform.localPosition.x = value;
		else transform.localPosition.y = value;
		if(rate < 1f) return;
		Destroy(this);
		GameObject target = args["oncompletetarget"] as GameObject;
		if(null != target) target.SendMessage((string)args["oncomplete"]);
	}
}
