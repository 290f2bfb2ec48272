/*
 * Handles the credits entry of the console main menu. On entry it hides both arrow pairs and marks
 * the credits sprite as selected. While MiniGolfMundo.canSelectCourse is true, the Select button
 * switches the state to Credits and loads the golf scene.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("Mini Golf Mundo")]
    public class ConsoleCreditsAction : FsmStateAction
    {
        [RequiredField]
        public PlayMakerFSM FSM;

        public GameObject modeNext;
        public GameObject modeBack;
        public GameObject courseNext;
        public GameObject courseBack;
        public UISprite credits;

        public override void OnEnter()
        {
            modeNext.SetActive(false);
            modeBack.SetActive(false);

            courseNext.SetActive(false);
            courseBack.SetActive(false);

            credits.spriteName = "creditosSelected";
        }

        public override void OnUpdate()
        {
            if (MiniGolfMundo.canSelectCourse)
            {//Show credits from main menu
                if (Input.GetButtonDown("Select"))
                {
                    MiniGolfMundo.SetCurrentState(MiniGolfMundoState.Credits);
                    TransitionManager.Instance.LoadScene(MiniGolfMundo.golfScene, true);
                    // The action is finished and the whole FSM is disabled, so no more menu input
                    // is read while the scene loads.
                    Finish();
                    FSM.enabled = false;
                }
            }
        }
    }
}
