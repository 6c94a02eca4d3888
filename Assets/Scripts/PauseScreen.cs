/*
 * Bindable pause overlay that starts hidden and forwards its Resume and Menu buttons to the root's
 * Model; showing it again is left to whoever sets Visible.
 */
using System;

using EZData;

public class PauseScreen : Context
{
    readonly Root _root;
    public PauseScreen(Root root)
    {
        this._root = root;
        this.Visible = false;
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
	public void Resume()
	{
        this._root.Model.PauseOnClickResume();
	}
    public void Menu()
    {
        this._root.Model.PauseOnClickMenu();
    }
}
