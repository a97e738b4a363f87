// Stand-in for the Unity engine: sound, video, particles, lights, renderers, materials, sprites and cameras, drawing and sounding nothing; it is not the engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// A blank clip: only its name and its length count.
    /// </summary>
    public sealed class AudioClip : Object
    {
        AudioClip()
        {
        }

        /// <summary>
        /// Seconds: samples divided by frequency.
        /// </summary>
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            AudioClip clip = new AudioClip();
            clip.name = name;
            clip.length = frequency > 0 ? (float)lengthSamples / frequency : 0f;
            return clip;
        }
    }

    /// <summary>
    /// Plays nothing aloud but keeps unscaled time: a clip plays for its length (faster with pitch), then
    /// stops unless it loops. With playOnAwake it starts when enabled, with the clip it holds once the
    /// frame's Start runs or a member is first used. Disabling it stops it.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public bool loop;
        public bool playOnAwake = true;

        AudioClip m_Clip;
        float m_Volume = 1f;
        float m_Pitch = 1f;
        float m_Time;
        bool m_Playing;
        bool m_Paused;
        bool m_AwakePending;
        List<float> m_OneShotsLeft = new List<float>();

        public AudioClip clip
        {
            get { return m_Clip; }
            set
            {
                if (value != m_Clip)
                {
                    m_Playing = false;
                    m_Time = 0f;
                }
                m_Clip = value;
            }
        }

        /// <summary>
        /// Kept within 0 and 1.
        /// </summary>
        public float volume
        {
            get { return m_Volume; }
            set { m_Volume = Mathf.Clamp01(value); }
        }

        public float pitch
        {
            get { return m_Pitch; }
            set { m_Pitch = Mathf.Clamp(value, -3f, 3f); }
        }

        /// <summary>
        /// The clip or a one-shot is sounding, and the source is not paused.
        /// </summary>
        public bool isPlaying
        {
            get
            {
                ResolveAwake();
                return !m_Paused && (m_Playing || m_OneShotsLeft.Count > 0);
            }
        }

        public void Play()
        {
            m_AwakePending = false;
            m_Paused = false;
            m_Time = 0f;
            m_Playing = m_Clip != null;
        }

        public void Stop()
        {
            m_AwakePending = false;
            m_Playing = false;
            m_Paused = false;
            m_Time = 0f;
            m_OneShotsLeft.Clear();
        }

        public void Pause()
        {
            ResolveAwake();
            m_Paused = true;
        }

        public void UnPause()
        {
            ResolveAwake();
            m_Paused = false;
        }

        /// <summary>
        /// Sounds clip once beside the source's own clip, for the clip's length.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
            ResolveAwake();
            if (clip != null)
            {
                m_OneShotsLeft.Add(clip.length / Math.Max(Math.Abs(m_Pitch), 0.01f));
            }
        }

        void ResolveAwake()
        {
            if (m_AwakePending)
            {
                m_AwakePending = false;
                if (playOnAwake && m_Clip != null)
                {
                    Play();
                }
            }
        }

        void OnEnable()
        {
            m_AwakePending = playOnAwake;
        }

        void OnDisable()
        {
            Stop();
        }

        void Start()
        {
            ResolveAwake();
        }

        void Update()
        {
            ResolveAwake();
            if (m_Paused)
            {
                return;
            }
            float elapsed = Time.unscaledDeltaTime;
            for (int i = m_OneShotsLeft.Count - 1; i >= 0; i--)
            {
                m_OneShotsLeft[i] -= elapsed;
                if (m_OneShotsLeft[i] <= 0f)
                {
                    m_OneShotsLeft.RemoveAt(i);
                }
            }
            if (!m_Playing)
            {
                return;
            }
            float length = m_Clip != null ? m_Clip.length : 0f;
            m_Time += elapsed * Math.Abs(m_Pitch);
            if (m_Time >= length)
            {
                if (loop && length > 0f)
                {
                    m_Time %= length;
                }
                else
                {
                    m_Playing = false;
                    m_Time = 0f;
                }
            }
        }
    }
}

namespace UnityEngine.Audio
{
    /// <summary>
    /// Mixes nothing: two scripts name this namespace and use none of it.
    /// </summary>
    public class AudioMixer : Object
    {
    }
}

namespace UnityEngine.Video
{
    /// <summary>
    /// A blank video: only its name and its length in seconds count.
    /// </summary>
    public sealed class VideoClip : Object
    {
        public double length { get; set; } = VideoPlayer.DefaultLength;
    }

    /// <summary>
    /// Shows nothing but keeps unscaled time: with playOnAwake it starts when enabled, once the frame's
    /// Start runs; when length has played it stops and raises loopPointReached.
    /// </summary>
    public class VideoPlayer : Behaviour
    {
        public const double DefaultLength = 5.0;

        public delegate void EventHandler(VideoPlayer source);

        public event EventHandler loopPointReached;

        public VideoClip clip;
        public bool playOnAwake = true;

        double m_Time;
        bool m_Playing;
        bool m_AwakePending;

        /// <summary>
        /// Seconds: the clip's length, DefaultLength when there is no clip.
        /// </summary>
        public double length { get { return clip != null ? clip.length : DefaultLength; } }

        public void Play()
        {
            m_AwakePending = false;
            m_Playing = true;
        }

        public void Stop()
        {
            m_AwakePending = false;
            m_Playing = false;
            m_Time = 0;
        }

        /// <summary>
        /// Sounds nothing: there is no audio track here.
        /// </summary>
        public void SetDirectAudioVolume(ushort trackIndex, float volume)
        {
        }

