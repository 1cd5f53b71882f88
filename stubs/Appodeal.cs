// Stand-in for the Appodeal ad plug-in (AppodealAds.Unity.Api): no ad is shown; each call prints
// itself with its ad type, and an ad is always loaded.
using System;

namespace AppodealAds.Unity.Api
{
    public static class Appodeal
    {
        public static void disableLocationPermissionCheck() => Console.WriteLine("Appodeal.disableLocationPermissionCheck()");

        public static void initialize(string appKey, int adTypes) => Console.WriteLine("Appodeal.initialize(" + adTypes + ")");

        public static void hide(int adTypes) => Console.WriteLine("Appodeal.hide(" + adTypes + ")");

        public static bool show(int adTypes)
        {
            Console.WriteLine("Appodeal.show(" + adTypes + ")");
            return true;
        }

        public static bool isLoaded(int adTypes)
        {
            Console.WriteLine("Appodeal.isLoaded(" + adTypes + ")");
            return true;
        }
    }
}
