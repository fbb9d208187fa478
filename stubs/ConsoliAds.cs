// A plain stand-in of the ConsoliAds ad service: nothing is shown, each call says what would be.
using System;

public class ConsoliAds
{
	public static readonly ConsoliAds Instance = new ConsoliAds ();

	public void ShowInterstitial (int sceneIndex)
	{
		Console.WriteLine ("ConsoliAds: interstitial " + sceneIndex + " would show here");
	}

	public void HideBanner ()
	{
		Console.WriteLine ("ConsoliAds: the banner would hide here");
	}
}
