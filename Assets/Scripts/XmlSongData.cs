/*
 * Plain record of a song's name, band and url, one per local file.
 */
using System;

public class XmlSongData
{
	public String Name;
	public String Band;
	public String Url;
}
