/*
 * Plays named game sounds through two audio sources. Effects such as the button, hits and deaths
 * go to soundSource, while menu, gameplay, laughter and result tracks go to musicSource. The
 * static PlaySound maps each enum value to a clip, a volume and a loop flag on the last enabled
 * instance. Each source plays one clip at a time, so a new request replaces whatever that source
 * was playing.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public enum NameOfSounds
    {
        Button,
        MainMenu,
        GamePlay,
        LevelComplete,
        LevelFail,
        HumenDeath,
        AlienDeath,
        Hit,
        laughing,
    }
    public AudioClip button;
    public AudioClip MainMenu;
    public AudioClip GamePlay;
    public AudioClip LevelComplete;
    public AudioClip LevelFail;
    public AudioClip hit;
    public AudioClip humenDeath;
    public AudioClip alienDeath;
    public AudioClip Laughing;
    public AudioSource soundSource;
    public AudioSource musicSource;

    /// <summary>
    /// Set in OnEnable, so the most recently enabled SoundManager receives every static PlaySound
    /// call. An instance must have been enabled before the first call.
    /// </summary>
    public static SoundManager Instance;

    private void OnEnable()
    {
        Instance = this;
    }

    private void Update()
    {

    }

    public static void PlaySound(NameOfSounds id)
    {
        switch (id)
        {
            case NameOfSounds.Button:
                Instance.playSound(Instance.button, 1f, false);
                break;

            case NameOfSounds.MainMenu:
                Instance.playMusic(Instance.MainMenu, 0.5f, true);
                break;

            case NameOfSounds.GamePlay:
                Instance.playMusic(Instance.GamePlay, 0.5f, true);
                break;

            case NameOfSounds.laughing:
                Instance.playMusic(Instance.Laughing, 1f, true);
                break;

            // Result tracks play on the music source without looping, so they cut off the
            // background music and stay silent once they end.
            case NameOfSounds.LevelComplete:
                Instance.playMusic(Instance.LevelComplete, 1, false);
                break;

            case NameOfSounds.LevelFail:
                Instance.playMusic(Instance.LevelFail, 1, false);
                break;

            case NameOfSounds.HumenDeath:
                Instance.playSound(Instance.humenDeath, 1, false);
                break;

            case NameOfSounds.AlienDeath:
                Instance.playSound(Instance.alienDeath, 1, false);
                break;

            case NameOfSounds.Hit:
                Instance.playSound(Instance.hit, 1, false);
                break;
        }
    }

    /// <summary>
    /// The source's clip, volume and loop flag are overwritten before each Play.
    /// </summary>
    void playSound(AudioClip sound, float volume, bool isLoop)
    {
        soundSource.clip = sound;
        soundSource.volume = volume;
        soundSource.loop = isLoop;
        soundSource.Play();
    }

    void playMusic(AudioClip sound, float volume, bool isLoop)
    {
        musicSource.clip = sound;
        musicSource.volume = volume;
        musicSource.loop = isLoop;
        musicSource.Play();
    }
}
