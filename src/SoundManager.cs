/*
 * Every frame, copies the global sound level into this object's AudioSource volume.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	void LateUpdate () {
		audio.volume = DadosIngame.Global_SOUND;
	}
}
