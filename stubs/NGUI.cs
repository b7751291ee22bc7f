// Stand-in for NGUI (the menu and HUD library), own code: UIEventListener, the tweens (played in
// unscaled time, so they run while the game is paused), UISlider, UILabel, UISprite and
// NGUITools.Broadcast. Only the members the game's scripts call, plus onFinished, which a scene
// wires as NGUI's Inspector does.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);
	public VoidDelegate onClick;
	public BoolDelegate onPress;

	void OnClick() { onClick?.Invoke(gameObject); }
	void OnPress(bool isPressed) { onPress?.Invoke(gameObject, isPressed); }

	public static UIEventListener Get(GameObject go) => go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
}

// Plays its factor from 0 to 1 (forward) or back; a finished play disables the tween and runs
// onFinished.
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1;
	public List<Action> onFinished = new List<Action>();
	float factor;
	int direction = 1;

	public void PlayForward() { direction = 1; enabled = true; }
	public void PlayReverse() { direction = -1; enabled = true; }
	public void ResetToBeginning() { factor = direction > 0 ? 0 : 1; Sample(factor); }

	protected void Update()
	{
		factor = Mathf.Clamp01(factor + direction * Time.unscaledDeltaTime / duration);
		Sample(factor);
		if (direction > 0 ? factor < 1 : factor > 0) return;
		enabled = false;
		foreach (Action a in onFinished.ToArray()) a();
	}

	protected abstract void Sample(float f);
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void Sample(float f) => transform.localScale = Vector3.Lerp(from, to, f);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Sample(float f) => transform.localPosition = Vector3.Lerp(from, to, f);
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;
	protected override void Sample(float f) => transform.localEulerAngles = Vector3.Lerp(from, to, f);
}

public class TweenAlpha : UITweener
{
	public float from = 1, to = 1, value = 1;
	protected override void Sample(float f) => value = Mathf.Lerp(from, to, f);
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public Color color = Color.white;
}

public static class NGUITools
{
	// Sends the message to every active object.
	public static void Broadcast(string funcName)
	{
		foreach (GameObject g in Engine.Live().ToArray()) g.SendMessage(funcName);
	}
}
