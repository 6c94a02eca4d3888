/*
 * Forwards app requests to a Java plug-in on Android. Most kit methods check that the player runs
 * on Android and that a helper is registered. They then turn null text into empty strings or
 * reject required values with a log line, and call a Java method by its short constant name
 * through the shared INativeToolboxNativeHelper. SetNativeHelper must run first: it stores the
 * helper, has it obtain the Java object that every call goes to, and caches the item delimiter
 * that Java reports. Screen-shot capture and sharing instead send a Unity message to a scene
 * object named NativeToolboxAgent.
 */
using UnityEngine;

/// <summary>
/// State is static and the nested kits read _nativeHelper directly, so one SetNativeHelper call
/// serves every kit.
/// </summary>
public class NativeToolboxAndroid
{
	// Methods Reference
	private const string RM_CLASS = "h";
	/// <summary>
	/// RM_CLASS is appended to a fixed package prefix to form the Java class name, and RM_INSTANCE
	/// names the static method on that class whose returned object receives every other RM_ call.
	/// </summary>
	private const string RM_INSTANCE = "i";
	
	// Dialogs
	private const string RM_CREATE_MESSAGE_BALLOON = "a";
	/// <summary>
	/// From here on each constant is a Java method name handed to the helper's Call. The Java side
	/// is looked up by this exact string only when the call runs, so a mismatch shows up at run
	/// time on a device rather than at compile time.
	/// </summary>
	private const string RM_CREATE_MESSAGE_BOX = "b";
	private const string RM_CREATE_TEXT_INPUT_DIALOG = "c";
	private const string RM_CREATE_LOGIN_DIALOG = "d";
	private const string RM_CREATE_OPEN_WEB_CONFIRM_DIALOG = "e";
	private const string RM_CREATE_PROGRESS_DIALOG = "f";
	private const string RM_DISMISS_PROGRESS_DIALOG = "g";

	// Geo
	private const string RM_SPOT_LOCATION_ON_MAP = "j";
	private const string RM_SUBSCRIBE_LOCATION_UPDATES = "j1";
	private const string RM_UNSUBSCRIBE_LOCATION_UPDATES = "j2";

	// Messaging
	private const string RM_SHOW_DIAL_KEYPAD = "k";
	private const string RM_CALL_PHONE = "l";
	private const string RM_SHOW_SMS_COMPOSER = "m";
	private const string RM_SEND_SMS = "n"; 
	private const string RM_SHOW_MMS_COMPOSER = "o"; 
	private const string RM_SHOW_EMAIL_COMPOSER = "p"; 

	// Media	
	private const string RM_PLAY_MEDIA = "q";	
	private const string RM_EXPLORE_AUDIO_FILES = "r";
	private const string RM_EXPLORE_VIDEO_FILES = "r1";
	private const string RM_SCAN_SINGLE_NEW_MEDIA = "r2";
	private const string RM_SCAN_ALL_NEW_MEDIA = "r3";
	private const string RM_SHARE_SCREEN_SHOT = "r4";
	private const string RM_SHARE_IMAGE = "r5";
	
	// System
	private const string RM_GET_ANDROID_ID = "s";
	private const string RM_GET_DEVICE_ID = "s1";
	private const string RM_GET_SIM_SERIAL_NUMBER = "s2";
	private const string RM_GET_SIM_OPERATOR_NAME = "s3";
	
	// Web
	private const string RM_OPEN_WEB_VIEW = "t";
	private const string RM_OPEN_EMBEDDED_WEB_VIEW = "t1";
	private const string RM_CLOSE_EMBEDDED_WEB_VIEW = "t2";
	
	// Toolbox
	private const string RM_GET_ITEM_DELIMITER = "z";

	//..................................
	// members...............
	private static INativeToolboxNativeHelper _nativeHelper;
	/// <summary>
	/// Cached copy of the string returned by the RM_GET_ITEM_DELIMITER call; it is only refreshed
	/// inside SetNativeHelper.
	/// </summary>
	private static string _itemDelimiter;
	
	//..................................
	static NativeToolboxAndroid ()
	{
		_nativeHelper = null;
		// Without this the field would start as null, so ItemDelimiter would return null rather
		// than an empty string before a helper is registered or on non-Android platforms.
		_itemDelimiter = string.Empty;
	}
	
