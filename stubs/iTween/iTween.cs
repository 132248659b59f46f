// Stand-in for the iTween plug-in: moves a rotation or a scale to its target over the given time, stepped each
// frame by scaled time and ending exactly on the target. Easing is ignored.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	bool scale;
	Vector3 from, to;
	float time, spent;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void RotateAdd(GameObject target, Vector3 amount, float time) => Launch(target, false, amount, time, true);
	public static void RotateTo(GameObject target, Hashtable args) => Launch(target, false, Target(args, target.transform.eulerAngles), Get(args, "time", 1), false);
	public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, true, Target(args, target.transform.localScale), Get(args, "time", 1), false);

	static float Get(Hashtable args, string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	static Vector3 Target(Hashtable args, Vector3 now) => new Vector3(Get(args, "x", now.x), Get(args, "y", now.y), Get(args, "z", now.z));

	static void Launch(GameObject target, bool scale, Vector3 to, float time, bool add)
	{
		// A tween of the same kind that is still running ends on its target first.
		foreach (var running in target.parts.OfType<iTween>().Where(t => t.enabled && t.scale == scale))
			running.Apply(1);
		var tween = target.AddComponent<iTween>();
		tween.scale = scale;
		tween.from = scale ? target.transform.localScale : target.transform.eulerAngles;
		tween.to = add ? tween.from + to : to;
		tween.time = time;
	}

	void Apply(float done)
	{
		var now = done >= 1 ? to : Vector3.Lerp(from, to, done);
		if (scale) transform.localScale = now;
		else transform.eulerAngles = now;
		enabled = done < 1;
	}

	void Update()
	{
		spent += Time.deltaTime;
		Apply(time > 0 ? spent / time : 1);
	}
}
