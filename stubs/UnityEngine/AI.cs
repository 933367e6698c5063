// Stand-in for Unity's navigation (UnityEngine.AI): an agent moves straight toward its
// destination each frame at its speed; no navigation mesh.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3 destination;
        bool moving;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            moving = true;
            return true;
        }

        public void Stop() => moving = false;

        internal void Step()
        {
            if (!moving) return;
            Vector3 way = destination - transform.position;
            if (way.magnitude > 1e-4f) transform.rotation = Quaternion.LookRotation(way);
            transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
        }
    }

    public class NavMeshPath { }
}
