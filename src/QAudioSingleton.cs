/*
 * Loads all clips named in QAudioPath into a name-keyed cache and plays them through two
 * AudioSources on this object, one looping for music and one for one-shot effects. LoadAudio must
 * run first: it lazily creates the sources and cache, then loads clips across frames while
 * reporting progress. A master volume multiplies every per-call volume. QGameSetupSingleton's
 * stored on/off settings decide whether each source is enabled, and the stop and resume calls only
 * toggle those enabled flags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace JiangHu
{
    public class QAudioSingleton : MonoSingleton<QAudioSingleton>
    {
        /// <summary>
        /// Clip cache keyed by SoundName strings; null until Init runs.
        /// </summary>
        Dictionary<string, AudioClip> dicAudio;
        AudioSource musicSource;
        AudioSource effectSource;
        /// <summary>
        /// Master volume set by SetVolume; every play call multiplies its own volume by it.
        /// </summary>
        float volume;
        void Init()
        {
            // Guarded so repeated LoadAudio calls create the two AudioSources only once.
            if (dicAudio == null)
            {
                musicSource = gameObject.AddComponent<AudioSource>();
                effectSource = gameObject.AddComponent<AudioSource>();
                dicAudio = new Dictionary<string, AudioClip>();
                SetVolume(1f);
                UpdateAudioSet();
            }
        }
        Coroutine cor;
        Action<float> delProgress;
        Action delFinsh;
        public void LoadAudio(Action<float> _DelProgress, Action _DelFinsh)
        {
            Init();
            delProgress = _DelProgress;
            delFinsh = _DelFinsh;
            // A new request cancels any load still in progress; the callbacks of the earlier
            // request are replaced and never get their finish call.
            if (cor != null)
            {
                StopCoroutine(cor);
            }
            cor = null;
            cor = StartCoroutine(IeAnim());
        }

        IEnumerator IeAnim()
        {
            List<string> lst = new List<string>();
            for (int i = 0; i < QAudioPath.SoundName.Count; i++)
            {
                string s = QAudioPath.SoundName[i];
                lst.Add(s);
            }
            AudioClip _Clip = null;
            int max = lst.Count;
            for (int i = 0; i < max; i++)
            {
                // Each clip is loaded and then one frame is yielded, spreading the current 37
                // loads over 37 frames.
                _Clip = MonoSingleton<QResourceMng>.Instance.LoadSound(eABType.Sound, lst[i]);
                yield return 0;
                if (_Clip != null)
                {
                    // A name already cached keeps its first clip.
                    if (!dicAudio.ContainsKey(lst[i]))
                    {
                        dicAudio.Add(lst[i], _Clip);
                    }
                    // Progress is reported only for clips that loaded. With 37 clips, the tenth
                    // success reports 10/37 ≈ 0.27. A failed clip reports nothing, so the next
                    // success jumps past it.
                    if (delProgress != null)
                    {
                        delProgress((i + 1) / (float)max);
                    }
                }
                else
                {
                    Debug.Log("加载声音: " + lst[i] + "失败");
                }
            }
            // The finish callback runs after the loop even if some clips failed.
            if (delFinsh != null)
            {
                delFinsh();
            }
            cor = null;
        }
        public void ClearScene(eSceneType _Scene)
        {

        }
        public void SetVolume(float _Value)
        {
            // Negative values are ignored and there is no upper limit; the sources' own volume
            // picks up the change only on the next UpdateAudioSet.
            if(_Value < 0f)
            {
                return;
            }
            volume = _Value;
        }
        public AudioSource PlayEffectAudioByIndex(int _Index, float _Volume = 1f)
        {
            // An index outside SoundName throws from the list indexer.
            string _Name = QAudioPath.SoundName[_Index];
            return PlayEffectAudioByName(_Name, _Volume);
        }
        public AudioSource PlayEffectAudioByName(string _Name, float _Volume = 1f)
        {
            // Missing names, or calls before loading, only log a warning; the effect source is
            // returned either way.
            if(dicAudio != null && dicAudio.ContainsKey(_Name))
            {
                PlayEffectAudio(dicAudio[_Name], _Volume);
            }
            else
            {
                Debug.LogWarning("找不到对应得声音: " + _Name);
            }
            return effectSource;
        }
        public AudioSource PlayEffectAudio(AudioClip _Clip, float _Volume = 1f)
        {
            if (_Clip != null)
            {
                // Sounds at or under 0.01 after scaling are skipped: with master volume 0.5, a
                // call at 0.02 gives 0.01 and plays nothing. A disabled source also plays nothing.
                _Volume = _Volume * volume;
                if (_Volume > 0.01f)
                {
                    if (effectSource.enabled)
                    {
                        effectSource.PlayOneShot(_Clip, _Volume);
                    }
                }
            }
            return effectSource;
        }
        public AudioSource PlayMusicAudio(int _Index, float _Volume = 0.5f)
        {
            string _Name = QAudioPath.SoundName[_Index];
            if (dicAudio != null && dicAudio.ContainsKey(_Name))
            {
                PlayMusicAudio(dicAudio[_Name], _Volume);
            }
            else
            {
                Debug.LogWarning("找不到对应得声音:" + _Name);
            }
            return musicSource;
        }
        public AudioSource PlayMusicAudio(AudioClip _Clip, float _Volume = 0.5f)
        {
            _Volume = _Volume * volume;
            // At the default 0.5 and master 1 the music plays at 0.5; at or below 0.01 the call
            // leaves the current music untouched.
            if (_Volume > 0.01f)
            {
                musicSource.loop = true;
                musicSource.clip = _Clip;
                musicSource.volume = _Volume;
                // Clip, loop and volume are set even on a disabled source, but Play only starts
                // when the source is enabled and the clip is not null.
                if (musicSource.enabled && musicSource.clip != null)
                {
                    musicSource.Play();
                }
            }
            return musicSource;
        }
        public void PlayBuff(eBuffType _Type)
        {
            // Only these four buff types have sounds; other types play nothing.
            switch (_Type)
            {
                case eBuffType.huixue:
                    PlayEffectAudioByIndex(QAudioName.dream_addhp);
                    break;
                case eBuffType.hujia:
                    PlayEffectAudioByIndex(QAudioName.dream_addextrahp);
                    break;
                case eBuffType.jianyi:
                    PlayEffectAudioByIndex(QAudioName.dream_add_debuff);
                    break;
                case eBuffType.zengyi:
                    PlayEffectAudioByIndex(QAudioName.dream_add_buff);
                    break;
            }
        }
        public AudioSource PlayDamage(eHeroSubFaction _Fac)
        {
            switch (_Fac)
            {
                case eHeroSubFaction.DaoJian:
                    PlayEffectAudioByIndex(QAudioName.dream_damage_daojian);
                    break;
                case eHeroSubFaction.QuanZang:
                    PlayEffectAudioByIndex(QAudioName.dream_damage_quanzang);
                    break;
                case eHeroSubFaction.GunBang:
                    PlayEffectAudioByIndex(QAudioName.dream_damage_gunbang);
                    break;
                case eHeroSubFaction.AnQi:
                    PlayEffectAudioByIndex(QAudioName.dream_damage_anqi);
                    break;
                case eHeroSubFaction.ZhenQi:
                    PlayEffectAudioByIndex(QAudioName.dream_damage_zhenqi);
                    break;
                case eHeroSubFaction.Bing:
                    PlayEffectAudioByIndex(QAudioName.dream_damage_bing);
                    break;
                case eHeroSubFaction.Huo:
                    PlayEffectAudioByIndex(QAudioName.dream_damage_huo);
                    break;
                case eHeroSubFaction.Du:
                    PlayEffectAudioByIndex(QAudioName.dream_damage_du);
                    break;
            }
            // Callers get null in every case, not the effect source.
            return null;
        }
        public void StopAllAudio()
        {
            // musicSource being set shows Init has created both sources.
            if (musicSource != null)
            {
                musicSource.enabled = false;
                effectSource.enabled = false;
            }
        }
        public void StopAudio(bool _Music)
        {
            if (musicSource != null)
            {
                if (_Music)
                {
                    musicSource.enabled = false;
                }
                else
                {
                    effectSource.enabled = false;
                }
            }
        }
        public void ContinuAudio()
        {
            // Re-enables each source only if the stored setting allows it.
            if (musicSource != null)
            {
                UpdateAudioSet();
            }
        }
        void UpdateAudioSet()
        {
            // Sets both sources to the master volume, which replaces any per-call music volume
            // such as 0.5.
            musicSource.enabled = Singleton<QGameSetupSingleton>.Instance.GetAudioSetting(true);
            musicSource.volume = volume;
            effectSource.enabled = Singleton<QGameSetupSingleton>.Instance.GetAudioSetting(false);
            effectSource.volume = volume;
        }

        /// <summary>
        /// 改变声音设置
        /// </summary>
        /// <param name="_Open">声音是否开放</param>
        /// <param name="_Music">是否是背景音乐</param>
        public void ChangeSetting(bool _Open, bool _Music)
        {
            // The setting is stored first so UpdateAudioSet reads the new value; this assumes
            // LoadAudio has already created the sources.
            Singleton<QGameSetupSingleton>.Instance.ChangeAudioSetting(_Open, _Music);
            UpdateAudioSet();
        }

    }
}
