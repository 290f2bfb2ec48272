/*
 * Runs the mode row of the console main menu. Horizontal input cycles through four modes, stores
 * the choice with MiniGolfMundo.SetMode, and swaps the numbered option sprites so only the new
 * mode shows its Selected variant. Each step also highlights the pressed arrow and clears
 * MiniGolfMundo.canPlayGame and ConsoleMainMenuInput.canGetInput. After showTime, both flags are
 * set again and the arrow is restored. While canPlayGame is true, Select loads hole 1.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("Mini Golf Mundo")]
    public class ConsoleModeAction : FsmStateAction
    {
        [RequiredField]
        public PlayMakerFSM FSM;

        public GameObject modeNext;
        public GameObject modeBack;
        public GameObject courseNext;
        public GameObject courseBack;
        public UISprite credits;
        public UISprite[] modeOptions;

        public float showTime = 0.1f;
        private float timer;
        private bool enableTimer;

        private int mode;
        private int previousMode;
        private bool next;

        public override void OnEnter()
        {
            modeNext.SetActive(true);
            modeBack.SetActive(true);

            courseNext.SetActive(false);
            courseBack.SetActive(false);

            credits.spriteName = "creditos";

            // Starting from the stored mode keeps the highlight in line with the option that
            // ConsoleMainMenuSetUpAction colors on entry.
            mode = (int)MiniGolfMundo.currentMode;
            previousMode = mode;
        }

        public override void OnUpdate()
        {            
            int nextOrBackValue = -1;
            if (Input.GetAxis("Horizontal") < 0) //Back moving in X
                nextOrBackValue = 0;
            else if (Input.GetAxis("Horizontal") > 0) //Next moving in X
                nextOrBackValue = 1;

            if(MiniGolfMundo.canPlayGame && nextOrBackValue >= 0)
            {//Select between modes with Next or Back button
                next = nextOrBackValue != 0;

                previousMode = mode;
                // Modes run from 0 to 3 with wraparound: next from 3 gives 0 and back from 0 gives
                // 3, so modeOptions needs four entries.
                if (next)
                    mode = mode + 1 == 4 ? 0 : mode + 1;
                else
                    mode = mode - 1 == -1 ? 3 : mode - 1;

                MiniGolfMundo.SetMode(mode);
                ColorModeOption(mode, true);
                ColorModeOption(previousMode, false);

                timer = 0.0f;
                enableTimer = true;

                ColorModeArrow(true);
                // Clearing canPlayGame skips the Select check below for this frame and blocks
                // further steps until the timer branch sets it again.
                MiniGolfMundo.canPlayGame = false;

                ConsoleMainMenuInput.canGetInput = false;
            }
            else if (enableTimer)
            {//Change back mode arrow color after "showTime"
                timer += Time.deltaTime;
                if (timer >= showTime)
                {
                    timer = 0.0f;
                    enableTimer = false;
                    ColorModeArrow(false);
                    MiniGolfMundo.canPlayGame = true;
                    ConsoleMainMenuInput.canGetInput = true;
                }
            }

            if (MiniGolfMundo.canPlayGame)
            {//Load the golf scene from main menu
                if (Input.GetButtonDown("Select"))
                {
                    MiniGolfMundo.SetCurrentState(MiniGolfMundoState.BeforeGame);
                    MiniGolfMundo.SetSelectedHole(1);
                    TransitionManager.Instance.LoadScene(MiniGolfMundo.golfScene, true);
                    FSM.enabled = false;
                }
            }
        }

        /// <summary>
        /// Sprites are named by the 1-based mode number, so mode 2 uses "3" or "3Selected".
        /// </summary>
        private void ColorModeOption(int modeToColor, bool colorIt)
        {
            string modeString = (modeToColor + 1).ToString();
            UISprite mode = modeOptions[modeToColor];
            mode.spriteName = modeString + (colorIt ? "Selected" : string.Empty);
        }

        /// <summary>
        /// Switches the pressed arrow's "Background" child sprite between "next" or "back" and its
        /// "Selected" variant, based on the direction of the last step.
        /// </summary>
        private void ColorModeArrow(bool colorIt)
        {
            GameObject go = next ? modeNext : modeBack;
            string nextOrBack = next ? "next" : "back";
            UISprite arrowSprite = go.transform.Find("Background").GetComponent<UISprite>();
            arrowSprite.spriteName = nextOrBack + (colorIt ? "Selected" : string.Empty);
        }
    }
}
