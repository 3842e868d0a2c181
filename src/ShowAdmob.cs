/*
 * Keeps one persistent ad controller across scenes that loads Google Mobile Ads banners and
 * interstitials. Instance searches the scene when no copy has been stored yet, and Awake keeps the
 * first copy and destroys later ones. An interstitial is requested on start; the Show methods
 * display it and request a fresh one either at once or 40 seconds later, and the handlers print
 * log lines for ad events.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;

public class ShowAdmob : MonoBehaviour {

	private BannerView bannerView;
	public string adUnitID;
	public string interUnitID;
	private InterstitialAd interstitial;

	static ShowAdmob mInstance = null;
	
	public static ShowAdmob Instance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = FindObjectOfType(typeof(ShowAdmob)) as ShowAdmob;
			}
			
			return mInstance;
		}
	}


	void Awake()
	{
		// A scene search before Awake may already have stored this very object.
		if (mInstance && mInstance != this)
		{
			Destroy(gameObject);
		}
		else
		{
			mInstance = this;
			DontDestroyOnLoad(gameObject);
		}
	}

	// Use this for initialization
	void Start () {

		RequestInterstitial();
	}
	
	// Update is called once per frame
	void Update () {

	}

	private void RequestBanner()
	{

		// Each call builds a new top banner and loads it; the loaded and failed handlers are
		// attached to this banner only.
		bannerView=new BannerView(adUnitID, AdSize.SmartBanner, AdPosition.Top);
		
		// Register for ad events.
		bannerView.OnAdLoaded += HandleAdLoaded;
		bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
		
		AdRequest request = new AdRequest.Builder()
			.Build();

		// Load the banner with the request.
		bannerView.LoadAd(request);
	}

	public void RequestInterstitial()
	{
		// Each request replaces the stored ad, so later Show calls act on the newest one.
		interstitial = new InterstitialAd(interUnitID);
		
		// Register for ad events.
		interstitial.OnAdLoaded += HandleInterstitialLoaded;
		interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
		
		// Load an interstitial ad.
		interstitial.LoadAd(createAdRequest());
	}

	// Returns an ad request.
	private AdRequest createAdRequest()
	{
		return new AdRequest.Builder()
			.Build();
	}

	public void hideBanner()
	{
		if (bannerView != null)
		{
			bannerView.Hide ();
		}
	}

	/// <summary>
	/// Replaces any current banner with a new top banner; unlike RequestBanner, it attaches no
	/// event handlers.
	/// </summary>
	public void SetTopBanner()
	{
		if (bannerView != null)
		{
			bannerView.Destroy ();
		}
		bannerView=new BannerView(adUnitID, AdSize.SmartBanner, AdPosition.Top);
		AdRequest request = new AdRequest.Builder()
			.Build();
		bannerView.LoadAd(request);
	}

	public void showBanner()
	{
		RequestBanner();
	}

	public void ShowInter()
	{
		// Shows the ad already loaded, then requests the next one.
		interstitial.Show ();
		RequestInterstitial ();
	}

	public void DestroyInter(){
		// The field keeps the destroyed ad until RequestInterstitial replaces it.
		interstitial.Destroy ();
	}
	
	public void ShowInterstitial(int min, int max)
	{
		if (interstitial.IsLoaded()) 
		{
			// Random.Range with integers excludes max, so the ad shows with a chance of one in max
			// minus min: for min 0 and max 3, rand is 0, 1 or 2, and only 0 shows it.
			int rand = Random.Range(min, max); 
			if(rand==min)
			{
				interstitial.Show ();
				// The next interstitial is not requested until the 40 second wait in DelayRequest
				// ends.
				StartCoroutine(DelayRequest());
			}
		}
	else 
		{
			// Prints a fixed log line when no ad is loaded yet; nothing is shown.
			print(EncryptManager.getInstance().decode("Ow8ZBx0FRRsVBAMDVlgBQQMNG1ZDFwAJG08PVAZP"));
		}
	}

	IEnumerator DelayRequest()
	{
		yield return new WaitForSeconds (40);
		RequestInterstitial ();
	}

	/// <summary>
	/// Works like ShowInterstitial without the random chance: a loaded ad always shows.
	/// </summary>
	public void ShowInterstitial2()
	{
		if (interstitial.IsLoaded()) 
		{
			interstitial.Show ();
			StartCoroutine(DelayRequest());
		}
		else 
		{
			print(EncryptManager.getInstance().decode("Ow8ZBx0FRRsVBAMDVlgBQQMNG1ZDFwAJG08PVAZP"));
		}
	}

#region Banner callback handlers
	public void HandleAdLoaded(object sender, System.EventArgs args)
	{
		
		print(EncryptManager.getInstance().decode("OgADBgMTcBYtAgMLE1VSBBsHAQIRAAQOBwYAVBZP"));
	}

	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		
		// The failure reason from args.Message is appended to the log line.
		print(EncryptManager.getInstance().decode("OgADBgMTdxMIAQcLIl4gBA4HBgBUMwVNBxkTXwZBHwcME1gEBAlCGB9FGkEABxwFUBUEV0I=") + args.Message);
	}

	public void HandleAdOpened(object sender, System.EventArgs args)
	{
		print(EncryptManager.getInstance().decode("OgADBgMTcBYuHQcBE1VSBBsHAQIRAAQOBwYAVBY="));
	}

	void HandleAdClosing(object sender, System.EventArgs args)
	{
		print(EncryptManager.getInstance().decode("OgADBgMTcBYiAQ0cH18VQQgUChhFUhMIAQofRxcF"));
	}

	public void HandleAdClosed(object sender, System.EventArgs args)
	{
		
		print(EncryptManager.getInstance().decode("OgADBgMTcBYiAQ0cE1VSBBsHAQIRAAQOBwYAVBY="));
	}

	public void HandleAdLeftApplication(object sender, System.EventArgs args)
	{
		print(EncryptManager.getInstance().decode("OgADBgMTcBYtCAQbN0ECDQQBDgJYHQ9NBxkTXwZBHwcME1gEBAk="));
	}
#endregion

#region Interstitial callback handlers

	public void HandleInterstitialLoaded(object sender, System.EventArgs args)
	{
		print(EncryptManager.getInstance().decode("OgADBgMTeBwVCBAcAlgGCAwOIxlQFgQJQgoAVBwVTRAKFVQbFwgGQQ=="));
	}
	
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print(EncryptManager.getInstance().decode("OgADBgMTeBwVCBAcAlgGCAwOKRdYHgQJNgA6XhMFTQcZE18GQR8HDBNYBAQJQhgfRRpBAAccBVAVBFdC") + args.Message);
	}
	
	public void HandleInterstitialOpened(object sender, System.EventArgs args)
	{
		print(EncryptManager.getInstance().decode("OgADBgMTeBwVCBAcAlgGCAwOIAZUHAQJQgoAVBwVTRAKFVQbFwgG"));
	}

	void HandleInterstitialClosing(object sender, System.EventArgs args)
	{
		print(EncryptManager.getInstance().decode("OgADBgMTeBwVCBAcAlgGCAwOLBpeAQgDBU8TRxcPGUIdE1IXCBsHCw=="));
	}
	
	public void HandleInterstitialClosed(object sender, System.EventArgs args)
	{
		print(EncryptManager.getInstance().decode("OgADBgMTeBwVCBAcAlgGCAwOLBpeAQQJQgoAVBwVTRAKFVQbFwgG"));
	}
	
	public void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
	{
		print(EncryptManager.getInstance().decode("OgADBgMTeBwVCBAcAlgGCAwOIxNXBiAdEgMfUhMVBA0BVlQEBAMWTwRUEQQEFAoS"));
	}
#endregion

}
