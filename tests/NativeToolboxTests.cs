using System;
using System.IO;

using com.welsavo.u3d.plugins.nativetools.toolbox;
using UnityEngine;
using Xunit;

public class NativeToolboxTests : GameTest
{
	[Fact]
	public void ShareReachesThePhone()
	{
		Model model = Start();
		File.WriteAllText(Path.Combine(Application.persistentDataPath, "screenshot.png"), "old");
		h.i().Calls.Clear();
		model.Root.MenuScreen.Share();
		// The capture is written at the end of the frame: the share waits for it.
		Assert.Empty(h.i().Calls);
		Application.EndFrame();
		// Once EndFrame writes the new capture, the waiting share sends exactly one call.
		Assert.Equal(new[] { "r5(screenshot.png)" }, h.i().Calls);
	}

	[Fact]
	public void KitsSendTheirCallsToThePhoneUnlessTheyRefuse()
	{
		Start();
		h.i().Calls.Clear();
		NativeToolboxAndroid.DialogKit.CreateMessageBox("id", null, "text", 1);
		NativeToolboxAndroid.TelephonyKit.CallPhone(null);
		Assert.Equal(new[] { "b(id, 1, SYS_OK, , SYS_CANCEL, , text)", "l()" }, h.i().Calls);

		h.i().Calls.Clear();
		NativeToolboxAndroid.DialogKit.CreateProgressDialog(" ", "title", "text");
		NativeToolboxAndroid.DialogKit.DismissProgressDialog(null);
		NativeToolboxAndroid.MessagingKit.SendSMS("", "text");
		NativeToolboxAndroid.MessagingKit.SendSMS("555", null);
		NativeToolboxAndroid.MediaKit.PlayMedia("");
		NativeToolboxAndroid.DialogKit.CreateOpenWebConfirmDialog("id", "title", "text", " ", 1);
		NativeToolboxAndroid.GeoKit.SpotLocationOnMap(null, "2.35");
		// Each call here has a null, empty or blank argument, and none of them reaches the phone.
		Assert.Empty(h.i().Calls);

		// On another platform even a valid call sends nothing.
		Application.platform = RuntimePlatform.IPhonePlayer;
		NativeToolboxAndroid.TelephonyKit.CallPhone("555");
		Assert.Empty(h.i().Calls);
	}
}
