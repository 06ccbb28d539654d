// Stand-in for the Unity Ads service: no ad is fetched or shown, a line says where one would be.
namespace UnityEngine.Advertisements {
    public static class Advertisement {
        public static void Show() {
            System.Console.WriteLine("[ads stand-in] an ad would show here");
        }
    }
}
