/*
 * Switches the visible top-level screen between title, play and clear, and creates the game's
 * popup boards on a shared canvas. Its methods are private and are reached by name through
 * SendMessage, for example from the boards below, which send DispMenuButton, UnDispMenuButton,
 * DispHintBoard and DispAnswerBoard, so renaming a method breaks those string-based calls. The
 * screen methods toggle fixed scene objects. Each board method instantiates a prefab under
 * canvasParent and positions it. Close-up boards sit at y = 50, or at y = 40 when
 * ApplicationController.onAspect34 is true.
 */
using UnityEngine;
using DG.Tweening;

public class UIController : MonoBehaviour
{
    /// <summary>
    /// DispTitle moves this root back to its local origin before sending ClearScreen to the
    /// PanelWall-tagged object.
    /// </summary>
    public GameObject m_PanelWallsObj;
    public GameObject m_TitleObj;
    public GameObject m_TitleUIObj;
    public GameObject m_GameObj;
    public GameObject m_ClearObj;
    /// <summary>
    /// The ad panel is shown on the title and play screens, and DispGameClear is the method here
    /// that hides it.
    /// </summary>
    public GameObject m_AdPanelObj;
    public GameObject m_MenuButtonObj;
    public GameObject m_TitleButtonObj;

    /// <summary>
    /// Every instantiated board is attached here with worldPositionStays set to false, so its
    /// prefab-local layout is kept relative to the canvas.
    /// </summary>
    public RectTransform canvasParent;
    /// <summary>
    /// Each prefab gets a fresh instance per call of its Disp method. The one exception is
    /// DispZoomItemBoard, which first destroys an existing board tagged ZoomItemBoard.
    /// </summary>
    public GameObject m_MenuBoardPrefab;
    public GameObject m_HowToPlayBoardPrefab;
    public GameObject m_LanguageBoardPrefab;
    public GameObject m_SoundBoardPrefab;
    public GameObject m_ZoomItemBoardPrefab;
    public GameObject m_ZoomMemoBoardPrefab;
    public GameObject m_ZoomBookBoardPrefab;
    
    public GameObject m_WatchAdsBoardPrefab;
    public GameObject m_WatchAdsAnswerBoardPrefab;

    public GameObject m_NewGameKakuninBoardPrefab;

    public GameObject m_HintBoardPrefab;
    public GameObject m_AnswerBoardPrefab;

    public GameObject m_ErrorAdsBoardPrefab;

    /// <summary>
    /// These close-up boards use the same placement as the item, memo and book zoom boards.
    /// </summary>
    public GameObject m_SaraNoUraBoardPrefab;
    public GameObject m_ShikakePCBoardPrefab;
    public GameObject m_ZoomHidariMonitorBoardPrefab;
    public GameObject m_ZoomMigiMonitorBoardPrefab;
    public GameObject m_ZoomHintHidariMonitorBoardPrefab;
    public GameObject m_ZoomHintNakaMonitorBoardPrefab;
    public GameObject m_ZoomHintMigiMonitorBoardPrefab;
    public GameObject m_ShikakeRoboABoardPrefab;
    public GameObject m_ShikakeRoboBBoardPrefab;

    
    // タイトル表示
    void DispTitle(){

        // パネルリセット
        m_PanelWallsObj.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        // An active object tagged PanelWall must exist, because FindWithTag returns null when
        // nothing matches and the SendMessage call on null would throw.
        GameObject.FindWithTag("PanelWall").SendMessage("ClearScreen");

        // ステージナンバーのリセット
        ApplicationController.nowScreenNo = 0;

        // 表示切り替え
        m_TitleObj.SetActive(true);
        m_TitleUIObj.SetActive(true);
        m_GameObj.SetActive(false);
        m_ClearObj.SetActive(false);
        // The title screen keeps the ad panel visible and re-enables the title button that
        // DispGamePlay hides.
        m_AdPanelObj.SetActive(true);
        
        m_TitleButtonObj.SetActive(true);


        // FindWithTag skips inactive objects, so the GameController-tagged object must not sit
        // under m_GameObj, which was just deactivated above.
        GameObject.FindWithTag("GameController").SendMessage("StopMusic");
    }

    // ゲーム画面表示
    void DispGamePlay(){

        
        // 表示切り替え
        m_TitleButtonObj.SetActive(false);
        m_TitleObj.SetActive(false);
        m_TitleUIObj.SetActive(false);
        // The play objects are activated before GameStart is sent below, so scripts under
        // m_GameObj have already run Awake and OnEnable when the game controller starts.
        m_GameObj.SetActive(true);
        
        m_ClearObj.SetActive(false);
        m_AdPanelObj.SetActive(true);

        // ゲーム開始
        GameObject.FindWithTag("GameController").SendMessage("GameStart");
    }

