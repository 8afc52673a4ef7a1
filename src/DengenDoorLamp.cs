/*
 * Colours four lamp images once, in Start, from four separate event flags. Each lamp gets its red
 * sprite while its flag reads OFF and its blue sprite for any other value. Start runs once per
 * instance, so a flag that changes later is not shown by this instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class DengenDoorLamp : MonoBehaviour
{
	//=========================================================
	// メンバ変数
	//=========================================================
	public Image	m_LampImage1;
	public Image	m_LampImage2;
	public Image	m_LampImage3;
	public Image	m_LampImage4;
	public Sprite	m_LampRedSprite1;
	public Sprite	m_LampRedSprite2;
	public Sprite	m_LampRedSprite3;
	public Sprite	m_LampRedSprite4;
	public Sprite	m_LampBlueSprite1;
	public Sprite	m_LampBlueSprite2;
	public Sprite	m_LampBlueSprite3;
	public Sprite	m_LampBlueSprite4;

	//=========================================================
	// 初期化
	//=========================================================
	void Start ()
	{
		// Lamp order does not follow flag numbers: lamp 1 reads SHIKAKE13, lamp 2 SHIKAKE9, lamp 3
		// SHIKAKE11 and lamp 4 SHIKAKE10.
		if ( ApplicationController.eventInfo[Const.Event.SHIKAKE13] == Const.EventInfo.OFF )
		{
			m_LampImage1.sprite = m_LampRedSprite1;
		}
		else
		{
			m_LampImage1.sprite = m_LampBlueSprite1;
		}

		if ( ApplicationController.eventInfo[Const.Event.SHIKAKE9] == Const.EventInfo.OFF )
		{
			m_LampImage2.sprite = m_LampRedSprite2;
		}
		else
		{
			m_LampImage2.sprite = m_LampBlueSprite2;
		}

		if ( ApplicationController.eventInfo[Const.Event.SHIKAKE11] == Const.EventInfo.OFF )
		{
			m_LampImage3.sprite = m_LampRedSprite3;
		}
		else
		{
			m_LampImage3.sprite = m_LampBlueSprite3;
		}

		if ( ApplicationController.eventInfo[Const.Event.SHIKAKE10] == Const.EventInfo.OFF )
		{
			m_LampImage4.sprite = m_LampRedSprite4;
		}
		else
		{
			m_LampImage4.sprite = m_LampBlueSprite4;
		}
	}
}