	//..................................
	public static string ItemDelimiter {
		// Empty until SetNativeHelper runs on Android with a helper; registering a null helper
		// afterwards leaves the last fetched value in place.
		get { return _itemDelimiter; }
	}
	//..................................
	public static bool IsNativeHelperSet() {
		// True as soon as any non-null helper is stored, even off Android, where the kits still
		// skip every Java call.
		return (_nativeHelper != null);
	}
	//..................................
	public static void SetNativeHelper( INativeToolboxNativeHelper helper )
	{
		// Stored before the platform check, so on other platforms the helper is kept but no Java
		// object is created. Passing null unregisters it and turns later kit calls into no-ops.
		_nativeHelper = helper;
		
		if ( Application.platform == RuntimePlatform.Android && _nativeHelper != null ) {
			// Must precede any other call, because the helper's Call methods send to the object
			// this step obtains. Calling SetNativeHelper again repeats the lookup and replaces
			// that object.
			_nativeHelper.CreateInstance( "com.welsavo.u3d.plugins.nativetools.toolbox." + RM_CLASS, RM_INSTANCE );
			// Fetched once here and cached, so reading ItemDelimiter later needs no Java round
			// trip.
			_itemDelimiter = _nativeHelper.Call<string>( RM_GET_ITEM_DELIMITER );
		}
	}
	
