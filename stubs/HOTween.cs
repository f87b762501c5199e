// Stand-in for the HOTween tweening package, not HOTween itself: HOTween.To tweens a named Vector3
// property of its target over a duration, linearly, with incremental loops; a Tweener also serves the
// waypoint movers as a path with GetPointOnPath.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween.Core
{
    public abstract class ABSTweenComponent
    {
        public bool isPaused;
    }
}

namespace Holoville.HOTween
{
    public enum EaseType { Linear }
    public enum LoopType { Incremental }

    public class TweenParms
    {
        internal string property;
        internal object endValue;
        internal int loops = 1;

        public TweenParms Prop(string propName, object endVal) { property = propName; endValue = endVal; return this; }
        public TweenParms Ease(EaseType easeType) { return this; }
        public TweenParms Loops(int loops, LoopType loopType) { this.loops = loops; return this; }
    }

    public class Tweener : Core.ABSTweenComponent
    {
        internal object target;
        internal PropertyInfo property;
        internal Vector3 from, change;
        internal float duration, elapsed;
        internal int loops;
        internal Vector3[] path;

        /// <summary>The point at fraction t of the path's length.</summary>
        public Vector3 GetPointOnPath(float t)
        {
            float left = Mathf.Clamp01(t) * PathLength();
            for (int i = 1; i < path.Length; i++)
            {
                float leg = Vector3.Distance(path[i - 1], path[i]);
                if (left <= leg && leg > 0) return path[i - 1] + (path[i] - path[i - 1]) * (left / leg);
                left -= leg;
            }
            return path[path.Length - 1];
        }

        internal float PathLength()
        {
            float total = 0;
            for (int i = 1; i < path.Length; i++) total += Vector3.Distance(path[i - 1], path[i]);
            return total;
        }

        internal bool Advance(float deltaTime)
        {
            if (isPaused) return true;
            elapsed += deltaTime;
            int loop = (int)(elapsed / duration);
            if (loops >= 0 && loop >= loops) { property.SetValue(target, from + change * loops); return false; }
            property.SetValue(target, from + change * (elapsed / duration));
            return true;
        }
    }

    public static class HOTween
    {
        static Driver driver;

        /// <summary>Tweens the named property to the value; a Transform's "rotation" takes Euler angles.</summary>
        public static Tweener To(object target, float duration, TweenParms parms)
        {
            string name = target is Transform && parms.property == "rotation" ? "eulerAngles" : parms.property;
            var tweener = new Tweener { target = target, property = target.GetType().GetProperty(name), duration = duration, loops = parms.loops };
            tweener.from = (Vector3)tweener.property.GetValue(target);
            tweener.change = (Vector3)parms.endValue - tweener.from;
            if (driver == null || driver.gameObject.destroyed) driver = new GameObject("HOTween").AddComponent<Driver>();
            driver.tweens.Add(tweener);
            return tweener;
        }

        class Driver : MonoBehaviour
        {
            internal readonly List<Tweener> tweens = new List<Tweener>();
            void Update() { tweens.RemoveAll(t => !t.Advance(Time.deltaTime)); }
        }
    }
}
