/*
 * Holds the references of a paged panel: a prefab for page objects, left and right swipe buttons,
 * and texts for the page count and an amount. It only stores these for other code to use.
 */
namespace Core
{
	using TMPro;
	using UnityEngine;
	public class PanelView : MonoBehaviour
	{
		[SerializeField] private GameObject profilePageViewPrefab;
		[SerializeField] private ButtonView swipeLeftButton;
		[SerializeField] private ButtonView swipeRightButton;
		[SerializeField] private TMP_Text pagesText;
		[SerializeField] private TMP_Text amountText;

		public ButtonView SwipeLeftButton => swipeLeftButton;

		public ButtonView SwipeRightButton => swipeRightButton;

		public TMP_Text PagesText => pagesText;

		public GameObject ProfilePageViewPrefab => profilePageViewPrefab;
		public TMP_Text AmountText => amountText;

	}
}
