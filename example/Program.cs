// The start: does the engine's part for the game's first scene. It registers the golf scene and
// the placeholder clips, loads the scene and runs a few frames; what is printed is the game's log.
using UnityEngine;

MainScene.RegisterClips();
Engine.scenes["MainScene"] = MainScene.Build;
Application.LoadLevel("MainScene");
for (int frame = 0; frame < 5; frame++) {
	Engine.Frame(0.2f);
}
