// Stand-in for the Chartboost SDK: no ad network can be reached here; it prints what it was asked
// to show.
using System;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation { name = "Default" };
        public string name;
    }

    public static class Chartboost
    {
        public static void showInterstitial(CBLocation location)
        {
            Console.WriteLine("Chartboost: show interstitial at " + location.name);
        }
    }
}
