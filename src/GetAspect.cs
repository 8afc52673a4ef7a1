/*
 * Reports a tablet-like screen when width ÷ height is at least 0.65625, midway between 3:4 and
 * 9:16.
 */
using UnityEngine;

//　画面の縦横比を判定するクラス
public class GetAspect
{
	/// <summary> CheckAspect34:
	/// 画面比が3:4（タブレット）に近い場合はtrue、縦長のスマホ（9:16など）の場合はfalseを返す関数
	/// </summary>
	public bool CheckAspect34()
	{
		//　横÷縦の比率が3:4と9:16の中間より3:4側ならタブレットとみなす
		float aspect = (float)Screen.width / (float)Screen.height;
		return aspect >= (3.0f / 4.0f + 9.0f / 16.0f) / 2.0f;
	}
}
