// Stand-in for the iTween add-on: a small working replacement that reads the keys its callers pass
// ("x", "y", "z", "rotation", "islocal") and applies the target at once instead of easing to it.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
	public enum EaseType { easeOutBounce, easeOutElastic }

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	static Vector3 Apply(Vector3 current, Hashtable args)
	{
		if (args.Contains("x")) current.x = Convert.ToSingle(args["x"]);
		if (args.Contains("y")) current.y = Convert.ToSingle(args["y"]);
		if (args.Contains("z")) current.z = Convert.ToSingle(args["z"]);
		return current;
	}

	static bool IsLocal(Hashtable args)
	{
		return args.Contains("islocal") && (bool)args["islocal"];
	}

	public static void MoveUpdate(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		if (IsLocal(args))
		{
			t.localPosition = Apply(t.localPosition, args);
		}
		else
		{
			t.position = Apply(t.position, args);
		}
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		bool local = IsLocal(args);
		Vector3 euler = args.Contains("rotation") ? (Vector3)args["rotation"] : Apply((local ? t.localRotation : t.rotation).eulerAngles, args);
		if (local)
		{
			t.localRotation = Quaternion.Euler(euler);
		}
		else
		{
			t.rotation = Quaternion.Euler(euler);
		}
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		target.transform.localScale = Apply(target.transform.localScale, args);
	}
}
