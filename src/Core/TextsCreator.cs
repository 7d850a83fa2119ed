/*
 * Makes a log slot show exactly textsAmount texts. Only the missing ones are instantiated from the
 * prefab, the first textsAmount are activated, and any extras are hidden. For example, with 3
 * existing texts, an amount of 5 adds two and shows all five. An amount of 2 shows the first two
 * and hides the third.
 */
using System;
using TMPro;
using UnityEngine;
namespace Core {
    public class TextsCreator {
        public void Create(GameObject prefab, LogSlotView logSlotView, int textsAmount) {
            for (int i = logSlotView.SlotTexts.Count; i < textsAmount; i++) {
                GameObject instantiatePrefab = UnityEngine.Object.Instantiate(prefab, logSlotView.transform);
                logSlotView.SlotTexts.Add(instantiatePrefab.GetComponent<TMP_Text>());
                instantiatePrefab.SetActive(true);
            }
            for (int j = 0; j < textsAmount; j++) {
                logSlotView.SlotTexts[j].gameObject.SetActive(true);
            }
            if (logSlotView.SlotTexts.Count > textsAmount) for (int i = textsAmount; i < logSlotView.SlotTexts.Count; i++) { logSlotView.SlotTexts[i].gameObject.SetActive(false); }
        }
    }
}
