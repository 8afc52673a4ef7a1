/*
 * Three-dial version of the same stop-on-signal meter. Start either arms spinning from the start
 * angles, with ±10 degree windows, when flag m_EventNo is OFF, or places all three dials at their
 * stop angles. Update turns dial 1 at +360 and dials 2 and 3 at −360 degrees per second about
 * local Z. After StopHari sets the shared m_OnStop flag, Update halts each dial separately the
 * first frame its angle falls inside its window.
 */
using UnityEngine;

public class MeterObjHari3 : MonoBehaviour
{
	//=========================================================
	// メンバ変数
	//=========================================================
	public float	m_Hari1Start;
	public float	m_Hari2Start;
	public float	m_Hari3Start;
	/// <summary>
	/// From/To pairs are the inclusive window bounds for each dial, filled only when spinning is
	/// armed in Start.
	/// </summary>
	private float	m_Hari1StopFrom;
	private float	m_Hari1StopTo;
	private float	m_Hari2StopFrom;
	private float	m_Hari2StopTo;
	private float	m_Hari3StopFrom;
	private float	m_Hari3StopTo;
	public float	m_Hari1Stop;
	public float	m_Hari2Stop;
	public float	m_Hari3Stop;
	public int		m_EventNo;
	private bool	m_OnRotate1 = false;
	private bool	m_OnRotate2 = false;
	private bool	m_OnRotate3 = false;
	private bool	m_OnStop = false;
	public GameObject	m_Hari1Obj;
	public GameObject	m_Hari2Obj;
	public GameObject	m_Hari3Obj;

	//=========================================================
	// 初期化
	//=========================================================
	void Start ()
	{
		if ( ApplicationController.eventInfo[m_EventNo] == Const.EventInfo.OFF )
		{
			m_Hari1Obj.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, m_Hari1Start));
			m_Hari2Obj.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, m_Hari2Start));
			m_Hari3Obj.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, m_Hari3Start));
			// Example: m_Hari3Stop = 45 gives a window from 35 to 55 degrees for dial 3.
			m_Hari1StopFrom	= m_Hari1Stop - 10;
			m_Hari1StopTo	= m_Hari1Stop + 10;
			m_Hari2StopFrom	= m_Hari2Stop - 10;
			m_Hari2StopTo	= m_Hari2Stop + 10;
			m_Hari3StopFrom	= m_Hari3Stop - 10;
			m_Hari3StopTo	= m_Hari3Stop + 10;
			m_OnRotate1 = true;
			m_OnRotate2 = true;
			m_OnRotate3 = true;
		}
		else
		{
			// Event already set: the dials go straight to their final angles, and all rotate flags
			// stay false, so Update does nothing.
			m_Hari1Obj.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, m_Hari1Stop));
			m_Hari2Obj.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, m_Hari2Stop));
			m_Hari3Obj.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, m_Hari3Stop));
		}
	}

	//=========================================================
	// 更新
	//=========================================================
	void Update ()
	{
		//=========================================================
		// 針１
		//=========================================================
		float angle = 0;
		// angle and axis are scratch outputs, overwritten by each dial's check in turn.
		Vector3 axis = Vector3.zero;
		if ( m_OnRotate1 == true )
		{
			// At 30 fps this is 12 degrees per frame, still less than the 20-degree window width.
			m_Hari1Obj.transform.Rotate ( new Vector3 ( 0, 0, 360 ) * Time.deltaTime );
			
			if ( m_OnStop == true )
			{
				// The window test runs only after StopHari; before that, the dial spins freely
				// through its stop angle.
				m_Hari1Obj.transform.localRotation.ToAngleAxis(out angle, out axis);
				if ( angle >= m_Hari1StopFrom	&& angle <= m_Hari1StopTo )
				{
					// Snap to the exact stop angle and leave this dial alone from now on.
					m_Hari1Obj.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, m_Hari1Stop));
					m_OnRotate1 = false;
				}
			}
		}
		
		//=========================================================
		// 針２
		//=========================================================
		if ( m_OnRotate2 == true )
		{
			m_Hari2Obj.transform.Rotate ( new Vector3 ( 0, 0, -360 ) * Time.deltaTime );
			
			if ( m_OnStop == true )
			{
				m_Hari2Obj.transform.localRotation.ToAngleAxis(out angle, out axis);
				if ( angle >= m_Hari2StopFrom	&& angle <= m_Hari2StopTo )
				{
					m_Hari2Obj.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, m_Hari2Stop));
					m_OnRotate2 = false;
				}
			}
		}

		//=========================================================
		// 針３
		//=========================================================
		if ( m_OnRotate3 == true )
		{
			// Dial 3 turns in the same direction as dial 2.
			m_Hari3Obj.transform.Rotate ( new Vector3 ( 0, 0, -360 ) * Time.deltaTime );
			
			if ( m_OnStop == true )
			{
				m_Hari3Obj.transform.localRotation.ToAngleAxis(out angle, out axis);
				if ( angle >= m_Hari3StopFrom	&& angle <= m_Hari3StopTo )
				{
					m_Hari3Obj.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, m_Hari3Stop));
					m_OnRotate3 = false;
				}
			}
		}
	}
	
	//=========================================================
	// 針が止まる
	//=========================================================
	void StopHari()
	{
		// The flag stays set. Dials that have already stopped are unaffected, and the others halt
		// independently as each one reaches its window.
		m_OnStop = true;
	}
}
