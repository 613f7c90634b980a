using UnityEngine;

namespace MHomiLibrary
{
    /// <summary>
    /// The game's sound player, kept across level loads: one source for the background music and
    /// one for effects.
    /// </summary>
    public class MGameSoundMng : HSingleton<MGameSoundMng>
    {
        public AudioSource BgmSound;
        public AudioSource EffectSound;

        void Awake()
        {
            BgmSound = gameObject.AddComponent<AudioSource>();
            EffectSound = gameObject.AddComponent<AudioSource>();
        }

        public void Play(string sName, bool bLoop, bool bBgm)
        {
            AudioSource source = bBgm ? BgmSound : EffectSound;
            source.clip = Resources.Load<AudioClip>(sName);
            source.loop = bLoop;
            source.Play();
        }

        public void Stop(bool bBgm)
        {
            (bBgm ? BgmSound : EffectSound).Stop();
        }
    }
}
