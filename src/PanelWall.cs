/*
 * Switches a single UI canvas between numbered screens by destroying whatever is parented under
 * m_PanelWallCanvasParent and instantiating one prefab chosen by screen number. OnScreenButton is
 * the entry point: it clears the canvas, moves ApplicationController.nowScreenNo into
 * beforeScreenNo, and stores the requested number. It then routes by hundreds through
 * DispScreen1to4 or DispScreen5to9 to one DispScreenN00 switch. Some cases read
 * ApplicationController.eventInfo or itemInfo and build a different screen instead, rewriting
 * nowScreenNo to match. Other cases mark an event flag through SaveEventProc or message scene
 * objects found by tag, so those tagged objects must exist in the scene.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Needs m_PanelWallCanvasParent assigned, because both clearing and every screen case use it as
/// the parent.
/// </summary>
public class PanelWall : MonoBehaviour {

	/********
		変数
	*********/
    public RectTransform m_PanelWallCanvasParent;

    /// <summary>
    /// Prefab references set in the Inspector. Each is instantiated by the switch case whose number
    /// matches its name, except that m_Screen610Prefab also serves 611. A field left unassigned
    /// makes Instantiate fail when its screen is requested, while the other screens keep working.
    /// </summary>
    public GameObject m_Screen100Prefab;
    public GameObject m_Screen103Prefab;
    public GameObject m_Screen110Prefab;
    public GameObject m_Screen111Prefab;
    public GameObject m_Screen112Prefab;
    public GameObject m_Screen113Prefab;
    public GameObject m_Screen114Prefab;
    public GameObject m_Screen115Prefab;
    public GameObject m_Screen120Prefab;
    public GameObject m_Screen121Prefab;
    public GameObject m_Screen150Prefab;
    public GameObject m_Screen160Prefab;
    public GameObject m_Screen170Prefab;
    public GameObject m_Screen180Prefab;
    public GameObject m_Screen181Prefab;
    public GameObject m_Screen200Prefab;
    public GameObject m_Screen210Prefab;
    public GameObject m_Screen220Prefab;
    public GameObject m_Screen250Prefab;
    public GameObject m_Screen260Prefab;
    public GameObject m_Screen261Prefab;
    public GameObject m_Screen262Prefab;
    public GameObject m_Screen263Prefab;
    public GameObject m_Screen270Prefab;
    public GameObject m_Screen300Prefab;
    public GameObject m_Screen310Prefab;
    public GameObject m_Screen320Prefab;
    public GameObject m_Screen400Prefab;
    public GameObject m_Screen410Prefab;
    public GameObject m_Screen411Prefab;
    public GameObject m_Screen412Prefab;
    public GameObject m_Screen420Prefab;
    public GameObject m_Screen421Prefab;
    public GameObject m_Screen430Prefab;
    public GameObject m_Screen431Prefab;
    public GameObject m_Screen432Prefab;
    public GameObject m_Screen500Prefab;
    public GameObject m_Screen510Prefab;
    public GameObject m_Screen511Prefab;
    public GameObject m_Screen512Prefab;
    public GameObject m_Screen520Prefab;
    public GameObject m_Screen521Prefab;
    public GameObject m_Screen522Prefab;
    public GameObject m_Screen600Prefab;
    public GameObject m_Screen610Prefab;
    public GameObject m_Screen620Prefab;
    public GameObject m_Screen700Prefab;
    public GameObject m_Screen710Prefab;
    public GameObject m_Screen711Prefab;
    public GameObject m_Screen712Prefab;
    public GameObject m_Screen750Prefab;
    public GameObject m_Screen751Prefab;
    public GameObject m_Screen760Prefab;
    public GameObject m_Screen800Prefab;
    public GameObject m_Screen810Prefab;
    public GameObject m_Screen811Prefab;
    public GameObject m_Screen820Prefab;
    public GameObject m_Screen830Prefab;
    public GameObject m_Screen900Prefab;
    public GameObject m_Screen910Prefab;
    public GameObject m_Screen911Prefab;
    public GameObject m_Screen912Prefab;
    public GameObject m_Screen913Prefab;
    public GameObject m_Screen920Prefab;
    public GameObject m_Screen930Prefab;
    public GameObject m_Screen931Prefab;
    public GameObject m_Screen932Prefab;
    public GameObject m_Screen933Prefab;
    public GameObject m_Screen934Prefab;
    public GameObject m_Screen935Prefab;
    public GameObject m_Screen936Prefab;
    public GameObject m_Screen940Prefab;


	/********
		関数
	*********/
    //ゲーム開始時の初期処理
    void GameStartInitProc(){
		// The game always starts on screen 100 through the same path as any button press. So
		// beforeScreenNo receives whatever nowScreenNo held before, with its initial value held in
		// ApplicationController.
		OnScreenButton(100);
    }

    //ボタンスクリプトから呼ばれる
    void OnScreenButton(int _screenNo){
        // Clearing comes first so that the new screen ends up as the only child. Unity's Destroy
        // takes effect at the end of the frame, so during this call the old children still exist
        // alongside the new instance.
        ClearScreen();

        // Copying before overwriting keeps the previous screen in beforeScreenNo. For example,
        // going from 210 to 220 leaves beforeScreenNo at 210 and nowScreenNo at 220. The
        // substitution cases below may change nowScreenNo again, but they never touch
        // beforeScreenNo.
        ApplicationController.beforeScreenNo = ApplicationController.nowScreenNo;
        ApplicationController.nowScreenNo = _screenNo;

        // Splits on 500 into two range dispatchers. Values below 500, including zero and
        // negatives, go to the first, and everything from 500 up, however large, goes to the
        // second.
        if(_screenNo < 500){
            DispScreen1to4(_screenNo);            
        }else{
            DispScreen5to9(_screenNo);            
        }
    }

    void ClearScreen(){
        // Iterates only the parent's direct children; grandchildren are destroyed along with their
        // parent. Because destruction is deferred to the end of the frame, the child list does not
        // shrink during this loop. On an empty parent the loop does nothing.
        foreach (Transform child in m_PanelWallCanvasParent.transform) {
            //Canvasの子供へのアクセス
            Destroy(child.gameObject);
        }
    }

    /// <summary>
    /// Picks the hundreds bucket by upper bounds checked in order, so each branch only needs its
    /// top limit. For example, 150 lands in DispScreen100, while 350 fails &lt;=199 and &lt;=299
    /// and lands in DispScreen300. Any number under 100 also lands in DispScreen100 and matches no
    /// case there.
    /// </summary>
    void DispScreen1to4(int _screenNo){
        if(_screenNo <= 199){
            DispScreen100(_screenNo);
        }else if(_screenNo <= 299){
            DispScreen200(_screenNo);
        }else if(_screenNo <= 399){
            DispScreen300(_screenNo);
        }else{
            // Only 400 to 499 reach this branch, because OnScreenButton sends 500 and above to the
            // other dispatcher.
            DispScreen400(_screenNo);
        }
    }

    /// <summary>
    /// Uses the same ordered upper-bound scheme as DispScreen1to4 for 500 and above. The final
    /// branch has no upper limit, so 1000 or more goes to DispScreen900 and finds no case.
    /// </summary>
    void DispScreen5to9(int _screenNo){
        if(_screenNo <= 599){
            DispScreen500(_screenNo);
        }else if(_screenNo <= 699){
            DispScreen600(_screenNo);
        }else if(_screenNo <= 799){
            DispScreen700(_screenNo);
        }else if(_screenNo <= 899){
            DispScreen800(_screenNo);
        }else{
            DispScreen900(_screenNo);
        }
    }

    /// <summary>
    /// Each DispScreenN00 is a switch in which every case instantiates one prefab under the canvas
    /// parent. A number in range with no case, such as 105, hits default and nothing is created.
    /// The canvas has already been cleared and nowScreenNo is 105, so the panel stays empty.
    /// </summary>
    void DispScreen100(int _screenNo){
        GameObject ins;

        switch (_screenNo){
            case 100:
                ins = Instantiate(m_Screen100Prefab);
                // Passing false keeps the prefab's own local position, rotation and scale relative
                // to the new parent instead of preserving its world placement.
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                // Zeroing the local position then places the screen at the parent's origin,
                // whatever offset the prefab was saved with.
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;

            case 103:
                ins = Instantiate(m_Screen103Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;

            case 110:
                ins = Instantiate(m_Screen110Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;

            case 111:
                ins = Instantiate(m_Screen111Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;

            case 112:
                ins = Instantiate(m_Screen112Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;

            case 113:
                ins = Instantiate(m_Screen113Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;

            case 114:
                ins = Instantiate(m_Screen114Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;

            case 115:
                ins = Instantiate(m_Screen115Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                // Entering 115 records the SHIKAKE2 event. SaveEventProc writes and saves only
                // while the flag is OFF, so revisiting 115 changes nothing.
                SaveEventProc(Const.Event.SHIKAKE2);
                break;

            case 120:
                ins = Instantiate(m_Screen120Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;

            case 121:
                ins = Instantiate(m_Screen121Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;

            case 150:
                ins = Instantiate(m_Screen150Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;                                                

            case 160:
                ins = Instantiate(m_Screen160Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                // Screen 160 records SHIKAKE35 on its first visit. The flag is set after
                // Instantiate returns, so code the instance runs during Instantiate, such as
                // Awake, still sees it OFF.
                SaveEventProc(Const.Event.SHIKAKE35);
                break;                                                   

            case 170:
                ins = Instantiate(m_Screen170Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;                                            

            case 180:
                ins = Instantiate(m_Screen180Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                // Screen 180 likewise records SHIKAKE5 the first time it is shown.
                SaveEventProc(Const.Event.SHIKAKE5);
                break;                                                    

            case 181:
                ins = Instantiate(m_Screen181Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;    

            // Numbers from 100 to 199 without a case end here with nothing shown.
            default:
                break;
        }
    }
    /// <summary>
    /// Handles screens 200 to 299; only 261 depends on game state.
    /// </summary>
    void DispScreen200(int _screenNo){
        GameObject ins;

        switch (_screenNo){
            case 200:
                ins = Instantiate(m_Screen200Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;

            case 210:
                ins = Instantiate(m_Screen210Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;

            case 220:
                ins = Instantiate(m_Screen220Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;

            case 250:
                ins = Instantiate(m_Screen250Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;

            case 260:
                ins = Instantiate(m_Screen260Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;

            case 261:
                // Shows 261 only when SHIKAKE15 is ON. If the flag is OFF, or holds any other
                // value, screen 263 is built and nowScreenNo is rewritten to 263. Later code then
                // sees 263 as the current screen, while beforeScreenNo still holds the screen
                // visited before the request.
                if(ApplicationController.eventInfo[Const.Event.SHIKAKE15] == Const.EventInfo.ON){
                    ins = Instantiate(m_Screen261Prefab);
                }else{
                    ApplicationController.nowScreenNo = 263;
                    ins = Instantiate(m_Screen263Prefab);
                }
                // Parenting and positioning come after the branch because ins is assigned on both
                // paths.
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;

            case 262:
                ins = Instantiate(m_Screen262Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;

            case 263:
                ins = Instantiate(m_Screen263Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;

            case 270:
                ins = Instantiate(m_Screen270Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;

            default:
                break;
        }
    }
    /// <summary>
    /// Handles screens 300 to 399, where only 300, 310 and 320 exist, none with side effects.
    /// </summary>
    void DispScreen300(int _screenNo){
        GameObject ins;

        switch (_screenNo){
            case 300:
                ins = Instantiate(m_Screen300Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;

            case 310:
                ins = Instantiate(m_Screen310Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;

            case 320:
                ins = Instantiate(m_Screen320Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;

            // Any other number from 300 to 399 leaves the canvas empty.
            default:
                break;
        }
    }

    /// <summary>
    /// Handles screens 400 to 499, with 411 and 431 gated by event flags.
    /// </summary>
    void DispScreen400(int _screenNo){
        GameObject ins;

        switch (_screenNo){
            case 400:
                ins = Instantiate(m_Screen400Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;                                                   

            case 410:
                ins = Instantiate(m_Screen410Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;                                              

            case 411:
                // Shows 411 only when SHIKAKE6 is ON; otherwise 412 is shown and recorded as the
                // current screen. Requesting 412 directly gives the same prefab.
                if(ApplicationController.eventInfo[Const.Event.SHIKAKE6] == Const.EventInfo.ON){
                    ins = Instantiate(m_Screen411Prefab);
                }else{
                    ApplicationController.nowScreenNo = 412;
                    ins = Instantiate(m_Screen412Prefab);
                }
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;

            case 412:
                ins = Instantiate(m_Screen412Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;

            case 420:
                ins = Instantiate(m_Screen420Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;

            case 421:
                ins = Instantiate(m_Screen421Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                // After building 421, requests a sound by message name from the object tagged
                // AudioMixerController. FindWithTag returns null when no object has that tag, so
                // the scene needs such an object for this case.
                GameObject.FindWithTag("AudioMixerController").SendMessage("PlayOpenShikakeSound");
                break;

            case 430:
                ins = Instantiate(m_Screen430Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;

            case 431:
                //ムシケラのシンボルチェック
                if(ApplicationController.eventInfo[Const.Event.SHIKAKE28] == Const.EventInfo.ON){
                    // Uses the same kind of gate as 411, here with SHIKAKE28 and a fallback to 432
                    // with nowScreenNo set to 432.
                    ins = Instantiate(m_Screen431Prefab);
                }else{
                    ApplicationController.nowScreenNo = 432;
                    ins = Instantiate(m_Screen432Prefab);
                }            
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;

            case 432:
                ins = Instantiate(m_Screen432Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Handles screens 500 to 599, where 511 is gated on SHIKAKE7 and falls back to 512.
    /// </summary>
    void DispScreen500(int _screenNo){
        GameObject ins;

        switch (_screenNo){
            case 500:
                ins = Instantiate(m_Screen500Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;                                                   

            case 510:
                ins = Instantiate(m_Screen510Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;    

            case 511:
                // If SHIKAKE7 is not ON, 512 replaces 511 both on the canvas and in nowScreenNo.
                if(ApplicationController.eventInfo[Const.Event.SHIKAKE7] == Const.EventInfo.ON){
                    ins = Instantiate(m_Screen511Prefab);
                }else{
                    ApplicationController.nowScreenNo = 512;
                    ins = Instantiate(m_Screen512Prefab);
                }
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;

            case 512:
                ins = Instantiate(m_Screen512Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;

            case 520:
                ins = Instantiate(m_Screen520Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;

            case 521:
                ins = Instantiate(m_Screen521Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;

            case 522:
                ins = Instantiate(m_Screen522Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Handles screens 600 to 699, where 611 is a variant of 610 rather than a separate prefab.
    /// </summary>
    void DispScreen600(int _screenNo){
        GameObject ins;
        switch (_screenNo){
            case 600:
                ins = Instantiate(m_Screen600Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;                                                   

            case 610:
                ins = Instantiate(m_Screen610Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break; 

            case 611:
                // For 611, builds the 610 prefab and then asks it to run DispUnlockImage, so one
                // prefab serves two states while nowScreenNo stays 611. SendMessage reaches only
                // components on the instance's root object.
                ins = Instantiate(m_Screen610Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                ins.SendMessage("DispUnlockImage");
                break; 

            case 620:
                ins = Instantiate(m_Screen620Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;

            default:
                break;
        }
    }
    /// <summary>
    /// Handles screens 700 to 799, including the door gate at 711 and the game-clear screen at 760.
    /// </summary>
    void DispScreen700(int _screenNo){
        GameObject ins;

        switch (_screenNo){
            case 700:
                ins = Instantiate(m_Screen700Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                // The first entry to 700 records SHIKAKE36 and triggers a save.
                SaveEventProc(Const.Event.SHIKAKE36);
                break;                                          

            case 710:
                ins = Instantiate(m_Screen710Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break; 

            case 711:
                //ドアが開かないとドア向こうを見れない
                if(ApplicationController.eventInfo[Const.Event.DOOR] == Const.EventInfo.ON){
                    // Screen 711 depends on the DOOR flag. When that flag is not ON, 712 is built
                    // instead and nowScreenNo becomes 712.
                    ins = Instantiate(m_Screen711Prefab);
                }else{
                    ApplicationController.nowScreenNo = 712;
                    ins = Instantiate(m_Screen712Prefab);
                }
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;

            case 712:
                ins = Instantiate(m_Screen712Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;

            case 750:
                ins = Instantiate(m_Screen750Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);            
                break;

            case 751:
                ins = Instantiate(m_Screen751Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);            
                break;

            case 760:
                // Tells the UI controller to hide the gameplay UI and then show the clear UI, both
                // before the 760 screen is built. Both calls need an object tagged UIController in
                // the scene.
                GameObject.FindWithTag("UIController").SendMessage("UnDispGamePlay");
                GameObject.FindWithTag("UIController").SendMessage("DispGameClear");
                ins = Instantiate(m_Screen760Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);            
                break;

            default:
                break;
        }
    }
    /// <summary>
    /// Handles screens 800 to 899, where 811 and 820 record events on entry.
    /// </summary>
    void DispScreen800(int _screenNo){
        GameObject ins;
        switch (_screenNo){
            case 800:
                ins = Instantiate(m_Screen800Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);            
                break;

            case 810:
                ins = Instantiate(m_Screen810Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break; 

            case 811:
                ins = Instantiate(m_Screen811Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                // Screen 811 marks SHIKAKE21 and screen 820 marks SHIKAKE27, each only while the
                // flag is still OFF.
                SaveEventProc(Const.Event.SHIKAKE21);
                break; 

            case 820:
                ins = Instantiate(m_Screen820Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                SaveEventProc(Const.Event.SHIKAKE27);
                break;

            case 830:
                ins = Instantiate(m_Screen830Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);            
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Handles screens from 900 up, the largest group, with flag and item checks at 931 and 932.
    /// </summary>
    void DispScreen900(int _screenNo){
        GameObject ins;
        switch (_screenNo){
            case 900:
                ins = Instantiate(m_Screen900Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);            
                break;

            case 910:
                ins = Instantiate(m_Screen910Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break; 
 
            case 911:
                ins = Instantiate(m_Screen911Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break; 

            case 912:
                ins = Instantiate(m_Screen912Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;

            case 913:
                ins = Instantiate(m_Screen913Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                // Screen 913 records SHIKAKE18 on its first visit.
                SaveEventProc(Const.Event.SHIKAKE18);
                break;

            case 920:
                ins = Instantiate(m_Screen920Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);            
                break;

            case 930:
                ins = Instantiate(m_Screen930Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;

            case 931:
                // Shows 931 only while SHIKAKE19 is ON; otherwise screen 936 is built and
                // nowScreenNo is set to 936.
                if(ApplicationController.eventInfo[Const.Event.SHIKAKE19] == Const.EventInfo.ON){
                    ins = Instantiate(m_Screen931Prefab);
                    SaveEventProc(Const.Event.SHIKAKE19);
                }else{
                    ApplicationController.nowScreenNo = 936;
                    ins = Instantiate(m_Screen936Prefab);
                }
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;

            case 932:
                // Makes a three-way choice for 932. If SHIKAKE20 is OFF, 932 itself is shown; any
                // other value moves on to the USB item check. NO_ITEM shows 933 and any other item
                // state shows 934, with nowScreenNo set to the screen actually built. For example,
                // a flag that is ON with USB still NO_ITEM gives 933.
                if(ApplicationController.eventInfo[Const.Event.SHIKAKE20] == Const.EventInfo.OFF){
                    ins = Instantiate(m_Screen932Prefab);
                }else{
                    //USBをまだ入れていなければ
                    if(ApplicationController.itemInfo[Const.Item.USB] == Const.ItemInfo.NO_ITEM){
                        ApplicationController.nowScreenNo = 933;
                        ins = Instantiate(m_Screen933Prefab);
                    }else{
                        ApplicationController.nowScreenNo = 934;
                        ins = Instantiate(m_Screen934Prefab);
                    }
                }
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;

            case 933:
                ins = Instantiate(m_Screen933Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;

            case 934:
                ins = Instantiate(m_Screen934Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;

            case 935:
                ins = Instantiate(m_Screen935Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;

            case 936:
                ins = Instantiate(m_Screen936Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;
            // 940 is the last listed screen; 937 to 939 and anything above 940 fall to default.
            case 940:
                ins = Instantiate(m_Screen940Prefab);
                ins.transform.SetParent(m_PanelWallCanvasParent, false);
                ins.transform.localPosition = new Vector3(0/*x*/ ,0/*y*/ ,0/*z*/);
                break;                
            // A number in the 900 range without a case leaves the canvas empty, with nowScreenNo
            // still set to it.
            default:
                break;
        }
    }

    /// <summary>
    /// Turns an event flag from OFF to ON, then asks the object tagged GameController to run
    /// SaveEventInfo, so each flag is saved once. A flag that is already ON, or holds any value
    /// other than OFF, is left alone and nothing is saved. _eventNo indexes
    /// ApplicationController.eventInfo directly, so it must be a valid index there.
    /// </summary>
    void SaveEventProc(int _eventNo){
        // The flag is set before the save message is sent. Because SendMessage runs synchronously,
        // SaveEventInfo already sees the new value.
        if(ApplicationController.eventInfo[_eventNo] == Const.EventInfo.OFF){
            //OFFなら記録
            ApplicationController.eventInfo[_eventNo] = Const.EventInfo.ON;
            //イベント情報を保存
            GameObject.FindWithTag("GameController").SendMessage("SaveEventInfo");
        }
    }
}
