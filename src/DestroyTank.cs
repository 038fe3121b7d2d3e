/*
 * Swaps a live tank for its wreck. It removes the tank from the minimap, detaches and shows the
 * wreck body, the turret and the optional fire, plays a blast sound and moves this object to
 * another layer.
 */
using UnityEngine;

public class DestroyTank : MonoBehaviour
{

    public GameObject DestroyBody, DestroyedTurret, Fire;

    public void DestroyedTank()
    {
        if (GetComponent<bl_MiniMapItem>())           //If use minimap make sure remove enemy from minimap 
        {
            GetComponent<bl_MiniMapItem>().DestroyItem(true);
        }
        // Detaching each piece before it is shown keeps it visible and in place, whatever later
        // happens to this object's hierarchy.
        DestroyBody.transform.parent = null;
        DestroyedTurret.transform.parent = null;
        if (Fire)
        {
            Fire.transform.parent = null;
        }        
        DestroyBody.gameObject.SetActive(true);
        DestroyedTurret.gameObject.SetActive(true);
        if (Fire)
        {
            Fire.gameObject.SetActive(true);
        }
        
        SoundEffectsHelper.Instance.RPGBlastEffect();
        // Layer 2 is Unity's built-in Ignore Raycast layer, so default raycasts pass through the
        // wreck.
        gameObject.layer = 2;
        if (gameObject.tag == "Flak88")
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
    }
}
