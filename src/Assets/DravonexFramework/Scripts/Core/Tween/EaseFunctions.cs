/*
 * Builds one table from EaseType to ease function when the class is first used, and hands it out
 * through ByType. Every curve is written against a start and a change, and add wraps each one into
 * the public form that takes a start and an end. Each family's OutIn curve is put together from
 * its Out and In curves rather than written out. At time 0 most curves give the start value, and
 * at the duration they give the start plus the change.
 */
using System;
using System.Collections.Generic;

namespace Assets.DravonexFramework.Scripts.Core.Tween
{
    /// <summary>
    /// The ease function of every EaseType; Undefined eases linearly. Each takes the elapsed time,
    /// the start value, the end value and the duration.
    /// </summary>
    public static class EaseFunctions
    {
        /// <summary>
        /// Curve in its inner form: the third argument is the change from the start value, not the
        /// end value.
        /// </summary>
        private delegate float ChangeFunction(float time, float startValue, float change, float duration);

        /// <summary>
        /// Filled once by the static initializer; add uses Dictionary.Add, so two families whose
        /// four EaseType values overlap would throw while the class is being initialized.
        /// </summary>
        public static readonly IDictionary<EaseType, EaseFunction> ByType = createEase();

        private static IDictionary<EaseType, EaseFunction> createEase()
        {
            Dictionary<EaseType, EaseFunction> ease = new Dictionary<EaseType, EaseFunction>();

            // Undefined gets the linear curve too, so an unset ease type still tweens at constant
            // speed.
            add(ease, EaseType.Undefined, linear);
            add(ease, EaseType.Linear, linear);

            addFamily(ease, EaseType.QuadOut, quadOut, quadIn, quadInOut);
            addFamily(ease, EaseType.ExpoOut, expoOut, expoIn, expoInOut);
            addFamily(ease, EaseType.CubicOut, cubicOut, cubicIn, cubicInOut);
            addFamily(ease, EaseType.QuartOut, quartOut, quartIn, quartInOut);
            addFamily(ease, EaseType.QuintOut, quintOut, quintIn, quintInOut);
            addFamily(ease, EaseType.CircOut, circOut, circIn, circInOut);
            addFamily(ease, EaseType.SineOut, sineOut, sineIn, sineInOut);
            addFamily(ease, EaseType.ElasticOut, elasticOut, elasticIn, elasticInOut);
            addFamily(ease, EaseType.BounceOut, bounceOut, bounceIn, bounceInOut);
            addFamily(ease, EaseType.BackOut, backOut, backIn, backInOut);

            return ease;
        }

        /// <summary>
        /// Each family takes four consecutive EaseType values: Out, In, InOut, OutIn. OutIn runs Out
        /// over the first half of the change and In over the second.
        /// </summary>
        private static void addFamily(Dictionary<EaseType, EaseFunction> ease, EaseType outType, ChangeFunction easeOut, ChangeFunction easeIn, ChangeFunction easeInOut)
        {
            add(ease, outType, easeOut);
            add(ease, outType + 1, easeIn);
            add(ease, outType + 2, easeInOut);
            // Example with linear curves, start 0, change 10 and duration 1: at t 0.25 the first
            // branch runs easeOut(0.5, 0, 5, 1) and gives 2.5; at t 0.75 the second runs
            // easeIn(0.5, 5, 5, 1) and gives 7.5; both halves meet at 5 at t 0.5.
            add(ease, outType + 3, (t, b, c, d) => t < d / 2
                ? easeOut(t * 2, b, c / 2, d)
                : easeIn(t * 2 - d, b + c / 2, c / 2, d));
        }

        private static void add(Dictionary<EaseType, EaseFunction> ease, EaseType easeType, ChangeFunction function)
        {
            // Turns the end value into the change the curves expect: a start of 2 and an end of 10
            // pass a change of 8.
            ease.Add(easeType, (curTime, startValue, endValue, duration) => function(curTime, startValue, endValue - startValue, duration));
        }

        private static float linear(float t, float b, float c, float d)
        {
            // Example: t 1 of duration 4, with start 2 and change 8, gives 8 * 1 / 4 + 2 = 4.
            return c * t / d + b;
        }

        private static float quadIn(float t, float b, float c, float d)
        {
            t /= d;
            return c * t * t + b;
        }

        private static float quadOut(float t, float b, float c, float d)
        {
            t /= d;
            // With t scaled to 0..1, -t(t - 2) rises from 0 to 1 quickly at first: t 0.5 gives
            // 0.75 of the change.
            return -c * t * (t - 2) + b;
        }

