// Stand-in for the Unity engine's animation, sound, particles and log: no clips, device or
// drawing; each keeps what it was given, and sounds, particles and log lines are printed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        /// <summary>
        /// The scene's animation events: for each trigger, the methods its clip calls on this
        /// GameObject, in order.
        /// </summary>
        public Dictionary<string, string[]> FEvents = new Dictionary<string, string[]>();
        private Dictionary<string, bool> FBools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            FBools[name] = value;
        }

        public bool GetBool(string name)
        {
            bool value;
            FBools.TryGetValue(name, out value);
            return value;
        }

        public void SetTrigger(string name)
        {
            string[] events;
            if (FEvents.TryGetValue(name, out events))
            {
                foreach (string method in events)
                {
                    foreach (Component component in gameObject.FComponents)
                    {
                        (component as MonoBehaviour)?.Call(method);
                    }
                }
            }
        }

        /// <summary>
        /// The panels' controller: the state is tagged "OutOfScreen" while IsShow is false.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            AnimatorStateInfo info = new AnimatorStateInfo();
            info.FTag = GetBool("IsShow") ? "" : "OutOfScreen";
            return info;
        }
    }

    public struct AnimatorStateInfo
    {
        internal string FTag;

        public bool IsTag(string tag)
        {
            return tag == FTag;
        }
    }

    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public AudioClip clip;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("[sound] " + clip.name + " on " + gameObject.name);
        }
    }

    public class ParticleSystem : Component
    {
        public void Play()
        {
            Console.WriteLine("[particles] " + gameObject.name);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine("[log] " + message);
        }
    }
}
