using BehaviorDesigner.Runtime;
using UnityEngine;

namespace StatsLoading {
    /// <summary>
    /// Puts the hero's health attribute into the ally's hit points and gives its behavior tree the
    /// object to follow.
    /// </summary>
    public class AllyStatsLoader : PlayerStatsLoader {
        [SerializeField] private string followTargetVariable = "Target";

        public void SetFollowTarget(GameObject target) {
            GetComponent<BehaviorTree>().SetVariableValue(followTargetVariable, target.transform);
        }
    }
}
