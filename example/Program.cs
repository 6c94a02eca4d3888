// The example host: it plays Unity's part. It starts the game as Unity does, then reads one line at a time:
// a dotted path from the Root, as the UI's bindings follow it, or the word "pause". Its argument is the music
// folder of the phone's stand-in. Between frames, the frame is ended and the phone's queued messages are delivered.
using System;
using System.Reflection;

using com.welsavo.u3d.plugins.nativetools.toolbox;
using EZData;
using UnityEngine;

Application.platform = RuntimePlatform.Android;
h.MusicFolder = args.Length > 0 ? args[0] : null;
Model model = new GameObject("Model").AddComponent<Model>();
// Delivers the audio list queued during start-up, so the menu is filled before the first line is
// read.
h.DeliverMessages();
String line;
while ((line = Console.ReadLine()) != null)
{
	line = line.Trim();
	if (line == "pause")
	{
		model.gameObject.SendMessage("OnApplicationPause", true);
	}
	else if (line != String.Empty)
	{
		Follow(model.Root, line);
	}
	// Each input line counts as one frame. Captures are written and coroutines resumed before the
	// next line.
	Application.EndFrame();
	h.DeliverMessages();
}

static void Follow(Object target, String path)
{
	// For example, MenuScreen.SongTable.2.Select.
	String[] steps = path.Split('.');
	for (Int32 i = 0; i < steps.Length; i++)
	{
		if (target == null)
		{
			// Prints the part of the path that led to null.
			Console.WriteLine(String.Join(".", steps, 0, i) + " is null");
			return;
		}
		Collection<SongItem> collection = target as Collection<SongItem>;
		Int32 index;
		FieldInfo field = target.GetType().GetField(steps[i]);
		PropertyInfo property = target.GetType().GetProperty(steps[i]);
		MethodInfo method = target.GetType().GetMethod(steps[i], Type.EmptyTypes);
		// A number indexes a collection first, then a field, then a property. A method is called
		// only as the last step.
		if (collection != null && Int32.TryParse(steps[i], out index) && index >= 0 && index < collection.Count)
		{
			target = collection.GetItem(index);
		}
		else if (field != null)
		{
			target = field.GetValue(target);
		}
		else if (property != null)
		{
			target = property.GetValue(target);
		}
		else if (method != null && i == steps.Length - 1)
		{
			method.Invoke(target, null);
			Console.WriteLine("ok");
			return;
		}
		else
		{
			Console.WriteLine("unknown path: " + path);
			return;
		}
	}
	Collection<SongItem> songs = target as Collection<SongItem>;
	if (songs == null)
	{
		Console.WriteLine(target == null ? "null" : target);
		return;
	}
	// A collection at the end is listed as each item's Id and Name.
	for (Int32 i = 0; i < songs.Count; i++)
	{
		Console.WriteLine(songs.GetItem(i).Id + " " + songs.GetItem(i).Name);
	}
}
