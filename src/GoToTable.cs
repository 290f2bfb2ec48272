/*
 * Counts completed mouse clicks on this object, ignoring them on console builds, and on the 112th
 * click sets GoToMenu's doScript flag and starts the shared move; Awake clears that flag first.
 */
using UnityEngine;

public class GoToTable : MonoBehaviour {
	
	/// <summary>
	/// Static, so every instance of this component shares one mover; the start is skipped while it
	/// is null.
	/// </summary>
	public static hoMove move;
	public GoToMainMenu GoToMenu;//so i can get to the doScript bool, need to true that hit
	
	private int clickCount = 0;
	private bool wasClicked;
				
	private float enableTime = 0.5f;
	private float enableTimer = 0f;
	private bool enableInput = true;

	private bool firstSequence = true;
	private bool secondSequence = false;
	private bool thirdSequence = false;
	private bool forthSequence = false;
	private bool fifthSequence = false;
	private bool sixthSequence = false;
	private bool seventhSequence = false;
	
	private int firstSequenceNumber = 1;
	private int secondSequenceNumber = 2;
	private int thirdSequenceNumber = 3;
	private int forthSequenceNumber = 4;
	private int fifthSequenceNumber = 5;
	private int sixthSequenceNumber = 6;
	private int seventhSequenceNumber = 7;	

	void Awake()
	{
		if(GoToMenu)
		{
			GoToMenu.doScript = false;
		}
	}
	
	void OnMouseDown()
	{
		wasClicked = true;
	}
	
	void OnMouseUp()
	{
		if(wasClicked && !MiniGolfMundo.instance.IsConsoleGame())
		{
			wasClicked = false;
			
			clickCount++;
            // Equality, not >=, means the move starts only once, because later clicks push the
            // count past 112.
            if (clickCount == 112 && move)
			{
                GoToMenu.doScript = true;
                move.StartMove();
            }
		}
	}
}
