/*
 * Holds the Inspector-assigned widgets of a panel that shows one NFT card (its picture, frame,
 * rarity, id and stat texts, plus an equip button) and exposes each through a read-only property
 * for other code to fill in. The two frame sprites are only stored here, and this class applies
 * neither of them to the frame image.
 */
namespace Core
{
	using Unity.VectorGraphics;
	using TMPro;
	using UnityEngine;
	using UnityEngine.UI;
	public class NFTStatsPanelView : MonoBehaviour
	{
		[SerializeField] private Image nftImage;
		[SerializeField] private SVGImage frameImage;
		[SerializeField] private TMP_Text rareText;
		[SerializeField] private TMP_Text idText;
		[SerializeField] private TMP_Text hpText;
		[SerializeField] private TMP_Text defText;
		[SerializeField] private TMP_Text powerText;
		[SerializeField] private TMP_Text attackText;
		[SerializeField] private TMP_Text speedText;
		[SerializeField] private TMP_Text manText;
		[SerializeField] private TMP_Text mobText;

		[SerializeField] private TMPTextButtonView equipButton;

		[SerializeField] private Sprite activeFrame;
		[SerializeField] private Sprite unActiveFrame;

		public Image NftImage => nftImage;
		public TMP_Text RareText => rareText;
		public TMP_Text IdText => idText;
		public TMP_Text HpText => hpText;
		public TMP_Text DefText => defText;
		public TMP_Text PowerText => powerText;
		public TMP_Text AttackText => attackText;
		public TMP_Text SpeedText => speedText;
		public TMP_Text ManText => manText;
		public TMP_Text MobText => mobText;

		public TMPTextButtonView EquipButton => equipButton;

		public SVGImage FrameImage => frameImage;

		public Sprite ActiveFrame => activeFrame;
		public Sprite UnActiveFrame => unActiveFrame;
	}
}
