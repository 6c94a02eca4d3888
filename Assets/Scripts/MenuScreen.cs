/*
 * Holds the main menu's bindable state for an EZData view: visibility flags, score and paging
 * numbers, and three song lists (built-in classic songs, rock songs and a list of at most ten
 * local songs filled by AddLocalSong). Construction fills the classic list before reading saved
 * classic scores, because those scores are applied by list position. Scores are stored as
 * comma-separated strings through Data, and rock scores also store each song's Url so
 * LoadRockScore can match them back by Url rather than by position. Button handlers either forward
 * to the root's Model or, for difficulty, switch the three mode flags and save the chosen mode.
 */
using System;
using UnityEngine;
using EZData;

public class MenuScreen : Context
{
	/// <summary>
	/// Shared root whose Model receives the button actions below; it is also handed to every
	/// SongItem created here.
	/// </summary>
	readonly Root _root;
	public MenuScreen(Root root)
	{
		this._root = root;
		this.LoadingVisible = true;
		this.PlaySongVisible = true;
		this.Visible = true;
		this.PlayVisible = true;
		// SetupPreloadSong must run before LoadClassicScore, which writes saved scores into
		// SongTable by index and needs the three items to exist already.
		this.SetupPreloadSong();
		this.LoadClassicScore();
		NativeToolboxAndroid.MediaKit.ExploreAudioFiles();
	}
	/// <summary>
	/// Each bindable value is kept in a Property&lt;T&gt;, with a plain property beside it that
	/// reads and writes through GetValue and SetValue, so code and bindings share one stored value.
	/// </summary>
	readonly Property<Boolean> _privateVisibleProperty = new Property<Boolean>();

	public Property<Boolean> VisibleProperty
	{
		get { return this._privateVisibleProperty; }
	}
	
	public Boolean Visible
	{
		get { return this.VisibleProperty.GetValue(); }
		set { this.VisibleProperty.SetValue(value); }
	}
	readonly Property<Boolean> _privateLoadingVisibleProperty = new Property<Boolean>();
	
	public Property<Boolean> LoadingVisibleProperty
	{
		get { return this._privateLoadingVisibleProperty; }
	}
	
	public Boolean LoadingVisible
	{
		get { return this.LoadingVisibleProperty.GetValue(); }
		set { this.LoadingVisibleProperty.SetValue(value); }
	}
	readonly Property<Boolean> _privateLoadingProperty = new Property<Boolean>();
	
	public Property<Boolean> LoadingProperty
	{
		get { return this._privateLoadingProperty; }
	}
	
	public Boolean Loading
	{
		get { return this.LoadingProperty.GetValue(); }
		set { this.LoadingProperty.SetValue(value); }
	}
	readonly Property<Boolean> _privateHasLocalSongProperty = new Property<Boolean>();
	
	public Property<Boolean> HasLocalSongProperty
	{
		get { return this._privateHasLocalSongProperty; }
	}
	
	public Boolean HasLocalSong
	{
		get { return this.HasLocalSongProperty.GetValue(); }
		set { this.HasLocalSongProperty.SetValue(value); }
	}
	readonly Property<Boolean> _privatePlayVisibleProperty = new Property<Boolean>();

	public Property<Boolean> PlayVisibleProperty
	{
		get { return this._privatePlayVisibleProperty; }
	}
	
	public Boolean PlayVisible
	{
		get { return this.PlayVisibleProperty.GetValue(); }
		set { this.PlayVisibleProperty.SetValue(value); }
	}
	readonly Property<Boolean> _privateDownloadVisibleProperty = new Property<Boolean>();
	
	public Property<Boolean> DownloadVisibleProperty
	{
		get { return this._privateDownloadVisibleProperty; }
	}
	
	public Boolean DownloadVisible
	{
		get { return this.DownloadVisibleProperty.GetValue(); }
		set { this.DownloadVisibleProperty.SetValue(value); }
	}
	readonly Property<Boolean> _privateRockVisibleProperty = new Property<Boolean>();
	
	public Property<Boolean> RockVisibleProperty
	{
		get { return this._privateRockVisibleProperty; }
	}
	
