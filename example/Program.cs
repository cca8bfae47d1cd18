// The start: does the host's part of Unity. It builds the scene (Scene.cs), runs the frame loop and
// reads typed commands, one a line (see README.md); the open panels are printed as they change.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scene.Build();
		Engine.Run(0.1f);
		string shown = Panels();
		Console.WriteLine(shown);
		for (string line; (line = Console.ReadLine()) != null;)
		{
			try
			{
				Do(line);
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
			}
			if (Panels() != shown)
				Console.WriteLine(shown = Panels());
		}
	}

	public static void Do(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		if (w[0] == "wait")
			Engine.Run(float.Parse(w[1], CultureInfo.InvariantCulture));
		else if (w[0] == "touch")
			Engine.Touch(Find(w[1], Active), Find(w[2], Active));
		else if (w[0] == "leave")
			Engine.Leave(Find(w[1], Active), Find(w[2], Active));
		else if (w[0] == "show")
			Show(Find(w[1], g => true));
		else
			Tap(w[0], w.Length > 1 ? w[1] : null);
	}

	// A tap as NGUI delivers it: the public method on the first active object that has it, from the
	// topmost panel, with the named object where it takes one. Only an enabled collider takes a tap.
	static void Tap(string method, string name)
	{
		(MonoBehaviour c, MethodInfo m) hit = Everything().Where(Active).SelectMany(g => g.GetComponents<MonoBehaviour>())
			.Select(c => (c, c.GetType().GetMethods().FirstOrDefault(m => m.Name == method && !m.IsStatic)))
			.FirstOrDefault(h => h.Item2 != null);
		if (hit.m == null)
			throw new ArgumentException("nothing answers " + method);
		object[] args = hit.m.GetParameters().Select(p => p.ParameterType.IsEnum ? Enum.Parse(p.ParameterType, name)
			: Find(name, g => Active(g) && g.GetComponent<Collider>()?.enabled == true)).ToArray();
		hit.m.Invoke(hit.c, BindingFlags.DoNotWrapExceptions, null, args, null);
	}

	static bool Active(GameObject g) => g.activeInHierarchy;

	// Breadth-first through each root, the topmost (the newest) first.
	static IEnumerable<GameObject> Everything()
	{
		foreach (GameObject root in Engine.objects.Where(o => o.transform.parent == null && o.activeSelf).Reverse().ToList())
		{
			Queue<Transform> queue = new Queue<Transform>(new[] { root.transform });
			while (queue.Count > 0)
			{
				Transform t = queue.Dequeue();
				yield return t.gameObject;
				foreach (Transform child in t)
					queue.Enqueue(child);
			}
		}
	}

	// Active objects first; NAME#2 is the second object of that name, where names repeat (the candies).
	public static GameObject Find(string name, Func<GameObject, bool> where)
	{
		string[] n = name.Split('#');
		return Everything().Where(g => g.name == n[0] && where(g)).OrderBy(g => !g.activeInHierarchy).ElementAtOrDefault(n.Length > 1 ? int.Parse(n[1]) - 1 : 0)
			?? throw new ArgumentException("no " + name + " here");
	}

	public static string Panels() =>
		"[" + string.Join(" > ", Engine.objects.Where(o => o.transform.parent == null && o.GetComponent<BasePanel>() != null).Select(o => o.name.Replace("(Clone)", ""))) + "]";

	static void Show(GameObject g)
	{
		Console.WriteLine(g.name + ": active " + g.activeInHierarchy + ", parent " + g.transform.parent?.name + ", position " + g.transform.position
			+ ", texture " + g.GetComponent<UITexture>()?.mainTexture?.name + ", text " + g.GetComponent<UILabel>()?.text
			+ ", value " + g.GetComponent<UIProgressBar>()?.value);
	}
}
