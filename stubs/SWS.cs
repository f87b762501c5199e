// Stand-in for the waypoint system package (SWS), not the package itself: a PathManager holds a path's
// waypoints; splineMove and minimalMove follow it at their speed through a Tweener; navMove walks it
// with the NavMeshAgent.
using System.Linq;
using Holoville.HOTween;
using UnityEngine;
using UnityEngine.AI;

namespace SWS
{
    public class PathManager : MonoBehaviour
    {
        public Transform[] waypoints;
    }

    public abstract class PathMove : MonoBehaviour
    {
        public PathManager pathContainer;
        public float speed = 5;
        public bool onStart;
        public Tweener tween;
        float travelled;

        void Start() { if (onStart) StartMove(); }

        public void StartMove()
        {
            tween = new Tweener { path = pathContainer.waypoints.Select(w => w.position).ToArray() };
            travelled = 0;
            transform.position = tween.GetPointOnPath(0);
        }

        public void Pause() { tween.isPaused = true; }
        public void Resume() { tween.isPaused = false; }

        void Update()
        {
            if (tween == null || tween.isPaused) return;
            float length = tween.PathLength();
            travelled += speed * Time.deltaTime;
            transform.position = tween.GetPointOnPath(length > 0 ? travelled / length : 1);
        }
    }

    public class splineMove : PathMove
    {
        public void SetPath(PathManager newPath)
        {
            pathContainer = newPath;
            StartMove();
        }
    }

    public class minimalMove : PathMove
    {
        public enum OrientToPathType { none, to3D }
        /// <summary>
        /// Neither orientToPath nor lookAhead is read in this stub, so the mover is placed along
        /// its path but never turned, unlike the package, where to3D makes it face along the path.
        /// </summary>
        public OrientToPathType orientToPath;
        public float lookAhead;
    }

    public class navMove : MonoBehaviour
    {
        public PathManager pathContainer;
        int current;
        bool paused;

        NavMeshAgent agent { get { return GetComponent<NavMeshAgent>(); } }

        void Start() { agent.SetDestination(pathContainer.waypoints[0].position); }

        void Update()
        {
            if (paused || agent.remainingDistance > agent.stoppingDistance || current + 1 >= pathContainer.waypoints.Length) return;
            current++;
            agent.SetDestination(pathContainer.waypoints[current].position);
        }

        /// <summary>Stops following the waypoints; the agent keeps the destination it is given.</summary>
        public void Pause(bool stopAgent) { paused = true; }

        public void Resume()
        {
            paused = false;
            agent.SetDestination(pathContainer.waypoints[current].position);
        }

        public void ChangeSpeed(float value) { agent.speed = value; }
    }
}
