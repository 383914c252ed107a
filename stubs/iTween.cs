// Stand-in for the iTween library, which can't be had here: MoveTo moves the local x/y linearly
// (ease is ignored) as the engine's clock advances; Stop halts it where it is.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutBack }

	private Hashtable args;
	private Vector3 from;
	private float elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.from = target.transform.localPosition;
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponentsInChildren<iTween>(true)) Destroy(tween);
	}

	private void Update()
	{
		elapsed += Time.deltaTime;
		float rate = Math.Min(1f, elapsed / Convert.ToSingle(args["time"]));
		Vector3 pos = transform.localPosition;
		if (args.ContainsKey("x")) pos.x = from.x + (Convert.ToSingle(args["x"]) - from.x) * rate;
		if (args.ContainsKey("y")) pos.y = from.y + (Convert.ToSingle(args["y"]) - from.y) * rate;
		transform.localPosition = pos;
		if (rate >= 1) Destroy(this);
	}
}
