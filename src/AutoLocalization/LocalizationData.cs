/*
 * Keeps the language chosen for the localized texts. ChangeLanguage stores it and dispatches
 * LocalizerInterface.UpdateUI through ExecuteEvents to every handler in the scene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

namespace AutoLocalization
{
	public class LocalizationData
	{
		static LocalizationData _entity;

		public static LocalizationData Entity {
			get {
				if (_entity == null) {
					_entity = new LocalizationData ();
				}
				return _entity;
			}
		}

		// 現在の言語
		public AvailableLanguage CurrentLanguage { get; private set; } = AvailableLanguage.English;

		public void ChangeLanguage (AvailableLanguage _language)
		{
			CurrentLanguage = _language;

			// シーン上の全ハンドラーに表示更新を通知する
			var handlerObjs = Object.FindObjectsOfType<MonoBehaviour> ().OfType<LocalizerInterface> ()
				.Select (h => ((MonoBehaviour)h).gameObject).Distinct ();
			foreach (GameObject obj in handlerObjs) {
				ExecuteEvents.Execute<LocalizerInterface> (obj, null, (handler, data) => handler.UpdateUI ());
			}
		}
	}
}
