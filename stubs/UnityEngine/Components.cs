// Stand-in for Unity's engine API: a plain replacement that lets the game's scripts run here.
// Components and assets that hold their values: nothing is drawn, animated or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space
    {
        World = 0,
        Self = 1
    }

    /// <summary>
    /// Holds the parameters the scripts set and read back. There is no state machine: Play
    /// records the state in CurrentState, and triggers are kept apart from the bools (GetBool of
    /// a trigger's name stays false), their names listed in Triggers in the order they were set;
    /// both are for tests and not Unity API. Rebind clears all of it. As in Unity, a copy made by
    /// Instantiate starts with no parameter values (the tables are not copied, and made on use).
    /// </summary>
    public class Animator : Behaviour
    {
        static readonly Dictionary<int, string> hashNames = new Dictionary<int, string>();

        [NonSerialized]
        Dictionary<string, bool> bools;
        [NonSerialized]
        Dictionary<string, int> integers;
        [NonSerialized]
        Dictionary<string, float> floats;
        [NonSerialized]
        List<string> triggers;

        public string CurrentState { get; private set; }

        public List<string> Triggers
        {
            get { return triggers ?? (triggers = new List<string>()); }
        }

        /// <summary>
        /// A stable hash of the name (FNV-1a); SetTrigger(hash) reaches the same trigger as
        /// SetTrigger(name).
        /// </summary>
        public static int StringToHash(string name)
        {
            unchecked
            {
                uint hash = 2166136261;
                foreach (char c in name)
                {
                    hash = (hash ^ c) * 16777619;
                }
                lock (hashNames)
                {
                    hashNames[(int)hash] = name;
                }
                return (int)hash;
            }
        }

        public bool GetBool(string name)
        {
            bool value;
            return bools != null && bools.TryGetValue(name, out value) && value;
        }

        public void SetBool(string name, bool value)
        {
            if (bools == null)
            {
                bools = new Dictionary<string, bool>();
            }
            bools[name] = value;
        }

        public int GetInteger(string name)
        {
            int value;
            return integers != null && integers.TryGetValue(name, out value) ? value : 0;
        }

        public void SetInteger(string name, int value)
        {
            if (integers == null)
            {
                integers = new Dictionary<string, int>();
            }
            integers[name] = value;
        }

        public float GetFloat(string name)
        {
            float value;
            return floats != null && floats.TryGetValue(name, out value) ? value : 0f;
        }

        public void SetFloat(string name, float value)
        {
            if (floats == null)
            {
                floats = new Dictionary<string, float>();
            }
            floats[name] = value;
        }

        public void SetTrigger(string name)
        {
            Triggers.Add(name);
        }

        public void SetTrigger(int id)
        {
            string name;
            lock (hashNames)
            {
                if (!hashNames.TryGetValue(id, out name))
                {
                    name = id.ToString();
                }
            }
            SetTrigger(name);
        }

        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            CurrentState = stateName;
        }

        public void Rebind()
        {
            bools = null;
            integers = null;
            floats = null;
            triggers = null;
            CurrentState = null;
        }
    }

    public struct AnimatorStateInfo
    {
    }

    public abstract class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }

    /// <summary>
    /// The legacy animation component: records which clip plays; nothing ever finishes. A copy made
    /// by Instantiate gets states of its own.
    /// </summary>
    public class Animation : Behaviour
    {
        [NonSerialized]
        Dictionary<string, AnimationState> states;
        string playing;

        public AnimationClip clip { get; set; }

        public bool isPlaying { get { return playing != null; } }

        /// <summary>
        /// The state of the named clip, made on first use.
        /// </summary>
        public AnimationState this[string name]
        {
            get
            {
                if (states == null)
                {
                    states = new Dictionary<string, AnimationState>();
                }
                AnimationState state;
                if (!states.TryGetValue(name, out state))
                {
                    state = new AnimationState();
                    states[name] = state;
                }
                return state;
            }
        }

        public bool IsPlaying(string name)
        {
            return playing != null && playing == name;
        }

        /// <summary>
        /// Plays the default clip; false when there is none.
        /// </summary>
        public bool Play()
        {
            if (clip == null)
            {
                return false;
            }
            playing = clip.name;
            return true;
        }

        public bool Play(string animation)
        {
            playing = animation;
            return true;
        }

        public void CrossFade(string animation, float fadeLength = 0.3f)
        {
            playing = animation;
        }

        public void Stop()
        {
            playing = null;
        }
    }

    public class AnimationState
    {
        public float speed { get; set; } = 1f;
        public float time { get; set; }

        /// <summary>Placeholder clips last no time.</summary>
        public float length { get { return 0f; } }
    }

    public class AnimationClip : Object
    {
        /// <summary>
        /// Placeholder clips last no time.
        /// </summary>
        public float length { get { return 0f; } }

        public void SampleAnimation(GameObject go, float time)
        {
        }
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// Records what it is told to play. LastOneShot and LastOneShotVolume (the volumeScale passed,
    /// 1 when none) are for tests and not Unity API. A null clip is ignored, as in Unity.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }

        public float volume { get; set; } = 1f;

        public float pitch { get; set; } = 1f;

        public bool isPlaying { get; private set; }

        public AudioClip LastOneShot { get; private set; }

        public float LastOneShotVolume { get; private set; }

        public void Play()
        {
            if (clip != null)
            {
                isPlaying = true;
            }
        }

        public void Pause()
        {
            isPlaying = false;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            PlayOneShot(clip, 1f);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip == null)
            {
                return;
            }
            LastOneShot = clip;
            LastOneShotVolume = volumeScale;
        }
    }

    public class AudioHighPassFilter : Behaviour
    {
    }

    public class Light : Behaviour
    {
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);

        public float intensity { get; set; } = 1f;
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission { get; set; } = true;

        public float emissionRate { get; set; } = 10f;

        public EmissionModule emission { get { return new EmissionModule(this); } }

        /// <summary>
        /// A view of its system's emission, as in Unity: setting enabled on a copy changes the
        /// system.
        /// </summary>
        public struct EmissionModule
        {
            readonly ParticleSystem system;

            internal EmissionModule(ParticleSystem system)
            {
                this.system = system;
            }

            public bool enabled
            {
                get { return system.enableEmission; }
                set { system.enableEmission = value; }
            }
        }
    }

    /// <summary>
    /// The legacy particle emitter.
    /// </summary>
    public class ParticleEmitter : Component
    {
        public float minEmission { get; set; }

        public float maxEmission { get; set; }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }

        public bool useGravity { get; set; } = true;
    }

    public class Sprite : Object
    {
    }

    public class Texture2D : Object
    {
    }

    public static class GUI
    {
        /// <summary>
        /// Nothing is drawn.
        /// </summary>
        public static void Box(Rect position, string text, GUIStyle style)
        {
        }
    }

    public class GUIStyle
    {
        public GUIStyleState normal { get; set; } = new GUIStyleState();
    }

    public class GUIStyleState
    {
        public Texture2D background { get; set; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;

        public RequireComponent(Type requiredComponent)
        {
            m_Type0 = requiredComponent;
        }
    }
}
