/*
 * Defines the contract NativeToolboxAndroid uses to reach Java, an implementation over Unity's JNI
 * wrappers, and a WebViewLayout enum of nine screen anchor positions numbered 0 to 8. The
 * implementation keeps the Java object returned in CreateInstance and sends every Call to it.
 * CreateInstance must therefore run before any Call, or the field is still null.
 */
using UnityEngine;

public enum WebViewLayout
{
	Top_Centered 		= 0,
	Top_Left			= 1,
	Top_Right 			= 2,
	Bottom_Centered 	= 3,
	Bottom_Left 		= 4,
	Bottom_Right 		= 5,
	Middle_Centered 	= 6,
	Middle_Left 		= 7,
	Middle_Right 		= 8 
}

public interface INativeToolboxNativeHelper
{
	// called by NativeToolboxAndroid.SetNativeHelper.
	void CreateInstance( string className, string instanceMethod );
	void Call( string methodName, params object[] args );
	void Call( string methodName, string signature, object arg );
	ReturnType Call<ReturnType>( string methodName, params object[] args );
}

// The JNI bridge to the plug-in's Java side, over Unity's AndroidJavaClass/AndroidJavaObject.
public class NativeToolboxNativeHelper : INativeToolboxNativeHelper
{
	private AndroidJavaObject _instance;

	public void CreateInstance( string className, string instanceMethod )
	{
		this._instance = new AndroidJavaClass( className ).CallStatic<AndroidJavaObject>( instanceMethod );
	}
	public void Call( string methodName, params object[] args )
	{
		this._instance.Call( methodName, args );
	}
	public void Call( string methodName, string signature, object arg )
	{
		this._instance.Call( methodName, arg );
	}
	public ReturnType Call<ReturnType>( string methodName, params object[] args )
	{
		return this._instance.Call<ReturnType>( methodName, args );
	}
}
