// Stand-in for the StartApp ad SDK (outside code, not its source): it prints what it is asked to do.
using UnityEngine;

namespace StartApp
{
	public class StartAppWrapper
	{
		public static void showSplash ()
		{
			Debug.Log ("[ads] StartApp splash");
		}

		public static void loadAd ()
		{
			Debug.Log ("[ads] StartApp load ad");
		}

		/// <summary>There is no exit ad to show, so the caller handles the back key itself.</summary>
		public static bool onBackPressed (string gameObjectName)
		{
			Debug.Log ("[ads] StartApp back pressed on " + gameObjectName);
			return false;
		}
	}
}
