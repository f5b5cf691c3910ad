/*
 * PlayMaker action exposing an icon GameObject and lockedEvent and unlockedEvent for the designer
 * to assign.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using com.ootii.Messages;

namespace GarleLin
{
    public class IsMadLockedAction : FsmStateAction
    {
        public FsmGameObject icon;

        public FsmEvent lockedEvent;
        public FsmEvent unlockedEvent;

        public override void OnEnter()
        {

        }
    }
}
