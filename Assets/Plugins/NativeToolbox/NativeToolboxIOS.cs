/*
 * Gives iOS builds the two media operations that NativeToolboxAndroid.MediaKit also offers,
 * calling native functions linked into the app through P/Invoke with the "__Internal" library
 * name. Each method applies the same null and file-name handling as its Android counterpart.
 * Native code is called only when running as the iOS player, so calls elsewhere are no-ops.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class NativeToolboxIOS
{
	//--------------------------------
	//Native binding
	[DllImport ("__Internal")]
	private static extern void _em_NativeToolbox_ScanSingleNewMedia( string mediaFile );
	[DllImport ("__Internal")]
	private static extern void _em_NativeToolbox_ShareImage( string fileName );
	
	//--------------------------------
	private static string _itemDelimiter;
	
	//--------------------------------
	static NativeToolboxIOS()
	{
		_itemDelimiter = string.Empty;
	}
	
	//=============================================================
	//=============================================================
	//=============================================================
	public static class MediaKit
	{
		//...................................
		public static void ScanSingleNewMedia( string mediaFile )
		{
			// A null path returns before the platform test; an empty string still reaches native
			// code.
			if ( mediaFile == null ) return;
			if ( Application.platform == RuntimePlatform.IPhonePlayer ) {
				NativeToolboxIOS._em_NativeToolbox_ScanSingleNewMedia( mediaFile ); 
			}
		}

		//...................................
		public static void ShareImage( string fileName )
		{
			if ( fileName != null ) {
				fileName = fileName.Trim(); 
			}
			if ( fileName == null || fileName.Length == 0 ) {
				fileName = "ScreenShot-" + System.Guid.NewGuid().ToString();
			}			
			if ( Application.platform == RuntimePlatform.IPhonePlayer ) {
				NativeToolboxIOS._em_NativeToolbox_ShareImage( fileName );
			}
		}		
	}
}