        private static float quadInOut(float t, float b, float c, float d)
        {
            // Time is scaled to 0..2, so the first half runs the In curve and, after t--, the
            // second half runs the Out curve; three quarters of the duration becomes 0.5 after t--
            // and gives 0.875 of the change.
            t /= d / 2;
            if (t < 1)
            {
                return c / 2 * t * t + b;
            }
            t--;
            return -c / 2 * (t * (t - 2) - 1) + b;
        }

        private static float cubicIn(float t, float b, float c, float d)
        {
            t /= d;
            return c * t * t * t + b;
        }

        private static float cubicOut(float t, float b, float c, float d)
        {
            // t runs from -1 to 0 here, so t³ + 1 goes from 0 to 1.
            t = t / d - 1;
            return c * (t * t * t + 1) + b;
        }

        private static float cubicInOut(float t, float b, float c, float d)
        {
            t /= d / 2;
            if (t < 1)
            {
                return c / 2 * t * t * t + b;
            }
            t -= 2;
            return c / 2 * (t * t * t + 2) + b;
        }

        private static float quartIn(float t, float b, float c, float d)
        {
            t /= d;
            return c * t * t * t * t + b;
        }

        private static float quartOut(float t, float b, float c, float d)
        {
            t = t / d - 1;
            return -c * (t * t * t * t - 1) + b;
        }

        private static float quartInOut(float t, float b, float c, float d)
        {
            t /= d / 2;
            if (t < 1)
            {
                return c / 2 * t * t * t * t + b;
            }
            t -= 2;
            return -c / 2 * (t * t * t * t - 2) + b;
        }

        private static float quintIn(float t, float b, float c, float d)
        {
            t /= d;
            return c * t * t * t * t * t + b;
        }

        private static float quintOut(float t, float b, float c, float d)
        {
            t = t / d - 1;
            return c * (t * t * t * t * t + 1) + b;
        }

        private static float quintInOut(float t, float b, float c, float d)
        {
            t /= d / 2;
            if (t < 1)
            {
                return c / 2 * t * t * t * t * t + b;
            }
            t -= 2;
            return c / 2 * (t * t * t * t * t + 2) + b;
        }

        private static float sineIn(float t, float b, float c, float d)
        {
            // At t 0 the cosine is 1 and the result is the start; at t equal to the duration it is
            // 0 and the result is start plus change.
            return -c * (float)Math.Cos(t / d * (Math.PI / 2)) + c + b;
        }

        private static float sineOut(float t, float b, float c, float d)
        {
            return c * (float)Math.Sin(t / d * (Math.PI / 2)) + b;
        }

        private static float sineInOut(float t, float b, float c, float d)
        {
            return -c / 2 * ((float)Math.Cos(Math.PI * t / d) - 1) + b;
        }

        private static float expoIn(float t, float b, float c, float d)
        {
            // Without this check, t 0 would give the start plus about a thousandth of the change,
            // because 2 to the power -10 isn't zero.
            return t == 0 ? b : c * (float)Math.Pow(2, 10 * (t / d - 1)) + b;
        }

        private static float expoOut(float t, float b, float c, float d)
        {
            // The same holds at the end: the formula alone stops short of the end value by 2 to
            // the power -10 of the change.
            return t == d ? b + c : c * (-(float)Math.Pow(2, -10 * t / d) + 1) + b;
        }

        private static float expoInOut(float t, float b, float c, float d)
        {
            if (t == 0)
            {
                return b;
            }
            if (t == d)
            {
                return b + c;
            }
            t /= d / 2;
            if (t < 1)
            {
                return c / 2 * (float)Math.Pow(2, 10 * (t - 1)) + b;
            }
            t--;
            return c / 2 * (-(float)Math.Pow(2, -10 * t) + 2) + b;
        }

        private static float circIn(float t, float b, float c, float d)
        {
            t /= d;
            // The square root needs t within 0..1, so the time is expected to stay within
            // 0..duration.
            return -c * ((float)Math.Sqrt(1 - t * t) - 1) + b;
        }

        private static float circOut(float t, float b, float c, float d)
        {
            t = t / d - 1;
            return c * (float)Math.Sqrt(1 - t * t) + b;
        }

        private static float circInOut(float t, float b, float c, float d)
        {
            t /= d / 2;
            if (t < 1)
            {
                return -c / 2 * ((float)Math.Sqrt(1 - t * t) - 1) + b;
            }
            t -= 2;
            return c / 2 * ((float)Math.Sqrt(1 - t * t) + 1) + b;
        }

