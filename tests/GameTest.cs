using System;
using System.IO;

using com.welsavo.u3d.plugins.nativetools.toolbox;
using UnityEngine;
using Xunit;

// The engine's statics are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the example host does, with the prefs that each test relies on set through Data first.
public abstract class GameTest : IDisposable
{
	String _music;

	protected GameTest()
	{
		Application.platform = RuntimePlatform.Android;
		// With no folder, the phone reports no audio files.
		h.MusicFolder = null;
		// Prefs last from run to run in a file, so each test resets the keys it relies on.
		Data.SaveString("Mode@", String.Empty);
		Data.SaveString("ScoreClassic@", String.Empty);
		Data.SaveString("ScoreRock@", String.Empty);
		Data.SaveString("UrlRock@", String.Empty);
	}

	public void Dispose()
	{
		if (this._music != null)
		{
			Directory.Delete(this._music, true);
		}
	}

	// The phone's music folder: songs "Song 01" and on in the folder "Band", and a text file that is no song.
	protected void UseMusic(Int32 songs)
	{
		this._music = Directory.CreateTempSubdirectory().FullName;
		Directory.CreateDirectory(Path.Combine(this._music, "Band"));
		// Not an audio file, so it must not be listed.
		File.WriteAllText(Path.Combine(this._music, "notes.txt"), "");
		for (Int32 i = 1; i <= songs; i++)
		{
			// The extension cycles with i % 3: Song 01 is .ogg, 02 is .wav, 03 is .mp3.
			File.WriteAllText(Path.Combine(this._music, "Band", "Song " + i.ToString("00") + new[] { ".mp3", ".ogg", ".wav" }[i % 3]), "");
		}
		h.MusicFolder = this._music;
	}

	protected static Model Start()
	{
		Model model = new GameObject("Model").AddComponent<Model>();
		// The audio list arrives as it would on the next frame.
		h.DeliverMessages();
		return model;
	}
}