	public Boolean RockVisible
	{
		get { return this.RockVisibleProperty.GetValue(); }
		set { this.RockVisibleProperty.SetValue(value); }
	}
	readonly Property<Boolean> _privatePlaySongVisibleProperty = new Property<Boolean>();

	public Property<Boolean> PlaySongVisibleProperty
	{
		get { return this._privatePlaySongVisibleProperty; }
	}
	
	public Boolean PlaySongVisible
	{
		get { return this.PlaySongVisibleProperty.GetValue(); }
		set { this.PlaySongVisibleProperty.SetValue(value); }
	}
	readonly Property<Boolean> _privateSelectSongVisibleProperty = new Property<Boolean>();

	public Property<Boolean> SelectSongVisibleProperty
	{
		get { return this._privateSelectSongVisibleProperty; }
	}
	
	public Boolean SelectSongVisible
	{
		get { return this.SelectSongVisibleProperty.GetValue(); }
		set { this.SelectSongVisibleProperty.SetValue(value); }
	}
	readonly Property<Int32> _privateTotalScoreProperty = new Property<Int32>();

	public Property<Int32> TotalScoreProperty
	{
		get { return this._privateTotalScoreProperty; }
	}
	
	public Int32 TotalScore
	{
		get { return this.TotalScoreProperty.GetValue(); }
		set { this.TotalScoreProperty.SetValue(value); }
	}
	/// <summary>
	/// Classic songs added in SetupPreloadSong; their positions 0 to 2 are the order in which
	/// classic scores are saved and loaded.
	/// </summary>
	readonly Collection<SongItem> _privateSongTable = new Collection<SongItem>(false);

	public Collection<SongItem> SongTable
	{
		get { return this._privateSongTable; }
	}
	/// <summary>
	/// Rock songs; LoadRockScore, SaveRockScore and GetTotalScore walk this table in order.
	/// </summary>
	readonly Collection<SongItem> _privateRockSongTable = new Collection<SongItem>(false);

	public Collection<SongItem> RockSongTable
	{
		get { return this._privateRockSongTable; }
	}
	/// <summary>
	/// AddLocalSong puts only its first ten songs here, while every song it receives also goes into
	/// RockSongTable.
	/// </summary>
	readonly Collection<SongItem> _privateLocalSong = new Collection<SongItem>(false);
	
	public Collection<SongItem> LocalSong
	{
		get { return this._privateLocalSong; }
	}
	readonly Property<Boolean> _privateBackVisibleProperty = new Property<Boolean>();
	
	public Property<Boolean> BackVisibleProperty
	{
		get { return this._privateBackVisibleProperty; }
	}
	
	public Boolean BackVisible
	{
		get { return this.BackVisibleProperty.GetValue(); }
		set { this.BackVisibleProperty.SetValue(value); }
	}
	readonly Property<Boolean> _privateNextVisibleProperty = new Property<Boolean>();
	
	public Property<Boolean> NextVisibleProperty
	{
		get { return this._privateNextVisibleProperty; }
	}
	
	public Boolean NextVisible
	{
		get { return this.NextVisibleProperty.GetValue(); }
		set { this.NextVisibleProperty.SetValue(value); }
	}
	readonly Property<Int32> _privatePageProperty = new Property<Int32>();
	
	public Property<Int32> PageProperty
	{
		get { return this._privatePageProperty; }
	}
	
	public Int32 Page
	{
		get { return this.PageProperty.GetValue(); }
		set { this.PageProperty.SetValue(value); }
	}
	readonly Property<Int32> _privateTotalPageProperty = new Property<Int32>();
	
	public Property<Int32> TotalPageProperty
	{
		get { return this._privateTotalPageProperty; }
	}
	
	public Int32 TotalPage
	{
		get { return this.TotalPageProperty.GetValue(); }
		set { this.TotalPageProperty.SetValue(value); }
	}
	readonly Property<Int32> _privateTotalSongProperty = new Property<Int32>();
	
	public Property<Int32> TotalSongProperty
	{
		get { return this._privateTotalSongProperty; }
	}
	
	public Int32 TotalSong
	{
		get { return this.TotalSongProperty.GetValue(); }
		set { this.TotalSongProperty.SetValue(value); }
	}
	readonly Property<Boolean> _privateEasyVisibleProperty = new Property<Boolean>();
	
