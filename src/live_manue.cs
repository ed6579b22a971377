using UnityEngine;

// The menu's sound setting, stored as "SoundOn" ("True" or "False"); on where nothing is stored.
public class live_manue : MonoBehaviour
{
	public static bool IsSound
	{
		get { return PlayerPrefs.GetString("SoundOn", "True") == "True"; }
	}
}