	//=============================================================
	//=============================================================
	//=============================================================
	public static class DialogKit
	{
		//...................................
		public static void CreateMessageBalloon( string text, int duration, int layout, int xMargin = 0, int yMargin = 0 )
		{
			// Silently does nothing off Android or before a helper is set. This same guard opens
			// most kit methods below.
			if ( Application.platform == RuntimePlatform.Android && NativeToolboxAndroid._nativeHelper != null ) {
				if ( text == null ) text = "";
				// duration and layout are forwarded unchanged with no range check, and the margins
				// are sent as 0 when omitted.
				NativeToolboxAndroid._nativeHelper.Call( RM_CREATE_MESSAGE_BALLOON, text, duration, layout, xMargin, yMargin );
			}			
		}
		//...................................
		public static void CreateMessageBox( string id, string title, string message, 
			int icon,
			string positiveButtonCaption = "SYS_OK", 
			string neutralButtonCaption = null, 
			string negativeButtonCaption = "SYS_CANCEL" )
		{
			// A null caption arrives as an empty string. When omitted, the positive and negative
			// captions default to fixed token strings, which are forwarded as they are.
			if ( Application.platform == RuntimePlatform.Android && NativeToolboxAndroid._nativeHelper != null ) {
				if ( id == null ) id = "";
				if ( title == null ) title = "";
				if ( message == null ) message = "";
				if ( positiveButtonCaption == null ) positiveButtonCaption = "";
				if ( neutralButtonCaption == null ) neutralButtonCaption = "";
				if ( negativeButtonCaption == null ) negativeButtonCaption = "";
				// The Java argument order differs from this method's parameters: id, icon and the
				// three captions come first, with title and message last. Reordering either side
				// without the other breaks the mapping.
				NativeToolboxAndroid._nativeHelper.Call( RM_CREATE_MESSAGE_BOX, id, icon,
				                                     positiveButtonCaption,
					                                   neutralButtonCaption,
					                                   negativeButtonCaption,
				                                     title, message );
			}
		}
		//...................................
		public static void CreateTextInputDialog(string id, string title, string message, int icon)
		{
			if ( Application.platform == RuntimePlatform.Android && NativeToolboxAndroid._nativeHelper != null ) {
				if ( id == null ) id = "";
				if ( title == null ) title = "";
				if ( message == null ) message = "";
				// Here too icon is sent second, before title and message.
				NativeToolboxAndroid._nativeHelper.Call( RM_CREATE_TEXT_INPUT_DIALOG, id, icon, title, message );
			}		
		}
		//...................................
		public static void CreateLoginDialog( string id, string title, string message = null, 
			                                    string usernameCaption = null, string passwordCaption = null,
			                                    string loginButtonCaption = null, string cancelButtonCaption = null )
		{
			if ( Application.platform == RuntimePlatform.Android && NativeToolboxAndroid._nativeHelper != null ) {
				if ( id == null ) id = "";
				if ( title == null ) title = "";
				if ( message == null ) message = "";
				if ( usernameCaption == null ) usernameCaption = "";
				if ( passwordCaption == null ) passwordCaption = "";
				if ( loginButtonCaption == null ) loginButtonCaption = "";
				if ( cancelButtonCaption == null ) cancelButtonCaption = "";
				// All seven strings are sent in parameter order. With only id and title given, the
				// five optional ones all arrive as empty strings.
				NativeToolboxAndroid._nativeHelper.Call( RM_CREATE_LOGIN_DIALOG, id, title, message,
				                                     usernameCaption, passwordCaption, loginButtonCaption, cancelButtonCaption
					                                 );
			}
		}
		//...................................
		public static void CreateOpenWebConfirmDialog( string id, string title, string message, string url, int icon )
		{
			if ( Application.platform == RuntimePlatform.Android && NativeToolboxAndroid._nativeHelper != null ) {
				// The url is the one required value here: null, empty or whitespace-only input is
				// logged and dropped, while a missing id, title or message is only replaced by an
				// empty string.
				if ( url == null ) {
					Debug.Log("NativeToolbox.DialogKit.CreateOpenWebConfirmDialog - failed: Invalid url.");
					return;
				}
				// Trimming comes first so that a url made only of spaces becomes "" and fails the
				// next test; a padded url is forwarded without its surrounding spaces.
				url = url.Trim();
				if ( url == "" ) {
					Debug.Log("NativeToolbox.DialogKit.CreateOpenWebConfirmDialog - failed: Invalid url.");
					return;
				}
				
				if ( id == null ) id = "";
				if ( title == null ) title = "";
				if ( message == null ) message = "";
				NativeToolboxAndroid._nativeHelper.Call( RM_CREATE_OPEN_WEB_CONFIRM_DIALOG, id, title, message, url, icon );
			}
		}
		//...................................
		public static void CreateProgressDialog( string id, string title, string message )
		{
			if ( Application.platform == RuntimePlatform.Android && NativeToolboxAndroid._nativeHelper != null ) {
				// The id is trimmed and must be non-empty because it is the value
				// DismissProgressDialog later passes; " load " and "load" both arrive as "load".
				if ( id != null ) id = id.Trim();
				if ( id == null || id == "" ) {
					Debug.Log("NativeToolbox.DialogKit.CreateProgressDialog - failed. id is required to create a progress dialog.");
					return;
				}
				if ( title == null ) title = "";
				if ( message == null ) message = "";
				NativeToolboxAndroid._nativeHelper.Call( RM_CREATE_PROGRESS_DIALOG, id, title, message );
			}			
		}
		//...................................
		public static void DismissProgressDialog( string id )
		{
			if ( Application.platform == RuntimePlatform.Android && NativeToolboxAndroid._nativeHelper != null ) {
				// Trimmed exactly as in CreateProgressDialog, so differences in padding between
				// the create and dismiss calls do not change the id that arrives.
				if ( id != null ) id = id.Trim();
				if ( id == null || id == "" ) {
					Debug.Log("NativeToolbox.DialogKit.DismissProgressDialog - failed. id is required to dismiss a progress dialog.");
					return;
				}
				NativeToolboxAndroid._nativeHelper.Call( RM_DISMISS_PROGRESS_DIALOG, id );	
			}						
		}
	}
	
