/*
 * A Unity component that holds the enemy HUD's text, bar image and turn-marker references set in
 * the inspector, and hands them out as an EnemyHUDViewStats bundle.
 */
namespace Core
{
    using DG.Tweening;
    using TMPro;
    using UnityEngine;
    using UnityEngine.UI;

    public class EnemyHUDResources : MonoBehaviour, IProvideEnemyHUDResources
    {
        [SerializeField] private TMP_Text nameText;
        [SerializeField] private TMP_Text hpText;
        [SerializeField] private TMP_Text defText;
        [SerializeField] private TMP_Text pwrText;

        [SerializeField] private Image hpImage;
        [SerializeField] private Image defImage;

        [SerializeField] private GameObject turnGameObject;

        [SerializeField] private TMP_Text hpChangeText;
        [SerializeField] private TMP_Text defChangeText;

        /// <summary>
        /// Exposed through its own property and not included in the bundle.
        /// </summary>
        [SerializeField] private DOTSView dOTSView;
        
        public DOTSView DOTSView => dOTSView;

        /// <summary>
        /// Allocates a new bundle on each call, but every bundle points to the same scene
        /// components, so updates through any of them change one HUD.
        /// </summary>
        public EnemyHUDViewStats GetEnemyViewStats()
        {
            return new EnemyHUDViewStats()
            {
                NameText = nameText,
                HpText = hpText,
                HpImage = hpImage,

                DefText = defText,
                PwrText = pwrText,
                DefImage = defImage,
                TurnGameObject = turnGameObject,


                HpChangeText = hpChangeText,
                DefChangeText = defChangeText
            };
        }
    }
}
