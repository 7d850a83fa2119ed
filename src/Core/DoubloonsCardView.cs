/*
 * Exposes a doubloons card's buy button read-only, and its bonus and doubloons text fields through
 * properties that also allow replacing the referenced text component.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace Core
{
    public class DoubloonsCardView : MonoBehaviour
    {
        [SerializeField] private TMPTextButtonView buyButton;
        [SerializeField] private TMP_Text bonusValueText;
        [SerializeField] private TMP_Text doublounsText;

        public TMPTextButtonView BuyButton => buyButton;
        public TMP_Text BonusValueText { get => bonusValueText; set => bonusValueText = value; }
        public TMP_Text DoublounsText { get => doublounsText; set => doublounsText = value; }
    }
}
