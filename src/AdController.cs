/*
 * Shows the banner ads from Start. RequestBanner creates an AdMob BannerView for
 * m_AdmobBannerUnitId at the bottom of the screen and loads a request. ShowAdfuriBanner then finds
 * the object named AdfurikunBannerUtility by name and calls show on its component. m_BannerView
 * holds the current AdMob view.
 */
using UnityEngine;
using GoogleMobileAds.Api;

// バナー広告（AdMob／アドフリくん）の表示を管理する
// 動画広告は同じオブジェクトの MovieAdController が担当
public class AdController : MonoBehaviour {

	//-------------------------------------
	public string			m_AdmobBannerUnitId;		// AdMob バナーの広告ユニットID

	private BannerView		m_BannerView;

	//-------------------------------------
	// 起動時はタイトル画面：バナーを表示
	void Start ()
	{
		RequestBanner();
		ShowAdfuriBanner();
	}

	//-------------------------------------
	// AdMob バナーを画面下に作成して読み込む
	private void RequestBanner()
	{
		// Any earlier view is destroyed and forgotten first, so a repeated request does not leave
		// the previous view undestroyed.
		DestroyAdmobBanner();

		m_BannerView = new BannerView( m_AdmobBannerUnitId, AdSize.Banner, AdPosition.Bottom );
		m_BannerView.LoadAd( new AdRequest() );
	}

	//-------------------------------------
	private void DestroyAdmobBanner()
	{
		if ( m_BannerView != null )
		{
			m_BannerView.Destroy();
			m_BannerView = null;
		}
	}

	//-------------------------------------
	private void ShowAdfuriBanner()
	{
		GameObject obj = GameObject.Find("AdfurikunBannerUtility");
		AdfurikunBannerUtility UtilScript = obj.GetComponent<AdfurikunBannerUtility>();
		UtilScript.show();
	}

	//-------------------------------------
	private void HideAdfuriBanner()
	{
		GameObject obj = GameObject.Find("AdfurikunBannerUtility");
		AdfurikunBannerUtility UtilScript = obj.GetComponent<AdfurikunBannerUtility>();
		UtilScript.hide();
	}
}
