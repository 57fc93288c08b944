// Stand-in for the ad network plug-in: it shows no ad, it logs which one was asked.

using UnityEngine;

public static class ConsoliGSSUtills
{
	public static void showAd(int placement)
	{
		Debug.Log("Ad asked: placement " + placement);
	}

	public static void showExitAd()
	{
		Debug.Log("Ad asked: exit");
	}
}

// The ad namespaces that DroppedIntoSea.cs names; the game uses nothing in them.
namespace UnityEngine.Advertisements { }
namespace UnityEngine.Advertisements.Platforms { }