        /// <summary>
        /// Sounds nothing: there is no audio track here.
        /// </summary>
        public void EnableAudioTrack(ushort trackIndex, bool enabled)
        {
        }

        void ResolveAwake()
        {
            if (m_AwakePending)
            {
                m_AwakePending = false;
                if (playOnAwake)
                {
                    Play();
                }
            }
        }

        void OnEnable()
        {
            m_AwakePending = playOnAwake;
        }

        void OnDisable()
        {
            Stop();
        }

        void Start()
        {
            ResolveAwake();
        }

        void Update()
        {
            ResolveAwake();
            if (!m_Playing)
            {
                return;
            }
            m_Time += Time.unscaledDeltaTime;
            if (m_Time >= length)
            {
                Stop();
                loopPointReached?.Invoke(this);
            }
        }
    }
}

namespace UnityEngine
{
    /// <summary>
    /// Emits nothing; it only knows whether it plays. With playOnAwake it starts when enabled, once the
    /// frame's Start runs or a member is first used.
    /// </summary>
    public class ParticleSystem : Component
    {
        public bool playOnAwake = true;

        bool m_Playing;
        bool m_AwakePending;

        public bool isPlaying
        {
            get
            {
                ResolveAwake();
                return m_Playing;
            }
        }

        public void Play()
        {
            m_AwakePending = false;
            m_Playing = true;
        }

        public void Stop()
        {
            m_AwakePending = false;
            m_Playing = false;
        }

        void ResolveAwake()
        {
            if (m_AwakePending)
            {
                m_AwakePending = false;
                m_Playing = playOnAwake;
            }
        }

        void OnEnable()
        {
            m_AwakePending = playOnAwake;
        }

        void OnDisable()
        {
            Stop();
        }

        void Start()
        {
            ResolveAwake();
        }

        void Update()
        {
            ResolveAwake();
        }
    }

    /// <summary>
    /// Plays no animation; the scripts only turn it on and off.
    /// </summary>
    public class Animator : Behaviour
    {
    }

    public class Light : Behaviour
    {
        public float spotAngle = 30f;
    }

    public class LensFlare : Behaviour
    {
        public float brightness = 1f;
    }

    /// <summary>
    /// Draws nothing. Its bounds are a unit box scaled by the object.
    /// </summary>
    public class Renderer : Component
    {
        public int sortingOrder;

        Material m_SharedMaterial;
        bool m_OwnsMaterial;

        public Material sharedMaterial
        {
            set
            {
                m_SharedMaterial = value;
                m_OwnsMaterial = false;
            }
        }

        /// <summary>
        /// This renderer's own material: the shared one is copied, as "name (Instance)", on first use.
        /// </summary>
        public Material material
        {
            get
            {
                if (!m_OwnsMaterial && m_SharedMaterial != null)
                {
                    m_SharedMaterial = new Material(m_SharedMaterial);
                    m_SharedMaterial.name += " (Instance)";
                    m_OwnsMaterial = true;
                }
                return m_SharedMaterial;
            }
            set
            {
                m_SharedMaterial = value;
                m_OwnsMaterial = true;
            }
        }

        public Bounds bounds
        {
            get { return new Bounds(transform.lossyScale); }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    /// <summary>
    /// Holds the values set on it; a copy made from another material copies them.
    /// </summary>
    public class Material : Object
    {
        Dictionary<int, float> m_Floats = new Dictionary<int, float>();

        public Material()
        {
        }

        public Material(Material source)
        {
            name = source.name;
            m_Floats = new Dictionary<int, float>(source.m_Floats);
        }

        public void SetFloat(int nameID, float value)
        {
            m_Floats[nameID] = value;
        }

        public float GetFloat(string name)
        {
            return m_Floats.TryGetValue(Shader.PropertyToID(name), out float value) ? value : 0f;
        }
    }

    public sealed class Shader : Object
    {
        static readonly Dictionary<string, int> propertyIds = new Dictionary<string, int>();

        Shader()
        {
        }

        /// <summary>
        /// The same number for the same name while the program runs.
        /// </summary>
        public static int PropertyToID(string name)
        {
            if (!propertyIds.TryGetValue(name, out int id))
            {
                id = propertyIds.Count + 1;
                propertyIds[name] = id;
            }
            return id;
        }
    }

    public sealed class Sprite : Object
    {
        public Sprite()
        {
        }
    }

    /// <summary>
    /// Draws nothing. Points map as through an orthographic camera of half-height orthographicSize,
    /// placed and turned as its object, whatever the projection.
    /// </summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        /// <summary>
        /// The camera on the first active object tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get
            {
                GameObject tagged = GameObject.FindGameObjectWithTag("MainCamera");
                return tagged != null ? tagged.GetComponent<Camera>() : null;
            }
        }

        public float aspect
        {
            get { return Screen.height > 0 ? (float)Screen.width / Screen.height : 1f; }
        }

        /// <summary>
        /// (0, 0) is the view's lower left corner and (1, 1) its upper right; z is the distance ahead.
        /// </summary>
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Vector3 local = new Vector3((position.x - 0.5f) * 2f * orthographicSize * aspect, (position.y - 0.5f) * 2f * orthographicSize, position.z);
            return transform.position + transform.rotation * local;
        }

        /// <summary>
        /// Pixels from the screen's lower left corner.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float width = Math.Max(Screen.width, 1);
            float height = Math.Max(Screen.height, 1);
            return ViewportToWorldPoint(new Vector3(position.x / width, position.y / height, position.z));
        }
    }
}
