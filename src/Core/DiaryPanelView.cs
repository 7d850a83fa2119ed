/*
 * Exposes a diary panel's logs panel, close button and array of log slot views, all set in the
 * inspector, through read-only properties.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Core
{
    public class DiaryPanelView : MonoBehaviour
    {
        [SerializeField] private LogsPanelView logsPanel;
        [SerializeField] private ButtonView panelCloseButton;
        [SerializeField] private LogSlotView[] logSlotViews;

        public LogsPanelView LogsPanel => logsPanel;
        public ButtonView PanelCloseButton => panelCloseButton;
        public LogSlotView[] LogSlotViews => logSlotViews;
    }
}
