/*
 * Resets the main menu to its mode row on entry: it shows the mode arrows, hides the course
 * arrows, marks the current mode option's sprite as selected, and then finishes at once.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("Mini Golf Mundo")]
    public class ConsoleMainMenuSetUpAction : FsmStateAction
    {
        public GameObject modeNext;
        public GameObject modeBack;
        public GameObject courseNext;
        public GameObject courseBack;
        public UISprite[] modeOptions;

        public override void OnEnter()
        {
            modeNext.SetActive(true);
            modeBack.SetActive(true);

            courseNext.SetActive(false);
            courseBack.SetActive(false);

            //Select the mode selected since last enter
            string modeString = (((int)MiniGolfMundo.currentMode) + 1).ToString();
            UISprite mode = modeOptions[(int)MiniGolfMundo.currentMode];
            mode.spriteName = modeString + "Selected";
            Finish();
        }
    }
}
