// Stand-in for the Chartboost ad SDK: no interstitial is ever shown.
namespace ChartboostSDK {
	public class CBLocation {
		public static readonly CBLocation Default = new CBLocation();
	}
	public static class Chartboost {
		public static void cacheInterstitial(CBLocation location) {}
		public static void showInterstitial(CBLocation location) {}
	}
}
