// Stand-in for the Simple Waypoint System's spline mover: each frame it moves its object toward
// the next waypoint at its speed, looping, and stays where it is while paused.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public Vector3[] waypoints = new Vector3[0];
        public float speed = 5;
        int next;
        bool paused;
        float pauseLeft;

        void Update()
        {
            if (paused && pauseLeft > 0 && (pauseLeft -= Time.deltaTime) <= 0)
            {
                paused = false;
            }
            if (paused || waypoints.Length == 0)
            {
                return;
            }
            Vector3 toNext = waypoints[next] - transform.position;
            float step = speed * Time.deltaTime;
            if (toNext.sqrMagnitude <= step * step)
            {
                transform.position = waypoints[next];
                next = (next + 1) % waypoints.Length;
            }
            else
            {
                transform.position = transform.position + toNext * (step / System.MathF.Sqrt(toNext.sqrMagnitude));
            }
        }

        // Pauses for the given seconds; 0 pauses until Resume.
        public void Pause(float seconds)
        {
            paused = true;
            pauseLeft = seconds;
        }

        public void Resume()
        {
            paused = false;
        }
    }
}