    // ゲーム画面を消す
    void UnDispGamePlay(){
        
        // 表示切り替え
        m_GameObj.SetActive(false);
    }

    /// <summary>
    /// This shows the clear screen and hides the title, play and ad panel objects. Unlike
    /// DispTitle, it leaves the menu and title buttons, the panel walls and the music untouched.
    /// </summary>
    void DispGameClear(){

        // 表示切り替え
        m_TitleObj.SetActive(false);
        m_TitleUIObj.SetActive(false);
        m_GameObj.SetActive(false);
        
        m_ClearObj.SetActive(true);
        m_AdPanelObj.SetActive(false);
    }

    
    /// <summary>
    /// This re-shows the room controls: every active MoveButton gets UnHideButton, then the menu
    /// button is enabled. The zoom boards call it when they close, pairing with the
    /// UnDispMenuButton they send from Start.
    /// </summary>
    void DispMenuButton(){

        // FindGameObjectsWithTag returns an empty array when nothing matches, and in that case the
        // loop simply does nothing.
        GameObject[] moveButton = GameObject.FindGameObjectsWithTag("MoveButton");
        for(int i = 0 ; i < moveButton.Length ; i++){
            moveButton[i].SendMessage("UnHideButton");
        }

        m_MenuButtonObj.SetActive(true);
    }

    
    /// <summary>
    /// This hides the same controls while a close-up board is open. A MoveButton that is inactive
    /// is not found by the tag search, either here or in DispMenuButton.
    /// </summary>
    void UnDispMenuButton(){

        GameObject[] moveButton = GameObject.FindGameObjectsWithTag("MoveButton");
        for(int i = 0 ; i < moveButton.Length ; i++){
            moveButton[i].SendMessage("HideButton");
        }

        m_MenuButtonObj.SetActive(false);
    }
    
    
    /// <summary>
    /// Dialog boards like this one are parented without keeping world position and then centred at
    /// local (0, 0, 0).
    /// </summary>
    void DispMenuBoard(){
        GameObject menuBoard = (GameObject)Instantiate (m_MenuBoardPrefab);
		menuBoard.transform.SetParent(canvasParent, false);
        menuBoard.transform.localPosition = new Vector3 (0, 0, 0);
    }
    
    void DispHowToPlayBoard(){
        GameObject howToPlayBoard = (GameObject)Instantiate (m_HowToPlayBoardPrefab);
		howToPlayBoard.transform.SetParent(canvasParent, false);
        howToPlayBoard.transform.localPosition = new Vector3 (0, 0, 0);
    }
    
    void DispLanguageBoard(){
        GameObject languageBoard = (GameObject)Instantiate (m_LanguageBoardPrefab);
		languageBoard.transform.SetParent(canvasParent, false);
        languageBoard.transform.localPosition = new Vector3 (0, 0, 0);
    }
    
    void DispSoundBoard(){
        GameObject soundBoard = (GameObject)Instantiate (m_SoundBoardPrefab);
		soundBoard.transform.SetParent(canvasParent, false);
        soundBoard.transform.localPosition = new Vector3 (0, 0, 0);
    }
    
    
    /// <summary>
    /// This opens the close-up for one inventory item. The item's itemInfo slot is marked ZOOM_ITEM
    /// and saved first; ZoomItemBoard reads that mark for combining and resets it to GET_ITEM on
    /// close.
    /// </summary>
    void DispZoomItemBoard(ZoomItemInfo _info){
        
        // アイテム拡大中に設定を替える
        ApplicationController.itemInfo[_info.itemNo] = Const.ItemInfo.ZOOM_ITEM;
        GameObject.FindWithTag("GameController").SendMessage("SaveItemInfo");
        
        
        // FindWithTag runs before Instantiate, so it can only return an older board, never the one
        // created below.
        GameObject oldZoomItemBoard = GameObject.FindWithTag("ZoomItemBoard");

        if(oldZoomItemBoard != null){
            Destroy(oldZoomItemBoard);
        }
        
        
        // Instantiate has already run the new board's Awake, but not its Start, so DispItem below
        // sets the sprite before Start hides the menu buttons.
        GameObject zoomItemBoard = (GameObject)Instantiate (m_ZoomItemBoardPrefab);
		zoomItemBoard.transform.SetParent(canvasParent, false);
        zoomItemBoard.transform.localPosition = new Vector3 (0, 50.0f, 0);

        // Example: on a 3:4 screen the board is first placed at y = 50 and then moved to y = 40.
        // Otherwise it stays at y = 50.
        if(ApplicationController.onAspect34){
            zoomItemBoard.transform.localPosition = new Vector3 (0.0f, 40.0f, 0.0f);
        }

        // 拡大アイテムのセット
        zoomItemBoard.SendMessage("DispItem", _info);
    }
    
    
    /// <summary>
    /// The memo close-up uses the zoom placement, y = 50 or y = 40 on 3:4 screens, and has no item
    /// state to set.
    /// </summary>
    void DispZoomMemoBoard(){
        
        GameObject zoomMemoBoard = (GameObject)Instantiate (m_ZoomMemoBoardPrefab);
		zoomMemoBoard.transform.SetParent(canvasParent, false);
        zoomMemoBoard.transform.localPosition = new Vector3 (0, 50.0f, 0);

        if(ApplicationController.onAspect34){
            zoomMemoBoard.transform.localPosition = new Vector3 (0.0f, 40.0f, 0.0f);
        }
    }
    
    
    void DispZoomBookBoard(){
        GameObject zoomBookBoard = (GameObject)Instantiate (m_ZoomBookBoardPrefab);
		zoomBookBoard.transform.SetParent(canvasParent, false);
        zoomBookBoard.transform.localPosition = new Vector3 (0, 50.0f, 0);

        if(ApplicationController.onAspect34){
            zoomBookBoard.transform.localPosition = new Vector3 (0.0f, 40.0f, 0.0f);
        }
    }

