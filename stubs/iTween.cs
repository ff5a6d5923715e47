// Small replacement, written from its callers, for the iTween tweening package: ScaleTo takes the
// object's localScale to "scale" over "time" seconds, and with pingPong back again, over and over.
// A ScaleTo on an object whose tween is running leaves that tween running.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType
	{
		none,
		pingPong
	}

	private Vector3 from;

	private Vector3 to;

	private float time;

	private float elapsed;

	private LoopType loopType;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		if (target.GetComponent<iTween>() != null)
		{
			return;
		}
		iTween tween = target.AddComponent<iTween>();
		tween.from = target.transform.localScale;
		tween.to = (Vector3)args["scale"];
		tween.time = (float)args["time"];
		tween.loopType = (LoopType)(args["looptype"] ?? LoopType.none);
	}

	private void Update()
	{
		elapsed += Time.deltaTime;
		float part = elapsed / time;
		part = loopType == LoopType.pingPong ? 1f - Math.Abs(part % 2f - 1f) : Math.Min(part, 1f);
		transform.localScale = from + (to - from) * part;
	}
}
