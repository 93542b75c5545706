// Stand-in for the Unity engine's built-in components and assets (UnityEngine, UnityEngine.UI):
// physics data with no simulation (nothing moves by itself), sound, animation and drawing state
// with no output (an animation clip only shows or hides objects), and the UI's Image, Text and
// Button.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode
    {
        Force,
        Impulse
    }

    public enum RigidbodyConstraints
    {
        None = 0,
        FreezeAll = 126
    }

    public enum RigidbodyInterpolation
    {
        None,
        Interpolate
    }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public Vector3 centerOfMass;
        public RigidbodyConstraints constraints;
        public RigidbodyInterpolation interpolation;

        /// <summary>An impulse changes the velocity by force / mass at once; a force does so over
        /// the frame.</summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            velocity = velocity + force / mass * (mode == ForceMode.Impulse ? 1 : Time.deltaTime);
        }

        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            angularVelocity = angularVelocity + torque / mass * (mode == ForceMode.Impulse ? 1 : Time.deltaTime);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
    }

    public class WheelCollider : Collider
    {
        public float motorTorque;
        public float brakeTorque;
        public float steerAngle;

        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody body = t.GetComponent<Rigidbody>();
                    if (body != null)
                    {
                        return body;
                    }
                }
                return null;
            }
        }

        public void GetWorldPose(out Vector3 pos, out Quaternion quat)
        {
            pos = transform.position;
            quat = transform.rotation;
        }
    }

    public class Collision
    {
        public GameObject gameObject;
        public Collider other;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public float pitch = 1;
        public bool isPlaying;

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Animator : Behaviour
    {
        public string state;
        /// <summary>Host: the clips that the scene gives this animator, played by state name.</summary>
        public AnimationClip[] clips = new AnimationClip[0];

        /// <summary>While enabled, carries out the clip of that name at once; a clip here only
        /// shows or hides objects.</summary>
        public void Play(string stateName, int layer = -1, float normalizedTime = 0)
        {
            state = stateName;
            foreach (AnimationClip clip in clips)
            {
                if (enabled && clip.name == stateName)
                {
                    foreach ((string child, bool active) in clip.activity)
                    {
                        transform.children.Find(t => t.gameObject.name == child).gameObject.SetActive(active);
                    }
                }
            }
        }
    }

    /// <summary>A scene's animation clip, with its activity curves only: each shows or hides a
    /// child of the animator's object, by name.</summary>
    public class AnimationClip : Object
    {
        public (string child, bool active)[] activity;

        public AnimationClip(string name, params (string child, bool active)[] activity)
        {
            this.name = name;
            this.activity = activity;
        }
    }

    public class Texture : Object
    {
        public Texture(string name) { this.name = name; }
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class Mesh : Object
    {
        public Mesh(string name) { this.name = name; }
    }

    public class Material : Object
    {
        public Texture mainTexture;
        Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        Dictionary<string, float> floats = new Dictionary<string, float>();
        HashSet<string> keywords = new HashSet<string>();

        public Material(string name) { this.name = name; }

        public void SetTexture(string name, Texture value) { textures[name] = value; }
        public Texture GetTexture(string name) { return textures.TryGetValue(name, out Texture t) ? t : null; }
        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { return floats.TryGetValue(name, out float f) ? f : 0; }
        public void EnableKeyword(string keyword) { keywords.Add(keyword); }
        public bool IsKeywordEnabled(string keyword) { return keywords.Contains(keyword); }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class Renderer : Component
    {
        public Material[] materials = new Material[1];

        public Material material { get { return materials[0]; } set { materials[0] = value; } }
    }

    public class MeshRenderer : Renderer
    {
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public float fillAmount = 1;
    }

    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
        public int fontSize = 14;
    }

    public class Button : Behaviour
    {
    }
}
