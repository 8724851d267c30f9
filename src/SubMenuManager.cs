using UnityEngine;

public class SubMenuManager : SingeltonBase<SubMenuManager>
{
	// The dimmed background shown behind a popup, set in the scene.
	public GameObject background;

	public void EnableBackground()
	{
		background.SetActive(true);
	}
}
