/*
 * Plays one drop animation with DOTween and then removes itself. Start hides the smoke. StartDrop
 * then tints the image and the smoke particles by an index, moves the object, turns the smoke on
 * and fades the image out, and destroys its own GameObject at the end.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class KusuriObj : MonoBehaviour
{
	//=========================================================
	// メンバ変数
	//=========================================================
	public Image				m_KusuriImage;
	public GameObject			m_EFFSmokeObj;
	public ParticleSystem		m_EFFSmoke;
	public Sprite[]				m_KusuriSprite = new Sprite[8];
	/// <summary>
	/// Smoke start colours, one for each index 0–7. All use alpha 128, so the smoke stays half
	/// transparent.
	/// </summary>
	private Color32[]			m_EffColor = new Color32[]
								{
									new Color32( 255, 129, 129, 128 ),
									new Color32(  30,  30,  30, 128 ),
									new Color32(	0,   0, 255, 128 ),
									new Color32( 255, 255,   0, 128 ),
									new Color32( 255, 130,   0, 128 ),
									new Color32( 255, 255, 255, 128 ),
									new Color32(   0, 255,   0, 128 ),
									new Color32( 140,   0, 255, 128 )
								};

	//=========================================================
	// 初期化
	//=========================================================
	void Start ()
	{
		m_EFFSmokeObj.SetActive(false);
	}

	//=========================================================
	// 滴を落とす
	//=========================================================
	void StartDrop( int _kusuriNo )
	{
		// _kusuriNo indexes both m_KusuriSprite and m_EffColor, so it must lie in 0–7 and the
		// sprite array must keep enough entries. An out-of-range value throws before any tween
		// starts.
		m_KusuriImage.sprite = m_KusuriSprite[_kusuriNo];

		//-------------------------
		ParticleSystem.MinMaxGradient	grad = new ParticleSystem.MinMaxGradient();
		grad.mode = ParticleSystemGradientMode.Color;
		grad.color = m_EffColor[_kusuriNo];
		// MainModule is a struct view onto the particle system, so setting startColor through this
		// local copy still changes the live system.
		ParticleSystem.MainModule	mainModule = m_EFFSmoke.main;
		mainModule.startColor = grad;

		//-------------------------
		// 先に落ちてる滴を落とし切る
		var seq = DOTween.Sequence();
		// Timeline: from 0 to 0.7 s the object moves to local Y 170, and the smoke is switched on
		// when that move ends; from 0.7 to 1.5 s it moves to Y 80.
		seq.Append(transform.DOLocalMoveY ( 170.0f, 0.7f ).OnComplete(() =>
		{
			m_EFFSmokeObj.SetActive(true);
		}));
		
		// 新しい滴を落とす
		seq.Append(transform.DOLocalMoveY ( 80.0f, 0.8f ));
		// Join starts the fade alongside the second move at 0.7 s. The 0.3 s delay shifts it to
		// 1.0–1.5 s, so the image reaches alpha 0 and the object is destroyed just as the move
		// ends at 1.5 s.
		seq.Join(DOTween.To(() => m_KusuriImage.color, color => m_KusuriImage.color = color, new Color32( 255, 255, 255, 0 ), 0.5f ).SetDelay(0.3f).OnComplete(() => 
		{
			Destroy(this.gameObject);
		}));
	}
}
