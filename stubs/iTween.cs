// Stand-in for iTween, the tweening add-on: MoveTo really moves the object's x or y in world space
// over "time" seconds, linearly, once, looping or ping-ponging; Stop ends tweens. Other keys are
// ignored.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }
	public enum LoopType { none, loop, pingPong }

	static List<iTween> tweens = new List<iTween>();
	bool moveX;
	float from;
	float to;
	float time;
	float elapsed;
	LoopType loopType;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.moveX = args.ContainsKey("x");
		tween.from = tween.moveX ? target.transform.position.x : target.transform.position.y;
		// When both "x" and "y" are given, only x moves, unlike iTween, which moves both.
		tween.to = Convert.ToSingle(args[tween.moveX ? "x" : "y"]);
		tween.time = Convert.ToSingle(args["time"]);
		tween.loopType = args.ContainsKey("looptype") ? (LoopType)args["looptype"] : LoopType.none;
		tweens.Add(tween);
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in tweens.ToArray())
		{
			if (tween.gameObject == target)
			{
				Destroy(tween);
			}
		}
	}

	public static void Stop()
	{
		foreach (iTween tween in tweens.ToArray())
		{
			Destroy(tween);
		}
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = elapsed / time;
		if (loopType == LoopType.loop)
		{
			t %= 1f;
		}
		else if (loopType == LoopType.pingPong)
		{
			t %= 2f;
			t = t > 1f ? 2f - t : t;
		}
		else if (t >= 1f)
		{
			t = 1f;
			Destroy(this);
		}
		Vector3 position = transform.position;
		if (moveX)
		{
			position.x = from + (to - from) * t;
		}
		else
		{
			position.y = from + (to - from) * t;
		}
		transform.position = position;
	}

	void OnDestroy()
	{
		tweens.Remove(this);
	}
}
