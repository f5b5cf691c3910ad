/*
 * Serializable reward entry: an id and an amount that defaults to one.
 */
using System;
using UnityEngine;

namespace Gacha
{
    [Serializable]
    public class RewardData
    {
        public string id;
        [SerializeField] public int amount = 1;
    }
}
