// Stand-in for Unity's built-in components: no renderer, physics engine or audio output; each keeps
// the state the scripts read, and Rigidbody2D moves in the plain physics step of Engine.Frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        // Orthographic: camera position + (point - screen centre) * 2 * size / Screen.height.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float k = 2 * orthographicSize / Screen.height;
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * k, c.y + (p.y - Screen.height / 2f) * k, c.z);
        }
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        public bool isPlaying;

        public void Play()
        {
            if (!enabled) return;
            isPlaying = true;
            Console.WriteLine("sound: " + clip.name);
        }
        public void PlayOneShot(AudioClip c)
        {
            if (enabled) Console.WriteLine("sound: " + c.name);
        }
        public void Pause() => isPlaying = false;
    }

    // Keeps speed, the played state and triggers; the host's action for a state (the clip's animation
    // events) runs in the frame after that state is played.
    public class Animator : Behaviour
    {
        public float speed = 1;
        public string state;
        public List<string> triggers;
        public Dictionary<string, Action<GameObject>> events = new Dictionary<string, Action<GameObject>>();

        public void Play(string state, int layer, float normalizedTime)
        {
            this.state = state;
            if (events.TryGetValue(state, out Action<GameObject> e))
                Engine.timers.Add(new Engine.Timer { owner = this, action = () => e(gameObject), frame = Engine.frame });
        }
        public void SetTrigger(string name) => triggers.Add(name);
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public float emissionRate;
        public void Play() => isPlaying = true;
    }

    public enum ForceMode2D { Force }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
        public float gravityScale = 1, angularDrag;
        public void AddForce(Vector2 force, ForceMode2D mode) => velocity += force * Time.deltaTime;
    }

    public class Collider2D : Behaviour { }
}
