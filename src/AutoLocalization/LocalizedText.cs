/*
 * Sits beside a UI Text and shows the text of m_Key in the current language of LocalizationData.
 * The text is set when the object is enabled and again whenever ChangeLanguage dispatches
 * UpdateUI.
 */
using UnityEngine;
using UnityEngine.UI;

namespace AutoLocalization
{
	public class LocalizedText : MonoBehaviour, LocalizerInterface
	{
		// 表示するテキストのキー
		public LocalizedTextKey m_Key;

		void OnEnable ()
		{
			UpdateUI ();
		}

		// 言語変更時の表示更新
		public void UpdateUI ()
		{
			GetComponent<Text> ().text = LocalizedTexts.Get (m_Key, LocalizationData.Entity.CurrentLanguage);
		}
	}
}