	//=============================================================
	//=============================================================
	//=============================================================
	public static class GeoKit
	{
		//...................................
		public static void SpotLocationOnMap( string latitude, string longitude, string label = null )
		{
			if ( Application.platform == RuntimePlatform.Android && NativeToolboxAndroid._nativeHelper != null ) {
				// Only the label may be null, and it becomes empty. Latitude and longitude stay
				// strings and are checked just for null or empty, so "abc" or "  " is still
				// forwarded.
				if ( label == null ) label = "";
				if ( longitude != null && longitude != "" && latitude != null && latitude != "" ) {
					NativeToolboxAndroid._nativeHelper.Call( RM_SPOT_LOCATION_ON_MAP, latitude, longitude, label );
				}
				else {
					Debug.Log("NativeToolbox.GeoKit.SpotLocationOnMap - failed. invalid latitude or longtiude.");
				}
			}
		}
		//...................................
		public static void SubscribeLocationUpdates()
		{
			if ( Application.platform == RuntimePlatform.Android && NativeToolboxAndroid._nativeHelper != null ) {
				NativeToolboxAndroid._nativeHelper.Call( RM_SUBSCRIBE_LOCATION_UPDATES );
			}
			
		}
		//...................................
		public static void UnsubscribeLocationUpdates()
		{
			if ( Application.platform == RuntimePlatform.Android && NativeToolboxAndroid._nativeHelper != null ) {
				NativeToolboxAndroid._nativeHelper.Call( RM_UNSUBSCRIBE_LOCATION_UPDATES );
			}
		}
	}
	
	//=============================================================
	//=============================================================
	//=============================================================
	public static class MediaKit
	{
		//...................................
		public static void PlayMedia( string mediaFile )
		{
			if ( Application.platform == RuntimePlatform.Android && NativeToolboxAndroid._nativeHelper != null ) {
				// A non-empty path is required, and failure is logged; the path is passed without
				// trimming.
				if ( mediaFile == null || mediaFile == "" ) {
					Debug.Log("NativeToolbox.MediaKit.PlayMedia - failed. invalid media file.");
					return;
				}
				NativeToolboxAndroid._nativeHelper.Call( RM_PLAY_MEDIA, mediaFile );
			}
		}
		//...................................
		public static void ExploreAudioFiles()
		{
			if ( Application.platform == RuntimePlatform.Android && NativeToolboxAndroid._nativeHelper != null ) {
				NativeToolboxAndroid._nativeHelper.Call( RM_EXPLORE_AUDIO_FILES );
			}
		}
		//...................................
		public static void ExploreVideoFiles()
		{
			if ( Application.platform == RuntimePlatform.Android && NativeToolboxAndroid._nativeHelper != null ) {
				NativeToolboxAndroid._nativeHelper.Call( RM_EXPLORE_VIDEO_FILES ); 
			}
		}
		//...................................
		public static void ScanSingleNewMedia( string mediaFile )
		{
			// The null check runs before the platform test, so a null path returns at once on any
			// platform; an empty string is still forwarded.
			if ( mediaFile == null ) return;
			if ( Application.platform == RuntimePlatform.Android && NativeToolboxAndroid._nativeHelper != null ) {
				NativeToolboxAndroid._nativeHelper.Call( RM_SCAN_SINGLE_NEW_MEDIA, mediaFile ); 
			}
		}
		//...................................
		public static void ScanAllNewMedia()
		{
			if ( Application.platform == RuntimePlatform.Android && NativeToolboxAndroid._nativeHelper != null ) {
				NativeToolboxAndroid._nativeHelper.Call( RM_SCAN_ALL_NEW_MEDIA ); 
			}
		}
		//...................................
		public static void CaptureScreenShot( string fileName )
		{
			// Trimming precedes the empty test, so null, "" or "   " all fall back to a generated
			// name, while " shot.png " becomes "shot.png".
			if ( fileName != null ) {
				fileName = fileName.Trim(); 
			}
			if ( fileName == null || fileName.Length == 0 ) {
				// A generated name is "ScreenShot-" plus a 36-character hyphenated GUID with no
				// extension, so each fallback name differs from the last.
				fileName = "ScreenShot-" + System.Guid.NewGuid().ToString();
			}
			
			// Unlike the Java-backed methods, this has no platform or helper guard. It looks up
			// the scene object by name on each call and does nothing if none exists.
			GameObject o = GameObject.Find("NativeToolboxAgent");
			if ( o != null ) {
				// The file name is wrapped in a one-element string array as the single SendMessage
				// argument; RequireReceiver makes Unity log an error if the object has no
				// CaptureScreenShot method.
				o.SendMessage("CaptureScreenShot", new string[]{fileName}, SendMessageOptions.RequireReceiver);	
			} 
		}
		//...................................
		public static void ShareScreenShot()
		{
			// The name is fixed, so every share passes the same file name to the agent.
			string fileName = "screenshot.png";
			GameObject o = GameObject.Find("NativeToolboxAgent");
			if ( o != null ) {
				o.SendMessage("ShareScreenShot", new string[]{fileName}, SendMessageOptions.RequireReceiver);	
			} 
		}
		//...................................
		public static void ShareImage( string fileName )
		{
			if ( fileName != null ) {
				fileName = fileName.Trim(); 
			}
			// Same fallback as CaptureScreenShot, and it is applied before the platform test.
			if ( fileName == null || fileName.Length == 0 ) {
				fileName = "ScreenShot-" + System.Guid.NewGuid().ToString();
			}			
			if ( Application.platform == RuntimePlatform.Android && NativeToolboxAndroid._nativeHelper != null ) {
				NativeToolboxAndroid._nativeHelper.Call( RM_SHARE_IMAGE, fileName ); 
			}
		}
	}
	
