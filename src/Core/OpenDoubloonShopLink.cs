/*
 * Holds a bank-panel button reference and provides Openlink, which opens a fixed shop web page
 * through Application.OpenURL.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Core
{
	public class OpenDoubloonShopLink : MonoBehaviour
	{
		[SerializeField] private AButtonView _openBankPanelButton;

		public AButtonView OpenBankPanelButton => _openBankPanelButton;

		public void Openlink()
		{
			Application.OpenURL("https://game.example/account/bank/buy");
		}
	}
}
