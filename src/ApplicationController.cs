/*
 * Holds the game's shared state in static fields and sets it up at launch. It resets puzzle state,
 * loads settings and progress from PlayerPrefs or picks first-run defaults, applies the language,
 * shows the title and passes sound settings to the AudioMixerController object. Other scripts read
 * and change these statics directly, for example eventInfo and itemInfo. Events and items are
 * stored as strings with one digit per slot, while the item table uses one integer key per slot.
 * DeleteDataProc clears only progress keys and leaves settings in place.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;
using AutoLocalization;

public class ApplicationController : MonoBehaviour
{
	/// <summary>
	/// Version set in the Inspector; DataLoadProc raises the stored version to it but never lowers
	/// it.
	/// </summary>
	public int setVersionNo;
	public GameObject m_DebugObj;
	public Text m_DebugScreenText;

	public static int versionNo;
	public static int soundOn;
	public static int language;
	public static float musicVolume;			// ＢＧＭ
	public static float effectVolume;			// 効果音
	public static int[] eventInfo = new int[40];   		// ゲームイベント進行状態
	public static int[] itemInfo = new int[20];    		// アイテム所持状態
	public static int[] itemTBL = new int[6];      		// アイテム格納データテーブル
	public static int[] saveEventInfo = new int[40];
	public static int[] saveItemInfo = new int[20];
	public static int[] saveItemTBL = new int[6];
	public static int[] tamagoStatus = new int[4];	// たまご表裏状態
	public static int[] candleStatus = new int[3];	// ろうそく状態
	public static int[] shikakeSuji3Pass = new int[3];	// 数字仕掛け数３解除状態
	public static int[] shikakeSuji4Pass = new int[4];	// 数字仕掛け数４解除状態
	public static int[] shikake20Pass = new int[3];		// くじ引き仕掛け解除状態
	public static int[] shikake28Pass = new int[4];		// 指輪仕掛け解除状態
	public static int[] kusuriCount = new int[8];
	public static int nowScreenNo = 0;   		// 現在スクリーン番号
	public static int beforeScreenNo = 0;    	// 前回スクリーン番号
	public static int saveGameOn;				// セーブゲームデータの有無
	public static bool onAspect34;				// 画面比が3:4で３があっているかどうか
	public static int minamiCurtainOpen;		// 南カーテン開状態
	public static int nishiCurtainOpen;			// 西カーテン開状態
	public static string dengenPuzzle;			// 14パズル状態
	public static string shikakeMoji4Pass;		// モジナンプレ解除状態
	public static string shikake24Pass;			// 文字レバー状態
	public static int hintNo;					// ヒント画面番号

	// 初回起動時やデータリセット後ゲーム起動時などにPlayerPrefsがないデータを初期なしにする
	void Start ()
	{
		// Turned off so only one touch at a time reaches the game.
		Input.multiTouchEnabled = false;

		SetAspect ();

		// Puzzle state is reset before loading because DataLoadProc does not read these values,
		// and the language must be loaded before LocalizeProc applies it.
		NoSaveGameDataInit ();

		DataLoadProc ();

		LocalizeProc ();

		// The title is shown only after settings and language are loaded, through a message to the
		// UIController object.
		GameObject.FindWithTag ("UIController").SendMessage ("DispTitle");

		// Mute state is applied before the two volumes; the volumes are sent as 0 to 1 values that
		// the mixer side maps to decibels.
		if (soundOn == Const.Sound.SOUND_ON) {
			GameObject.FindWithTag ("AudioMixerController").SendMessage ("UnmuteSoundVolume");
		} else {
			GameObject.FindWithTag ("AudioMixerController").SendMessage ("MuteSoundVolume");
		}

		GameObject.FindWithTag ("AudioMixerController").SendMessage ("SetMusicVolumeValue", musicVolume);
		GameObject.FindWithTag ("AudioMixerController").SendMessage ("SetEffectVolumeValue", effectVolume);

		// The debug panel is always hidden once start-up finishes.
		m_DebugObj.SetActive (false);
	}

	// Update is called once per frame
	void Update ()
	{
	}

	void SetAspect ()
	{
		GetAspect getAspect = new GetAspect ();
		// The 3:4 flag comes from CheckAspect34 and is read by other scripts such as AnswerBoard
		// to adjust layouts.
		onAspect34 = getAspect.CheckAspect34 ();
	}

	/// <summary>
	/// Sets the puzzle state to its starting values: the number, draw and ring locks to all zeros,
	/// and the string puzzles to fixed starting patterns. Both launch and data reset use it.
	/// </summary>
	void NoSaveGameDataInit ()
	{
		// 数字仕掛数３のデータ
		for (int loop = 0; loop < shikakeSuji3Pass.Length; loop++) {
			shikakeSuji3Pass [loop] = 0;
		}

		// 数字仕掛数４のデータ
		for (int loop = 0; loop < shikakeSuji4Pass.Length; loop++) {
			shikakeSuji4Pass [loop] = 0;
		}

		// 14パズルのデータ
		dengenPuzzle = "110110002001110";

		// モジナンプレのデータ
		shikakeMoji4Pass = "AAAA";

		// 仕掛け２０のデータ
		for (int loop = 0; loop < shikake20Pass.Length; loop++) {
			shikake20Pass [loop] = 0;
		}

		// 仕掛け２８のデータ
		for (int loop = 0; loop < shikake28Pass.Length; loop++) {
			shikake28Pass [loop] = 0;
		}

		// 仕掛け２４のデータ
		shikake24Pass = "AAAA";

		// 薬の数のデータ
		for (int loop = 0; loop < kusuriCount.Length; loop++) {
			kusuriCount [loop] = 0;
		}
	}

	/// <summary>
	/// On quit, asks the AdController object to release its ads.
	/// </summary>
	void OnApplicationQuit ()
	{
		GameObject.FindWithTag ("AdController").SendMessage ("DisposeResourceAds");
	}

	// ゲーム起動時のセーブデータ読み込み処理
	//  最初の起動時は変数を初期化する 二回目以降は値を読み込む
	void DataLoadProc ()
	{
		string key;

		// --------- バージョン番号 ---------
		key = Const.PlayerPrefsKey.VersionNo;
		if (PlayerPrefs.HasKey (key)) {  // 二回目以降
			versionNo = PlayerPrefs.GetInt (key);
			// Example: stored 3 with setVersionNo 5 writes 5 back; stored 5 with setVersionNo 3
			// keeps 5 and writes nothing.
			if (versionNo < setVersionNo) {  // バージョンアップしたら
				versionNo = setVersionNo;
				PlayerPrefs.SetInt (key, versionNo);
				PlayerPrefs.Save ();
			}
		} else {  // 最初の起動時
			versionNo = setVersionNo;
			PlayerPrefs.SetInt (key, versionNo);
			PlayerPrefs.Save ();
		}

		// --------- 音OFF ON ---------
		key = Const.PlayerPrefsKey.SoundOn;
		if (PlayerPrefs.HasKey (key)) {  // 二回目以降
			soundOn = PlayerPrefs.GetInt (key);
		} else {  // 最初の起動時
			// First-run defaults for sound and volumes are only held in memory; nothing is written
			// to PlayerPrefs here.
			soundOn = Const.Sound.SOUND_ON;
		}

		// --------- ミュージックボリューム ---------
		key = Const.PlayerPrefsKey.MusicVolume;
		if (PlayerPrefs.HasKey (key)) {  // 二回目以降
			musicVolume = PlayerPrefs.GetFloat (key);
		} else {  // 最初の起動時
			musicVolume = 1f;
		}

		// --------- 効果音ボリューム ---------
		key = Const.PlayerPrefsKey.EffectVolume;
		if (PlayerPrefs.HasKey (key)) {  // 二回目以降
			effectVolume = PlayerPrefs.GetFloat (key);
		} else {  // 最初の起動時
			effectVolume = 1f;
		}

		// --------- セーブゲームデータの有無 ---------
		key = Const.PlayerPrefsKey.SaveGameOn;
		if (PlayerPrefs.HasKey (key)) {  // 二回目以降
			saveGameOn = PlayerPrefs.GetInt (key);
		} else {  // 最初の起動時
			saveGameOn = Const.SaveGame.DATA_NASHI;
		}

		// --------- ゲームイベント進行状態 ---------
		key = Const.PlayerPrefsKey.EventInfo;
		if (PlayerPrefs.HasKey (key)) {  // 二回目以降
			// The saved string holds one decimal digit per event; character i is parsed into
			// eventInfo[i], so it needs at least 40 characters, one per slot.
			string data = PlayerPrefs.GetString (key);
			for (int loop = 0; loop < eventInfo.Length; loop++) {
				eventInfo [loop] = int.Parse (data.Substring (loop, 1));
			}
		} else {  // 最初の起動時
			for (int loop = 0; loop < eventInfo.Length; loop++) {
				eventInfo [loop] = Const.EventInfo.OFF;
			}
		}

		// --------- アイテム所持状態 ---------
		key = Const.PlayerPrefsKey.ItemInfo;
		if (PlayerPrefs.HasKey (key)) {  // 二回目以降
			// Item holdings use the same one-digit-per-slot string, needing at least 20
			// characters.
			string data = PlayerPrefs.GetString (key);
			for (int loop = 0; loop < itemInfo.Length; loop++) {
				itemInfo [loop] = int.Parse (data.Substring (loop, 1));
			}
		} else {  // 最初の起動時
			for (int loop = 0; loop < itemInfo.Length; loop++) {
				itemInfo [loop] = Const.ItemInfo.NO_ITEM;
			}
		}

		// アイテム格納データテーブル保存値初期化
		for (int loop = 0; loop < itemTBL.Length; loop++) {
			itemTBL [loop] = 99;
		}

		// アイテム格納データテーブル（蛍光ペン）
		key = Const.PlayerPrefsKey.Item1;
		if (PlayerPrefs.HasKey (key)) {  // 二回目以降
			itemTBL [0] = PlayerPrefs.GetInt (key);
		}

		// アイテム格納データテーブル（大きな鍵）
		key = Const.PlayerPrefsKey.Item2;
		if (PlayerPrefs.HasKey (key)) {  // 二回目以降
			itemTBL [1] = PlayerPrefs.GetInt (key);
		}

		// アイテム格納データテーブル（小さな鍵）
		key = Const.PlayerPrefsKey.Item3;
		if (PlayerPrefs.HasKey (key)) {  // 二回目以降
			itemTBL [2] = PlayerPrefs.GetInt (key);
		}

		// アイテム格納データテーブル（電池）
		key = Const.PlayerPrefsKey.Item4;
		if (PlayerPrefs.HasKey (key)) {  // 二回目以降
			itemTBL [3] = PlayerPrefs.GetInt (key);
		}

		// アイテム格納データテーブル（ヒューズ）
		key = Const.PlayerPrefsKey.Item5;
		if (PlayerPrefs.HasKey (key)) {  // 二回目以降
			itemTBL [4] = PlayerPrefs.GetInt (key);
		}

		// アイテム格納データテーブル（コンパス）
		key = Const.PlayerPrefsKey.Item6;
		if (PlayerPrefs.HasKey (key)) {  // 二回目以降
			itemTBL [5] = PlayerPrefs.GetInt (key);
		}
		// ---------　言語　---------
		key = Const.PlayerPrefsKey.Language;
		if (PlayerPrefs.HasKey (key)) {  // ２回目以降
			language = PlayerPrefs.GetInt (key);
		} else {  // 初回起動だったら
			// On first run the device language picks the game language, with English for any
			// language not listed. The choice is not written to PlayerPrefs here.
			if (Application.systemLanguage == SystemLanguage.Japanese) {
				language = Const.Language.JAPANESE;
			} else if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified) {
				language = Const.Language.CHINESE_SIMPLIFIED;
			} else if (Application.systemLanguage == SystemLanguage.ChineseTraditional) {
				language = Const.Language.CHINESE_TRADITIONAL;
			} else if (Application.systemLanguage == SystemLanguage.Korean) {
				language = Const.Language.KOREAN;
			} else if (Application.systemLanguage == SystemLanguage.Spanish) {
				language = Const.Language.SPANISH;
			} else if (Application.systemLanguage == SystemLanguage.German) {
				language = Const.Language.GERMAN;
			} else if (Application.systemLanguage == SystemLanguage.French) {
				language = Const.Language.FRENCH;
			} else if (Application.systemLanguage == SystemLanguage.Russian) {
				language = Const.Language.RUSSIAN;
			} else if (Application.systemLanguage == SystemLanguage.Italian) {
				language = Const.Language.ITALIAN;
			} else if (Application.systemLanguage == SystemLanguage.Portuguese) {
				language = Const.Language.PORTUGUESE;
			} else if (Application.systemLanguage == SystemLanguage.Arabic) {
				language = Const.Language.ARABIC;
			} else {
				language = Const.Language.ENGLISH;
			}
		}
	}

	// ゲームデータリセット時データ削除処理
	void DeleteDataProc ()
	{
		// Clears progress in memory and in PlayerPrefs but leaves the version, sound, volume and
		// language keys, so settings survive a reset.
		NoSaveGameDataInit ();

		// Deleting each key as well as clearing the array means the next launch takes the
		// first-run branch of DataLoadProc for these values.
		PlayerPrefs.DeleteKey (Const.PlayerPrefsKey.SaveGameOn);
		saveGameOn = Const.SaveGame.DATA_NASHI;

		PlayerPrefs.DeleteKey (Const.PlayerPrefsKey.EventInfo);
		for (int loop = 0; loop < eventInfo.Length; loop++) {
			eventInfo [loop] = Const.EventInfo.OFF;
		}

		PlayerPrefs.DeleteKey (Const.PlayerPrefsKey.ItemInfo);
		for (int loop = 0; loop < itemInfo.Length; loop++) {
			itemInfo [loop] = Const.ItemInfo.NO_ITEM;
		}

		// Item table slots go back to 99, the same value DataLoadProc gives slots with no saved
		// key.
		for (int loop = 0; loop < itemTBL.Length; loop++) {
			itemTBL [loop] = 99;
		}

		PlayerPrefs.DeleteKey (Const.PlayerPrefsKey.Item1);
		PlayerPrefs.DeleteKey (Const.PlayerPrefsKey.Item2);
		PlayerPrefs.DeleteKey (Const.PlayerPrefsKey.Item3);
		PlayerPrefs.DeleteKey (Const.PlayerPrefsKey.Item4);
		PlayerPrefs.DeleteKey (Const.PlayerPrefsKey.Item5);
		PlayerPrefs.DeleteKey (Const.PlayerPrefsKey.Item6);
	}

	void LocalizeProc ()
	{
		// Maps the stored language value to the localization library's language; any value without
		// its own branch, ARABIC included, selects English.
		if (language == Const.Language.JAPANESE) {
			LocalizationData.Entity.ChangeLanguage (AvailableLanguage.Japanese);
		} else if (language == Const.Language.CHINESE_SIMPLIFIED) {
			LocalizationData.Entity.ChangeLanguage (AvailableLanguage.ChineseSimplified);
		} else if (language == Const.Language.CHINESE_TRADITIONAL) {
			LocalizationData.Entity.ChangeLanguage (AvailableLanguage.ChineseTraditional);
		} else if (language == Const.Language.KOREAN) {
			LocalizationData.Entity.ChangeLanguage (AvailableLanguage.Korean);
		} else if (language == Const.Language.SPANISH) {
			LocalizationData.Entity.ChangeLanguage (AvailableLanguage.Spanish);
		} else if (language == Const.Language.GERMAN) {
			LocalizationData.Entity.ChangeLanguage (AvailableLanguage.German);
		} else if (language == Const.Language.FRENCH) {
			LocalizationData.Entity.ChangeLanguage (AvailableLanguage.French);
		} else if (language == Const.Language.RUSSIAN) {
			LocalizationData.Entity.ChangeLanguage (AvailableLanguage.Russian);
		} else if (language == Const.Language.ITALIAN) {
			LocalizationData.Entity.ChangeLanguage (AvailableLanguage.Italian);
		} else if (language == Const.Language.PORTUGUESE) {
			LocalizationData.Entity.ChangeLanguage (AvailableLanguage.Portuguese);
		} else {
			LocalizationData.Entity.ChangeLanguage (AvailableLanguage.English);
		}
	}
}
