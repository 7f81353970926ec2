// The start: builds the scene and plays it, frame by frame, from commands typed one a line on
// standard input (see README.md). The frame itself is the engine stand-in's.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scene.Build();
		string line;
		while ((line = Console.ReadLine()) != null) {
			try {
				Commands.Execute(line, Console.Out);
			} catch (Exception e) {
				Console.WriteLine("error: " + e.Message);
			}
		}
	}
}

public static class Commands
{
	public static void Execute(string line, TextWriter output)
	{
		string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		if (words[0] == "move") {
			Find(words[1]).transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
		} else if (words[0] == "set") {
			Set(Find(words[1]), words[2], words[3]);
		} else if (words[0] == "show" && words.Length == 1) {
			foreach (GameObject shown in Engine.objects.Where(g => g.active))
				output.WriteLine(PathOf(shown) + " " + shown.transform.position);
		} else if (words[0] == "show") {
			Show(Find(words[1]), output);
		} else if (words[0] == "gui") {
			foreach (string drawn in GUI.drawn)
				output.WriteLine(drawn);
			output.WriteLine(Screen.showCursor ? "cursor shown" : "cursor hidden");
		} else {
			Hold(words);
		}
	}

	// [N] NAME...: holds keys, buttons and axes (Mouse_X=3 is the axis "Mouse X") for N frames.
	static void Hold(string[] words)
	{
		int frames;
		bool counted = int.TryParse(words[0], out frames);
		Input.Release();
		foreach (string word in words.Skip(counted ? 1 : 0)) {
			int equals = word.IndexOf('=');
			if (equals < 0)
				Input.held.Add(word);
			else
				Input.axes[word.Substring(0, equals).Replace('_', ' ')] = Number(word.Substring(equals + 1));
		}
		for (int i = 0; i < (counted ? frames : 1); i++)
			Engine.Frame();
		Input.Release();
	}

	/// <summary>
	/// An object by its name, or by its path from a top object (Rover/Chasis/Dock).
	/// </summary>
	public static GameObject Find(string name)
	{
		string[] path = name.Split(new[] { '/' }, 2);
		GameObject found = Engine.objects.FirstOrDefault(g => g.name == path[0] && (path.Length == 1 || g.transform.parent == null));
		if (found && path.Length > 1) {
			Transform child = found.transform.Find(path[1]);
			found = child ? child.gameObject : null;
		}
		if (!found)
			throw new ArgumentException("no object " + name);
		return found;
	}

	// Sets a public field or property of the first component that has it, as the inspector does.
	static void Set(GameObject target, string member, string value)
	{
		foreach (Component component in target.GetComponents(typeof(Component))) {
			FieldInfo field = component.GetType().GetField(member);
			PropertyInfo property = component.GetType().GetProperty(member);
			if (field != null) {
				field.SetValue(component, Parse(value, field.FieldType));
				return;
			}
			if (property != null && property.CanWrite) {
				property.SetValue(component, Parse(value, property.PropertyType));
				return;
			}
		}
		throw new ArgumentException("no member " + member + " on " + target.name);
	}

	// A value as typed: a number, true or false, an object's name (or none), or such values
	// separated by commas for an array.
	static object Parse(string text, Type type)
	{
		if (type.IsArray) {
			string[] parts = text.Split(',');
			Array values = Array.CreateInstance(type.GetElementType(), parts.Length);
			for (int i = 0; i < parts.Length; i++)
				values.SetValue(Parse(parts[i], type.GetElementType()), i);
			return values;
		}
		if (text == "none")
			return null;
		if (type == typeof(GameObject))
			return Find(text);
		if (typeof(Component).IsAssignableFrom(type))
			return Find(text).GetComponent(type);
		return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}

	static void Show(GameObject shown, TextWriter output)
	{
		output.WriteLine("{0} at {1} rotation {2} {3}", PathOf(shown), shown.transform.position,
			shown.transform.rotation.eulerAngles, shown.active ? "active" : "inactive");
		foreach (Component component in shown.GetComponents(typeof(Component))) {
			output.WriteLine("  " + component.GetType().Name);
			foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
				output.WriteLine("    {0} = {1}", field.Name, Format(field.GetValue(field.IsStatic ? null : component)));
		}
	}

	static string Format(object value)
	{
		if (value is Material)
			return ((Material)value).color.ToString();
		if (value is UnityEngine.Object)
			return (UnityEngine.Object)value ? ((UnityEngine.Object)value).name : "none";
		if (value is IEnumerable && !(value is string))
			return "[" + string.Join(", ", ((IEnumerable)value).Cast<object>().Select(Format)) + "]";
		if (value is float)
			return ((float)value).ToString("0.###", CultureInfo.InvariantCulture);
		return value == null ? "none" : value.ToString();
	}

	static string PathOf(GameObject shown)
	{
		Transform parent = shown.transform.parent;
		return parent ? PathOf(parent.gameObject) + "/" + shown.name : shown.name;
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}
}