	//=============================================================
	//=============================================================
	//=============================================================
	public static class MessagingKit
	{
		//...................................
		public static void ShowSMSComposer( string number, string text = null )
		{
			if ( Application.platform == RuntimePlatform.Android && NativeToolboxAndroid._nativeHelper != null ) {
				if ( number == null ) number = "";
				if ( text == null ) text = "";
				// An explicit object[] binds directly to the params parameter, so Java receives
				// two string arguments, exactly as if they were listed separately.
				NativeToolboxAndroid._nativeHelper.Call( RM_SHOW_SMS_COMPOSER, new object[]{ number, text } ); 
			}
		}
		//...................................
		public static void SendSMS( string number, string text )
		{
			if ( Application.platform == RuntimePlatform.Android && NativeToolboxAndroid._nativeHelper != null ) {
				// The number is checked before the text, so when both are missing only the
				// phone-number message is logged. Unlike ShowSMSComposer, neither value may be
				// empty here.
				if ( number == null || number == "") {
					Debug.Log("NativeToolbox.MessagingKit.SendSMS - failed. invalid phone number.");
					return;
				}
				if ( text == null || text == "") {
					Debug.Log("NativeToolbox.MessagingKit.SendSMS - failed. empty sms text.");
					return;			
				}
				NativeToolboxAndroid._nativeHelper.Call( RM_SEND_SMS, new object[]{ number, text } ); 
			}
		}
		//...................................
		public static void ShowMMSComposer( string number, string mediaFile, string subject = null, string text = null )
		{
			if ( Application.platform == RuntimePlatform.Android && NativeToolboxAndroid._nativeHelper != null ) {
				// Only the media file is required. Number, subject and text may be omitted and
				// then arrive as empty strings.
				if ( mediaFile == null || mediaFile == "" ) {
					Debug.Log("NativeToolbox.MessagingKit.ShowMMSComposer - failed. invalid media file.");
					return; 
				}
				if ( number == null ) number = "";
				if ( subject == null ) subject = "";
				if ( text == null ) text = "";
				NativeToolboxAndroid._nativeHelper.Call( RM_SHOW_MMS_COMPOSER, number, mediaFile, subject, text ); 
			}
		}
		//...................................
		public static void ShowEmailComposer( string to = null, string cc = null, string bcc = null, string subject = null, string body = null, string attachment = null )
		{
			if ( Application.platform == RuntimePlatform.Android && NativeToolboxAndroid._nativeHelper != null ) {
				// Every field is optional: a call with no arguments still sends six empty strings.
				if ( to == null ) to = "";
				if ( cc == null ) cc = "";
				if ( bcc == null ) bcc = "";
				if ( subject == null ) subject = "";
				if ( body == null ) body = "";
				if ( attachment == null ) attachment = "";
				NativeToolboxAndroid._nativeHelper.Call( RM_SHOW_EMAIL_COMPOSER, to, cc, bcc, subject, body, attachment ); 
			}
		}		
	}
	
