// Stand-in for the LeanTween tweening library, which is not on NuGet: a small working replacement
// written from the game's calls. The host calls LeanTween.update once a frame; each tween takes its
// start value when its delay ends, moves by Time.deltaTime, and calls its complete callback at the end.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { linear, easeInQuad, easeInOutQuad, easeOutBack, easeOutElastic }

public class LTDescr {
	internal GameObject target;
	internal float time, delay, passed;
	internal Func<Vector3> getter;
	internal Action<Vector3> setter;
	internal Vector3 from, to;
	internal bool relative, started;
	bool pingPong;
	LeanTweenType ease = LeanTweenType.linear;
	Action<float> onUpdate;
	Action onComplete;

	public LTDescr setEase(LeanTweenType ease) {
		this.ease = ease;
		return this;
	}

	public LTDescr setDelay(float delay) {
		this.delay = delay;
		return this;
	}

	public LTDescr setOnUpdate(Action<float> onUpdate) {
		this.onUpdate = onUpdate;
		return this;
	}

	public LTDescr setOnComplete(Action onComplete) {
		this.onComplete = onComplete;
		return this;
	}

	/// <summary>
	/// Goes back and forth for ever, so the complete callback never comes.
	/// </summary>
	public LTDescr setLoopPingPong() {
		pingPong = true;
		return this;
	}

	/// <summary>
	/// Advances the tween; true once it has ended.
	/// </summary>
	internal bool update(float deltaTime) {
		if (delay > 0) {
			delay -= deltaTime;
			if (delay > 0) {
				return false;
			}
			deltaTime = -delay;
		}
		if (!started) {
			started = true;
			if (getter != null) {
				from = getter();
			}
			if (relative) {
				to = from + to;
			}
		}
		passed = Math.Min(passed + deltaTime, time);
		Vector3 value = from + (to - from) * eased(time > 0 ? passed / time : 1);
		setter?.Invoke(value);
		onUpdate?.Invoke(value.x);
		if (passed < time) {
			return false;
		}
		if (pingPong) {
			Vector3 end = to;
			to = from;
			from = end;
			passed = 0;
			return false;
		}
		onComplete?.Invoke();
		return true;
	}

	float eased(float t) {
		switch (ease) {
			case LeanTweenType.easeInQuad:
				return t * t;
			case LeanTweenType.easeInOutQuad:
				return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
			case LeanTweenType.easeOutBack:
				float s = 1.70158f;
				t -= 1;
				return 1 + t * t * ((s + 1) * t + s);
			case LeanTweenType.easeOutElastic:
				return t == 1 ? 1 : (float)(Math.Pow(2, -10 * t) * Math.Sin((t - 0.075f) * 2 * Math.PI / 0.3f) + 1);
			default:
				return t;
		}
	}
}

public class LeanTween {
	static readonly List<LTDescr> tweens = new List<LTDescr>();

	static LTDescr add(GameObject target, float time, Func<Vector3> getter, Action<Vector3> setter, Vector3 to) {
		LTDescr tween = new LTDescr { target = target, time = time, getter = getter, setter = setter, to = to };
		tweens.Add(tween);
		return tween;
	}

	public static LTDescr move(GameObject gameObject, Vector3 to, float time) {
		Transform transform = gameObject.transform;
		return add(gameObject, time, () => transform.position, v => transform.position = v, to);
	}

	public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time) {
		Transform transform = gameObject.transform;
		return add(gameObject, time, () => transform.localPosition, v => transform.localPosition = v, to);
	}

	public static LTDescr scale(GameObject gameObject, Vector3 to, float time) {
		Transform transform = gameObject.transform;
		return add(gameObject, time, () => transform.localScale, v => transform.localScale = v, to);
	}

	/// <summary>
	/// Turns the object by the given degrees around the axis.
	/// </summary>
	public static LTDescr rotateAround(GameObject gameObject, Vector3 axis, float add, float time) {
		Transform transform = gameObject.transform;
		LTDescr tween = LeanTween.add(gameObject, time, () => transform.eulerAngles, v => transform.eulerAngles = v, axis * add);
		tween.relative = true;
		return tween;
	}

	/// <summary>
	/// Passes a float going from one value to another to the update callback.
	/// </summary>
	public static LTDescr value(GameObject gameObject, float from, float to, float time) {
		LTDescr tween = add(gameObject, time, null, null, new Vector3(to, 0));
		tween.from = new Vector3(from, 0);
		return tween;
	}

	public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time) {
		return value(gameObject, from, to, time).setOnUpdate(callOnUpdate);
	}

	public static void cancel(GameObject gameObject) {
		tweens.RemoveAll(t => t.target == gameObject);
	}

	public static void update() {
		foreach (LTDescr tween in tweens.ToArray()) {
			if (tweens.Contains(tween) && tween.update(Time.deltaTime)) {
				tweens.Remove(tween);
			}
		}
	}
}
