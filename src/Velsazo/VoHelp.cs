using System.Collections.Generic;
using UnityEngine;

namespace Velsazo
{
    /// <summary>
    /// Small math helpers and extension methods shared by the toolkit.
    /// </summary>
    public static class VoHelp
    {
        public static float Round(float value, int digits)
        {
            return (float)System.Math.Round(value, digits);
        }

        /// <summary>
        /// Eases t from 0 to 1, fast at the start and slow at the end.
        /// </summary>
        public static float SmoothOut(float t)
        {
            return 1 - (1 - t) * (1 - t);
        }

        public static T PickRandom<T>(this List<T> list)
        {
            return list[Random.Range(0, list.Count)];
        }

        public static Color Alpha(this Color color, float alpha)
        {
            color.a = alpha;
            return color;
        }
    }
}
