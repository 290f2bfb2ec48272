/*
 * A BaseMenuState subclass with no members of its own.
 */
using UnityEngine;

public class PauseState : BaseMenuState {
}
