/*
 * Holds the references for an exchange panel: a doubloons input field, text fields named spend,
 * receive, piastrs and rate, an exchange button and the nested confirm panel. All are set in the
 * inspector and read through properties; the class has no logic of its own.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Core
{
    public class ExchanePanelView : MonoBehaviour
    {
        [SerializeField] private TMPInputFieldView doubloonsInputField;
        [SerializeField] private TMP_Text spendText;
        [SerializeField] private TMP_Text receiveText;
        [SerializeField] private TMP_Text piastrsText;
        [SerializeField] private TMP_Text rateText;
        [SerializeField] private SwitchButton exchangeButton;
        [SerializeField] private ExchaneConfirmPanelView exchaneConfirmPanel;

        public TMPInputFieldView DoubloonsInputField => doubloonsInputField;
        public TMP_Text SpendText => spendText;
        public TMP_Text ReceiveText => receiveText;
        public TMP_Text RateText => rateText;
        public ExchaneConfirmPanelView ExchaneConfirmPanel => exchaneConfirmPanel;
        public TMP_Text PiastrsText => piastrsText;
        public SwitchButton ExchangeButton => exchangeButton;
    }
}
