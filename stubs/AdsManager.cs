// Stand-in for the ad services: shows no ad, and prints one line naming each call.
using System;

public class AdsManager
{
    public static readonly AdsManager Instance = new AdsManager();

    public void hideBanner() => Console.WriteLine("AdsManager.hideBanner");
    public void showBanner() => Console.WriteLine("AdsManager.showBanner");
    public void showUnityApplovinAdmob() => Console.WriteLine("AdsManager.showUnityApplovinAdmob");
    public void ShowInterstitail() => Console.WriteLine("AdsManager.ShowInterstitail");
}
