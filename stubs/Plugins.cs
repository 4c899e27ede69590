// Stand-ins for two outside services: the ad service (AMEvents), which writes a line instead of
// showing an ad, and the publisher plugin (CustomCode), which is ready at once.
using System;

namespace AMEvents
{
    public static class Ad
    {
        public static class Interstitial
        {
            public static void ShowMandatoryInterstitial()
            {
                Console.WriteLine("Ad: mandatory interstitial shown");
            }
        }
    }
}

namespace CustomCode
{
    public static class CustomResourcesManager
    {
        public static void isInitPlugin(Action callback)
        {
            callback();
        }
    }
}
