// Stand-in for the ad network's Unity plug-in (GoogleMobileAds.Api), native ads only. An ad network is
// not rebuilt: LoadAd answers at once with the next ad that the host handed in (MobileAds.DodajOglas),
// or fails with "No fill" when there is none.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public static class MobileAds
	{
		static readonly Queue<UnifiedNativeAd> oglasi = new Queue<UnifiedNativeAd>();

		public static void Initialize(string appId)
		{
			// Only logs the id; the real plug-in starts the Mobile Ads SDK here.
			Debug.Log("MobileAds.Initialize " + appId);
		}

		/// <summary>
		/// Host side: the ad that the next LoadAd gets; a null icon means the ad has none.
		/// </summary>
		public static void DodajOglas(string naslov, string poziv, string opis, Texture2D ikona, Texture2D slika)
		{
			oglasi.Enqueue(new UnifiedNativeAd(naslov, poziv, opis, ikona, slika));
		}

		public static void OcistiOglase()
		{
			oglasi.Clear();
		}

		internal static UnifiedNativeAd Sledeci()
		{
			return oglasi.Count > 0 ? oglasi.Dequeue() : null;
		}
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public class UnifiedNativeAdEventArgs : EventArgs
	{
		public UnifiedNativeAd nativeAd { get; set; }
	}

	public class AdLoader
	{
		public event EventHandler<UnifiedNativeAdEventArgs> OnUnifiedNativeAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		public class Builder
		{
			/// <summary>
			/// The ad unit id is ignored, so every loader takes its ads from the one queue that
			/// DodajOglas fills.
			/// </summary>
			public Builder(string adUnitId)
			{
			}

			public Builder ForUnifiedNativeAd()
			{
				return this;
			}

			public AdLoader Build()
			{
				return new AdLoader();
			}
		}

		public void LoadAd(AdRequest request)
		{
			// The ad is taken and the handler runs before LoadAd returns, whereas the real plug-in
			// loads over the network and raises these events later.
			UnifiedNativeAd oglas = MobileAds.Sledeci();
			if (oglas != null)
			{
				if (OnUnifiedNativeAdLoaded != null)
				{
					OnUnifiedNativeAdLoaded(this, new UnifiedNativeAdEventArgs { nativeAd = oglas });
				}
			}
			else if (OnAdFailedToLoad != null)
			{
				OnAdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "No fill" });
			}
		}
	}

	public class UnifiedNativeAd
	{
		readonly string naslov, poziv, opis;
		readonly Texture2D ikona, slika;

		internal UnifiedNativeAd(string naslov, string poziv, string opis, Texture2D ikona, Texture2D slika)
		{
			this.naslov = naslov;
			this.poziv = poziv;
			this.opis = opis;
			this.ikona = ikona;
			this.slika = slika;
		}

		public string GetHeadlineText()
		{
			return naslov;
		}

		public string GetCallToActionText()
		{
			return poziv;
		}

		public string GetBodyText()
		{
			return opis;
		}

		public Texture2D GetIconTexture()
		{
			return ikona;
		}

		public List<Texture2D> GetImageTextures()
		{
			return slika == null ? new List<Texture2D>() : new List<Texture2D> { slika };
		}

		public bool RegisterCallToActionGameObject(GameObject gameObject)
		{
			return gameObject != null;
		}

		public bool RegisterIconImageGameObject(GameObject gameObject)
		{
			return gameObject != null;
		}

		public bool RegisterAdChoicesLogoGameObject(GameObject gameObject)
		{
			return gameObject != null;
		}

		public int RegisterImageGameObjects(List<GameObject> gameObjects)
		{
			return gameObjects.FindAll(g => g != null).Count;
		}

		public bool RegisterBodyTextGameObject(GameObject gameObject)
		{
			return gameObject != null;
		}

		public bool RegisterHeadlineTextGameObject(GameObject gameObject)
		{
			return gameObject != null;
		}

		public void Destroy()
		{
		}
	}
}
