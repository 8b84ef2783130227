using UnityEngine;
using com.microeyes.admob;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Requests one top-centered 320x50 banner at scene start; the same identifier string is used to
/// prepare and load it.
/// </summary>
public class Adds : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
		BannerAd banner = AdmobManager.Prepare<BannerAd>("<Ad_Identifier>");
		banner.Create();
		banner.BannerType = EBannerAdType.StandardBanner_320x50;
		
		// Banner positioning settings
		banner.Orientation = EOrientation.Top;
		banner.AnimInType = EAnimationInType.SlideIn;
		banner.AnimOutType = EAnimationOutType.None;
		
		
		banner.SetPosition(EPosition.TopCenter, EPosition.Center);
		
		AdmobManager.Load("<Ad_Identifier>");
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
