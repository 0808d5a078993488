// Stand-in for the DOTween tween library: a small working replacement, only the members the scripts call.
// Tweens move their transform over scaled time (Time.deltaTime), eased, after their delay, and are
// advanced once a frame from the engine's frame-end hook (UnityEngine.Host.FrameEnd).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening.Core
{
}

namespace DG.Tweening.Plugins.Options
{
}

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Linear,
        InQuad,
        InSine,
        OutSine,
        OutCirc,
        OutQuint
    }

    public enum RotateMode
    {
        // Shortest way to the end angles.
        Fast,
        // The end angles as given, so turns past 360 degrees are made in full.
        FastBeyond360
    }

    /// <summary>
    /// A running tween on one transform. It waits its delay, then runs for its duration and calls
    /// its OnComplete callback once. A killed tween, or one whose transform was destroyed, stops
    /// where it is and never completes.
    /// </summary>
    public abstract class Tween
    {
        // Not readonly: a fresh engine (Host.Reset) starts the statics over, with no tweens.
        static List<Tween> running = new List<Tween>();

        internal readonly Transform target;
        readonly float duration;
        internal float delay;
        internal Ease? ease;                // null: the default ease, out quad
        internal TweenCallback onComplete;
        float elapsed;
        bool started;
        bool active = true;

        protected Tween(Transform target, float duration)
        {
            this.target = target;
            this.duration = duration;
            // Hooked again each time: a fresh engine (Host.Reset) drops the old handlers.
            Host.FrameEnd -= UpdateAll;
            Host.FrameEnd += UpdateAll;
            running.Add(this);
        }

        internal void Stop()
        {
            active = false;
            running.Remove(this);
        }

        // Reads the start values once the delay is over.
        protected abstract void Begin();

        // Places the transform at eased progress p (0 at the start, 1 at the end).
        protected abstract void Apply(float p);

        static void UpdateAll()
        {
            // Tweens made during this pass (e.g. in an OnComplete) start on the next frame.
            Tween[] now = running.ToArray();
            float dt = Time.deltaTime;
            foreach (Tween t in now)
            {
                if (t.active)
                    t.Step(dt);
            }
        }

        void Step(float dt)
        {
            if (target == null)
            {
                Stop();
                return;
            }
            elapsed += dt;
            if (elapsed < delay)
                return;
            if (!started)
            {
                started = true;
                Begin();
            }
            float t = duration > 0f ? (elapsed - delay) / duration : 1f;
            if (t < 1f)
            {
                Apply(Evaluate(t));
                return;
            }
            Apply(1f);
            Stop();
            if (onComplete != null)
            {
                try
                {
                    onComplete();
                }
                catch (Exception e)
                {
                    Host.ReportException(e);
                }
            }
        }

        float Evaluate(float t)
        {
            const float halfPi = (float)(Math.PI / 2);
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InQuad: return t * t;
                case Ease.InSine: return 1f - (float)Math.Cos(t * halfPi);
                case Ease.OutSine: return (float)Math.Sin(t * halfPi);
                case Ease.OutCirc: return (float)Math.Sqrt(1f - (t - 1f) * (t - 1f));
                case Ease.OutQuint: return 1f - (float)Math.Pow(1f - t, 5);
                default: return 1f - (1f - t) * (1f - t);
            }
        }
    }

    sealed class MoveTween : Tween
    {
        readonly Vector3 end;
        Vector3 start;

        public MoveTween(Transform target, Vector3 end, float duration) : base(target, duration)
        {
            this.end = end;
        }

        protected override void Begin()
        {
            start = target.position;
        }

        protected override void Apply(float p)
        {
            target.position = start + (end - start) * p;
        }
    }

    sealed class JumpTween : Tween
    {
        readonly Vector3 end;
        readonly float power;
        readonly int jumps;
        Vector3 start;

        public JumpTween(Transform target, Vector3 end, float power, int jumps, float duration) : base(target, duration)
        {
            this.end = end;
            this.power = power;
            this.jumps = Math.Max(1, jumps);
        }

        protected override void Begin()
        {
            start = target.position;
        }

        // Straight from start to end, plus one parabolic hop of height power per jump.
        protected override void Apply(float p)
        {
            Vector3 v = start + (end - start) * p;
            if (p < 1f)
            {
                float f = p * jumps;
                f -= (float)Math.Floor(f);
                v.y += power * 4f * f * (1f - f);
            }
            target.position = v;
        }
    }

    sealed class RotateTween : Tween
    {
        readonly Vector3 end;
        readonly RotateMode mode;
        Vector3 start;
        Vector3 change;

        public RotateTween(Transform target, Vector3 end, float duration, RotateMode mode) : base(target, duration)
        {
            this.end = end;
            this.mode = mode;
        }

        protected override void Begin()
        {
            start = target.rotation.eulerAngles;
            change = end - start;
            if (mode == RotateMode.Fast)
                change = new Vector3(Shortest(change.x), Shortest(change.y), Shortest(change.z));
        }

        static float Shortest(float d)
        {
            d %= 360f;
            if (d > 180f)
                d -= 360f;
            else if (d < -180f)
                d += 360f;
            return d;
        }

        protected override void Apply(float p)
        {
            Vector3 e = start + change * p;
            target.rotation = Quaternion.Euler(e.x, e.y, e.z);
        }
    }

    /// <summary>
    /// Shakes the transform along the punch vector and brings it back: the swings shrink to zero
    /// over the duration, there are about vibrato swings a second, and a swing back past the start
    /// goes elasticity (0..1) as far as a swing forward. It moves the transform by offsets, so it
    /// adds to any other motion.
    /// </summary>
    sealed class PunchTween : Tween
    {
        readonly Vector3 punch;
        readonly int halfSwings;
        readonly float elasticity;
        Vector3 applied;

        public PunchTween(Transform target, Vector3 punch, float duration, int vibrato, float elasticity) : base(target, duration)
        {
            this.punch = punch;
            this.halfSwings = Math.Max(2, (int)(vibrato * duration));
            this.elasticity = Math.Max(0f, Math.Min(1f, elasticity));
        }

        protected override void Begin()
        {
            applied = Vector3.zero;
        }

        protected override void Apply(float p)
        {
            float w = (float)Math.Sin(Math.PI * halfSwings * p);
            if (w < 0f)
                w *= elasticity;
            Vector3 offset = p < 1f ? punch * (w * (1f - p)) : Vector3.zero;
            target.position = target.position + (offset - applied);
            applied = offset;
        }
    }

    public static class ShortcutExtensions
    {
        // No caller asks for snapping.
        public static Tween DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return new MoveTween(target, endValue, duration);
        }

        public static Tween DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration)
        {
            return new JumpTween(target, endValue, jumpPower, numJumps, duration);
        }

        public static Tween DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode)
        {
            return new RotateTween(target, endValue, duration, mode);
        }

        public static Tween DOPunchPosition(this Transform target, Vector3 punch, float duration, int vibrato, float elasticity)
        {
            return new PunchTween(target, punch, duration, vibrato, elasticity);
        }
    }

    public static class TweenExtensions
    {
        public static Tween SetEase(this Tween t, Ease ease)
        {
            t.ease = ease;
            return t;
        }

        public static Tween SetDelay(this Tween t, float delay)
        {
            t.delay = delay;
            return t;
        }

        public static Tween OnComplete(this Tween t, TweenCallback action)
        {
            t.onComplete = action;
            return t;
        }

        // Safe on a tween that never was (null) or has already ended.
        public static void Kill(this Tween t)
        {
            if (t != null)
                t.Stop();
        }
    }
}
