/*
 * Bindable state for the song selection screen: a title string, two local-song flags and four
 * highlight flags, of which FocusSong makes exactly one true for indices 1 to 4. Construction sets
 * the title text and highlights the first song. Every button handler forwards to the root's Model,
 * so playing, picking a song and paging through the list all happen there. SelectLocalSong reads
 * the Model's own local-song id and passes it straight back to the Model's selection call with the
 * preload flag false.
 */
using System;

using EZData;

public class SelectSongScreen : Context
{
    readonly Root _root;
    public SelectSongScreen(Root root)
    {
        this._root = root;
        this.SongName = "< Local song >";
        this.FocusSong(1);
    }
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
	readonly Property<String> _privateSongNameProperty = new Property<String>();

	public Property<String> SongNameProperty
	{
		get { return this._privateSongNameProperty; }
	}
	
	public String SongName
	{
		get { return this.SongNameProperty.GetValue(); }
		set { this.SongNameProperty.SetValue(value); }
	}
	readonly Property<Boolean> _privateLocalSongVisibleProperty = new Property<Boolean>();

	public Property<Boolean> LocalSongVisibleProperty
	{
		get { return this._privateLocalSongVisibleProperty; }
	}
	
	public Boolean LocalSongVisible
	{
		get { return this.LocalSongVisibleProperty.GetValue(); }
		set { this.LocalSongVisibleProperty.SetValue(value); }
	}
	/// <summary>
	/// Song1 to Song3 and SongLocal are the highlight flags switched together by FocusSong.
	/// </summary>
	readonly Property<Boolean> _privateSong1VisibleProperty = new Property<Boolean>();
	
	public Property<Boolean> Song1VisibleProperty
	{
		get { return this._privateSong1VisibleProperty; }
	}
	
	public Boolean Song1Visible
	{
		get { return this.Song1VisibleProperty.GetValue(); }
		set { this.Song1VisibleProperty.SetValue(value); }
	}
	readonly Property<Boolean> _privateSong2VisibleProperty = new Property<Boolean>();
	
	public Property<Boolean> Song2VisibleProperty
	{
		get { return this._privateSong2VisibleProperty; }
	}
	
	public Boolean Song2Visible
	{
		get { return this.Song2VisibleProperty.GetValue(); }
		set { this.Song2VisibleProperty.SetValue(value); }
	}
	readonly Property<Boolean> _privateSong3VisibleProperty = new Property<Boolean>();
	
	public Property<Boolean> Song3VisibleProperty
	{
		get { return this._privateSong3VisibleProperty; }
	}
	
	public Boolean Song3Visible
	{
		get { return this.Song3VisibleProperty.GetValue(); }
		set { this.Song3VisibleProperty.SetValue(value); }
	}
	readonly Property<Boolean> _privateSongLocalVisibleProperty = new Property<Boolean>();
	
	public Property<Boolean> SongLocalVisibleProperty
	{
		get { return this._privateSongLocalVisibleProperty; }
	}
	
	public Boolean SongLocalVisible
	{
		get { return this.SongLocalVisibleProperty.GetValue(); }
		set { this.SongLocalVisibleProperty.SetValue(value); }
	}
	
	readonly Property<Boolean> _privateIsLocalSelectProperty = new Property<Boolean>();
	
	public Property<Boolean> IsLocalSelectProperty
	{
		get { return this._privateIsLocalSelectProperty; }
	}
	
	public Boolean IsLocalSelect
	{
		get { return this.IsLocalSelectProperty.GetValue(); }
		set { this.IsLocalSelectProperty.SetValue(value); }
	}

    /// <summary>
    /// Indices 1 to 3 highlight the fixed songs and 4 the local-song slot; any other value,
    /// including 0, leaves all four flags unchanged.
    /// </summary>
    public void FocusSong(Int32 index)
    {
        switch (index)
        {
            case 1: this.Song1Visible = true;
                this.Song2Visible = false;
                this.Song3Visible = false;
                this.SongLocalVisible = false;
                break;
            case 2: this.Song1Visible = false;
                this.Song2Visible = true;
                this.Song3Visible = false;
                this.SongLocalVisible = false;
                break;
            case 3: this.Song1Visible = false;
                this.Song2Visible = false;
                this.Song3Visible = true;
                this.SongLocalVisible = false;
                break;
            case 4: this.Song1Visible = false;
                this.Song2Visible = false;
                this.Song3Visible = false;
                this.SongLocalVisible = true;
                break;
            default: break;
        }
    }

    public void Play()
    {
        this._root.Model.MenuOnClickPlaySong();
    }

    public void SelectSong()
    {
        this._root.Model.SelectSongOnClickLocalSong();
    }
	
	/// <summary>
	/// Same Model call that SongItem.Select makes, but with the Model's current local-song id
	/// instead of an item's Id, and always marked as not preloaded.
	/// </summary>
	public void SelectLocalSong()
	{
		this._root.Model.SelectSongOnClickSelect(this._root.Model.GetIdLocal(), false);
	}

    /// <summary>
    /// Paging is done by the Model; this screen holds no page number itself, and Next works the
    /// same way.
    /// </summary>
    public void Back()
    {
        this._root.Model.BackPageListSong();
    }

    public void Next()
    {
        this._root.Model.NextPageListSong();
    }
}
