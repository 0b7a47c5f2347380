// Stand-in for Unity's Camera, Animator, audio, ParticleSystem and Rigidbody (Unity is not installed here): nothing is drawn or heard.
namespace UnityEngine
{
    public class Camera : Component
    {
        public static Camera main
        {
            get
            {
                foreach (var gameObject in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    var camera = gameObject.GetComponent<Camera>();
                    if (camera != null)
                    {
                        return camera;
                    }
                }
                return null;
            }
        }
    }

    public class Animator : Component
    {
        public float speed { get; set; } = 1;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) => Debug.Log($"Play sound {clip.name}");
    }

    // Plays from the start for duration seconds of game time, set by the scene.
    public class ParticleSystem : Component
    {
        public float duration = 1;
        private float _time;

        public bool isStopped => _time >= duration;

        public bool IsAlive() => !isStopped;

        internal override void Tick() => _time += Time.deltaTime;
    }

    // Mass 1; AddForce acts as Unity's default force mode over one 0.02 s physics step.
    public class Rigidbody : Component
    {
        private Vector3 _velocity;

        public void AddForce(Vector3 force) => _velocity += force * 0.02f;

        internal override void Tick()
        {
            _velocity += new Vector3(0, -9.81f, 0) * Time.deltaTime;
            transform.position += _velocity * Time.deltaTime;
        }
    }
}
