/*
 * Turns vertical input into the menu FSM's DOWN and UP events once 0.2 seconds have passed since
 * entry. The course and mode actions clear the static canGetInput while their arrow highlight
 * shows, and the delay restarts from zero while it is false.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("Mini Golf Mundo")]
    public class ConsoleMainMenuInput : FsmStateAction
    {
        public static bool canGetInput = true;

        private float timer;
        private float waitTime;

        public override void OnEnter()
        {
            timer = 0f;
            waitTime = 0.2f;
        }

        public override void OnUpdate()
        {
            if(canGetInput)
            {
                // After the delay the timer stops growing, so an event fires on every frame the
                // stick stays pushed until canGetInput is cleared.
                if(timer >= waitTime)
                {
                if (Input.GetAxis("Vertical") < 0)//Down Arrow
                    Fsm.Event("DOWN");
                if (Input.GetAxis("Vertical") > 0)//Up Arrow
                    Fsm.Event("UP");
                }
                else
                    timer += Time.smoothDeltaTime;
            }
            else
                timer = 0f;
        }
    }
}