	//=============================================================
	//=============================================================
	//=============================================================
	public static class SystemKit
	{
		//...................................
		public static string GetSystemId()
		{
			// Starts empty so that off Android, or before SetNativeHelper, the method returns ""
			// rather than null. On Android the Java result is returned as received.
			string result = string.Empty;
			if ( Application.platform == RuntimePlatform.Android && NativeToolboxAndroid._nativeHelper != null ) {
				result = NativeToolboxAndroid._nativeHelper.Call<string>( RM_GET_ANDROID_ID );
			}
			return result;
		}
		//...................................
		public static string GetDeviceId()
		{
			// This getter and the two below follow the same pattern as GetSystemId and differ only
			// in the Java method they name.
			string result = string.Empty;
			if ( Application.platform == RuntimePlatform.Android && NativeToolboxAndroid._nativeHelper != null ) {
				result = NativeToolboxAndroid._nativeHelper.Call<string>( RM_GET_DEVICE_ID );
			}
			return result;
		}
		//...................................
		public static string GetSimSerialNumber()
		{
			string result = string.Empty;
			if ( Application.platform == RuntimePlatform.Android && NativeToolboxAndroid._nativeHelper != null ) {
				result = NativeToolboxAndroid._nativeHelper.Call<string>( RM_GET_SIM_SERIAL_NUMBER );
			}
			return result;
		}
		//...................................
		public static string GetSimOperatorName()
		{
			string result = string.Empty;
			if ( Application.platform == RuntimePlatform.Android && NativeToolboxAndroid._nativeHelper != null ) {
				result = NativeToolboxAndroid._nativeHelper.Call<string>( RM_GET_SIM_OPERATOR_NAME );
			}
			return result;
		}
	}
	
	//=============================================================
	//=============================================================
	//=============================================================
	public static class TelephonyKit
	{
		//...................................
		public static void ShowDialKeypad( string number = null )
		{
			if ( Application.platform == RuntimePlatform.Android && NativeToolboxAndroid._nativeHelper != null ) {
				// A null number becomes empty and is still forwarded; unlike SendSMS, an empty
				// number is not rejected here.
				if ( number == null ) number = "";
				NativeToolboxAndroid._nativeHelper.Call( RM_SHOW_DIAL_KEYPAD, number );
			}
		}
		//...................................
		public static void CallPhone( string number )
		{
			if ( Application.platform == RuntimePlatform.Android && NativeToolboxAndroid._nativeHelper != null ) {
				// As in ShowDialKeypad, there is no validation beyond replacing null with an empty
				// string.
				if ( number == null ) number = "";
				NativeToolboxAndroid._nativeHelper.Call( RM_CALL_PHONE, number );
			}
		}
	}

	//=============================================================
	//=============================================================
	//=============================================================
	public static class WebKit
	{
		//...................................
		public static void OpenWebView( string url )
		{
			// Only null is rejected, and that happens before the platform test; an empty or blank
			// url is forwarded untouched.
			if ( url == null ) return;
			if ( Application.platform == RuntimePlatform.Android && NativeToolboxAndroid._nativeHelper != null ) {
				NativeToolboxAndroid._nativeHelper.Call( RM_OPEN_WEB_VIEW, url );
			}
		}
		//...................................
		public static void OpenEmbeddedWebView( string url, 
		                                        float widthScale, 
		                                        float heightScale,
		                                        int layout,
		                                        bool shouldSavePassword, 
		                                        bool shouldSaveFormData )
		{
			if ( url == null ) return; 
			if ( Application.platform == RuntimePlatform.Android && NativeToolboxAndroid._nativeHelper != null ) {
				// The scales, layout and two flags pass through unchecked, in parameter order
				// after the url, so the Java method receives them by position.
				NativeToolboxAndroid._nativeHelper.Call( RM_OPEN_EMBEDDED_WEB_VIEW, url,
				                                         widthScale, heightScale,
				                                         layout,
				                                         shouldSavePassword, shouldSaveFormData );
			}
		}
		//...................................
		public static void CloseEmbeddedWebView()
		{
			if ( Application.platform == RuntimePlatform.Android && NativeToolboxAndroid._nativeHelper != null ) {
				NativeToolboxAndroid._nativeHelper.Call( RM_CLOSE_EMBEDDED_WEB_VIEW );
			}
		}
	}	
}
