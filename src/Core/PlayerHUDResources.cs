/*
 * A Unity component holding the player HUD's inspector-assigned texts, bars, turn marker, hop
 * panel, currency icons and DOTSView. GetPlayerViewStats bundles the stat texts and bars into a
 * PlayerViewStats. The location text, hop panel, icons and DOTSView are exposed through separate
 * properties.
 */
namespace Core
{
    using DG.Tweening;
    using TMPro;
    using Unity.VectorGraphics;
    using UnityEngine;
    using UnityEngine.Serialization;
    using UnityEngine.UI;

    public class PlayerHUDResources : MonoBehaviour, IPovideHUDResources
    {
        /// <summary>
        /// FormerlySerializedAs makes Unity load values saved under the old field name
        /// playernameText into this field, so existing scenes and prefabs keep their reference.
        /// </summary>
        [FormerlySerializedAs("playernameText")] [SerializeField] private TMP_Text playerNameText;
        [SerializeField] private TMP_Text playerHopText;
        [SerializeField] private TMP_Text leftPortHopText;
        [SerializeField] private TMP_Text rightPortHopText;
        [SerializeField] private TMP_Text goldText;
        [SerializeField] private TMP_Text trophyText;
        [SerializeField] private TMP_Text resourcesText;
        [SerializeField] private TMP_Text hpText;
        [SerializeField] private TMP_Text tickText;
        [SerializeField] private Image hpMaxImage;

        [SerializeField] private TMP_Text defText;
        [SerializeField] private Image defMaxImage;

        [SerializeField] private GameObject turnGameObject;

        [SerializeField] private TMP_Text hpChangeText;
        [SerializeField] private TMP_Text defChangeText;
        [SerializeField] private TMP_Text powerText;
        [SerializeField] private TMP_Text locationText;

        [SerializeField] private HopPanelView hopPanelView;

        /// <summary>
        /// SVG images from Unity's vector graphics package, exposed through read-only properties.
        /// </summary>
        [SerializeField] private SVGImage trophuImage;
        [SerializeField] private SVGImage resourceImage;
        [SerializeField] private SVGImage piastrsImage;

        [SerializeField] private DOTSView dOTSView;
        /// <summary>
        /// The location text is exposed here and is not part of the PlayerViewStats bundle.
        /// </summary>
        public TMP_Text LocationText => locationText;

        public HopPanelView HopPanelView => hopPanelView;
        public SVGImage TrophuImage => trophuImage;
        public SVGImage ResourceImage => resourceImage;
        public SVGImage PiastrsImage => piastrsImage;
        public DOTSView DOTSView => dOTSView;

        /// <summary>
        /// Each call creates a new bundle over the same components, so any copy drives the one HUD.
        /// Adding a stat needs both a serialized field here and an assignment in this initializer.
        /// </summary>
        public PlayerViewStats GetPlayerViewStats()
        {
            return new PlayerViewStats()
            {
                PlayerNameText = playerNameText,
                PlayerHopText = playerHopText,
                LeftPortHopText = leftPortHopText,
                RightPortHopText = rightPortHopText,
                GoldText = goldText,
                TrophyText = trophyText,
                ResourcesText = resourcesText,
                HpText = hpText,
                TickText = tickText,
                HpMaxImage = hpMaxImage,
                DefText = defText,
                DefMaxImage = defMaxImage,

                TurnGameObject = turnGameObject,

                HpChangeText = hpChangeText,
                DefChangeText = defChangeText,
                PowerText = powerText
            };
        }
    }
}
