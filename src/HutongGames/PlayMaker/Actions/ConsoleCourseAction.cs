/*
 * Runs the course-selection row of the console main menu. Horizontal input steps the selected
 * course forward or back with wraparound, saves it, and briefly highlights the arrow that was
 * pressed. Each step clears the shared MiniGolfMundo.canSelectCourse, MiniGolfMundo.canPlayGame
 * and ConsoleMainMenuInput.canGetInput flags, hides the old course label and starts a showTime
 * timer. When the timer runs out, the new label is shown and all three flags are set again, so a
 * held stick moves at most one course per showTime. While course selection is allowed, the Select
 * button starts hole 1 of the chosen course.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("Mini Golf Mundo")]
    public class ConsoleCourseAction : FsmStateAction
    {
        [RequiredField]
        public PlayMakerFSM FSM;

        public GameObject modeNext;
        public GameObject modeBack;
        public GameObject courseNext;
        public GameObject courseBack;
        public UISprite credits;
        /// <summary>
        /// Indexed by the 0-based course, so it needs at least maxCourses labels for the version in
        /// use.
        /// </summary>
        public UILabel[] courses;

        public float showTime = 0.1f;
        private float timer;
        private bool enableTimer;

        /// <summary>
        /// Direction of the last step; ColorCourseArrow reads it both when highlighting and when
        /// restoring, so the same arrow gets reset after showTime.
        /// </summary>
        private bool next;
        int previousCourse;
        int course;

        public override void OnEnter()
        {
            modeNext.SetActive(false);
            modeBack.SetActive(false);

            courseNext.SetActive(true);
            courseBack.SetActive(true);

            credits.spriteName = "creditos";
        }

        public override void OnUpdate()
        {
            // Here -1 means no horizontal input this frame; because the back test runs first, only
            // one direction can win.
            int nextOrBackValue = -1;
            if (Input.GetAxis("Horizontal") < 0) //Back moving in X
                nextOrBackValue = 0;
            else if (Input.GetAxis("Horizontal") > 0) //Next moving in X
                nextOrBackValue = 1;

            if (MiniGolfMundo.canSelectCourse && nextOrBackValue >= 0)
            {//Select between courses with Next or Back button
                next = nextOrBackValue != 0;

                MiniGolfMundo.canPlayGame = false;
                // Clearing canSelectCourse blocks further steps and the Select check below until
                // the timer branch sets it again.
                MiniGolfMundo.canSelectCourse = false;

                // The selected course is 1-based, but course here is a 0-based label index. An
                // index outside this version's range falls back to 0, for the label hidden too.
                previousCourse = MiniGolfMundo.GetSelectedCourse() - 1;
                course = previousCourse;
                int maxCourses = MiniGolfMundo.instance.version == Version.Standard ? MiniGolfMundo.NUMBER_OF_COURSES : MiniGolfMundo.NUMBER_OF_COURSES_FREE;
                if(course < 0 || course >= maxCourses)
                    course = 0;
                previousCourse = course;

                // With three courses, next from index 2 gives (2+1)%3 = 0, and back from index 0
                // gives 3-1 = 2.
                if (next)
                    course = (course + 1) % maxCourses;
                else
                    course = course - 1 == -1 ? maxCourses - 1 : course - 1;

                // The 0-based index is written to Whispersync game data when the AGS service is
                // ready on Android, and to PlayerPrefs otherwise, each under a key that depends on
                // the version.
                if (AGSClient.IsServiceReady() && Application.platform == RuntimePlatform.Android)
                {
                    using (AGSGameDataMap gameData = AGSWhispersyncClient.GetGameData())
                    {
                        if (MiniGolfMundo.instance.version == Version.Standard)
                        {
                            using (AGSSyncableNumber number = gameData.GetLatestNumber("selectedCourseSync"))
                            {
                                number.Set(course);
                            }
                        }
                        else
                        {
                            using (AGSSyncableNumber number = gameData.GetLatestNumber("selectedCourseFreeSync"))
                            {
                                number.Set(course);
                            }
                        }
                    }
                }
                else
                {
                    PlayerPrefs.SetInt(MiniGolfMundo.instance.version == Version.Standard ? "SelectedCourse" : "SelectedCourseFree", course);
                }

                ConsoleMainMenuInput.canGetInput = false;

                timer = 0.0f;
                enableTimer = true;

                // MiniGolfMundo keeps the course 1-based, so index 0 is stored as 1.
                MiniGolfMundo.SetSelectedCourse(course+1);

                // Only the old label is hidden now, with finish false so the flags stay cleared;
                // the new label appears when the timer ends.
                EnableCourseLabel(previousCourse, false, false);
                ColorCourseArrow(true);
            }
            else if (enableTimer)
            {//Change back course arrow color after "showTime"
                timer += Time.deltaTime;
                if (timer >= showTime)
                {
                    timer = 0.0f;
                    enableTimer = false;

                    // Passing finish as true sets canPlayGame and canSelectCourse again, which
                    // ends the lockout started by the step.
                    EnableCourseLabel(course, true, true);
                    ColorCourseArrow(false);
                    ConsoleMainMenuInput.canGetInput = true;
                }
            }

            if (MiniGolfMundo.canSelectCourse)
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
        /// Shows or hides one course label and, when finish is set, reopens mode and course
        /// selection.
        /// </summary>
        private void EnableCourseLabel(int courseIndex, bool enable, bool finish)
        {
            GameObject go = courses[courseIndex].gameObject;
            if(go)
                go.SetActive(enable);

            if(finish)
            {
                MiniGolfMundo.canPlayGame = true;
                MiniGolfMundo.canSelectCourse = true;
            }
        }

        /// <summary>
        /// Switches the pressed arrow's "Background" child sprite between "next" or "back" and its
        /// "Selected" variant, so each arrow needs a child with that name and a UISprite.
        /// </summary>
        private void ColorCourseArrow(bool colorIt)
        {
            GameObject go = next ? courseNext : courseBack;
            string nextOrBack = next ? "next" : "back";
            UISprite arrowSprite = go.transform.Find("Background").GetComponent<UISprite>();
            arrowSprite.spriteName = nextOrBack + (colorIt ? "Selected" : string.Empty);
        }
    }
}
