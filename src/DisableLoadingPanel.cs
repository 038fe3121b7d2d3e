/*
 * Sets time to normal on Start; DisableLoadingPanelFunc then shows MainMenu and hides this
 * object's parent.
 */
using UnityEngine;

public class DisableLoadingPanel : MonoBehaviour {

	public GameObject MainMenu;

	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
	}
	public void DisableLoadingPanelFunc()
	{
		this.MainMenu.SetActive (true);
		transform.parent.gameObject.SetActive (false);
	}
	void LoadInterstitial()
	{
	}
}
