using System.Collections.Generic;
using UnityEngine;

// The GameObject "NativeToolboxAgent" that MediaKit sends its messages to, and that the phone answers.
public class NativeToolboxAgent : MonoBehaviour
{
	public event System.Action<List<VideoFileInfo>> AudioFilesExplored;

	//...................................
	void CaptureScreenShot( string[] args )
	{
		Application.CaptureScreenshot( args[0] );
	}
	//...................................
	void ShareScreenShot( string[] args )
	{
		Application.CaptureScreenshot( args[0] );
		NativeToolboxAndroid.MediaKit.ShareImage( args[0] );
	}
	//...................................
	// Each file's title, artist, duration and uri in turn, all separated by the item delimiter.
	void OnAudioFilesExplored( string message )
	{
		List<VideoFileInfo> files = new List<VideoFileInfo>();
		if ( message != "" ) {
			string[] items = message.Split( NativeToolboxAndroid.ItemDelimiter );
			for ( int i = 0; i + 3 < items.Length; i += 4 ) {
				files.Add( new VideoFileInfo { title = items[i], artist = items[i + 1],
				                               duration = float.Parse( items[i + 2], System.Globalization.CultureInfo.InvariantCulture ),
				                               uri = items[i + 3] } );
			}
		}
		if ( this.AudioFilesExplored != null ) {
			this.AudioFilesExplored( files );
		}
	}
}
