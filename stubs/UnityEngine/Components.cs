// A stand-in for the Unity engine: the built-in components and assets that the game's scripts
// use, holding their state and no rendering, sound or physics beyond what the scripts read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Component
    {
        /// <summary>The camera of the first active object tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                GameObject found = Engine.objects.Find(o => o.tag == "MainCamera" && o.activeInHierarchy && o.GetComponent<Camera>());
                return found?.GetComponent<Camera>();
            }
        }
    }

    public class Light : Component
    {
        public float intensity;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        float playingUntil = -1;

        public bool isPlaying { get { return Time.time < playingUntil; } }

        /// <summary>
        /// Here Play only prints a line and marks the clip length as playing time, unlike Unity,
        /// which plays audio.
        /// </summary>
        public void Play()
        {
            playingUntil = Time.time + (clip ? clip.length : 0);
            Console.WriteLine("Sound: " + (clip ? clip.name : name));
        }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    public class Rigidbody : Component
    {
        public float maxAngularVelocity = 7;
        public Vector3 angularVelocity;

        /// <summary>
        /// The mode, mass and inertia are ignored and the torque is added straight to
        /// angularVelocity, unlike Unity, where the physics step applies it according to the mode.
        /// </summary>
        public void AddRelativeTorque(Vector3 torque, ForceMode mode)
        {
            angularVelocity += transform.localRotation * torque * Time.deltaTime;
            if (angularVelocity.magnitude > maxAngularVelocity)
            {
                angularVelocity = angularVelocity * (maxAngularVelocity / angularVelocity.magnitude);
            }
        }
    }

    public class Renderer : Component
    {
        public Material material;

        /// <summary>A unit cube at the object's position, scaled by its lossyScale.</summary>
        public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
    }

    public class Material : Object
    {
        readonly Dictionary<int, float> floats = new Dictionary<int, float>();

        /// <summary>
        /// The shader argument is ignored and the material keeps no shader, unlike Unity, where it
        /// becomes material.shader.
        /// </summary>
        public Material(Shader shader) { }

        public void SetFloat(int nameID, float value) { floats[nameID] = value; }
        public float GetFloat(int nameID) { return floats.TryGetValue(nameID, out float value) ? value : 0; }
    }

    public class Shader : Object
    {
        internal static readonly Dictionary<string, Shader> known = new Dictionary<string, Shader>();
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();

        /// <summary>Makes the shader known to Find, as the host's project would ship it.</summary>
        public Shader(string name)
        {
            this.name = name;
            known[name] = this;
        }

        public static Shader Find(string name) { return known.TryGetValue(name, out Shader shader) ? shader : null; }

        public static int PropertyToID(string name)
        {
            if (!ids.TryGetValue(name, out int id)) ids[name] = id = ids.Count + 1;
            return id;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}
