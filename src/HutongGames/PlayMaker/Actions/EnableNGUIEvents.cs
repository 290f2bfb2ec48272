/*
 * On entry, sets the enabled flag of every listed NGUI event bridge, PlayMaker FSM and button
 * collider to Enable, then finishes at once. This lets one state switch a group of menu buttons on
 * or off.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("Mini Golf Mundo")]
    public class EnableNGUIEvents : FsmStateAction
    {
        [RequiredField]
        public NGuiEventsToPlaymakerFsmEvents[] NGUIEvents;

        [RequiredField]
        public PlayMakerFSM[] FSMs;

        [RequiredField]
        public BoxCollider[] buttonColliders;

        /// <summary>
        /// False disables all three groups and true enables them again.
        /// </summary>
        public bool Enable = true;

        public override void OnEnter()
        {
            foreach(NGuiEventsToPlaymakerFsmEvents nGuiEvnt in NGUIEvents)
                nGuiEvnt.enabled = Enable;

            foreach (PlayMakerFSM nGuiFsm in FSMs)
                nGuiFsm.enabled = Enable;

            foreach (BoxCollider bc in buttonColliders)
                bc.enabled = Enable;

            Finish();
        }
    }
}
