// Stand-in for the in-app billing plug-in: no store is reachable, so every purchase stays unpaid and nothing is set.
using UnityEngine;

public class Purchaser
{
	public static Purchaser Instance = new Purchaser();

	public void BuyNoAds() => Debug.Log("Purchaser.BuyNoAds: the purchase did not go through");
}
