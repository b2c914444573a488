// Stand-in for the four ad networks (AdMob, Heyzap, AppLovin, Unity Ads), ad services that are not rebuilt.
// Nothing is fetched: an ad is ready once it was loaded with a non-empty id; showing a ready ad records it
// in log and tells finished; hiding records it too.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
	public class AdNetwork
	{
		public static readonly AdNetwork AdMob = new AdNetwork ("AdMob"), Heyzap = new AdNetwork ("Heyzap"),
			AppLovin = new AdNetwork ("AppLovin"), UnityAds = new AdNetwork ("Unity Ads");
		public static readonly List<string> log = new List<string> ();
		readonly string name;
		readonly HashSet<string> ready = new HashSet<string> ();

		AdNetwork (string name) { this.name = name; }

		public void Load (string ad, string id)
		{
			if (!string.IsNullOrEmpty (id)) ready.Add (ad);
		}

		public bool Show (string ad, string how = "", Action finished = null)
		{
			if (!ready.Contains (ad)) return false;
			log.Add ((name + " " + ad + " " + how).Trim ());
			finished?.Invoke ();
			return true;
		}

		public void Hide (string ad) => log.Add (name + " hide " + ad);

		public static void Reset ()
		{
			log.Clear ();
			foreach (var n in new [] { AdMob, Heyzap, AppLovin, UnityAds }) n.ready.Clear ();
		}
	}
}
