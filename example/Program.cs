using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part: loads "Menu", then reads one command a line and passes it to the scripts,
/// as a button's click, a trigger or the FPS kit would. After each command it runs a fifth of a
/// second of frames and prints what changed.
///   &lt;object&gt; &lt;Component&gt;.&lt;member&gt; [value ...]   call the method with that many values, or set that field
///   key &lt;KeyCode&gt;                            hold a key for one frame
///   wait &lt;seconds&gt;                          run frames
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Engine.LoadScene("Menu");
		Engine.Run(0.2f);
		Dictionary<GameObject, string[]> seen = Look();
		string scene = Application.loadedLevelName;
		Console.WriteLine("Scene " + scene + " loaded");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			try { Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)); }
			catch (Exception e) { Console.WriteLine("! " + (e.InnerException ?? e).Message); }
			Engine.Run(0.2f);
			Dictionary<GameObject, string[]> now = Look();
			if (Application.loadedLevelName != scene)
			{
				scene = Application.loadedLevelName;
				Console.WriteLine("Scene " + scene + " loaded");
			}
			else Changes(seen, now);
			seen = now;
		}
	}

	static void Run(string[] words)
	{
		if (words[0] == "key") { Engine.Hold(Enum.Parse<KeyCode>(words[1])); return; }
		if (words[0] == "wait") { Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture)); return; }
		GameObject go = Engine.Objects.Where(o => o.name == words[0]).OrderBy(o => !o.activeInHierarchy).FirstOrDefault()
			?? throw new ArgumentException("no object " + words[0]);
		string[] member = words[1].Split('.');
		Component c = go.GetComponents<Component>().FirstOrDefault(k => k.GetType().Name == member[0])
			?? throw new ArgumentException(words[0] + " has no " + member[0]);
		string[] values = words[2..];
		const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		MethodInfo m = c.GetType().GetMethods(flags).FirstOrDefault(k => k.Name == member[1] && k.GetParameters().Length == values.Length);
		if (m != null) m.Invoke(c, m.GetParameters().Select((p, i) => Parse(values[i], p.ParameterType)).ToArray());
		else
		{
			FieldInfo f = c.GetType().GetField(member[1], flags) ?? throw new ArgumentException(member[0] + " has no " + member[1]);
			f.SetValue(c, Parse(values.FirstOrDefault(), f.FieldType));
		}
	}

	static object Parse(string value, Type type) =>
		type.IsEnum ? Enum.Parse(type, value) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);

	/// <summary>What can be seen of each object: shown or hidden, its text, sprite and colour.</summary>
	static Dictionary<GameObject, string[]> Look() => Engine.Objects.ToDictionary(go => go, go => new[]
	{
		go.activeSelf ? "shown" : "hidden",
		go.GetComponent<Text>()?.text,
		go.GetComponent<Image>()?.sprite?.name,
		go.GetComponent<Image>()?.color.ToString(),
	});

	static void Changes(Dictionary<GameObject, string[]> before, Dictionary<GameObject, string[]> after)
	{
		string[] what = { "", "text", "sprite", "colour" };
		foreach (var (go, was) in before)
		{
			if (!after.TryGetValue(go, out string[] now)) { Console.WriteLine("  " + go.name + " destroyed"); continue; }
			for (int i = 0; i < was.Length; i++)
				if (was[i] != now[i]) Console.WriteLine("  " + go.name + " " + (i == 0 ? now[0] : what[i] + ": " + now[i]));
		}
	}
}
