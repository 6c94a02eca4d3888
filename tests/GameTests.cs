using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using EZData;
using UnityEngine;
using Xunit;

public class GameTests : GameTest
{
	/// <summary>
	/// Collection offers only Count and GetItem, so this reads the items in index order.
	/// </summary>
	static IEnumerable<SongItem> Items(Collection<SongItem> table)
	{
		return Enumerable.Range(0, table.Count).Select(table.GetItem);
	}

	[Fact]
	public void StartShowsTheMenuWithTheClassicSongsAndTheirScores()
	{
		// Comma-separated scores for the classic songs, in table order, read back on start.
		Data.SaveString("ScoreClassic@", "10,20,30");
		Model model = Start();
		Assert.True(model.Root.MenuScreen.Visible);
		Assert.False(model.Root.SelectSongScreen.Visible);
		Assert.False(model.Root.PauseScreen.Visible);
		Assert.Equal(new[] { "Moonlight Sonata", "Rock With Me", "Cliffs Of Dover" }, Items(model.Root.MenuScreen.SongTable).Select(s => s.Name));
		Assert.Equal(new[] { 10, 20, 30 }, Items(model.Root.MenuScreen.SongTable).Select(s => s.Score));
	}

	[Fact]
	public void PlayPicksAPreloadedSong()
	{
		Model model = Start();
		model.Root.MenuScreen.Play();
		Assert.False(model.Root.MenuScreen.Visible);
		Assert.True(model.Root.SelectSongScreen.Visible);
		Assert.True(model.Root.SelectSongScreen.Song1Visible);
		// Picking index 2 focuses slot 3, since Model passes id + 1.
		model.Root.MenuScreen.SongTable.GetItem(2).Select();
		Assert.True(model.Root.SelectSongScreen.Song3Visible);
		Assert.False(model.Root.SelectSongScreen.Song1Visible);
		Assert.False(model.Root.SelectSongScreen.IsLocalSelect);
		model.Root.SelectSongScreen.Play();
		Assert.False(model.Root.SelectSongScreen.Visible);
		Assert.Equal("Cliffs Of Dover", model.PlayingSong.Name);
	}

	[Fact]
	public void LocalSongsAreListedAndSelected()
	{
		this.UseMusic(12);
		Model model = Start();
		MenuScreen menu = model.Root.MenuScreen;
		SelectSongScreen select = model.Root.SelectSongScreen;
		Assert.False(menu.LoadingVisible);
		Assert.True(menu.HasLocalSong);
		Assert.Equal(12, menu.TotalSong);
		// There are 12 songs, so (12 + 9) / 10 = 2 pages, and the first page shows Song 01 to Song
		// 10 sorted by path, with the band taken from the folder name.
		Assert.Equal(2, menu.TotalPage);
		Assert.Equal(Enumerable.Range(1, 10).Select(i => "Song " + i.ToString("00")), Items(menu.LocalSong).Select(s => s.Name));
		Assert.All(Items(menu.LocalSong), s => Assert.Equal("Band", s.Band));
		Assert.False(menu.BackVisible);
		Assert.True(menu.NextVisible);

		select.SelectSong();
		Assert.True(select.LocalSongVisible);
		// Row 1 on page 1 carries id 2, which selects Song 02 and stores 2 as the local id.
		menu.LocalSong.GetItem(1).Select();
		Assert.Equal("Song 02", select.SongName);
		Assert.True(select.IsLocalSelect);
		Assert.True(select.SongLocalVisible);
		Assert.False(select.LocalSongVisible);
		Assert.Equal(2, model.GetIdLocal());
		menu.SongTable.GetItem(0).Select();
		Assert.False(select.IsLocalSelect);
		// After a preloaded pick, this brings back the earlier local pick with its name unchanged.
		select.SelectLocalSong();
		Assert.True(select.IsLocalSelect);
		Assert.Equal("Song 02", select.SongName);
		Assert.True(select.SongLocalVisible);
		select.Play();
		// Song 02 gets extension index 2 % 3 = 2, so it is a wav file.
		Assert.EndsWith(Path.Combine("Band", "Song 02.wav"), model.PlayingSong.Url);
	}

	[Fact]
	public void PagingMovesWithinThePages()
	{
		this.UseMusic(12);
		Model model = Start();
		MenuScreen menu = model.Root.MenuScreen;
		// Back on page 1 does nothing.
		model.Root.SelectSongScreen.Back();
		Assert.Equal(1, menu.Page);

		model.Root.SelectSongScreen.Next();
		Assert.Equal(2, menu.Page);
		// Page 2 maps rows 0 and 1 to indexes 10 and 11, and the rest are hidden.
		Assert.Equal(new[] { true, true, false, false, false, false, false, false, false, false }, Items(menu.LocalSong).Select(s => s.Visible));
		Assert.Equal(new[] { "Song 11", "Song 12" }, Items(menu.LocalSong).Take(2).Select(s => s.Name));
		Assert.True(menu.BackVisible);
		Assert.False(menu.NextVisible);
		// Next on the last page leaves Page unchanged.
		model.Root.SelectSongScreen.Next();
		Assert.Equal(2, menu.Page);
		menu.LocalSong.GetItem(1).Select();
		// The row passes its song's own id, 12, not the row index 1.
		Assert.Equal("Song 12", model.Root.SelectSongScreen.SongName);

		model.Root.SelectSongScreen.Back();
		Assert.Equal(1, menu.Page);
		Assert.All(Items(menu.LocalSong), s => Assert.True(s.Visible));
		Assert.Equal("Song 01", menu.LocalSong.GetItem(0).Name);
		Assert.False(menu.BackVisible);
		Assert.True(menu.NextVisible);
	}