	public Property<Boolean> EasyVisibleProperty
	{
		get { return this._privateEasyVisibleProperty; }
	}
	
	public Boolean EasyVisible
	{
		get { return this.EasyVisibleProperty.GetValue(); }
		set { this.EasyVisibleProperty.SetValue(value); }
	}
	readonly Property<Boolean> _privateNormalVisibleProperty = new Property<Boolean>();
	
	public Property<Boolean> NormalVisibleProperty
	{
		get { return this._privateNormalVisibleProperty; }
	}
	
	public Boolean NormalVisible
	{
		get { return this.NormalVisibleProperty.GetValue(); }
		set { this.NormalVisibleProperty.SetValue(value); }
	}
	readonly Property<Boolean> _privateExpertVisibleProperty = new Property<Boolean>();
	
	public Property<Boolean> ExpertVisibleProperty
	{
		get { return this._privateExpertVisibleProperty; }
	}
	
	public Boolean ExpertVisible
	{
		get { return this.ExpertVisibleProperty.GetValue(); }
		set { this.ExpertVisibleProperty.SetValue(value); }
	}
    /// <summary>
    /// Count of songs passed to AddLocalSong, also used as each new song's Id, so those Ids start
    /// at 1; nothing shown here resets it.
    /// </summary>
    int numberLocalSong = 0;
    public void AddLocalSong(XmlSongData song)
    {
        numberLocalSong++;
        this.RockSongTable.Add(new SongItem(this._root) { Id = numberLocalSong, Name = song.Name, Band = song.Band, Url = song.Url, IsPreloadSong = false });
        // Only counts 1 to 10 reach LocalSong; the 11th song, for example, gets Id 11 and appears
        // only in RockSongTable.
        if (numberLocalSong < 11)
        {
            this.LocalSong.Add(new SongItem(this._root) { Id = numberLocalSong, Name = song.Name, Band = song.Band, Url = song.Url, IsPreloadSong = false, Visible = true });
        }
    }
    public void SetupLocalSong()
    {
        // Ten placeholder items with Ids 1 through 10, matching the ten slots AddLocalSong can
        // fill.
        for (int i = 1; i < 11;i++ )
        {
            this.LocalSong.Add(new SongItem(this._root) { Id = i, Name = "Temp", Url = "Temp", IsPreloadSong = false });
        }
    }
    public void SetupRockSong()
    {
        // Adds 999 entries, Ids 1 to 999, all sharing the Url "CanonRock", so a Url match in
        // LoadRockScore hits every one of them at once.
        for (int i = 1; i < 1000; i++)
        {
            this.RockSongTable.Add(new SongItem(this._root) { Id = i, Name = "Canon Rock", Url = "CanonRock", IsPreloadSong = false });
        }
    }
    public void SetupPreloadSong()
    {
        // Ids 0 to 2 equal the list positions, which LoadClassicScore and SaveClassicScore rely
        // on.
        this.SongTable.Add(new SongItem(this._root) { Id = 0, Name = "Moonlight Sonata", Url = "MoonlightSonata", IsPreloadSong = true });
        this.SongTable.Add(new SongItem(this._root) { Id = 1, Name = "Rock With Me", Url = "RockWithMe", IsPreloadSong = true });
        this.SongTable.Add(new SongItem(this._root) { Id = 2, Name = "Cliffs Of Dover", Url = "CliffsOfDover", IsPreloadSong = true });
    }
    private void LoadClassicScore()
    {
        String scores = Data.LoadString("ScoreClassic@");
        // Nothing saved yet: the songs keep their current scores.
        if(scores == String.Empty)
        {
            return;
        }
        // Value i goes to the item at position i, so "120,0,45" sets the three songs to 120, 0 and
        // 45; Int32.Parse throws if a stored value is not a whole number.
        String[] savedScores = scores.Split(',');
        for (int i = 0; i < savedScores.Length; i++)
        {
            this.SongTable.GetItem(i).Score = Int32.Parse(savedScores[i]);
        }
    }
    public void LoadRockScore()
    {
        String scores = Data.LoadString("ScoreRock@");
        if (scores == String.Empty)
        {
            return;
        }
        String[] savedScores = scores.Split(',');
        // Urls are newline-separated, written by SaveRockScore in the same order as the scores,
        // one per saved song.
        String urls = Data.LoadString("UrlRock@");
        String[] savedUrls = urls.Split('\n');
        for (int i = 0; i < savedScores.Length; i++)
        {
            for (int j = 0; j < this.RockSongTable.Count; j++)
            {
                // With no saved Urls, match by position (j == i); otherwise every item whose Url
                // equals the i-th saved Url gets that score, so items sharing a Url all receive
                // it. Scores "10,20" with Urls "A\nB" give 10 to items with Url A and 20 to items
                // with Url B, wherever they sit in the table.
                if (urls == String.Empty ? j == i : this.RockSongTable.GetItem(j).Url == savedUrls[i])
                {
                    this.RockSongTable.GetItem(j).Score = Int32.Parse(savedScores[i]);
                }
            }
        }
    }
    public void SaveRockScore()
    {
        String scores = String.Empty;
        String urls = String.Empty;
        // Separators go only between entries: three songs scoring 5, 0 and 12 with Urls A, B and C
        // give "5,0,12" and "A\nB\nC". An empty table saves two empty strings, which LoadRockScore
        // treats as nothing saved.
        for (int i = 0; i < this.RockSongTable.Count;i++ )
        {
            if (i != this.RockSongTable.Count - 1)
            {
                scores += this.RockSongTable.GetItem(i).Score + ",";
                urls += this.RockSongTable.GetItem(i).Url + "\n";
            }
            else
            {
                scores += this.RockSongTable.GetItem(i).Score;
                urls += this.RockSongTable.GetItem(i).Url;
            }
        }
        Data.SaveString("ScoreRock@", scores);
        Data.SaveString("UrlRock@", urls);
    }
    public void SaveClassicScore()
    {
        // Writes scores in SongTable order, comma-separated with no trailing comma, in the format
        // LoadClassicScore parses back by position.
        String scores = String.Empty;
        for (int i = 0; i < this.SongTable.Count; i++)
        {
            if (i != this.SongTable.Count - 1)
            {
                scores += this.SongTable.GetItem(i).Score + ",";
            }
            else
            {
                scores += this.SongTable.GetItem(i).Score;
            }
        }
        Data.SaveString("ScoreClassic@", scores);
    }
    public void GetTotalScore()
    {
        // Adds up the scores of both tables in an Int32; TotalScore is set only here, so it stays
        // stale until this runs again after a score changes.
        Int32 total = 0;
        for (int i = 0; i < this.SongTable.Count; i++)
        {
            total += this.SongTable.GetItem(i).Score;
        }
        for (int i = 0; i < this.RockSongTable.Count; i++)
        {
            total += this.RockSongTable.GetItem(i).Score;
        }
        this.TotalScore = total;
    }

