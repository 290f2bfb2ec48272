/*
 * Resets the current course through MiniGolfMundo.ResetCourse and finishes at once.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("Mini Golf Mundo")]
    public class ReplayHoleAction : FsmStateAction
    {
        public override void OnEnter()
        {
            MiniGolfMundo.ResetCourse();
            Finish();
        }
    }
}
