/*
 * Static relay that passes state entries and scene advances on to whichever handlers have
 * subscribed.
 */
using UnityEngine;

public static class GameManager {
    public delegate void EnterState(MiniGolfMundoState state);
    public static event EnterState onEnterState;
    public delegate void OnNextScene();
    public static event OnNextScene onNextScene;
    
    public static void enterState(MiniGolfMundoState state){
        // The null check skips raising the event when nobody has subscribed.
        if(onEnterState!=null) onEnterState(state);
    }
    
    public static void nextScene(){
        if(onNextScene!=null) onNextScene();
    }
 }