        private static float elasticIn(float t, float b, float c, float d)
        {
            if (t == 0)
            {
                return b;
            }
            t /= d;
            if (t == 1)
            {
                return b + c;
            }
            // The period is 0.3 of the duration, and s is a quarter of it; this shift puts the
            // sine at -1 where the amplitude is full, so the wave meets the end value there.
            float p = d * 0.3f;
            float s = p / 4;
            t -= 1;
            return -(c * (float)Math.Pow(2, 10 * t) * (float)Math.Sin((t * d - s) * (2 * Math.PI) / p)) + b;
        }

        private static float elasticOut(float t, float b, float c, float d)
        {
            if (t == 0)
            {
                return b;
            }
            t /= d;
            if (t == 1)
            {
                return b + c;
            }
            // Here the same shift gives a sine of -1 at t 0, where the decay factor is 1, so the
            // formula starts exactly at the start value.
            float p = d * 0.3f;
            float s = p / 4;
            return c * (float)Math.Pow(2, -10 * t) * (float)Math.Sin((t * d - s) * (2 * Math.PI) / p) + c + b;
        }

        private static float elasticInOut(float t, float b, float c, float d)
        {
            if (t == 0)
            {
                return b;
            }
            // Time is scaled to 0..2 and then shifted to -1..1, so negative t is the In half and
            // the rest is the Out half, each giving half the change.
            t /= d / 2;
            if (t == 2)
            {
                return b + c;
            }
            float p = d * (0.3f * 1.5f);
            float s = p / 4;
            t -= 1;
            if (t < 0)
            {
                return -0.5f * (c * (float)Math.Pow(2, 10 * t) * (float)Math.Sin((t * d - s) * (2 * Math.PI) / p)) + b;
            }
            return c * (float)Math.Pow(2, -10 * t) * (float)Math.Sin((t * d - s) * (2 * Math.PI) / p) * 0.5f + c + b;
        }

        private static float bounceOut(float t, float b, float c, float d)
        {
            t /= d;
            if (t < 1 / 2.75f)
            {
                return c * (7.5625f * t * t) + b;
            }
            if (t < 2 / 2.75f)
            {
                t -= 1.5f / 2.75f;
                return c * (7.5625f * t * t + 0.75f) + b;
            }
            if (t < 2.5f / 2.75f)
            {
                t -= 2.25f / 2.75f;
                return c * (7.5625f * t * t + 0.9375f) + b;
            }
            // The last of four parabola segments lands on the full change: at t 1 the shifted t is
            // 0.125 / 2.75, and 7.5625 t² + 0.984375 comes to 1.
            t -= 2.625f / 2.75f;
            return c * (7.5625f * t * t + 0.984375f) + b;
        }

        private static float bounceIn(float t, float b, float c, float d)
        {
            // Mirrors bounceOut in time and in value: at t 0, bounceOut(d) is c and the result is
            // the start; at t d it is 0 and the result is start plus change.
            return c - bounceOut(d - t, 0, c, d) + b;
        }

        private static float bounceInOut(float t, float b, float c, float d)
        {
            if (t < d / 2)
            {
                // Each half runs its curve over the full duration at double speed and contributes
                // half the change; the second half adds the first half's c / 2 on top.
                return bounceIn(t * 2, 0, c, d) * 0.5f + b;
            }
            return bounceOut(t * 2 - d, 0, c, d) * 0.5f + c * 0.5f + b;
        }

        private static float backIn(float t, float b, float c, float d)
        {
            const float s = 1.70158f;
            t /= d;
            // The cubic goes below the start before it rises: at half the duration, t²((s+1)t - s)
            // is about -0.088, so the value dips about 9 percent of the change under the start.
            return c * t * t * ((s + 1) * t - s) + b;
        }

        private static float backOut(float t, float b, float c, float d)
        {
            const float s = 1.70158f;
            t = t / d - 1;
            return c * (t * t * ((s + 1) * t + s) + 1) + b;
        }

        private static float backInOut(float t, float b, float c, float d)
        {
            const float s = 1.70158f * 1.525f;
            t /= d / 2;
            if (t < 1)
            {
                return c / 2 * (t * t * ((s + 1) * t - s)) + b;
            }
            t -= 2;
            return c / 2 * (t * t * ((s + 1) * t + s) + 2) + b;
        }
    }
}
