/*
 * A plain holder of the player HUD's text, bar image and turn-marker references, filled by
 * PlayerHUDResources.GetPlayerViewStats. It carries no location, hop panel, icon or DOTSView
 * references.
 */
namespace Core
{
    using DG.Tweening;
    using TMPro;
    using UnityEngine;
    using UnityEngine.UI;

    public class PlayerViewStats
    {
        public TMP_Text PlayerNameText;
        public TMP_Text PlayerHopText;
        public TMP_Text LeftPortHopText;
        public TMP_Text RightPortHopText;
        public TMP_Text GoldText;
        public TMP_Text TrophyText;
        public TMP_Text ResourcesText;
        public TMP_Text HpText;
        public TMP_Text TickText;
        public Image HpMaxImage;

        public TMP_Text DefText;
        public Image DefMaxImage;

        public GameObject TurnGameObject;

        public TMP_Text HpChangeText;
        public TMP_Text DefChangeText;
        public TMP_Text PowerText;
    }
}
