/*
 * Wraps PlayerPrefs string storage by key; an unset key loads empty.
 */
using System;

using UnityEngine;

public static class Data
{
	public static String LoadString(String key)
	{
		return PlayerPrefs.GetString(key);
	}

	public static void SaveString(String key, String value)
	{
		PlayerPrefs.SetString(key, value);
	}
}
