// Stand-in for the Heyzap ad SDK, an ad service that is not rebuilt here: it says what it was asked
// and shows no ad.
using System;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public static void start(string publisherId, int options)
        {
            Console.WriteLine("Ad SDK started with publisher id " + publisherId + " (no ads here)");
        }
    }

    public static class HZVideoAd
    {
        public static void fetch()
        {
            Console.WriteLine("Video ad asked for (none is shown)");
        }
    }
}
