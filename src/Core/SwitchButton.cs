/*
 * A button that toggles its panel and joins the shared close broadcast; with canSwitch false, a
 * click only closes panels.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Core
{
	public class SwitchButton : AButtonView
	{
		[SerializeField] private GameObject panel;
		[SerializeField] private bool canSwitch = true;
		[SerializeField] private bool panelsCloser = true;

		public bool CanSwitch
		{
			get => canSwitch;
			set => canSwitch = value;
		}

		public GameObject Panel
		{
			get => panel;
			set => panel = value;
		}

		private void Start()
		{
			Button.onClick.AddListener(() =>
			{
				// The state is read before the broadcast, which can hide this panel too, so an
				// open panel ends up closed and a closed one ends up open.
				var activeSelf = false;

				if (panel != null)
				{
					activeSelf = panel.activeSelf;
				}

				PanelsCloser.OnClosePanelClick?.Invoke(false);

				if (panel != null && canSwitch)
				{
					panel.SetActive(!activeSelf);
				}
			});

			PanelsCloser.OnClosePanelClick += (show) =>
			{
				if (panel != null && panelsCloser)
					panel.SetActive(show);
				
			};
		}
	}
}
