using UnityEngine;

/// <summary>
/// Plays a clip once through the engine's audio, unless the options screen has the sounds switched off.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static void playSound(AudioClip clip)
	{
		iGUICode_LHT_MainMenu3 menu = iGUICode_LHT_MainMenu3.getInstance();
		if (clip && (!menu || menu.sounds_switch.value))
			AudioSource.PlayClipAtPoint(clip, Vector3.zero);
	}
}
