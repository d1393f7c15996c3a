// Stand-in for the ad service: it prints what the game asked for and shows nothing.
using System;

public enum GameState { MENU }

public class PromiseAdsManager
{
	public static PromiseAdsManager Instance { get; } = new PromiseAdsManager();

	public void ShowAd(GameState state) => Console.WriteLine("PromiseAdsManager: ad asked for " + state + " (none shown)");

	public void ShowMoreGamesNew() => Console.WriteLine("PromiseAdsManager: more-games page asked for (none shown)");
}
