// Stand-in for Spine's SkeletonAnimator component: present on an object, nothing is animated here.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonAnimator : MonoBehaviour { }
}