    /// <summary>
    /// This asks whether to watch a rewarded video for a hint. WatchAdsBoard then either calls
    /// DispHintBoard directly or requests the ad.
    /// </summary>
    void DispWatchAdsBoard(){
		GameObject watchAdsBoard = (GameObject)Instantiate (m_WatchAdsBoardPrefab);
		watchAdsBoard.transform.SetParent(canvasParent, false);
        watchAdsBoard.transform.localPosition = new Vector3 (0, 0, 0);
    }
    /// <summary>
    /// This is the answer counterpart: WatchAdsAnswerBoard either calls DispAnswerBoard directly or
    /// requests the answer ad.
    /// </summary>
    void DispWatchAdsAnswerBoard(){
        GameObject watchAdsAnswerBoard = (GameObject)Instantiate (m_WatchAdsAnswerBoardPrefab);
		watchAdsAnswerBoard.transform.SetParent(canvasParent, false);
        watchAdsAnswerBoard.transform.localPosition = new Vector3 (0, 0, 0);
    }

    void DispNewGameKakuninBoard(){
        GameObject newGameKakuninBoard = (GameObject)Instantiate (m_NewGameKakuninBoardPrefab);
		newGameKakuninBoard.transform.SetParent(canvasParent, false);
        newGameKakuninBoard.transform.localPosition = new Vector3 (0, 0, 0);
    }

    void DispHintBoard(){
        GameObject hintBoard = (GameObject)Instantiate (m_HintBoardPrefab);
		hintBoard.transform.SetParent(canvasParent, false);
        hintBoard.transform.localPosition = new Vector3 (0, 0, 0);
    }

    /// <summary>
    /// The answer board is created first. Then the first active board tagged HintBoard, if there is
    /// one, is destroyed, so the two are not left stacked.
    /// </summary>
    void DispAnswerBoard(){

        GameObject answerBoard = (GameObject)Instantiate (m_AnswerBoardPrefab);
		answerBoard.transform.SetParent(canvasParent, false);
        answerBoard.transform.localPosition = new Vector3 (0, 0, 0);

        GameObject hintBoard = GameObject.FindWithTag("HintBoard");
        if(hintBoard != null){
            Destroy(hintBoard);
        }
    }

    /// <summary>
    /// This board is centred at the canvas origin like the other dialogs, not at the zoom offset,
    /// and changes no game state.
    /// </summary>
    void DispErrorAdsBoard(){
        GameObject errorAdsBoard = (GameObject)Instantiate (m_ErrorAdsBoardPrefab);
		errorAdsBoard.transform.SetParent(canvasParent, false);
        errorAdsBoard.transform.localPosition = new Vector3 (0, 0, 0);
    }

    /// <summary>
    /// The puzzle and monitor close-ups from here down all repeat the zoom placement: y = 50, or y
    /// = 40 when onAspect34 is true.
    /// </summary>
    void DispSaraNoUraBoard(){

        GameObject saraNoUraBoard = (GameObject)Instantiate (m_SaraNoUraBoardPrefab);
		saraNoUraBoard.transform.SetParent(canvasParent, false);
        saraNoUraBoard.transform.localPosition = new Vector3 (0, 50.0f, 0);

        if(ApplicationController.onAspect34){
            saraNoUraBoard.transform.localPosition = new Vector3 (0.0f, 40.0f, 0.0f);
        }
    }

