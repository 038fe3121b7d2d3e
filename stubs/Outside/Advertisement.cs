// Stand-in for the video ad service (UnityEngine.Advertisements): no ad service is reachable, so no ad is ever ready.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Initialize(string gameId) => Debug.Log("Advertisement.Initialize " + gameId);
		public static bool IsReady() => false;
		public static bool IsReady(string placementId) => false;
		public static void Show() => Debug.Log("Advertisement.Show");
		public static void Show(string placementId) => Debug.Log("Advertisement.Show " + placementId);
	}
}
