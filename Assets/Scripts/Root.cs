/*
 * Context holding the three screen view models, each built with a back-reference to this root, and
 * the Model.
 */
using System;

using EZData;

public class Root : Context
{
	public readonly Model Model;
	public readonly MenuScreen MenuScreen;
	public readonly SelectSongScreen SelectSongScreen;
	public readonly PauseScreen PauseScreen;

	public Root(Model model)
	{
		this.Model = model;
		this.MenuScreen = new MenuScreen(this);
		this.SelectSongScreen = new SelectSongScreen(this);
		this.PauseScreen = new PauseScreen(this);
	}
}
