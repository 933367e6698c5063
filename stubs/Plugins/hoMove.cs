// Stand-in for the waypoint mover package (hoMove): walks its object along the scene's waypoints
// at a speed, facing its way, and sends the scene's message at each waypoint, round and round.
using UnityEngine;

public class hoMove : MonoBehaviour
{
    public Transform[] waypoints;
    public float speed = 2;
    /// <summary>Sent to the object with SendMessage on reaching each waypoint.</summary>
    public string message;
    /// <summary>Set by the scene for a mover that waits until Resume.</summary>
    public bool paused;
    int current;

    void Update()
    {
        if (paused || waypoints == null || waypoints.Length == 0) return;
        Vector3 target = waypoints[current].position, way = target - transform.position;
        way.y = 0;
        if (way.magnitude > 1e-4f) transform.rotation = Quaternion.LookRotation(way);
        transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
        if (Vector3.Distance(transform.position, target) > 1e-3f) return;
        current = (current + 1) % waypoints.Length;
        if (!string.IsNullOrEmpty(message)) gameObject.SendMessage(message);
    }

    public void Pause() => paused = true;
    public void Resume() => paused = false;

    /// <summary>Halts, and a later Resume starts again from the first waypoint.</summary>
    public void Stop()
    {
        paused = true;
        current = 0;
    }
}
