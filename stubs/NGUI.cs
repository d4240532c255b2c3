// Stand-in for NGUI (not NGUI itself): the widgets hold what the screen shows, and TweenAlpha
// moves its value over time. Only the members that the project calls.
using UnityEngine;

public class UISprite : MonoBehaviour {
	public string spriteName;
}

public class UILabel : MonoBehaviour {
	public string text;
}

public class UISlider : MonoBehaviour {
	public float value;
}

public class TweenAlpha : MonoBehaviour {
	public float from = 1f;
	public float to = 1f;
	public float duration = 1f;
	public float value = 1f;
	public GameObject eventReceiver;
	public string callWhenFinished;
	private float elapsed;
	private bool finished;

	public static TweenAlpha Begin(GameObject go, float duration, float alpha){
		TweenAlpha tween = go.GetComponent<TweenAlpha>();
		if(null == tween) tween = go.AddComponent<TweenAlpha>();
		tween.from = tween.value;
		tween.to = alpha;
		tween.duration = duration;
		tween.elapsed = 0f;
		tween.finished = false;
		return tween;
	}

	void Update(){
		if(finished) return;
		elapsed += Time.deltaTime;
		float rate = duration > 0f ? System.Math.Min(1f, elapsed / duration) : 1f;
		value = from + (to - from) * rate;
		if(rate < 1f) return;
		finished = true;
		if(null != eventReceiver && !string.IsNullOrEmpty(callWhenFinished)) eventReceiver.SendMessage(callWhenFinished);
	}
}
