using UnityEngine;
using DG.Tweening;

/// <summary> 言語選択ボードで使用するスクリプト（UIController.m_LanguageBoardPrefab）</summary>
public class LanguageBoard : MonoBehaviour
{
	/// <summary> 閉じるボタンの画像のゲームオブジェクトをアタッチします。 </summary>
	[SerializeField] public GameObject m_CloseImageObj;
	/// <summary> ボードのBGをアタッチします。 </summary>
	[SerializeField] public GameObject m_BGObj;
	/// <summary> ボードのタイトル（テキスト）をアタッチします。 </summary>
	[SerializeField] public GameObject m_LanguageTitleTextObj;
	/// <summary> ボードのタイトル（アラビア語の画像）をアタッチします。 </summary>
	[SerializeField] public GameObject m_ARLanguageTitleImageObj;
	private bool m_OnButton = false;

	/// <summary> Awake:  初期化設定 </summary>
	void Awake()
	{
		//　アスペクト比が3:4の場合
		if( ApplicationController.onAspect34 == true ) {
			m_BGObj.transform.localPosition = new Vector3( 0f, 50f, 0f );
			m_BGObj.GetComponent< RectTransform >().sizeDelta = new Vector2( 860, 1060 );
		}
		SetLocalize();
	}

	//　ボードのタイトルの言語切り替え
	private void SetLocalize()
	{
		if( ApplicationController.language == Const.Language.ARABIC ) {
			m_LanguageTitleTextObj.SetActive( false );
			m_ARLanguageTitleImageObj.SetActive( true );
		} else {
			m_LanguageTitleTextObj.SetActive( true );
			m_ARLanguageTitleImageObj.SetActive( false );
		}
	}

	//　言語ボタン操作（_language は Const.Language の値）
	public void OnLanguageButton( int _language )
	{
		//　ロック判定
		if( m_OnButton == true ) {
			return;
		}
		//　システムボタンのタップ音を鳴らす
		GameObject.FindWithTag( "AudioMixerController" ).SendMessage( "PlaySystemButtonTapSound" );

		//　言語を保存
		ApplicationController.language = _language;
		PlayerPrefs.SetInt( Const.PlayerPrefsKey.Language, ApplicationController.language );
		PlayerPrefs.Save();

		//　テキストの言語を切り替える（LocalizeProc は private なのでメッセージで呼ぶ）
		GameObject.FindWithTag( "ApplicationController" ).SendMessage( "LocalizeProc" );

		//　タイトル画面のアラビア語の画像切り替えを反映する
		//　（TitleUIObj と TitleButtonObj は OnEnable で SetLocalize を呼ぶだけなので、表示中のものにだけ直接送る。
		//　　非表示のものは次に表示されたときに OnEnable で切り替わる）
		foreach( TitleUIObj titleUI in FindObjectsOfType< TitleUIObj >() ) {
			titleUI.SendMessage( "SetLocalize" );
		}
		foreach( TitleButtonObj titleButton in FindObjectsOfType< TitleButtonObj >() ) {
			titleButton.SendMessage( "SetLocalize" );
		}

		//　このボードのタイトルも切り替える
		SetLocalize();
	}

	//　閉じる操作
	public void OnCloseButton()
	{
		//　ロック判定
		if( m_OnButton == true ) {
			return;
		}
		//　システムボタンのタップ音を鳴らす
		GameObject.FindWithTag( "AudioMixerController" ).SendMessage( "PlaySystemButtonTapSound" );

		m_OnButton = true;
		//　閉じるボタンの画像を拡大縮小させてからボードを消す
		m_CloseImageObj.transform.DOPunchScale( new Vector3( 0.5f, 0.5f, 0.5f ), 0.2f ).OnComplete( () => {
			Destroy( gameObject );
		} );
	}
}
