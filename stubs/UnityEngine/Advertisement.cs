// Stand-in for the ad service: no network and no ads; an ad shown is printed and counted. It is
// ready only once initialized, which the game does on Android and iPhone.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static int FShownCount;
        internal static bool FIsInitialized;

        public static void Initialize(string gameId)
        {
            FIsInitialized = true;
        }

        public static bool IsReady()
        {
            return FIsInitialized;
        }

        public static void Show()
        {
            FShownCount++;
            Console.WriteLine("[ad] an ad is shown");
        }
    }
}
