/*
 * Keeps a long in PlayerPrefs as decimal text; reading gives 0 for missing or unparsable text.
 */
using UnityEngine;

public class MyTools {

	//long 存成字串，舊版 GetInt 讀不到
	public static void SetLong( string key, long value )
	{
		PlayerPrefs.SetString(key, value.ToString());
	}

	public static long GetLong( string key )
	{
		long value = 0;
		long.TryParse(PlayerPrefs.GetString(key), out value);
		return value;
	}
}