	public void Play()
	{
        // Forwards the tap to the root Model; More, Rate, Share and Setting below work the same
        // way.
        this._root.Model.MenuOnClickPlay();
	}

    public void More()
    {
        this._root.Model.MenuOnClickMoreGame();
    }

    public void Rate()
    {
        this._root.Model.MenuOnClickRateGame();
    }

    public void Share()
    {
        this._root.Model.MenuOnClickShare();
    }

    public void Easy()
    {
        // After Easy, Normal or Expert exactly one of the three mode flags is true, and the chosen
        // mode is also saved through the Model.
        this.EasyVisible = true;
        this.NormalVisible = false;
        this.ExpertVisible = false;
        this._root.Model.SaveMode(GenerateSongData.PlayMode.Easy);
    }

    public void Normal()
    {
        this.EasyVisible = false;
        this.NormalVisible = true;
        this.ExpertVisible = false;
        this._root.Model.SaveMode(GenerateSongData.PlayMode.Normal);
    }

    public void Expert()
    {
        this.EasyVisible = false;
        this.NormalVisible = false;
        this.ExpertVisible = true;
        this._root.Model.SaveMode(GenerateSongData.PlayMode.Expert);
    }

    public void Setting()
    {
        this._root.Model.MenuOnClickSetting();
    }
}
