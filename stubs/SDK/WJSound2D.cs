// Stand-in for the maker's SDK 2D sound player: prints each effect and music change; an effect's clip is blank and plays for 1 s.
using System.Collections.Generic;
using UnityEngine;

public static class WJSound2D {

    // Every loaded clip is the blank placeholder, which lasts one second.
    const float CLIP_LENGTH = 1f;

    public class PlayingEffectInfo {
        public bool IsLoop;
        internal float mEndTime;
        internal float mLeft = -1f;    // time left while paused, -1 when not paused

        internal bool IsPaused { get { return mLeft >= 0f; } }
        internal bool IsOver { get { return !IsLoop && !IsPaused && Time.realtimeSinceStartup >= mEndTime; } }
    }

    static Dictionary<int, PlayingEffectInfo> sEffects = new Dictionary<int, PlayingEffectInfo>();
    static int sNextId = 1;
    static string sMusic;

    public static int PlayEffect(string name, bool isLoop = false, float volume = 1f, float delay = 0f) {
        Player.Print("[sound] effect " + name);
        PlayingEffectInfo info = new PlayingEffectInfo();
        info.IsLoop = isLoop;
        info.mEndTime = Time.realtimeSinceStartup + delay + CLIP_LENGTH;
        int id = sNextId++;
        sEffects[id] = info;
        return id;
    }

    public static void PlayEffectOneShot(string name, float volume = 1f) {
        Player.Print("[sound] effect " + name);
    }

    public static void PlayBackgroundMusic(string name) {
        if (name == sMusic) {
            return;
        }
        sMusic = name;
        Player.Print("[sound] music " + name);
    }

    public static PlayingEffectInfo FindEffect(int id) {
        PlayingEffectInfo info;
        if (!sEffects.TryGetValue(id, out info)) {
            return null;
        }
        if (info.IsOver) {
            sEffects.Remove(id);
            return null;
        }
        return info;
    }

    public static bool IsPlaying(int id) {
        PlayingEffectInfo info = FindEffect(id);
        return info != null && !info.IsPaused;
    }

    public static void StopEffect(int id) {
        sEffects.Remove(id);
    }

    public static void StopAllEffect() {
        sEffects.Clear();
    }

    public static void PauseEffect(int id) {
        PlayingEffectInfo info = FindEffect(id);
        if (info != null && !info.IsPaused) {
            info.mLeft = Mathf.Max(0f, info.mEndTime - Time.realtimeSinceStartup);
        }
    }

    public static void ResumeEffect(int id) {
        PlayingEffectInfo info = FindEffect(id);
        if (info != null && info.IsPaused) {
            info.mEndTime = Time.realtimeSinceStartup + info.mLeft;
            info.mLeft = -1f;
        }
    }
}
