// Stand-in for the iTween tween plug-in, written from the game's calls: each call adds a tween to its
// target that runs over "time" after "delay" (scaled seconds). Every ease is linear; loops are not run.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType { pingPong }

	enum Kind { Move, Scale, Fade }

	Kind kind;
	Hashtable args;
	bool running;
	float elapsed;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, Kind.Move, false);
	public static void MoveFrom(GameObject target, Hashtable args) => Launch(target, args, Kind.Move, true);
	public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, args, Kind.Scale, false);
	public static void FadeTo(GameObject target, Hashtable args) => Launch(target, args, Kind.Fade, false);
	public static void FadeFrom(GameObject target, Hashtable args) => Launch(target, args, Kind.Fade, true);

	// The From calls jump to the given values now and tween back to where the object was.
	static void Launch(GameObject target, Hashtable args, Kind kind, bool jump)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		if (jump)
		{
			tween.to = tween.Read();
			tween.from = tween.Given(tween.to);
			tween.Write(tween.from);
			tween.running = true;
		}
	}

	float Number(string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

	bool local => args.ContainsKey("islocal") && (bool)args["islocal"];

	Vector3 Given(Vector3 now) => kind == Kind.Fade
		? new Vector3(Number("alpha", now.x), 0, 0)
		: new Vector3(Number("x", now.x), Number("y", now.y), Number("z", now.z));

	// A fade keeps its alpha in x.
	Vector3 Read()
	{
		if (kind == Kind.Scale) return transform.localScale;
		if (kind == Kind.Move) return local ? transform.localPosition : transform.position;
		return new Vector3(guiTexture ? guiTexture.color.a : guiText.color.a, 0, 0);
	}

	void Write(Vector3 value)
	{
		if (kind == Kind.Scale) transform.localScale = value;
		else if (kind == Kind.Move && local) transform.localPosition = value;
		else if (kind == Kind.Move) transform.position = value;
		else if (guiTexture) guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, value.x);
		else guiText.color = new Color(guiText.color.r, guiText.color.g, guiText.color.b, value.x);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float delay = Number("delay", 0), time = Number("time", 1);
		if (elapsed < delay)
			return;
		if (!running)
		{
			running = true;
			from = Read();
			to = Given(from);
		}
		float t = time > 0 ? Math.Min(1, (elapsed - delay) / time) : 1;
		Write(from + (to - from) * t);
		if (t >= 1)
		{
			gameObject.components.Remove(this);
			destroyed = true;
		}
	}
}
