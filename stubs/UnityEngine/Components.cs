// Stand-in for Unity's built-in components, not Unity itself. Rendering, sound, animation and physics
// are not rebuilt: each component holds the values that the scripts and the player program give it.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Components here keep only the plain values that scripts set and tests read back, while
    /// Animator and NavMeshAgent alone change over time, advancing by Time.deltaTime in their
    /// Update methods.
    /// </summary>
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class AnimationClip : Object
    {
        public float length;
    }

    public class Material : Object
    {
        public readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetFloat(string name, float value) { floats[name] = value; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class AudioListener : Behaviour { }

    public struct AnimatorStateInfo
    {
        readonly string state;
        internal AnimatorStateInfo(string state) { this.state = state; }
        public bool IsName(string name) { return state == name; }
    }

    /// <summary>Holds its parameters; its state becomes clipEndState once the clip has played clipLength seconds.</summary>
    public class Animator : Behaviour
    {
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public string state = "Entry";
        public string clipEndState;
        public float clipLength;
        float played;

        public void SetBool(string name, bool value) { parameters[name] = value; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(state); }

        void Update()
        {
            if (clipEndState == null) return;
            played += Time.deltaTime;
            if (played >= clipLength) state = clipEndState;
        }
    }

    public class AnimationState
    {
        public float length;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public string playing;

        public AnimationState this[string name] { get { return states[name]; } }
        public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState { length = clip.length }; }
        public void Play(string animation) { playing = animation; }
        public void Stop(string name) { if (playing == name) playing = null; }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Behaviour { }
    public class BoxCollider : Collider { }

    public class WheelCollider : Collider
    {
        public float rpm;
    }

    public class Collision
    {
        internal Collision(Collider collider) { this.collider = collider; }
        public Collider collider { get; private set; }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public class Renderer : Behaviour
    {
        public Material[] materials = new Material[0];
    }

    public class MeshRenderer : Renderer { }

    public class Skybox : Behaviour
    {
        public Material material;
    }

    public class Camera : Behaviour
    {
        public float farClipPlane = 1000;

        public static Camera main
        {
            get
            {
                foreach (Camera camera in FindObjectsOfType<Camera>())
                    if (camera.enabled && camera.CompareTag("MainCamera")) return camera;
                return null;
            }
        }

        /// <summary>Looks straight down; a screen pixel is a tenth of a unit from the camera's point.</summary>
        public Ray ScreenPointToRay(Vector3 pos)
        {
            Vector3 p = transform.position;
            var origin = new Vector3(p.x + (pos.x - Screen.width / 2f) / 10, p.y, p.z + (pos.y - Screen.height / 2f) / 10);
            return new Ray(origin, new Vector3(0, -1, 0));
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1;
        public Sprite sprite;
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
    }

    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.AI
{
    public enum NavMeshPathStatus { PathComplete }

    /// <summary>Walks straight to its destination at its speed: there is no navmesh to go around.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float stoppingDistance;
        Vector3 destination;
        bool hasPath;

        /// <summary>
        /// pathPending is always false and pathStatus always PathComplete in this stub, whereas in
        /// Unity a path may still be computing right after SetDestination and may end partial or
        /// invalid.
        /// </summary>
        public bool pathPending { get { return false; } }
        public float remainingDistance { get { return hasPath ? Vector3.Distance(transform.position, destination) : 0; } }
        public NavMeshPathStatus pathStatus { get { return NavMeshPathStatus.PathComplete; } }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasPath = true;
            return true;
        }

        void Update()
        {
            if (hasPath) transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
        }
    }
}
