// Stand-in for DOTween (DG.Tweening): the one tween that src/ calls, moving localPosition.x to its end value
// frame by frame in game time, run by a kept "[DOTween]" object as the real library does.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static void DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping)
        {
            if (DOTweenComponent.instance == null)
            {
                GameObject runner = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(runner);
                DOTweenComponent.instance = runner.AddComponent<DOTweenComponent>();
            }
            DOTweenComponent.instance.tweens.Add(new Tween { target = target, from = target.localPosition.x, to = endValue, duration = duration, snapping = snapping });
        }
    }

    class Tween
    {
        public Transform target;
        public float from, to, duration, elapsed;
        public bool snapping;
    }

    class DOTweenComponent : MonoBehaviour
    {
        public static DOTweenComponent instance;
        public readonly List<Tween> tweens = new List<Tween>();

        void Update()
        {
            tweens.RemoveAll(t => t.target == null);
            foreach (Tween tween in tweens)
            {
                tween.elapsed += Time.deltaTime;
                float x = tween.from + (tween.to - tween.from) * Math.Min(1, tween.elapsed / tween.duration);
                tween.target.localPosition = new Vector3(tween.snapping ? MathF.Round(x) : x, tween.target.localPosition.y, tween.target.localPosition.z);
            }
            tweens.RemoveAll(t => t.elapsed >= t.duration);
        }
    }
}
