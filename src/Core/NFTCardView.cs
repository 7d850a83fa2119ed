/*
 * Shows one NFT card. Init stores the model, the view the card is shown in (nftPlace) and a stash
 * id; ChangeView then fills the rarity, id and power texts and decides the equip state and whether
 * the equip button or a placement label is shown. A null model only hides the card.
 * ChangeEquipView sets the button text and frame sprite, and it can also be called directly to
 * restyle the card.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Models;
using Unity.VectorGraphics;

namespace Core
{
    public class NFTCardView : MonoBehaviour
    {
        [SerializeField] private Image nftImage;
        [SerializeField] private SVGImage frameImage;
        [SerializeField] private Sprite activeFrameSprite;
        [SerializeField] private Sprite unActiveFrameSprite;
        [SerializeField] private TMP_Text rareText;
        [SerializeField] private TMP_Text nftPlaceText;
        [SerializeField] private TMP_Text idText;
        [SerializeField] private TMP_Text powerText;
        [SerializeField] private TMPTextButtonView equipButton;
        [SerializeField] private ButtonView frameButton;
        private string _nftPlace;
        private string _stashId;
        private NFTCardModel _nftCardModel = new NFTCardModel();

        public NFTCardModel NftCardModel => _nftCardModel;
        public ButtonView FrameButton => frameButton;
        public TMPTextButtonView EquipButton => equipButton;
        public SVGImage FrameImage => frameImage;


        public void Init(NFTCardModel nftCardModel, string nftPlace, string stashId)
        {
            if (nftCardModel != null)
            {
                gameObject.SetActive(true);
                _nftCardModel = nftCardModel;
                _nftPlace = nftPlace;
                _stashId = stashId;
                ChangeView();
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        private void ChangeView()
        {
            // Rarities is indexed by the level, so lv must be a valid index into it.
            rareText.text = GameConstants.Rarities[_nftCardModel.lv];
            idText.text = $"#{_nftCardModel.id.ToString()}";
            var stats = _nftCardModel.stats;
            
            powerText.text = $"+ {PowerCalculator.GetPower(stats.hp, stats.def, stats.atk, stats.acc, stats.man, stats.spd).ToString("0")}";
            // The card counts as equipped when it is on the ship; when it is in the bank and the
            // bank is being viewed; or when it is in a stash, the view is neither ship nor bank,
            // and the stash id matches the card id. Example: on = stash, nftPlace = stash, id 7,
            // stashId "7" gives true.
            ChangeEquipView(_nftCardModel.on == NFTConstants.ACTIVE_SHIP || (_nftCardModel.on == NFTConstants.ACTIVE_BANK && _nftPlace == NFTConstants.ACTIVE_BANK)
                || (_nftCardModel.on == NFTConstants.ACTIVE_STASH
                && _nftPlace != NFTConstants.ACTIVE_SHIP
                && _nftPlace != NFTConstants.ACTIVE_BANK ? _stashId == _nftCardModel.id.ToString() : false));
            // In the ship view the button shows only for cards that are in neither a stash nor the
            // bank; in other views it shows unless the card sits in a stash under another id.
            var equipActive = _nftPlace == NFTConstants.ACTIVE_SHIP
                ? _nftCardModel.on != NFTConstants.ACTIVE_STASH && _nftCardModel.on != NFTConstants.ACTIVE_BANK
                : (_nftCardModel.on != NFTConstants.ACTIVE_SHIP && _nftCardModel.on == NFTConstants.ACTIVE_STASH
                ? _stashId == _nftCardModel.id.ToString() : true);
            // Viewing a stash sets the text to "in another stash". Any other view names the stash
            // or the bank that holds the card; otherwise the text is hidden below.
            nftPlaceText.text = _nftPlace == NFTConstants.ACTIVE_STASH ? "in another stash" : nftPlaceText.text;
            if (_nftPlace != NFTConstants.ACTIVE_STASH)
            {
                if (_nftCardModel.on == NFTConstants.ACTIVE_STASH) nftPlaceText.text = "In stash";
                else if (_nftCardModel.on == NFTConstants.ACTIVE_BANK) nftPlaceText.text = "In bank";
            }
            // The label and the button are exclusive: only one of them is visible.
            nftPlaceText.gameObject.SetActive(!equipActive);
            equipButton.gameObject.SetActive(equipActive);
        }

        public void ChangeEquipView(bool equiped)
        {
            equipButton.Text.text = equiped ? "Un equip" : "Equip";
            frameImage.sprite = equiped ? activeFrameSprite : unActiveFrameSprite;
        }

        public void SetImage(Sprite sprite)
        {
            nftImage.sprite = sprite;
        }
    }
}
