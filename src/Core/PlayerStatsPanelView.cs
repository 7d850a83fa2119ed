/*
 * Holds the widgets of a player stats panel: name and skin-number texts, one PlayerStatView row
 * per stat, next and previous buttons, and the ship image. Each row carries its own base, NFT,
 * captain and total texts, so this class only exposes references for other code to fill.
 */
namespace Core
{
	using TMPro;
	using UnityEngine;
	using UnityEngine.UI;
	public class PlayerStatsPanelView : MonoBehaviour
	{
		[SerializeField] private TMP_Text nameText;
		[SerializeField] private TMP_Text skinNumberText;
		[SerializeField] private PlayerStatView hPStat;
		[SerializeField] private PlayerStatView defStat;
		[SerializeField] private PlayerStatView attackStat;
		[SerializeField] private PlayerStatView accuracyStat;
		[SerializeField] private PlayerStatView maneuverabilityStat;
		[SerializeField] private PlayerStatView speedStat;
		[SerializeField] private PlayerStatView powerStat;

		/// <summary>
		/// These are plain Unity buttons, unlike the ButtonView wrappers used by other panels here.
		/// </summary>
		[SerializeField] private Button _nextButton;
		[SerializeField] private Button _previousButton;
		[SerializeField] private Image _playerShip;

		public TMP_Text NameText => nameText;
		public PlayerStatView HPStat => hPStat;
		public PlayerStatView DefStat => defStat;
		public PlayerStatView AttackStat => attackStat;
		public PlayerStatView AccuracyStat => accuracyStat;
		public PlayerStatView ManeuverabilityStat => maneuverabilityStat;
		public PlayerStatView SpeedStat => speedStat;
		public PlayerStatView PowerStat => powerStat;
		public Button NextButton => _nextButton;
		public Button PreviousButton => _previousButton;
		public Image PlayerShip => _playerShip;
		public TMP_Text SkinNumberText => skinNumberText;
	}
}
