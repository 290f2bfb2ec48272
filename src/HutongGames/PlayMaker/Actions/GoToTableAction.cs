/*
 * Starts the main camera's second hoMove component once this action has been entered maxClicks
 * times, then finishes.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("Mini Golf Mundo")]
    public class GoToTableAction : FsmStateAction
    {
        /// <summary>
        /// The count persists across entries of this action instance, and the action does not
        /// finish until it reaches 72.
        /// </summary>
        int clickCount;
        int maxClicks = 72;

        public override void OnEnter()
        {
            hoMove topDownHoMove = Camera.main.GetComponents<hoMove>()[1];
            if (topDownHoMove != null)
            {
                ++clickCount;

                if (clickCount == maxClicks)
                {
                    topDownHoMove.StartMove();
                    Finish();
                }
            }
            else
            {
                Finish();
            }
        }
    }
}
