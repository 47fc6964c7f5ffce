/*
 * Holds public per-level fields and static sound, version and language settings shared by every
 * instance, plus a helper that plays one-shot effects on this object's AudioSource.
 */
using UnityEngine;

public class DadosIngame : MonoBehaviour {
    public int IDFase = 1;
    public int pontosBronze;
    public int pontosSilver;
    public int pontosGold;
    public bool stopped;
    public bool gameover;
    public bool faseCompleta;
    public float dificuldade = 1;

    public bool respawn;
    public Transform respawnPosition;

    public int pontosMax = 100;
    public float extraTime;

    public float tempo;

    public static float Global_SOUND = 1f;

    public static bool liteVersion = true;

    public int celulares;
    public int chave;
    public static int lingua;

    public void PlaySFX(AudioClip _som, float _volume = 0, float _pitch = 1)
    {
        // A null clip returns without touching the source's volume or pitch.
        if (_som == null)
        {
            return;
        }
        // _volume is an offset on Global_SOUND, not a level, e.g. 1 + (-0.5) gives 0.5.
        audio.volume = Global_SOUND + _volume;
        audio.pitch = _pitch;
        audio.PlayOneShot(_som);
    }
}
