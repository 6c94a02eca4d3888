// Stand-in for the phone's side of the NativeToolbox plug-in: the Java class that
// NativeToolboxAndroid.SetNativeHelper names. A plain stand-in, not the phone: it keeps and prints every call,
// answers "z" (the item delimiter) and "r" (explore audio files, from the music folder that the host names);
// any other call is kept only. As on a phone, the answer to "r" comes on a later frame: it is queued, and the
// host delivers queued messages between frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

#pragma warning disable CS8981 // the Java class's own name

namespace com.welsavo.u3d.plugins.nativetools.toolbox
{
	public class h : AndroidJavaObject
	{
		const String ItemDelimiter = "|;|";
		static readonly h _instance = new h();
		static readonly Queue<String> _audioFilesMessages = new Queue<String>();
		public static String MusicFolder;
		public readonly List<String> Calls = new List<String>();

		public static h i()
		{
			return _instance;
		}

		public override ReturnType Call<ReturnType>(String methodName, params Object[] args)
		{
			String call = methodName + "(" + String.Join(", ", args) + ")";
			this.Calls.Add(call);
			Console.WriteLine("phone: " + call);
			if (methodName == "z")
			{
				return (ReturnType)(Object)ItemDelimiter;
			}
			if (methodName == "r")
			{
				_audioFilesMessages.Enqueue(String.Join(ItemDelimiter, ExploreAudioFiles()));
			}
			return default(ReturnType);
		}

		// Title, artist (the folder holding it), duration and uri of each audio file, sorted by path.
		static IEnumerable<String> ExploreAudioFiles()
		{
			if (MusicFolder == null)
			{
				return Enumerable.Empty<String>();
			}
			return Directory.GetFiles(MusicFolder, "*", SearchOption.AllDirectories)
				.Where(f => f.EndsWith(".mp3") || f.EndsWith(".ogg") || f.EndsWith(".wav"))
				.OrderBy(f => f, StringComparer.Ordinal)
				.SelectMany(f => new[] { Path.GetFileNameWithoutExtension(f), Path.GetFileName(Path.GetDirectoryName(f)), "0", f });
		}

		public static void DeliverMessages()
		{
			while (_audioFilesMessages.Count > 0)
			{
				GameObject.Find("NativeToolboxAgent").SendMessage("OnAudioFilesExplored", _audioFilesMessages.Dequeue());
			}
		}
	}
}
