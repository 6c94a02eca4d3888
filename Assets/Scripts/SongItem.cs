/*
 * One bindable song entry used in the menu's song lists: id, display name, band, Url and score,
 * plus note, colour, download name and visibility values for its row. Select hands the item's Id
 * and IsPreloadSong flag to the root Model, which is how a tapped row tells the Model which song
 * to use. The flag is needed because Ids are not unique across lists: MenuScreen gives its
 * built-in songs Ids 0 to 2, while rock and local songs are numbered from 1, so Id 1 can mean
 * either kind.
 */
using System;

using UnityEngine;
using EZData;

public class SongItem : Context
{
    readonly Root _root;
    /// <summary>
    /// Keeps the root so Select can reach the Model; all items MenuScreen creates share that
    /// screen's root.
    /// </summary>
    public SongItem(Root root)
    {
        this._root = root;
    }
    readonly Property<Int32> _privateIdProperty = new Property<Int32>();

    public Property<Int32> IdProperty
    {
        get { return this._privateIdProperty; }
    }
    
    public Int32 Id
    {
        get { return this.IdProperty.GetValue(); }
        set { this.IdProperty.SetValue(value); }
    }
    readonly Property<String> _privateNameProperty = new Property<String>();

    public Property<String> NameProperty
    {
        get { return this._privateNameProperty; }
    }
    
    public String Name
    {
        get { return this.NameProperty.GetValue(); }
        set { this.NameProperty.SetValue(value); }
    }
    readonly Property<String> _privateBandProperty = new Property<String>();

    public Property<String> BandProperty
    {
        get { return this._privateBandProperty; }
    }
    
    public String Band
    {
        get { return this.BandProperty.GetValue(); }
        set { this.BandProperty.SetValue(value); }
    }
    readonly Property<String> _privateNameDownloadProperty = new Property<String>();

    public Property<String> NameDownloadProperty
    {
        get { return this._privateNameDownloadProperty; }
    }
    
    public String NameDownload
    {
        get { return this.NameDownloadProperty.GetValue(); }
        set { this.NameDownloadProperty.SetValue(value); }
    }
    /// <summary>
    /// Written by MenuScreen's score loading and summed by its GetTotalScore; saved scores are
    /// restored by position for classic songs and by Url for rock songs.
    /// </summary>
    readonly Property<Int32> _privateScoreProperty = new Property<Int32>();

    public Property<Int32> ScoreProperty
    {
        get { return this._privateScoreProperty; }
    }
    
    public Int32 Score
    {
        get { return this.ScoreProperty.GetValue(); }
        set { this.ScoreProperty.SetValue(value); }
    }
    /// <summary>
    /// MenuScreen uses Url as the key when restoring saved rock scores, so changing it separates an
    /// item from its stored score.
    /// </summary>
    readonly Property<String> _privateUrlProperty = new Property<String>();

    public Property<String> UrlProperty
    {
        get { return this._privateUrlProperty; }
    }
    
    public String Url
    {
        get { return this.UrlProperty.GetValue(); }
        set { this.UrlProperty.SetValue(value); }
    }
    readonly Property<Single> _privateNoteProperty = new Property<Single>();

    public Property<Single> NoteProperty
    {
        get { return this._privateNoteProperty; }
    }
    
    public Single Note
    {
        get { return this.NoteProperty.GetValue(); }
        set { this.NoteProperty.SetValue(value); }
    }
    readonly Property<Color> _privateColorProperty = new Property<Color>();

    public Property<Color> ColorProperty
    {
        get { return this._privateColorProperty; }
    }
    
    public Color Color
    {
        get { return this.ColorProperty.GetValue(); }
        set { this.ColorProperty.SetValue(value); }
    }
	readonly Property<Boolean> _privateIsPreloadSongProperty = new Property<Boolean>();
	
	public Property<Boolean> IsPreloadSongProperty
	{
		get { return this._privateIsPreloadSongProperty; }
	}
	
	public Boolean IsPreloadSong
	{
		get { return this.IsPreloadSongProperty.GetValue(); }
		set { this.IsPreloadSongProperty.SetValue(value); }
	}
    /// <summary>
    /// MenuScreen sets this true only for songs AddLocalSong puts into LocalSong; other items leave
    /// it unset.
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
    /// <summary>
    /// Id and IsPreloadSong are read at the moment of the tap, so whatever values they hold then
    /// are what the Model receives.
    /// </summary>
    public void Select()
    {
		this._root.Model.SelectSongOnClickSelect(this.Id, this.IsPreloadSong);
	}
}
