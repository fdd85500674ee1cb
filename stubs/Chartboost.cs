// Stands in for the Chartboost ads plugin (interstitial ads). No network: a shown interstitial is a printed line.
using System.Collections.Generic;
using UnityEngine;

namespace Chartboost
{
	public static class CBBinding
	{
		private static readonly HashSet<string> cached = new HashSet<string>();

		public static void cacheInterstitial(string location)
		{
			cached.Add(location);
		}

		public static void showInterstitial(string location)
		{
			// A shown interstitial is used up; the real plugin fetches one if none was cached.
			cached.Remove(location);
			Debug.Log("Chartboost: interstitial shown for " + location);
		}
	}
}
