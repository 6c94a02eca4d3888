/*
 * A plain data holder for one video's metadata, with every field starting empty or zero rather
 * than null.
 */
using UnityEngine;

public class VideoFileInfo
{
	public string	  title = string.Empty;
	public string	  artist = string.Empty;
	public float	  duration = 0f;
	public string 	  uri = string.Empty;
}
