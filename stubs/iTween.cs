// Stand-in for iTween: MoveTo moves the named axes to the target over "time" seconds, linearly,
// and lands on it. A MoveTo with the same arguments as the running one leaves it running.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }

	Hashtable args;
	Vector3 from, to;
	float time, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		if (tween.args != null && tween.args.Count == args.Count && args.Keys.Cast<object>().All(k => Equals(args[k], tween.args[k]))) return;
		Vector3 p = target.transform.position;
		tween.args = args;
		tween.from = p;
		tween.to = new Vector3(Get(args, "x", p.x), Get(args, "y", p.y), Get(args, "z", p.z));
		tween.time = Get(args, "time", 1);
		tween.elapsed = 0;
	}

	static float Get(Hashtable args, string key, float value) { return args.Contains(key) ? Convert.ToSingle(args[key]) : value; }

	void Update()
	{
		if (args == null) return;
		elapsed += Time.deltaTime;
		float k = elapsed >= time ? 1 : elapsed / time;
		transform.position = k >= 1 ? to : from + (to - from) * k;
		if (k >= 1) args = null;
	}
}
