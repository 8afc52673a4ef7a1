/*
 * Stand-in for the banner ads of the Google Mobile Ads and Adfurikun SDKs (ad services, not
 * rebuilt). Each banner keeps its shown state and writes what it does to the host's
 * output. The AdMob banner's position is the AdPosition enum that src/GoogleMobileAds declares;
 * this project cannot see that type, so it is taken as an Enum and written by its name.
 */
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize(320, 50);

		public int Width { get; }
		public int Height { get; }

		public AdSize(int width, int height)
		{
			Width = width;
			Height = height;
		}
	}

	public class BannerView
	{
		readonly string m_AdUnitId;
		readonly AdSize m_Size;
		readonly Enum m_Position;

		public BannerView(string adUnitId, AdSize size, Enum position)
		{
			m_AdUnitId = adUnitId;
			m_Size = size;
			m_Position = position;
		}

		public void LoadAd(AdRequest request)
		{
			Engine.Log.Add("ad: BannerView load " + m_AdUnitId + " " + m_Size.Width + "x" + m_Size.Height + " " + m_Position);
		}

		public void Destroy()
		{
			Engine.Log.Add("ad: BannerView destroyed");
		}
	}
}

public class AdfurikunBannerUtility : MonoBehaviour
{
	public bool isShown;

	public void show()
	{
		isShown = true;
		Engine.Log.Add("ad: AdfurikunBannerUtility show");
	}

	public void hide()
	{
		isShown = false;
		Engine.Log.Add("ad: AdfurikunBannerUtility hide");
	}
}
