// Stand-in for the Mobclix Android ad plug-in: no ads are fetched or shown; it only keeps the
// banner's state so that a host can tell whether a banner exists and is hidden.
public enum MobclixAndroidAd { MOBCLIX_320x50 }

public static class MobclixAndroid
{
	public static bool bannerCreated { get; private set; }
	public static bool bannerHidden { get; private set; }

	public static float getScreenDensity() { return 1; }
	public static void createBanner(MobclixAndroidAd type, float xPos, float yPos) { bannerCreated = true; bannerHidden = false; }
	public static void hideBanner(bool shouldHide) { bannerHidden = shouldHide; }
	public static void getAd() { }
	public static void destroyBanner() { bannerCreated = false; }
}
