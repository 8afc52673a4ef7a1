/*
 * Stand-in for the Adfurikun ad SDK (an ad service, not rebuilt). Asked to play, a movie utility
 * reports to its source object by SendMessage: START, then FINISH and CLOSE half a second later,
 * or PLAY_FAIL at once when m_NoAdAvailable says that no ad is to be had. Everything is written
 * to the host's output.
 */
using System.Collections;
using UnityEngine;

public abstract class AdfurikunMovieUtility : MonoBehaviour
{
	public enum ADF_MovieStatus { NOT_PREPARED, PREPARE_SUCCESS, START, FINISH, CLOSE, PLAY_FAIL }

	/// <summary>The switch for "no ad is available": playing then fails.</summary>
	public bool m_NoAdAvailable;
	public string m_AppId = "stand-in-app-id";
	GameObject m_SrcObject;

	protected abstract string CallbackName { get; }

	protected void SetSrcObject(GameObject src) => m_SrcObject = src;

	protected void Play()
	{
		Engine.Log.Add("ad: " + GetType().Name + " play" + (m_NoAdAvailable ? " (no ad available)" : ""));
		if (m_NoAdAvailable) Report(ADF_MovieStatus.PLAY_FAIL);
		else StartCoroutine(PlayMovie());
	}

	IEnumerator PlayMovie()
	{
		Report(ADF_MovieStatus.START);
		yield return new WaitForSeconds(0.5f);
		Report(ADF_MovieStatus.FINISH);
		Report(ADF_MovieStatus.CLOSE);
	}

	void Report(ADF_MovieStatus status) =>
		m_SrcObject.SendMessage(CallbackName, new ArrayList { (int)status, m_AppId, "stand-in-network" });

	public void disposeResource() => Engine.Log.Add("ad: " + GetType().Name + " disposed");
}

public class AdfurikunMovieRewardUtility : AdfurikunMovieUtility
{
	protected override string CallbackName => "MovieRewardCallback";
	public void setMovieRewardSrcObject(GameObject src) => SetSrcObject(src);
	public void playMovieReward() => Play();
}

public class AdfurikunMovieInterstitialUtility : AdfurikunMovieUtility
{
	protected override string CallbackName => "MovieInterstitialCallback";
	public void setMovieInterstitialSrcObject(GameObject src) => SetSrcObject(src);
	public void playMovieInterstitial() => Play();
}
