// Stand-in for the AdMob banner plug-in (namespace com.microeyes.admob), which can't be had here.
// It serves no ads: Prepare keeps a banner under its id, and Load prints what would show.
using System;
using System.Collections.Generic;

namespace com.microeyes.admob {

	public enum EBannerAdType { StandardBanner_320x50 }
	public enum EOrientation { Top }
	public enum EAnimationInType { SlideIn }
	public enum EAnimationOutType { None }
	public enum EPosition { TopCenter, Center }

	public class BannerAd {
		public bool created;
		public EBannerAdType BannerType;
		public EOrientation Orientation;
		public EAnimationInType AnimInType;
		public EAnimationOutType AnimOutType;
		public EPosition horizontal, vertical;

		public void Create () { created = true; }

		public void SetPosition (EPosition horizontal, EPosition vertical) {
			this.horizontal = horizontal;
			this.vertical = vertical;
		}
	}

	public static class AdmobManager {
		public static readonly Dictionary<string, BannerAd> ads = new Dictionary<string, BannerAd> ();

		public static T Prepare<T> (string id) where T : BannerAd, new () {
			var ad = new T ();
			ads[id] = ad;
			return ad;
		}

		public static void Load (string id) {
			var ad = ads[id];
			Console.WriteLine ("banner " + id + ": " + ad.BannerType + " at " + ad.horizontal + "/" + ad.vertical + ", "
				+ ad.Orientation + ", in " + ad.AnimInType + ", out " + ad.AnimOutType + " (stand-in: no ad served)");
		}
	}
}
