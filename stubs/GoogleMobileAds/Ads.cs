// Stand-in for the Google Mobile Ads plugin's AdSize and AdRequest: the game's ad interfaces
// name them, and nothing calls those interfaces, so both are empty.
namespace GoogleMobileAds.Api
{
	public class AdSize
	{
	}

	public class AdRequest
	{
	}
}
