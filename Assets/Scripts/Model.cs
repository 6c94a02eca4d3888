/*
 * Drives the game. Awake sets up the native helper and the agent that receives the phone's
 * audio-file list, builds the Root of screen view models and restores the saved mode. The screens
 * call its OnClick methods, which switch screens and track the selected and playing song. Local
 * songs arrive on a later frame through OnAudioFilesExplored, which fills the tables and pages.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class Model : MonoBehaviour
{
	/// <summary>
	/// TotalPage is a ceiling division by this: 12 songs give (12 + 9) / 10 = 2 pages, and 0 songs
	/// give 0.
	/// </summary>
	const Int32 SongsPerPage = 10;
	public Root Root;
	public SongItem PlayingSong;
	SongItem _selectedSong;
	Int32 _idLocal = 1;

	void Awake()
	{
		// Set only once, because each new Model runs Awake again.
		if (!NativeToolboxAndroid.IsNativeHelperSet())
		{
			NativeToolboxAndroid.SetNativeHelper(new NativeToolboxNativeHelper());
		}
		// The agent must have this name, because phone messages are addressed to it by name.
		new GameObject("NativeToolboxAgent").AddComponent<NativeToolboxAgent>().AudioFilesExplored += this.OnAudioFilesExplored;
		this.Root = new Root(this);
		this._selectedSong = this.Root.MenuScreen.SongTable.GetItem(0);
		// The value is a PlayMode name written by SaveMode; an empty or other value leaves no mode
		// chosen.
		switch (Data.LoadString("Mode@"))
		{
			case "Easy": this.Root.MenuScreen.Easy();
				break;
			case "Normal": this.Root.MenuScreen.Normal();
				break;
			case "Expert": this.Root.MenuScreen.Expert();
				break;
			default: break;
		}
	}

	public void SaveMode(GenerateSongData.PlayMode mode)
	{
		Data.SaveString("Mode@", mode.ToString());
	}

	public Int32 GetIdLocal()
	{
		return this._idLocal;
	}

	public void MenuOnClickPlay()
	{
		this.Root.MenuScreen.Visible = false;
		this.Root.SelectSongScreen.Visible = true;
	}

	public void MenuOnClickMoreGame()
	{
		Application.OpenURL("market://search?q=pub:" + Application.companyName);
	}

	public void MenuOnClickRateGame()
	{
		Application.OpenURL("market://details?id=" + Application.bundleIdentifier);
	}

	public void MenuOnClickShare()
	{
		NativeToolboxAndroid.MediaKit.ShareScreenShot();
	}

	public void MenuOnClickSetting()
	{
		this.Root.MenuScreen.PlayVisible = !this.Root.MenuScreen.PlayVisible;
	}

	public void MenuOnClickPlaySong()
	{
		this.Root.SelectSongScreen.Visible = false;
		// A non-null PlayingSong marks a song in play, and OnApplicationPause checks it.
		this.PlayingSong = this._selectedSong;
	}

	public void SelectSongOnClickSelect(Int32 id, Boolean isPreloadSong)
	{
		MenuScreen menu = this.Root.MenuScreen;
		SelectSongScreen select = this.Root.SelectSongScreen;
		// Preloaded ids are 0-based SongTable indexes and local ids are 1-based; any id out of
		// range returns with nothing changed.
		if (isPreloadSong)
		{
			if (id < 0 || id >= menu.SongTable.Count)
			{
				return;
			}
			this._selectedSong = menu.SongTable.GetItem(id);
			select.IsLocalSelect = false;
			select.FocusSong(id + 1);
			return;
		}
		if (id < 1 || id > menu.RockSongTable.Count)
		{
			return;
		}
		// Rows carry the ids that ShowPage copies, so the row for song 12 passes id 12, which
		// gives rock-table index 11.
		this._selectedSong = menu.RockSongTable.GetItem(id - 1);
		this._idLocal = id;
		select.SongName = this._selectedSong.Name;
		select.IsLocalSelect = true;
		select.FocusSong(4);
		select.LocalSongVisible = false;
	}

	public void SelectSongOnClickLocalSong()
	{
		this.Root.SelectSongScreen.LocalSongVisible = this.Root.MenuScreen.HasLocalSong;
	}

	public void NextPageListSong()
	{
		// With no local songs TotalPage is 0, so Page stays 1.
		if (this.Root.MenuScreen.Page < this.Root.MenuScreen.TotalPage)
		{
			this.ShowPage(this.Root.MenuScreen.Page + 1);
		}
	}

	public void BackPageListSong()
	{
		if (this.Root.MenuScreen.Page > 1)
		{
			this.ShowPage(this.Root.MenuScreen.Page - 1);
		}
	}

	void ShowPage(Int32 page)
	{
		MenuScreen menu = this.Root.MenuScreen;
		menu.Page = page;
		for (Int32 i = 0; i < menu.LocalSong.Count; i++)
		{
			SongItem row = menu.LocalSong.GetItem(i);
			// On page 2 of 12 songs, rows 0 and 1 show indexes 10 and 11; the other rows are
			// hidden and keep their old values.
			Int32 index = (page - 1) * SongsPerPage + i;
			row.Visible = index < menu.RockSongTable.Count;
			if (row.Visible)
			{
				SongItem song = menu.RockSongTable.GetItem(index);
				row.Id = song.Id;
				row.Name = song.Name;
				row.Band = song.Band;
				row.Url = song.Url;
				row.Score = song.Score;
			}
		}
		menu.BackVisible = page > 1;
		menu.NextVisible = page < menu.TotalPage;
	}

	public void OnAudioFilesExplored(List<VideoFileInfo> files)
	{
		MenuScreen menu = this.Root.MenuScreen;
		foreach (VideoFileInfo file in files)
		{
			menu.AddLocalSong(new XmlSongData { Name = file.title, Band = file.artist, Url = file.uri });
		}
		// Scores are loaded only after every song has been added, and the counts and pages are
		// then derived from the full table.
		menu.LoadRockScore();
		menu.GetTotalScore();
		menu.TotalSong = menu.RockSongTable.Count;
		menu.HasLocalSong = menu.TotalSong > 0;
		menu.TotalPage = (menu.TotalSong + SongsPerPage - 1) / SongsPerPage;
		this.ShowPage(1);
		menu.LoadingVisible = false;
	}

	void OnApplicationPause(Boolean pause)
	{
		// A pause while no song plays, for example on the menu, shows nothing.
		if (pause && this.PlayingSong != null)
		{
			this.Root.PauseScreen.Visible = true;
		}
	}

	public void PauseOnClickResume()
	{
		this.Root.PauseScreen.Visible = false;
	}

	public void PauseOnClickMenu()
	{
		this.Root.PauseScreen.Visible = false;
		// Cleared so that a later pause on the menu shows no pause screen.
		this.PlayingSong = null;
		this.Root.MenuScreen.Visible = true;
	}
}
