/*
 * Replays effects on a timer: at once and then every TimeDelayToReactivate seconds, each active
 * object in this hierarchy, this one included, is toggled off and on so its OnEnable handlers run
 * again.
 */
using UnityEngine;

public class ExplosionDemoReactivator : MonoBehaviour {
    public float TimeDelayToReactivate = 3;
	
    void  Start()
    {
		InvokeRepeating("Reactivate", 0, TimeDelayToReactivate);
    }
	
	private void Reactivate() {
        Transform[] children = GetComponentsInChildren<Transform>();
        foreach (Transform child in children)
        {
			child.gameObject.SetActive(false);
			child.gameObject.SetActive(true);
		}			
	}
}
