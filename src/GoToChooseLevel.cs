/*
 * On a press and release over this object, stores its course number, switches to LevelSelect and
 * loads the ChooseLevel scene.
 */
using UnityEngine;

public class GoToChooseLevel : MonoBehaviour
{
	private bool wasClicked = false;
	public int course;
		
	private void OnMouseDown()
	{
		wasClicked = true;
	}
	
	private void OnMouseUp() 
	{
		if (wasClicked) {
			wasClicked = false;
			MiniGolfMundo.SetCurrentState(MiniGolfMundoState.LevelSelect);
			MiniGolfMundo.SetSelectedCourse(course);
			Debug.Log("Level selection, course: " + MiniGolfMundo.GetSelectedCourse());
			TransitionManager.Instance.LoadScene("ChooseLevel", true);
		}
	}
}
