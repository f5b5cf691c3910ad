using System.Collections.Generic;

namespace GarleLin
{
    /// <summary>
    /// Picks items at random in proportion to their weights.
    /// </summary>
    public static class WeightedRandomizer
    {
        public static WeightedRandomizer<T> From<T>(Dictionary<T, int> weights)
        {
            return new WeightedRandomizer<T>(weights);
        }
    }

    public class WeightedRandomizer<T>
    {
        private readonly Dictionary<T, int> weights;

        public WeightedRandomizer(Dictionary<T, int> weights)
        {
            this.weights = weights;
        }

        /// <summary>
        /// Items with a weight of zero or less are never taken; with no positive weight at all,
        /// the result is the default value.
        /// </summary>
        public T TakeOne()
        {
            var total = 0;
            foreach (var pair in weights)
            {
                total += System.Math.Max(pair.Value, 0);
            }

            var roll = UnityEngine.Random.Range(0, total);
            foreach (var pair in weights)
            {
                if (pair.Value <= 0) continue;
                if (roll < pair.Value) return pair.Key;
                roll -= pair.Value;
            }
            return default(T);
        }
    }
}
