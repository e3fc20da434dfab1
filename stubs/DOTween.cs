// Stand-in for DOTween's local-rotation tween, written for this project from what its scripts
// call. Not DOTween's code.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum RotateMode
    {
        Fast,
    }

    /// <summary>
    /// Turns a transform's local rotation from where it is to the target over the duration, in
    /// scaled time, along the shorter way.
    /// </summary>
    public class Tweener
    {
        internal static readonly List<Tweener> tweens = new List<Tweener>();
        private readonly Transform target;
        private readonly Quaternion from;
        private readonly Quaternion to;
        private readonly float duration;
        private float elapsed;
        private bool autoKill = true;

        internal Tweener(Transform target, Quaternion to, float duration)
        {
            this.target = target;
            from = target.localRotation;
            this.to = to;
            this.duration = duration;
        }

        public Tweener SetAutoKill(bool autoKillOnCompletion)
        {
            autoKill = autoKillOnCompletion;
            return this;
        }

        internal static void updateAll()
        {
            foreach (Tweener tween in tweens.ToArray())
            {
                if (tween.target == null)
                {
                    tweens.Remove(tween);
                    continue;
                }
                tween.elapsed += Time.deltaTime;
                // Done once the duration has passed, give or take the float error of the frames.
                float t = tween.elapsed >= tween.duration - 1e-4f ? 1 : tween.elapsed / tween.duration;
                tween.target.localRotation = Quaternion.Slerp(tween.from, tween.to, t);
                if (t >= 1 && tween.autoKill)
                {
                    tweens.Remove(tween);
                }
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Tweener tween = new Tweener(target, Quaternion.Euler(endValue), duration);
            Tweener.tweens.Add(tween);
            return tween;
        }
    }
}
