/*
 * Screen edges where a banner can be placed: top or bottom.
 */
namespace GoogleMobileAds.Api {
	public enum AdPosition {
		Top = 0,
		Bottom = 1,
	}
}