    void DispShikakePCBoard(){

        GameObject shikakePCBoard = (GameObject)Instantiate (m_ShikakePCBoardPrefab);
		shikakePCBoard.transform.SetParent(canvasParent, false);
        shikakePCBoard.transform.localPosition = new Vector3 (0, 50.0f, 0);

        if(ApplicationController.onAspect34){
            shikakePCBoard.transform.localPosition = new Vector3 (0.0f, 40.0f, 0.0f);
        }
    }
    
    void DispZoomHidariMonitorBoard(){

        GameObject zoomHidariMonitorBoard = (GameObject)Instantiate (m_ZoomHidariMonitorBoardPrefab);
		zoomHidariMonitorBoard.transform.SetParent(canvasParent, false);
        zoomHidariMonitorBoard.transform.localPosition = new Vector3 (0, 50.0f, 0);

        if(ApplicationController.onAspect34){
            zoomHidariMonitorBoard.transform.localPosition = new Vector3 (0.0f, 40.0f, 0.0f);
        }
    }

    void DispZoomMigiMonitorBoard(){

        GameObject zoomMigiMonitorBoard = (GameObject)Instantiate (m_ZoomMigiMonitorBoardPrefab);
		zoomMigiMonitorBoard.transform.SetParent(canvasParent, false);
        zoomMigiMonitorBoard.transform.localPosition = new Vector3 (0, 50.0f, 0);

        if(ApplicationController.onAspect34){
            zoomMigiMonitorBoard.transform.localPosition = new Vector3 (0.0f, 40.0f, 0.0f);
        }
    }
    
    void DispZoomHintHidariMonitorBoard(){

        GameObject zoomHintHidariMonitorBoard = (GameObject)Instantiate (m_ZoomHintHidariMonitorBoardPrefab);
		zoomHintHidariMonitorBoard.transform.SetParent(canvasParent, false);
        zoomHintHidariMonitorBoard.transform.localPosition = new Vector3 (0, 50.0f, 0);

        if(ApplicationController.onAspect34){
            zoomHintHidariMonitorBoard.transform.localPosition = new Vector3 (0.0f, 40.0f, 0.0f);
        }
    }

    void DispZoomHintNakaMonitorBoard(){

        GameObject zoomHintNakaMonitorBoard = (GameObject)Instantiate (m_ZoomHintNakaMonitorBoardPrefab);
		zoomHintNakaMonitorBoard.transform.SetParent(canvasParent, false);
        zoomHintNakaMonitorBoard.transform.localPosition = new Vector3 (0, 50.0f, 0);

        if(ApplicationController.onAspect34){
            zoomHintNakaMonitorBoard.transform.localPosition = new Vector3 (0.0f, 40.0f, 0.0f);
        }
    }

    void DispZoomHintMigiMonitorBoard(){

        GameObject zoomHintMigiMonitorBoard = (GameObject)Instantiate (m_ZoomHintMigiMonitorBoardPrefab);
		zoomHintMigiMonitorBoard.transform.SetParent(canvasParent, false);
        zoomHintMigiMonitorBoard.transform.localPosition = new Vector3 (0, 50.0f, 0);

        if(ApplicationController.onAspect34){
            zoomHintMigiMonitorBoard.transform.localPosition = new Vector3 (0.0f, 40.0f, 0.0f);
        }
    }

    void DispShikakeRoboABoard(){

        GameObject shikakeRoboABoard = (GameObject)Instantiate (m_ShikakeRoboABoardPrefab);
		shikakeRoboABoard.transform.SetParent(canvasParent, false);
        shikakeRoboABoard.transform.localPosition = new Vector3 (0, 50.0f, 0);

        if(ApplicationController.onAspect34){
            shikakeRoboABoard.transform.localPosition = new Vector3 (0.0f, 40.0f, 0.0f);
        }
    }

    void DispShikakeRoboBBoard(){

        GameObject shikakeRoboBBoard = (GameObject)Instantiate (m_ShikakeRoboBBoardPrefab);
		shikakeRoboBBoard.transform.SetParent(canvasParent, false);
        shikakeRoboBBoard.transform.localPosition = new Vector3 (0, 50.0f, 0);

        if(ApplicationController.onAspect34){
            shikakeRoboBBoard.transform.localPosition = new Vector3 (0.0f, 40.0f, 0.0f);
        }
    }
}
