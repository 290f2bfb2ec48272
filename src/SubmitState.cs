/*
 * Adds no members of its own; all behavior comes from BaseMenuState.
 */
using UnityEngine;

public class SubmitState : BaseMenuState 
{
	
}
