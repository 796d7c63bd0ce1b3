// Stand-in for UnityEngine.Rigidbody2D: moved by its velocity at each physics step, with gravity when
// Dynamic (mass 1, no drag).
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        private Vector2 _force;
        private Vector2? _target;

        static Rigidbody2D()
        {
            EngineLoop.PhysicsStep = Physics2D.Step;
        }

        public Vector2 velocity { get; set; }
        public float gravityScale { get; set; } = 1f;
        public RigidbodyType2D bodyType { get; set; } = RigidbodyType2D.Dynamic;

        // The body's angle in degrees about z (what the DOTween stand-in's DORotate turns).
        public float rotation
        {
            get => transform.eulerAngles.z;
            set => transform.rotation = Quaternion.Euler(0f, 0f, value);
        }

        // A Force: it changes the velocity over the next physics step.
        public void AddForce(Vector2 force) => _force += force;

        public void MovePosition(Vector2 position) => _target = position;

        internal void Step(float dt)
        {
            if (bodyType == RigidbodyType2D.Dynamic) velocity += (new Vector2(0f, -9.81f * gravityScale) + _force) * dt;
            _force = Vector2.zero;
            if (bodyType == RigidbodyType2D.Static)
            {
                _target = null;
                return;
            }
            var p = _target ?? (Vector2)transform.position + velocity * dt;
            _target = null;
            transform.position = new Vector3(p.x, p.y, transform.position.z);
        }
    }

    public enum RigidbodyType2D
    {
        Dynamic = 0,
        Kinematic = 1,
        Static = 2
    }
}
