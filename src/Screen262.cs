/*
 * Runs a fifteen-piece lock puzzle in which each piece holds a small integer state, drawn as a
 * sprite from either a two-frame or a four-frame array, and each tap advances one piece
 * cyclically. State is read from the ApplicationController.dengenPuzzle digit string in Start and
 * written back to it by OnBackButton, so progress survives leaving the screen. Every tap handler
 * and the fuse handler end in CheckAngo. CheckAngo compares the joined digits with a fixed code,
 * but only once the fuse item's status is DELETE_ITEM. A match sends UnlockKey to the lock object
 * and sets and saves the SHIKAKE16 event, after which the tap handlers and OnFuseButton return at
 * their first guard.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Screen262 : MonoBehaviour {
	/// <summary>
	/// Images for pieces a to o, in the same order as CONST_INDEX_a to CONST_INDEX_o and as the
	/// digits of dengenPuzzle.
	/// </summary>
	public Image m_Image262aImage;
	public Image m_Image262bImage;
	public Image m_Image262cImage;
	public Image m_Image262dImage;
	public Image m_Image262eImage;
	public Image m_Image262fImage;
	public Image m_Image262gImage;
	public Image m_Image262hImage;
	public Image m_Image262iImage;
	public Image m_Image262jImage;
	public Image m_Image262kImage;
	public Image m_Image262lImage;
	public Image m_Image262mImage;
	public Image m_Image262nImage;
	public Image m_Image262oImage;
	/// <summary>
	/// Shown when the fuse item's status is DELETE_ITEM, both in Start and after OnFuseButton
	/// accepts the fuse.
	/// </summary>
	public GameObject m_Image262pObj;
	/// <summary>
	/// Receives the UnlockKey message from CheckAngo when the code matches.
	/// </summary>
	public GameObject m_LockImageObj;

	/// <summary>
	/// Position of each piece in m_PuzzleStatus and of its digit in the saved string and in the
	/// code that CheckAngo expects.
	/// </summary>
	private const int CONST_INDEX_a = 0;
	private const int CONST_INDEX_b = 1;
	private const int CONST_INDEX_c = 2;
	private const int CONST_INDEX_d = 3;
	private const int CONST_INDEX_e = 4;
	private const int CONST_INDEX_f = 5;
	private const int CONST_INDEX_g = 6;
	private const int CONST_INDEX_h = 7;
	private const int CONST_INDEX_i = 8;
	private const int CONST_INDEX_j = 9;
	private const int CONST_INDEX_k = 10;
	private const int CONST_INDEX_l = 11;
	private const int CONST_INDEX_m = 12;
	private const int CONST_INDEX_n = 13;
	private const int CONST_INDEX_o = 14;

	/// <summary>
	/// Frames for the two-state pieces a, b, g, h, k, m and n; the array length sets the wrap
	/// point, so their states are 0 or 1.
	/// </summary>
	public Sprite[] m_ImageCode2Sprite = new Sprite[2];
	/// <summary>
	/// Frames for the four-state pieces c, d, e, f, i, j, l and o, whose states run from 0 to 3.
	/// </summary>
	public Sprite[] m_ImageCode4Sprite = new Sprite[4];

	/// <summary>
	/// Current state of each of the fifteen pieces, one entry per digit of the saved string.
	/// </summary>
	private int[] m_PuzzleStatus = new int[15];

	private void Start () {
		// Parses one character per piece, so dengenPuzzle must hold at least fifteen characters
		// and each must be a decimal digit, or Substring or int.Parse throws; a digit beyond its
		// piece's sprite array also fails at the lookups below.
		for (int i = 0; i < m_PuzzleStatus.Length; i++) {
			m_PuzzleStatus [i] = int.Parse (ApplicationController.dengenPuzzle.Substring( i, 1 )); 
		}

		// Draws every piece from its restored state so the screen matches the saved arrangement
		// before any tap.
		m_Image262aImage.sprite = m_ImageCode2Sprite [m_PuzzleStatus [CONST_INDEX_a]];
		m_Image262bImage.sprite = m_ImageCode2Sprite [m_PuzzleStatus [CONST_INDEX_b]];
		m_Image262cImage.sprite = m_ImageCode4Sprite [m_PuzzleStatus [CONST_INDEX_c]];
		m_Image262dImage.sprite = m_ImageCode4Sprite [m_PuzzleStatus [CONST_INDEX_d]];
		m_Image262eImage.sprite = m_ImageCode4Sprite [m_PuzzleStatus [CONST_INDEX_e]];
		m_Image262fImage.sprite = m_ImageCode4Sprite [m_PuzzleStatus [CONST_INDEX_f]];
		m_Image262gImage.sprite = m_ImageCode2Sprite [m_PuzzleStatus [CONST_INDEX_g]];
		m_Image262hImage.sprite = m_ImageCode2Sprite [m_PuzzleStatus [CONST_INDEX_h]];
		m_Image262iImage.sprite = m_ImageCode4Sprite [m_PuzzleStatus [CONST_INDEX_i]];
		m_Image262jImage.sprite = m_ImageCode4Sprite [m_PuzzleStatus [CONST_INDEX_j]];
		m_Image262kImage.sprite = m_ImageCode2Sprite [m_PuzzleStatus [CONST_INDEX_k]];
		m_Image262lImage.sprite = m_ImageCode4Sprite [m_PuzzleStatus [CONST_INDEX_l]];
		m_Image262mImage.sprite = m_ImageCode2Sprite [m_PuzzleStatus [CONST_INDEX_m]];
		m_Image262nImage.sprite = m_ImageCode2Sprite [m_PuzzleStatus [CONST_INDEX_n]];
		m_Image262oImage.sprite = m_ImageCode4Sprite [m_PuzzleStatus [CONST_INDEX_o]];

		// A fuse already in DELETE_ITEM status was placed on an earlier visit, so its image is
		// restored; any other status keeps the image hidden.
		if (ApplicationController.itemInfo [Const.Item.FUSE] == Const.ItemInfo.DELETE_ITEM) {
			m_Image262pObj.SetActive (true);
		} else {
			m_Image262pObj.SetActive (false);
		}
	}

	/// <summary>
	/// 導火線をクリックするとカギが回って解除
	/// </summary>
	public void OnFuseButton() {
		// Once SHIKAKE16 is ON the puzzle is solved and the fuse slot no longer reacts.
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE16] == Const.EventInfo.ON) {
			return;
		}

		// The fuse is accepted only while its status is SELECT_ITEM; DELETE_ITEM or any other
		// status returns with no effect.
		if (ApplicationController.itemInfo [Const.Item.FUSE] == Const.ItemInfo.DELETE_ITEM) {
			return;
		}
		if (ApplicationController.itemInfo [Const.Item.FUSE] != Const.ItemInfo.SELECT_ITEM) {
			return;
		}

		m_Image262pObj.SetActive (true);
		GameObject.FindWithTag ("AudioMixerController").SendMessage ("PlaySetFuseSound");
		// SendMessage delivers synchronously, so CheckAngo's fuse guard sees whatever status the
		// DeleteItem handler leaves; if the pieces already show the code, placing the fuse can
		// unlock at once.
		GameObject.FindWithTag ("GameController").SendMessage ("DeleteItem", Const.Item.FUSE);

		CheckAngo ();
	}

	/// <summary>
	/// Image262a赤色ボタンがクリックされたとき
	/// </summary>
	public void OnImage262aButton() {
		// Each piece handler has this shape: ignore taps after solving, play the tap sound,
		// advance the state, redraw that one Image, then test the code.
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE16] == Const.EventInfo.ON) {
			return;
		}

		PlayPuzzleSound ();
		// Piece a has two frames, so passing that array's length makes its state go 0, 1, 0.
		UpdatePuzzleStatus (CONST_INDEX_a, m_ImageCode2Sprite.Length);
		m_Image262aImage.sprite = m_ImageCode2Sprite [m_PuzzleStatus [CONST_INDEX_a]];

		CheckAngo ();
	}

	private void PlayPuzzleSound() {
		GameObject.FindWithTag ("AudioMixerController").SendMessage ("PlayButtonTapSound");
	}

	/// <summary>
	/// Adds one and resets to 0 when the value reaches _length; for a four-frame piece, 3 becomes 4
	/// and is reset to 0, giving the cycle 0, 1, 2, 3, 0.
	/// </summary>
	private void UpdatePuzzleStatus(int _index, int _length) {
		m_PuzzleStatus [_index] += 1;
		if (m_PuzzleStatus [_index] >= _length) {
			m_PuzzleStatus [_index] = 0;
		}
	}

	/// <summary>
	/// Tests the arrangement after each change; because of the fuse guard, the pieces can be set
	/// before or after the fuse is placed, and whichever step comes last triggers the unlock.
	/// </summary>
	private void CheckAngo() {
		// 導火線を燃やしていないと何もしない
		if (ApplicationController.itemInfo [Const.Item.FUSE] != Const.ItemInfo.DELETE_ITEM) {
			return;
		}

		// 電源ロックの状態を変数化
		string _puzzle = m_PuzzleStatus[CONST_INDEX_a].ToString();
		for (int i = 1; i < m_PuzzleStatus.Length; i++) {
			_puzzle += m_PuzzleStatus [i].ToString();
		}

		// 正解か確認(脱出番号：001001113213002)
		if (_puzzle == "001001113213002") {
			// 表示されたいたロック画像をメソッドで解除
			m_LockImageObj.SendMessage("UnlockKey");

			// イベントフラグON
			ApplicationController.eventInfo [Const.Event.SHIKAKE16] = Const.EventInfo.ON;

			// イベントを保存
			GameObject.FindWithTag ("GameController").SendMessage ("SaveEventInfo");
		}
	}

	public void OnBackButton() {
		// Writes the states back as a fifteen-digit string in the order Start reads them, so the
		// next visit restores this arrangement.
		ApplicationController.dengenPuzzle = m_PuzzleStatus [0].ToString();
		for (int i = 1; i < m_PuzzleStatus.Length; i++) {
			ApplicationController.dengenPuzzle += m_PuzzleStatus [i].ToString();
		}

		// The next screen depends on the SHIKAKE16 flag: screen 261 while it is OFF, and screen
		// 270 for any other value.
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE16] == Const.EventInfo.OFF) {
			GameObject.FindWithTag ("PanelWall").SendMessage ("OnScreenButton", 261);	// 電源マップ
		} else {
			GameObject.FindWithTag ("PanelWall").SendMessage ("OnScreenButton", 270);	// 電源マップ
		}
	}

	/// <summary>
	/// Image262b赤色ボタンがクリックされたとき
	/// </summary>
	public void OnImage262bButton() {
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE16] == Const.EventInfo.ON) {
			return;
		}

		PlayPuzzleSound ();
		UpdatePuzzleStatus (CONST_INDEX_b, m_ImageCode2Sprite.Length);
		m_Image262bImage.sprite = m_ImageCode2Sprite [m_PuzzleStatus [CONST_INDEX_b]];

		CheckAngo ();
	}

	/// <summary>
	/// Image262c橙・緑ボタンがクリックされたとき
	/// </summary>
	public void OnImage262cButton() {
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE16] == Const.EventInfo.ON) {
			return;
		}

		PlayPuzzleSound ();
		// Four-frame pieces pass the length of the same array they are drawn from, which keeps
		// each state within the frames available.
		UpdatePuzzleStatus (CONST_INDEX_c, m_ImageCode4Sprite.Length);
		m_Image262cImage.sprite = m_ImageCode4Sprite [m_PuzzleStatus [CONST_INDEX_c]];

		CheckAngo ();
	}

	/// <summary>
	/// Image262d橙・緑ボタンがクリックされたとき
	/// </summary>
	public void OnImage262dButton() {
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE16] == Const.EventInfo.ON) {
			return;
		}

		PlayPuzzleSound ();
		UpdatePuzzleStatus (CONST_INDEX_d, m_ImageCode4Sprite.Length);
		m_Image262dImage.sprite = m_ImageCode4Sprite [m_PuzzleStatus [CONST_INDEX_d]];

		CheckAngo ();
	}

	/// <summary>
	/// Image262e橙・緑ボタンがクリックされたとき
	/// </summary>
	public void OnImage262eButton() {
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE16] == Const.EventInfo.ON) {
			return;
		}

		PlayPuzzleSound ();
		UpdatePuzzleStatus (CONST_INDEX_e, m_ImageCode4Sprite.Length);
		m_Image262eImage.sprite = m_ImageCode4Sprite [m_PuzzleStatus [CONST_INDEX_e]];

		CheckAngo ();
	}

	/// <summary>
	/// Image262f橙・緑ボタンがクリックされたとき
	/// </summary>
	public void OnImage262fButton() {
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE16] == Const.EventInfo.ON) {
			return;
		}

		PlayPuzzleSound ();
		UpdatePuzzleStatus (CONST_INDEX_f, m_ImageCode4Sprite.Length);
		m_Image262fImage.sprite = m_ImageCode4Sprite [m_PuzzleStatus [CONST_INDEX_f]];

		CheckAngo ();
	}

	/// <summary>
	/// Image262g赤色ボタンがクリックされたとき
	/// </summary>
	public void OnImage262gButton() {
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE16] == Const.EventInfo.ON) {
			return;
		}

		PlayPuzzleSound ();
		UpdatePuzzleStatus (CONST_INDEX_g, m_ImageCode2Sprite.Length);
		m_Image262gImage.sprite = m_ImageCode2Sprite [m_PuzzleStatus [CONST_INDEX_g]];

		CheckAngo ();
	}

	/// <summary>
	/// Image262h赤色ボタンがクリックされたとき
	/// </summary>
	public void OnImage262hButton() {
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE16] == Const.EventInfo.ON) {
			return;
		}

		PlayPuzzleSound ();
		UpdatePuzzleStatus (CONST_INDEX_h, m_ImageCode2Sprite.Length);
		m_Image262hImage.sprite = m_ImageCode2Sprite [m_PuzzleStatus [CONST_INDEX_h]];

		CheckAngo ();
	}

	/// <summary>
	/// Image262i橙・緑ボタンがクリックされたとき
	/// </summary>
	public void OnImage262iButton() {
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE16] == Const.EventInfo.ON) {
			return;
		}

		PlayPuzzleSound ();
		UpdatePuzzleStatus (CONST_INDEX_i, m_ImageCode4Sprite.Length);
		m_Image262iImage.sprite = m_ImageCode4Sprite [m_PuzzleStatus [CONST_INDEX_i]];

		CheckAngo ();
	}

	/// <summary>
	/// Image262j橙・緑ボタンがクリックされたとき
	/// </summary>
	public void OnImage262jButton() {
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE16] == Const.EventInfo.ON) {
			return;
		}

		PlayPuzzleSound ();
		UpdatePuzzleStatus (CONST_INDEX_j, m_ImageCode4Sprite.Length);
		m_Image262jImage.sprite = m_ImageCode4Sprite [m_PuzzleStatus [CONST_INDEX_j]];

		CheckAngo ();
	}

	/// <summary>
	/// Image262k赤色ボタンがクリックされたとき
	/// </summary>
	public void OnImage262kButton() {
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE16] == Const.EventInfo.ON) {
			return;
		}

		PlayPuzzleSound ();
		UpdatePuzzleStatus (CONST_INDEX_k, m_ImageCode2Sprite.Length);
		m_Image262kImage.sprite = m_ImageCode2Sprite [m_PuzzleStatus [CONST_INDEX_k]];

		CheckAngo ();
	}

	/// <summary>
	/// Image262l橙・緑ボタンがクリックされたとき
	/// </summary>
	public void OnImage262lButton() {
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE16] == Const.EventInfo.ON) {
			return;
		}

		PlayPuzzleSound ();
		UpdatePuzzleStatus (CONST_INDEX_l, m_ImageCode4Sprite.Length);
		m_Image262lImage.sprite = m_ImageCode4Sprite [m_PuzzleStatus [CONST_INDEX_l]];

		CheckAngo ();
	}

	/// <summary>
	/// Image262m赤色ボタンがクリックされたとき
	/// </summary>
	public void OnImage262mButton() {
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE16] == Const.EventInfo.ON) {
			return;
		}

		PlayPuzzleSound ();
		UpdatePuzzleStatus (CONST_INDEX_m, m_ImageCode2Sprite.Length);
		m_Image262mImage.sprite = m_ImageCode2Sprite [m_PuzzleStatus [CONST_INDEX_m]];

		CheckAngo ();
	}

	/// <summary>
	/// Image262n赤色ボタンがクリックされたとき
	/// </summary>
	public void OnImage262nButton() {
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE16] == Const.EventInfo.ON) {
			return;
		}

		PlayPuzzleSound ();
		UpdatePuzzleStatus (CONST_INDEX_n, m_ImageCode2Sprite.Length);
		m_Image262nImage.sprite = m_ImageCode2Sprite [m_PuzzleStatus [CONST_INDEX_n]];

		CheckAngo ();
	}

	/// <summary>
	/// Image262o橙・緑ボタンがクリックされたとき
	/// </summary>
	public void OnImage262oButton() {
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE16] == Const.EventInfo.ON) {
			return;
		}

		PlayPuzzleSound ();
		// Piece o is a four-frame piece, so its state cycles through 0 to 3 before returning to 0.
		UpdatePuzzleStatus (CONST_INDEX_o, m_ImageCode4Sprite.Length);
		m_Image262oImage.sprite = m_ImageCode4Sprite [m_PuzzleStatus [CONST_INDEX_o]];

		CheckAngo ();
	}

}
