/*
 * Exposes a cooldown indicator's GameObject, fill image and text, so other code can show it and
 * update its progress and label.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Core
{
    public class CooldownUIView : MonoBehaviour
    {
        [SerializeField] private GameObject cooldownGameObject;
        [SerializeField] private Image cooldownImage;
        [SerializeField] private TMP_Text cooldownText;

        public GameObject CooldownGameObject => cooldownGameObject;
        public TMP_Text CooldownText => cooldownText;
        public Image CooldownImage => cooldownImage;
    }
}
