/*
 * Starts reward and interstitial movies and reacts to their status callbacks. On its first Update
 * it hands its GameObject to both movie utilities. The Show methods hide the banners and start
 * playback; ShowMovieAds and ShowMovieAdsForAnswer first record which board to show. The callbacks
 * cast the status to each utility's enum. They stop music on reward start, show the hint or answer
 * board on finish, and on close or failure restore portrait orientation, banners and, for reward
 * movies, music.
 */
using UnityEngine;
using System.Collections;

public class MovieAdController : MonoBehaviour {

	//-------------------------------------
	private enum SCENE_STATE {
		/// <summary>
		/// MAIN and END hold their value; in Update, QUIT_WAIT advances to QUIT and QUIT to END on
		/// successive frames.
		/// </summary>
		MAIN,
		QUIT_WAIT,
		QUIT,
		END,
	};

	/// <summary>
	/// Values for m_PlayMovieType. The default 0 equals SHOW_HINT.
	/// </summary>
	private const int		SHOW_HINT = 0;
	private const int		SHOW_ANSWER = 1;
	
	//-------------------------------------
	private int				m_PlayMovieType;
	/// <summary>
	/// While onLoad is true, refreshTimer accumulates frame time; Update clears onLoad once the
	/// timer reaches 60 seconds.
	/// </summary>
	private bool			onLoad;
	private float			refreshTimer = 0.0f;
	private bool 			initialized = false;
	private SCENE_STATE		sceneState = SCENE_STATE.MAIN;

	//-------------------------------------
	void Update () 
	{
		//---------------------------------
		// 初期化
		if ( 	initialized == false ) 
		{
			// The flag is set first, so the lookup and registration happen on the first Update
			// only.
			initialized = true;
			GameObject objReward = GameObject.Find("AdfurikunMovieRewardUtility");
			GameObject objInter = GameObject.Find("AdfurikunMovieInterstitialUtility");
			AdfurikunMovieRewardUtility	rewardUtil = objReward.GetComponent<AdfurikunMovieRewardUtility>();
			AdfurikunMovieInterstitialUtility interUtil = objInter.GetComponent<AdfurikunMovieInterstitialUtility>();
			rewardUtil.setMovieRewardSrcObject( this.gameObject );
			interUtil.setMovieInterstitialSrcObject( this.gameObject );
		}

		//---------------------------------
		switch ( sceneState )
		{
		case SCENE_STATE.MAIN:
			break;
		case SCENE_STATE.QUIT_WAIT:
			sceneState = SCENE_STATE.QUIT;
			break;
		case SCENE_STATE.QUIT:
			sceneState = SCENE_STATE.END;
			break;
		case SCENE_STATE.END:
			break;
		}

		//---------------------------------
		if ( onLoad == true )
		{
			refreshTimer += Time.deltaTime;
			if ( refreshTimer >= 60.0f )
			{
				onLoad = false;
			}
		}
	}

	//-------------------------------------
	private void ShowMovieAds()
	{
		//-----------------------------
		DeleteAdBanner();

		//-----------------------------
		m_PlayMovieType = SHOW_HINT;
		// The type is stored before playback starts, because the FINISH status arrives later and
		// reads it to pick the board.
		GameObject obj = GameObject.Find("AdfurikunMovieRewardUtility");
		AdfurikunMovieRewardUtility UtilScript = obj.GetComponent<AdfurikunMovieRewardUtility>();
		UtilScript.playMovieReward();
	}
	
	//-------------------------------------
	private void ShowMovieAdsForAnswer()
	{
		//-----------------------------
		DeleteAdBanner();

		//-----------------------------
		m_PlayMovieType = SHOW_ANSWER;
		// Differs from ShowMovieAds only in the stored type, SHOW_ANSWER.
		GameObject obj = GameObject.Find("AdfurikunMovieRewardUtility");
		AdfurikunMovieRewardUtility UtilScript = obj.GetComponent<AdfurikunMovieRewardUtility>();
		UtilScript.playMovieReward();
	}

	//-------------------------------------
	private void ShowMovieInterstitialAds()
	{
		//-----------------------------
		DeleteAdBanner();

		//-----------------------------
		GameObject obj = GameObject.Find("AdfurikunMovieInterstitialUtility");
		// No type is recorded, because the interstitial callback shows no board.
		AdfurikunMovieInterstitialUtility UtilScript = obj.GetComponent<AdfurikunMovieInterstitialUtility>();
		UtilScript.playMovieInterstitial();
	}

	//-------------------------------------
	private void DeleteAdBanner()
	{
		GameObject ad;
		// Both banners are removed before any movie plays; DispAdBanner is the counterpart that
		// brings them back after close or failure.
		ad = GameObject.FindWithTag("AdController");
		ad.SendMessage("DestroyAdmobBanner");
		ad.SendMessage("HideAdfuriBanner");
	}
	
