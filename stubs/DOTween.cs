// Stand-in for DOTween (DG.Tweening), written from the game's calls: tweens really move their
// transform over scaled time, a sequence plays its tweens in order, and OnComplete runs when a
// tween ends. A hidden kept object updates them each frame, as DOTween's own does; as its safe mode
// does, a tween whose target is gone is killed without its callback, and one whose callback throws
// is logged and dropped.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Linear, OutQuad, Flash, OutFlash, OutBounce, InOutBack }

    public delegate void TweenCallback();

    public abstract class Tween
    {
        internal float delay, elapsed;
        internal TweenCallback onComplete;
        internal bool killed;

        /// <summary>Advances the tween; true once it has finished.</summary>
        internal bool Advance(float dt)
        {
            elapsed += dt;
            if (elapsed < delay) return false;
            if (!Play(elapsed - delay)) return false;
            if (!killed && onComplete != null) onComplete();
            return true;
        }

        internal abstract bool Play(float time);
    }

    public sealed class Tweener : Tween
    {
        internal Transform target;
        internal Vector3 to;
        internal bool onlyY;
        internal float duration;
        Vector3? from;

        internal override bool Play(float time)
        {
            if (target == null) return killed = true;
            if (from == null) from = target.position;
            Vector3 end = onlyY ? new Vector3(from.Value.x, to.y, from.Value.z) : to;
            target.position = Vector3.Lerp(from.Value, end, duration <= 0 ? 1 : System.Math.Min(1f, time / duration));
            return time >= duration;
        }
    }

    public sealed class Sequence : Tween
    {
        internal List<Tween> queue = new List<Tween>();
        float last;

        internal override bool Play(float time)
        {
            float dt = time - last;
            last = time;
            while (queue.Count > 0)
            {
                if (!queue[0].Advance(dt)) return false;
                if (queue[0].killed) return killed = true;
                queue.RemoveAt(0);
                dt = 0;
            }
            return true;
        }
    }

    public static class DOTween
    {
        internal static List<Tween> active = new List<Tween>();
        static DOTweenComponent runner;

        internal static T Add<T>(T tween) where T : Tween
        {
            if (runner == null)
            {
                active.Clear();
                var go = new GameObject("[DOTween]");
                Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<DOTweenComponent>();
            }
            active.Add(tween);
            return tween;
        }

        public static Sequence Sequence() { return Add(new Sequence()); }
    }

    public class DOTweenComponent : MonoBehaviour
    {
        void Update()
        {
            foreach (Tween t in DOTween.active.ToArray())
            {
                try
                {
                    if (t.Advance(Time.deltaTime)) DOTween.active.Remove(t);
                }
                catch (System.Exception e)
                {
                    Debug.Log("DOTween: callback failed, tween dropped: " + e.Message);
                    DOTween.active.Remove(t);
                }
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Add(new Tweener { target = target, to = endValue, duration = duration });
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            return DOTween.Add(new Tweener { target = target, to = new Vector3(0, endValue, 0), onlyY = true, duration = duration });
        }
    }

    public static class TweenSettingsExtensions
    {
        /// <summary>
        /// The ease is ignored in this stub, so every tween moves at an even speed, unlike DOTween,
        /// which shapes the motion by the ease curve (OutQuad by default).
        /// </summary>
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        /// <summary>
        /// The loop count is ignored, so each tween plays only once, unlike DOTween, which repeats
        /// it that many times, or forever for -1.
        /// </summary>
        public static T SetLoops<T>(this T t, int loops) where T : Tween { return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }

        public static Sequence Append(this Sequence s, Tween t)
        {
            DOTween.active.Remove(t);
            s.queue.Add(t);
            return s;
        }
    }
}
