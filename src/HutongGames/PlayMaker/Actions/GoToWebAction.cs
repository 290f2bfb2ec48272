/*
 * Opens a web page in the system browser on entry, choosing the page from
 * MiniGolfMundo.instance.androidversion, then finishes.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("Mini Golf Mundo")]
    public class GoToWebAction : FsmStateAction
    {
        public override void OnEnter()
        {
            // Three AndroidVersion values each have their own page, and every other value falls
            // through to the last one.
            if(MiniGolfMundo.instance.androidversion == AndroidVersion.Amazon)
                Application.OpenURL("http://www.lanmeza.example/index.php/products/kindlefireapps");
            else if(MiniGolfMundo.instance.androidversion == AndroidVersion.Nook)
                Application.OpenURL("http://www.lanmeza.example/index.php/products/nookapps");
            else if(MiniGolfMundo.instance.androidversion == AndroidVersion.Toys)
                Application.OpenURL("http://www.lanmeza.example/");
            else
                Application.OpenURL("http://www.lanmeza.example/index.php/products/androidapps");
            Finish();
        }
    }
}
