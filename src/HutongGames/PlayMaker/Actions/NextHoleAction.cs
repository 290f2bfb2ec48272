/*
 * Moves play on after a hole, choosing the next hole, the same hole or the main menu, then reloads
 * the golf scene through TransitionManager.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("Mini Golf Mundo")]
    public class NextHoleAction : FsmStateAction
    {
        public override void OnEnter()
        {
            // When SetNextPlayer returns true, hole 3 becomes 4 and so on up to
            // NUMBER_OF_LEVELS_PER_COURSE. Past that, course and hole reset to 0 and the state
            // returns to MainMenu. When it returns false, the same hole reloads in BeforeGame.
            if (MiniGolfMundo.SetNextPlayer())
            {
                if (MiniGolfMundo.GetSelectedHole() < MiniGolfMundo.NUMBER_OF_LEVELS_PER_COURSE)
                {
                    MiniGolfMundo.SetSelectedHole(MiniGolfMundo.GetSelectedHole() + 1);
                    MiniGolfMundo.SetCurrentState(MiniGolfMundoState.BeforeGame);
                }
                else
                {
                    MiniGolfMundo.SetSelectedCourse(0);
                    MiniGolfMundo.SetSelectedHole(0);
                    MiniGolfMundo.SetCurrentState(MiniGolfMundoState.MainMenu);
                }
            }
            else
            {
                MiniGolfMundo.SetCurrentState(MiniGolfMundoState.BeforeGame);
            }

            TransitionManager.Instance.LoadScene(MiniGolfMundo.golfScene, true);

            Finish();
        }
    }
}
