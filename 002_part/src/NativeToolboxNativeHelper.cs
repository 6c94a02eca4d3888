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
