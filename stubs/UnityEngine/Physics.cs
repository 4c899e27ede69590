// Stand-in for Unity's physics: colliders and bodies are markers; the host's Touch sends the
// trigger messages that a contact would.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
    }

    public class Rigidbody : Component
    {
    }
}
