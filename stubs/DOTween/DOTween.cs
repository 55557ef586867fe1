// Stand-in for the DOTween plugin (DG.Tweening), not the plugin: the position shake src/ uses.
// The shake runs with the engine stand-in's frame loop and puts the transform back at its end.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public class Tween { internal object target; }
    public class Tweener : Tween { }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();
        /// <summary>
        /// This stub ignores alsoCheckIfIsPlaying and reports any running shake on the target.
        /// </summary>
        public static bool IsTweening(object target, bool alsoCheckIfIsPlaying = false)
        {
            return tweens.Exists(t => ReferenceEquals(t.target, target));
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// Vibrato and randomness are ignored in this stub; each frame instead takes a fresh random
        /// offset, while in DOTween they set the shake count and direction spread.
        /// </summary>
        public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            var tween = new Tweener { target = target };
            DOTween.tweens.Add(tween);
            Vector3 home = target.position;
            float elapsed = 0;
            Host.AddTicker(() =>
            {
                elapsed += Time.deltaTime;
                if (target == null) { DOTween.tweens.Remove(tween); return false; }
                if (elapsed >= duration)
                {
                    target.position = home;
                    DOTween.tweens.Remove(tween);
                    return false;
                }
                float k = strength * (fadeOut ? 1 - elapsed / duration : 1);
                Vector3 offset = new Vector3(Random.Range(-k, k), Random.Range(-k, k), 0);
                if (snapping) offset = new Vector3(Mathf.RoundToInt(offset.x), Mathf.RoundToInt(offset.y), 0);
                target.position = home + offset;
                return true;
            });
            return tween;
        }
    }
}
