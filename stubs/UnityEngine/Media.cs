// Stand-in for UnityEngine (the Unity engine), written from this game's callers: camera, physics, art and media placeholders.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [Flags]
    public enum DepthTextureMode
    {
        Depth = 1,
        DepthNormals = 2
    }

    public enum FilterMode
    {
        Point,
        Bilinear
    }

    public enum TextureWrapMode
    {
        Clamp
    }

    public enum TextureFormat
    {
        RGBA32 = 4
    }

    // Perspective camera; its view follows its Transform, its viewport is the whole Screen.
    public class Camera : Behaviour
    {
        // The stand-in has no tags: the first enabled camera on an active GameObject.
        public static Camera main => GameObject.s_all.Where(g => g.activeInHierarchy)
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        public float depth { get; set; }
        public DepthTextureMode depthTextureMode { get; set; }
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;

        // Camera space looks down -z, as in Unity.
        public Matrix4x4 worldToCameraMatrix =>
            Matrix4x4.Scale(new Vector3(1, 1, -1)) * Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one).inverse;

        public Matrix4x4 cameraToWorldMatrix => worldToCameraMatrix.inverse;

        public Matrix4x4 projectionMatrix => Matrix4x4.Perspective(fieldOfView, (float)Screen.width / Screen.height, nearClipPlane, farClipPlane);

        // Pixels from the bottom-left corner; z is the distance in front of the camera.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = worldToCameraMatrix.MultiplyPoint(position);
            Vector3 c = projectionMatrix.MultiplyPoint(v);
            return new Vector3((c.x + 1) / 2 * Screen.width, (c.y + 1) / 2 * Screen.height, -v.z);
        }

        // Ray from the near plane through the screen point.
        public Ray ScreenPointToRay(Vector3 pos)
        {
            Matrix4x4 inv = (projectionMatrix * worldToCameraMatrix).inverse;
            float x = pos.x / Screen.width * 2 - 1, y = pos.y / Screen.height * 2 - 1;
            Vector3 near = inv.MultiplyPoint(new Vector3(x, y, -1));
            return new Ray(near, inv.MultiplyPoint(new Vector3(x, y, 1)) - near);
        }
    }

    public static class GL
    {
        // The stand-in keeps the OpenGL convention of Matrix4x4.Perspective: no conversion needed.
        public static Matrix4x4 GetGPUProjectionMatrix(Matrix4x4 proj, bool renderIntoTexture) => proj;
    }

    public static class Graphics
    {
        // Nothing is rendered in the headless player.
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
    }

    public static class Shader
    {
        private static readonly Dictionary<string, Matrix4x4> s_matrices = new Dictionary<string, Matrix4x4>();

        /// <summary>
        /// The matrix is only recorded under its name and nothing here reads it back, whereas in
        /// Unity it becomes a global property that all shaders can see.
        /// </summary>
        public static void SetGlobalMatrix(string name, Matrix4x4 value) => s_matrices[name] = value;
    }

    public class Material : Object
    {
        private readonly Dictionary<string, object> m_values = new Dictionary<string, object>();

        public void SetFloat(string name, float value) => m_values[name] = value;
        public void SetTexture(string name, Texture value) => m_values[name] = value;
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        /// <summary>
        /// Defaults to Clamp, the one value this stub defines, whereas a new Unity texture defaults
        /// to Repeat.
        /// </summary>
        public TextureWrapMode wrapMode { get; set; }
    }

    public class Texture2D : Texture
    {
        private Color32[] m_pixels;

        /// <summary>
        /// The format and mip-chain arguments are ignored, and pixels are kept as Color32 whatever
        /// format is asked for.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            m_pixels = new Color32[width * height];
        }

        // A blank asset (Resources.Load).
        private Texture2D() : this(0, 0, default, false) { }

        public void SetPixels32(Color32[] colors) => m_pixels = (Color32[])colors.Clone();

        // Uploads the pixels to the GPU: nothing to do in the headless player.
        public void Apply() { }
    }

    public class RenderTexture : Texture
    {
        /// <summary>
        /// The depth-buffer argument is ignored.
        /// </summary>
        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class TextAsset : Object
    {
        public string text { get; } = "";
    }

    // A blank placeholder clip: a minute of silence (music is played to the end of its clips).
    public class AudioClip : Object
    {
        public float length { get; } = 60f;
    }

    public class Animation : Behaviour
    {
    }

    public class ParticleSystem : Component
    {
        private float m_simulationSpeed = 1f;

        public MainModule main => new MainModule(this);

        // A view on the particle system: setting its properties changes the system.
        public struct MainModule
        {
            private readonly ParticleSystem m_system;

            internal MainModule(ParticleSystem system) { m_system = system; }

            public float simulationSpeed { get => m_system.m_simulationSpeed; set => m_system.m_simulationSpeed = value; }
        }
    }

    public class LineRenderer : Component
    {
        private readonly List<Vector3> m_positions = new List<Vector3>();

        public bool enabled { get; set; } = true;
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;

        public int positionCount
        {
            get => m_positions.Count;
            set
            {
                while (m_positions.Count > value)
                    m_positions.RemoveAt(m_positions.Count - 1);
                while (m_positions.Count < value)
                    m_positions.Add(Vector3.zero);
            }
        }

        public void SetPosition(int index, Vector3 position) => m_positions[index] = position;
    }

    public class BoxCollider : Component
    {
        public bool enabled { get; set; } = true;
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        // Distance along the ray to the box, if the ray meets it.
        internal bool Intersect(Ray ray, out float distance)
        {
            distance = 0f;
            Vector3 o = transform.InverseTransformPoint(ray.origin), d = transform.InverseTransformPoint(ray.origin + ray.direction) - o;
            Vector3 min = center - size / 2, max = center + size / 2;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
            // Because near starts at 0, a ray whose origin lies inside the box hits it at distance
            // 0, whereas Unity's Physics.Raycast does not report a collider that contains the
            // ray's origin.
            float near = 0f, far = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ds[i]) < 1e-12f)
                {
                    if (os[i] < mins[i] || os[i] > maxs[i])
                        return false;
                    continue;
                }
                float t1 = (mins[i] - os[i]) / ds[i], t2 = (maxs[i] - os[i]) / ds[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
                if (near > far)
                    return false;
            }
            distance = near;
            return true;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform { get; internal set; }
    }

    // Ray casts against the enabled BoxColliders of active GameObjects.
    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            bool found = false;
            foreach (var go in GameObject.s_all)
                if (go.activeInHierarchy && (layerMask & (1 << go.layer)) != 0)
                    foreach (var box in go.m_components.OfType<BoxCollider>())
                        if (box.enabled && box.Intersect(ray, out float d) && d <= maxDistance && (!found || d < hitInfo.distance))
                        {
                            hitInfo = new RaycastHit { point = ray.GetPoint(d), distance = d, transform = box.transform };
                            found = true;
                        }
            return found;
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        private readonly Dictionary<string, float> m_parameters = new Dictionary<string, float>();

        /// <summary>
        /// Any name is accepted and true is returned, whereas Unity returns false for a parameter
        /// the mixer does not expose.
        /// </summary>
        public bool SetFloat(string name, float value)
        {
            m_parameters[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => m_parameters.TryGetValue(name, out value);
    }

    public class AudioMixerGroup : Object
    {
        /// <summary>
        /// Each group builds a mixer of its own, so parameters set through one group are not seen
        /// through another, unlike the groups of one Unity mixer asset.
        /// </summary>
        public AudioMixer audioMixer { get; } = new AudioMixer();
    }
}

namespace UnityEngine.Video
{
    // A blank placeholder clip: no frames, length 0.
    public class VideoClip : Object
    {
        public double length { get; }
    }

    // Nothing is decoded: while playing, the clock follows real time; at the end of the clip playback stops
    // and loopPointReached is raised.
    public class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);

        public event EventHandler loopPointReached;

        private int m_run;

        public VideoClip clip { get; set; }
        public bool isPlaying { get; private set; }
        public double clockTime { get; private set; }

        public void Play()
        {
            if (isPlaying)
                return;
            isPlaying = true;
            int run = ++m_run;
            void Tick()
            {
                if (run != m_run || !this)
                    return;
                clockTime += Time.unscaledDeltaTime;
                if (clockTime < (clip ? clip.length : 0))
                {
                    PlayerLoop.Schedule(0f, true, Tick);
                    return;
                }
                Stop();
                loopPointReached?.Invoke(this);
            }
            PlayerLoop.Schedule(0f, true, Tick);
        }

        public void Stop()
        {
            m_run++;
            isPlaying = false;
            clockTime = 0;
        }
    }
}

namespace UnityEngine.Rendering.PostProcessing
{
    public class PostProcessProfile : ScriptableObject
    {
    }
}
