using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// The GameObject "NativeToolboxAgent" that MediaKit sends its messages to, and that the phone answers.
public class NativeToolboxAgent : MonoBehaviour
{
	public event System.Action<List<VideoFileInfo>> AudioFilesExplored;

	//...................................
	void CaptureScreenShot( string[] args )
	{
		// ShareScreenShot expects this relative name to land under persistentDataPath, so both
		// must use the same name.
		Application.CaptureScreenshot( args[0] );
	}
	//...................................
	// The capture is written on a later frame: the old one goes first, and the new one is shared once it is there.
	void ShareScreenShot( string[] args )
	{
		string path = System.IO.Path.Combine( Application.persistentDataPath, args[0] );
		// File.Delete does nothing when the file is missing, so the first share needs no existence
		// check.
		System.IO.File.Delete( path );
		Application.CaptureScreenshot( args[0] );
		this.StartCoroutine( this.ShareWhenCaptured( args[0], path ) );
	}
	//...................................
	IEnumerator ShareWhenCaptured( string fileName, string path )
	{
		// Polled once per frame. The coroutine ends with this agent's GameObject.
		while ( !System.IO.File.Exists( path ) ) {
			yield return null;
		}
		NativeToolboxAndroid.MediaKit.ShareImage( fileName );
	}
	//...................................
	// Each file's title, artist, duration and uri in turn, all separated by the item delimiter.
	void OnAudioFilesExplored( string message )
	{
		List<VideoFileInfo> files = new List<VideoFileInfo>();
		if ( message != "" ) {
			string[] items = message.Split( NativeToolboxAndroid.ItemDelimiter );
			// Only whole groups of four are read: 9 items give 2 files and the 9th is dropped. The
			// invariant culture keeps "3.5" parsing on comma-decimal locales. A malformed duration
			// throws.
			for ( int i = 0; i + 3 < items.Length; i += 4 ) {
				files.Add( new VideoFileInfo { title = items[i], artist = items[i + 1],
				                               duration = float.Parse( items[i + 2], System.Globalization.CultureInfo.InvariantCulture ),
				                               uri = items[i + 3] } );
			}
		}
		// Subscribers get an empty list when the message is empty.
		if ( this.AudioFilesExplored != null ) {
			this.AudioFilesExplored( files );
		}
	}
}
