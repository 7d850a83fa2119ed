/*
 * A plain holder of enemy HUD component references, filled by EnemyHUDResources.GetEnemyViewStats;
 * its fields are public and any holder can reassign them.
 */
namespace Core
{
    using DG.Tweening;
    using TMPro;
    using UnityEngine;
    using UnityEngine.UI;

    public class EnemyHUDViewStats
    {
        public TMP_Text NameText;

        public TMP_Text HpText;
        public TMP_Text DefText;
        public TMP_Text PwrText;
        
        public Image HpImage;
        public Image DefImage;

        public GameObject TurnGameObject;

        public TMP_Text HpChangeText;
        public TMP_Text DefChangeText;
    }
}
