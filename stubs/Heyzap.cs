// Stand-in for the Heyzap ad SDK: no ad is ever available, and the other calls do nothing.
namespace Heyzap {
	public static class HeyzapAds {
		public static void Start(string publisherId, int options) {}
	}
	public static class HZInterstitialAd {
		public static bool IsAvailable() => false;
		public static void Show() {}
	}
	public static class HZIncentivizedAd {
		public static void Fetch() {}
		public static bool IsAvailable() => false;
		public static void Show() {}
	}
	public static class HZBannerAd {
		public static void Hide() {}
	}
}