	[Fact]
	public void NoLocalSongs()
	{
		this.UseMusic(0);
		Model model = Start();
		MenuScreen menu = model.Root.MenuScreen;
		Assert.False(menu.LoadingVisible);
		Assert.False(menu.HasLocalSong);
		Assert.False(menu.NextVisible);
		model.Root.SelectSongScreen.SelectSong();
		Assert.False(model.Root.SelectSongScreen.LocalSongVisible);
		// TotalPage is 0 here, so Page < TotalPage fails and Page stays 1.
		model.Root.SelectSongScreen.Next();
		Assert.Equal(1, menu.Page);
		// With no local pick made yet, the placeholder name stays and IsLocalSelect stays false.
		model.Root.SelectSongScreen.SelectLocalSong();
		Assert.False(model.Root.SelectSongScreen.IsLocalSelect);
		Assert.Equal("< Local song >", model.Root.SelectSongScreen.SongName);
	}

	[Fact]
	public void AnIdWithNoSongChangesNothing()
	{
		this.UseMusic(2);
		Model model = Start();
		// With 3 classic and 2 local songs, preloaded 3 and local 3 and 0 are all out of range and
		// change nothing.
		model.SelectSongOnClickSelect(3, true);
		model.SelectSongOnClickSelect(3, false);
		model.SelectSongOnClickSelect(0, false);
		Assert.True(model.Root.SelectSongScreen.Song1Visible);
		Assert.Equal(1, model.GetIdLocal());
		model.Root.SelectSongScreen.Play();
		// The default selection from Awake is the first classic song.
		Assert.Equal("Moonlight Sonata", model.PlayingSong.Name);
	}

	[Fact]
	public void PauseResumeAndBackToTheMenu()
	{
		Model model = Start();
		// No song is playing yet, so this pause shows nothing.
		model.gameObject.SendMessage("OnApplicationPause", true);
		Assert.False(model.Root.PauseScreen.Visible);
		model.Root.MenuScreen.Play();
		model.Root.SelectSongScreen.Play();
		model.gameObject.SendMessage("OnApplicationPause", true);
		Assert.True(model.Root.PauseScreen.Visible);
		model.Root.PauseScreen.Resume();
		Assert.False(model.Root.PauseScreen.Visible);
		model.gameObject.SendMessage("OnApplicationPause", true);
		model.Root.PauseScreen.Menu();
		Assert.False(model.Root.PauseScreen.Visible);
		// Menu clears PlayingSong, so later pauses show nothing.
		Assert.Null(model.PlayingSong);
		Assert.True(model.Root.MenuScreen.Visible);
	}

	[Fact]
	public void ModeIsSavedAndRestoredByANewStart()
	{
		MenuScreen menu = Start().Root.MenuScreen;
		// Empty prefs select no mode.
		Assert.False(menu.EasyVisible || menu.NormalVisible || menu.ExpertVisible);
		// The choice is saved, so the next Start restores it.
		menu.Expert();
		menu = Start().Root.MenuScreen;
		Assert.True(menu.ExpertVisible);
		Assert.False(menu.EasyVisible || menu.NormalVisible);
		menu.Easy();
		Assert.True(Start().Root.MenuScreen.EasyVisible);
	}

	[Fact]
	public void ScoresAreSavedAndLoadedByANewStartWithTheTotal()
	{
		this.UseMusic(2);
		Model model = Start();
		for (Int32 i = 0; i < 3; i++)
		{
			model.Root.MenuScreen.SongTable.GetItem(i).Score = i + 1;
		}
		model.Root.MenuScreen.SaveClassicScore();
		model.Root.MenuScreen.RockSongTable.GetItem(0).Score = 4;
		model.Root.MenuScreen.RockSongTable.GetItem(1).Score = 5;
		model.Root.MenuScreen.SaveRockScore();

		model = Start();
		MenuScreen menu = model.Root.MenuScreen;
		Assert.Equal(new[] { 1, 2, 3 }, Items(menu.SongTable).Select(s => s.Score));
		Assert.Equal(new[] { 4, 5 }, Items(menu.LocalSong).Select(s => s.Score));
		// The total is 1 + 2 + 3 + 4 + 5 = 15.
		Assert.Equal(15, menu.TotalScore);

		// A song gone from the phone: the others keep their own scores.
		File.Delete(menu.RockSongTable.GetItem(0).Url);
		menu = Start().Root.MenuScreen;
		// Only the visible rows are compared.
		Assert.Equal(new[] { 5 }, Items(menu.LocalSong).Where(s => s.Visible).Select(s => s.Score));
		// The deleted song's 4 drops out, leaving 1 + 2 + 3 + 5 = 11.
		Assert.Equal(11, menu.TotalScore);
	}

	[Fact]
	public void MoreRateAndSetting()
	{
		Model model = Start();
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try
		{
			model.Root.MenuScreen.More();
			model.Root.MenuScreen.Rate();
		}
		finally
		{
			// Restored in finally, so that later tests write to the real console even if a call
			// throws.
			Console.SetOut(console);
		}
		Assert.Contains("OpenURL market://search?q=pub:" + Application.companyName, output.ToString());
		Assert.Contains("OpenURL market://details?id=" + Application.bundleIdentifier, output.ToString());
		model.Root.MenuScreen.Setting();
		// One toggle hides Play, which starts shown.
		Assert.False(model.Root.MenuScreen.PlayVisible);
		model.Root.MenuScreen.Setting();
		Assert.True(model.Root.MenuScreen.PlayVisible);
	}
}
