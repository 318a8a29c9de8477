/*
 * Central audio player, reached through the static obj set in Awake. MUSICSOURCE holds the
 * background-music sources, and four separate sources play effect clips picked by index from their
 * own clip arrays. The static ismutemusic and ismutesound flags are shared with other screens;
 * while a flag is set, the matching play and stop methods do nothing. The Enable and Disable
 * methods flip both the flag and each source's enabled and mute state. Awake starts music when
 * PlayMusicDefault is on, and adds bg_music_clip[1] on a second source when one exists.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public AudioSource[] MUSICSOURCE;
    public AudioSource SORUCE1;
    public AudioSource SOURCE2;
    public AudioSource SOURCE3;
    public AudioSource SOURCE4;
    public AudioClip[] source1clips = new AudioClip[0];
    public AudioClip[] source2clips = new AudioClip[0];
    public AudioClip[] source3clips = new AudioClip[0];
    public AudioClip[] source4clips = new AudioClip[0];
    public AudioClip[] bg_music_clip;

    public bool PlayMusicDefault = true;
    public bool PlayMusicLoop = true;
    /// <summary>
    /// This flag is static, so it is shared by every screen and outlives any one instance. It
    /// starts false, so music plays until something mutes it.
    /// </summary>
    public static bool ismutemusic = false;
    public static bool ismutesound;
    public static SoundManager obj;
    public float bgMusicDelay;
    public delegate void musicStatus();

    void Awake()
    {
        obj = this;
        Debug.Log(" ismutemusic" + ismutemusic + " musicStats" + PlayerPrefs.GetInt("Music", 1));

        if (PlayMusicDefault)
        {
            PlayBgM(PlayMusicLoop, bgMusicDelay);
            if (MUSICSOURCE.Length > 1)
            {
                PlayBgM2(PlayMusicLoop, 0);
            }
        }

    }

    /// <summary>
    /// Effects need both enabled and mute cleared. Each source is checked first, since any of the
    /// four may be unassigned.
    /// </summary>
    public void EnableSounds()
    {
        ismutesound = false;

        if (SORUCE1)
        {
            SORUCE1.enabled = true;
        }
        if (SOURCE2)
        {
            SOURCE2.enabled = true;
        }
        if (SOURCE3)
        {
            SOURCE3.enabled = true;
        }
        if (SOURCE4)
        {
            SOURCE4.enabled = true;
        }
        if (SORUCE1)
        {
            SORUCE1.mute = false;
        }
        if (SOURCE2)
        {
            SOURCE2.mute = false;
        }
        if (SOURCE3)
        {
            SOURCE3.mute = false;
        }
        if (SOURCE4)
        {
            SOURCE4.mute = false;
        }
    }
    public void DisableSounds()
    {
        ismutesound = true;
        if (SORUCE1)
        {
            SORUCE1.enabled = false;
        }
        if (SOURCE2)
        {
            SOURCE2.enabled = false;
        }
        if (SOURCE3)
        {
            SOURCE3.enabled = false;
        }
        if (SOURCE4)
        {
            SOURCE4.enabled = false;
        }
        if (SORUCE1)
        {
            SORUCE1.mute = true;
        }
        if (SOURCE2)
        {
            SOURCE2.mute = true;
        }
        if (SOURCE3)
        {
            SOURCE3.mute = true;
        }
        if (SOURCE4)
        {
            SOURCE4.mute = true;
        }
    }

    public void EnableMusic()
    {

        for (int i = 0; i < MUSICSOURCE.Length; i++)
        {
            MUSICSOURCE[i].enabled = true;
            MUSICSOURCE[i].mute = false;
        }
        ismutemusic = false;
        // The flag is cleared first because PlayBgM does nothing while ismutemusic is true. This
        // call restarts clip 0 looping even when PlayMusicLoop is off.
        PlayBgM(true, 0);
        print("EnableMusic");
    }
    public void DisableMusic()
    {
        print("DisableMusic");
        ismutemusic = true;
        for (int i = 0; i < MUSICSOURCE.Length; i++)
        {
            MUSICSOURCE[i].enabled = false;
            MUSICSOURCE[i].mute = true;
        }
    }
    /// <summary>
    /// Replaces the clip on the first music source and restarts it after _delay seconds. clipIndex
    /// must lie within bg_music_clip, and MUSICSOURCE needs at least one entry.
    /// </summary>
    public void PlayBgM(bool sloop, float _delay = 0, int clipIndex = 0)
    {
        if (!ismutemusic)
        {
            MUSICSOURCE[0].clip = bg_music_clip[clipIndex];
            MUSICSOURCE[0].loop = sloop;
            MUSICSOURCE[0].GetComponent<AudioSource>().PlayDelayed(_delay);
        }

    }
    /// <summary>
    /// Always plays bg_music_clip[1] on the second music source, so both arrays need at least two
    /// entries.
    /// </summary>
    public void PlayBgM2(bool sloop, float _delay = 0)
    {

        if (!ismutemusic)
        {
            MUSICSOURCE[1].enabled = false;

            MUSICSOURCE[1].clip = bg_music_clip[1];
            MUSICSOURCE[1].loop = sloop;
            MUSICSOURCE[1].GetComponent<AudioSource>().PlayDelayed(_delay);
            MUSICSOURCE[1].enabled = true;

        }

    }
    public void StopBgM()
    {
        if (!ismutemusic)
        {
            MUSICSOURCE[0].Stop();
        }
    }



    /// <summary>
    /// The clip replaces whatever this source was playing, and nothing plays while effects are
    /// muted.
    /// </summary>
    public void PlaySource1Clip(int clipindex, float delayy)
    {
        if (clipindex > source1clips.Length)
        {
            return;
        }
        if (!ismutesound)
        {
            SORUCE1.clip = source1clips[clipindex];
            SORUCE1.PlayDelayed(delayy);

        }
    }
    public void PlaySource2Clip(int clipindex, float delayy)
    {
        if (clipindex > source2clips.Length)
        {
            return;
        }
        if (!ismutesound)
        {
            if (clipindex < source2clips.Length)
            {
                SOURCE2.clip = source2clips[clipindex];
                SOURCE2.PlayDelayed(delayy);
            }

        }
    }

    public void PlaySource3Clip(int clipindex, float delayy, string Empty = " no char sound")
    {
        if (clipindex > source3clips.Length)
        {
            return;
        }

        if (!ismutesound)
        {
            SOURCE3.clip = source3clips[clipindex];
            SOURCE3.PlayDelayed(delayy);

        }
    }
    public void PlaySource4Clip(int clipindex, float delayy)
    {
        if (clipindex > source4clips.Length)
        {
            return;
        }
        if (!ismutesound)
        {
            // A clip already playing on SOURCE4 is never interrupted. setPitch and stopBikeSound
            // also act on this source.
            if (!SOURCE4.isPlaying)
            {
                SOURCE4.clip = source4clips[clipindex];
                SOURCE4.PlayDelayed(delayy);

            }

        }
    }

    /// <summary>
    /// Plays source1clips[clipindex] on the first effects source with no delay.
    /// </summary>
    public void playButtonSound(int clipindex)
    {
        if (clipindex > source4clips.Length)
        {
            return;
        }
        if (!ismutesound)
        {
            SORUCE1.clip = source1clips[clipindex];
            SORUCE1.PlayDelayed(0);

        }
    }

    public void setPitch(float _pitch)
    {
        SOURCE4.pitch = _pitch;
    }

    /// <summary>
    /// The stop is skipped while effects are muted, because DisableSounds has already disabled the
    /// sources.
    /// </summary>
    public void stopBikeSound()
    {
        if (!ismutesound)
        {
            SOURCE4.Stop();
        }
    }
    public void StopSource2()
    {
        if (!ismutesound)
        {
            SOURCE2.Stop();
        }
    }


    /// <summary>
    /// Reports playback whatever the mute flag says.
    /// </summary>
    public bool IsSource2Playing()
    {
        return SOURCE2.isPlaying;
    }

}