	//-------------------------------------
	private void DispAdBanner()
	{
		GameObject ad;
		ad = GameObject.FindWithTag("AdController");
		ad.SendMessage("RequestBanner");
		ad.SendMessage("ShowAdfuriBanner");
	}
	
	//-------------------------------------
	private void DisposeResourceAds() 
	{
		// In debug builds this returns before touching either utility.
		if (Debug.isDebugBuild == true) 
		{
			return;
		}

		//-----------------------------
		GameObject objReward = GameObject.Find("AdfurikunMovieRewardUtility");
		GameObject objInter = GameObject.Find("AdfurikunMovieInterstitialUtility");	
		AdfurikunMovieRewardUtility	rewardUtil = objReward.GetComponent<AdfurikunMovieRewardUtility>();
		AdfurikunMovieInterstitialUtility interUtil = objInter.GetComponent<AdfurikunMovieInterstitialUtility>();
		
		rewardUtil.disposeResource();
		interUtil.disposeResource();
	}
		
	//---------------------------------
	private void CheckScreenOrientation()
	{
		// Forces portrait. It is called after a movie closes or fails to play.
		Screen.orientation = ScreenOrientation.Portrait;
	}
	
	//-------------------------------------
	private void MovieRewardCallback(ArrayList vars) 
	{
		// Expected layout of vars: [0] a boxed int status, then two strings. Unboxing throws
		// InvalidCastException if element 0 is not an int.
		int status = (int)vars[0];
		string appId = (string)vars[1];
		string adnetworkKey = (string)vars[2];
		
		// An int with no matching enum member falls to default and does nothing.
		AdfurikunMovieRewardUtility.ADF_MovieStatus adfMovieRewardStatus
			= (AdfurikunMovieRewardUtility.ADF_MovieStatus)status;
		
		switch( adfMovieRewardStatus )
		{
		case AdfurikunMovieRewardUtility.ADF_MovieStatus.PREPARE_SUCCESS:
			Debug.Log("*** 準備完了 ***");
			break;
		case AdfurikunMovieRewardUtility.ADF_MovieStatus.START:
			Debug.Log("*** 再生開始 ***");
			// Music stops when a reward movie starts and is restarted only on PLAY_FAIL or CLOSE.
			GameObject.FindWithTag("GameController").SendMessage("StopMusic");
			break;
		case AdfurikunMovieRewardUtility.ADF_MovieStatus.FINISH:
			Debug.Log("*** 再生完了 ***");

			// FINISH only shows the board. Orientation, music and banners come back on the later
			// CLOSE status.
			if ( m_PlayMovieType == SHOW_HINT )
			{
				GameObject.FindWithTag("UIController").SendMessage("DispHintBoard");
			}
			else if ( m_PlayMovieType == SHOW_ANSWER )
			{
				GameObject.FindWithTag("UIController").SendMessage("DispAnswerBoard");
			}

			break;
		case AdfurikunMovieRewardUtility.ADF_MovieStatus.PLAY_FAIL:
			Debug.Log("*** 再生失敗 ***");
			// A failure shows the error board, then runs the same restore steps as CLOSE.
			GameObject.FindWithTag("UIController").SendMessage("DispErrorAdsBoard");
			CheckScreenOrientation();
			GameObject.FindWithTag("GameController").SendMessage("PlayMusic");
			DispAdBanner();
			break;
		case AdfurikunMovieRewardUtility.ADF_MovieStatus.CLOSE:
			Debug.Log("*** 動画を閉じた ***");
			CheckScreenOrientation();
			GameObject.FindWithTag("GameController").SendMessage("PlayMusic");
			DispAdBanner();
			break;
		default:
			break;
		}
	}
	
	//-------------------------------------
	void MovieInterstitialCallback(ArrayList vars) 
	{
		int status = (int)vars[0];
		string appId = (string)vars[1];
		string adnetworkKey = (string)vars[2];
		
		AdfurikunMovieInterstitialUtility.ADF_MovieStatus adfMovieInterstitialStatus
			= (AdfurikunMovieInterstitialUtility.ADF_MovieStatus)status;
		
		// Only CLOSE and PLAY_FAIL act here, and both restore orientation and banners. There is no
		// music step, since music is stopped only by the reward START status.
		switch( adfMovieInterstitialStatus )
		{
		case AdfurikunMovieInterstitialUtility.ADF_MovieStatus.PREPARE_SUCCESS:
			break;
		case AdfurikunMovieInterstitialUtility.ADF_MovieStatus.START:
			break;
		case AdfurikunMovieInterstitialUtility.ADF_MovieStatus.FINISH:
			break;
		case AdfurikunMovieInterstitialUtility.ADF_MovieStatus.CLOSE:
			CheckScreenOrientation();
			DispAdBanner();
			break;
		case AdfurikunMovieInterstitialUtility.ADF_MovieStatus.PLAY_FAIL:
			CheckScreenOrientation();
			DispAdBanner();
			break;
		default:
			break;
		}
	}
}
