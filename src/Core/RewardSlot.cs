/*
 * A bank slot view that adds a claim button and a convert switch button.
 */
namespace Core
{
	using UnityEngine;

	public class RewardSlot : ABankSlotView
	{
		[SerializeField] private TMPTextButtonView claimButton;
		[SerializeField] private SwitchButton convertButton;

		public TMPTextButtonView ClaimButton => claimButton;
		public SwitchButton ConvertButton => convertButton;
	}
}
