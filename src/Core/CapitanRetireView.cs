/*
 * Exposes two inspector-assigned text fields, a name and a description, for other code to fill in
 * when a captain retires.
 */
using TMPro;
using UnityEngine;

namespace Core
{
    public class CapitanRetireView : MonoBehaviour
    {
        [SerializeField] private TMP_Text _nameText;
        [SerializeField] private TMP_Text _descriptionText;

        public TMP_Text NameText => _nameText;
        public TMP_Text DescriptionText => _descriptionText;
    }
}
