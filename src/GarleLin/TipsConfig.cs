/*
 * An asset that holds a list of tips, each with a weight. Fetch hands the tips and their weights
 * to WeightedRandomizer and returns the one it picks. TipsElement pairs a tip string with a weight
 * that defaults to 100.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GarleLin
{
    [CreateAssetMenu(menuName = "GarleLin/TipsConfig")]
    [System.Serializable]
    public class TipsConfig : ScriptableObject
    {
        public List<TipsElement> tips;

        public TipsElement Fetch()
        {
            var weightedItems = new Dictionary<TipsElement, int>();
            for (int i = 0; i < tips.Count; i++)
            {
                // Tips are dictionary keys by reference, so Add throws if the same entry appears
                // twice in the list, while separate entries with equal text are fine.
                weightedItems.Add(tips[i], tips[i].Weight);
            }
            
            var randomizer= WeightedRandomizer.From(weightedItems);
            return randomizer.TakeOne();
        }
    }

    [System.Serializable]
    public class TipsElement
    {
        [SerializeField] private string tip;
        [SerializeField] private int weight = 100;

        public string Tip
        {
            get => tip;
            set => tip = value;
        }

        public int Weight
        {
            get => weight;
            set => weight = value;
        }
    }
}
