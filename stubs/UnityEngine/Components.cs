// Stand-in for the Unity engine's physics, effect and audio components and for Resources: the
// members the game's scripts use. Assets are blank placeholders named after their path.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
    }

    public struct ContactPoint
    {
        public Vector3 point;
        public Vector3 normal;
    }

    public class Collision
    {
        public ContactPoint[] contacts;
    }

    public class TrailRenderer : Component
    {
        public bool enabled = true;
    }

    public class ParticleSystem : Component
    {
        public float playbackSpeed = 1f;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }

        public void Stop() { isPlaying = false; }
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object, new() { return new T { name = path }; }
    }
}

// The game's managers import these two namespaces but call nothing in them.
namespace UnityEngine.SceneManagement
{
}

namespace UnityEngine.UI
{
}
