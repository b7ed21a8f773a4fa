using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

public class Banner : MonoBehaviour
{
    /// <summary>
    /// Static so other scripts can reach the banner once it exists.
    /// </summary>
    public static BannerView bannerV;
    private const string banner = "YOUR_AD_UNIT_ID";

    // Start is called before the first frame update
    void Start()
    {
        // Initialize runs before the banner is built and loaded; the ad then shows at the bottom
        // of the screen.
        MobileAds.Initialize("YOUR_ADMOB_APP_ID");
        bannerV = new BannerView(banner, AdSize.Banner, AdPosition.Bottom);
        AdRequest ad = new AdRequest.Builder().Build();
        bannerV.LoadAd(ad);
        bannerV.Show();

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnDestroy()
    {
        bannerV.Destroy();
    }
}
