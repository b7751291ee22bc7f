// Stand-in for ZPlayerPrefs (encrypted PlayerPrefs), own code: reads the int saved under the key
// in PlayerPrefs, 0 when none. Nothing in the game writes "Unlock_all_level" (the full-version
// purchase), so that check reads 0: unpaid.
using UnityEngine;

public static class ZPlayerPrefs
{
	public static void Initialize(string newPassword, string newSalt) { }
	public static int GetInt(string key) => PlayerPrefs.GetInt(key);
}
