// Stand-in for the iTween tweening plug-in: nothing is drawn here, so each tween sets its end
// value at once, and a punch, which ends where it began, changes nothing.
using System.Collections;
using UnityEngine;

public class iTween
{
	public enum EaseType
	{
		easeOutElastic,
		easeInOutSine,
		easeInOutQuad,
	}

	public enum LoopType
	{
		none,
		pingPong,
	}

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}
	public static void MoveTo(GameObject target, Hashtable args) => MoveTo(target, (Vector3)args["position"], 0);
	public static void MoveTo(GameObject target, Vector3 position, float time) => target.transform.position = position;
	public static void MoveAdd(GameObject target, Vector3 amount, float time) => target.transform.position += amount;
	public static void ScaleTo(GameObject target, Vector3 scale, float time) => target.transform.localScale = scale;
	public static void PunchScale(GameObject target, Hashtable args)
	{
	}
}
