using UnityEngine;

/// <summary>
/// Base of the game's menus. OnEnable shows the menu's parts and disable hides them; each shown
/// (dir 1) or hidden (dir -1) part is reported to onDone.
/// </summary>
public class BaseMenuState : MonoBehaviour
{
	public GameObject[] menuParts = new GameObject[0];

	public virtual void OnEnable()
	{
		ShowParts(true, -1);
	}

	/// <summary>
	/// Hides part id, or every part for -1.
	/// </summary>
	public void disable(int id)
	{
		ShowParts(false, id);
	}

	public virtual void onDone(float dir, int id)
	{
	}

	private void ShowParts(bool show, int id)
	{
		for (int i = 0; i < menuParts.Length; i++) {
			if (id == -1 || id == i) {
				menuParts[i].SetActive(show);
				onDone(show ? 1 : -1, i);
			}
		}
	}
}
