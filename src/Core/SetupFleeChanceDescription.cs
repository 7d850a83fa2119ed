/*
 * Writes GameData's flee chance into the label as a percentage. Both properties must be set before
 * SetValue runs.
 */
using TMPro;
using UnityEngine;

namespace Core
{
    public class SetupFleeChanceDescription : MonoBehaviour, ISetButtonDescription
    {
        public TMP_Text Label { get; set; }
        public GameData GameData { get; set; }

        public void SetValue()
        {
            Label.text = $"Flee chance is {GameData.FleeChance}%";
        }
    }
}
