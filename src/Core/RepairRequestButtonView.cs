/*
 * Picks repair or full-repair logic from the provider and, when the repair can't be run, shows a
 * confirmation panel instead. SetButton must be called before ButtonActivation, because it stores
 * the game data that the cost check reads and it subscribes the close handler.
 */
namespace Core
{
	using UnityEngine;

	public class RepairRequestButtonView : ARequestButtonView
	{
		[SerializeField] private GameObject confirmPanel;
		[SerializeField] private bool _fullRepair;

		private IProvideGameData _provideGameData;
		private System.Action<bool> _onClosePanelClick;

		public void SetButton(IProvideRequestButtonRealisation provideRequestButtonRealisation,
			IProvideGameData provideGameData)
		{
			_provideGameData = provideGameData;
			_aRequestButton = provideRequestButtonRealisation.GetPlayerRequesButtonVariant(_fullRepair
				? PlayerRequestButtonVariants.FULL_REPAIR
				: PlayerRequestButtonVariants.REPAIR);
			_aRequestButton.AButtonView = this;
			_aRequestButton.ResetButton(null);

			// A repeated call replaces its earlier handler, and OnDestroy removes it.
			PanelsCloser.OnClosePanelClick -= _onClosePanelClick;
			PanelsCloser.OnClosePanelClick += _onClosePanelClick = show =>
			{
				if (confirmPanel != null)
					confirmPanel.SetActive(show);
			};
		}

		public override void ButtonActivation()
		{
			Debug.Log(_provideGameData.GetRepairCost.res <= _provideGameData.GetResources);
			Debug.Log(_provideGameData.GetRepairCost.res > 0
			          && _provideGameData.GetRepairCost.res != 0);

			// Runs the request only when the cost is above zero and within the resources: a cost
			// of 50 with 80 resources passes, while a cost of 0 or 120 falls through.
			if (_provideGameData.GetRepairCost.res <= _provideGameData.GetResources
			    && _provideGameData.GetRepairCost.res > 0
			    && _provideGameData.GetRepairCost.res != 0)
			{
				base.ButtonActivation();
				return;
			}

			// Once SetButton has subscribed the handler, this broadcast first hides confirmPanel
			// through that handler, so the toggle below reads it as inactive and shows it.
			PanelsCloser.OnClosePanelClick?.Invoke(false);
			confirmPanel.SetActive(!confirmPanel.activeSelf);
		}

		public override void RemoveRequest()
		{
			_aRequestButton.ButtonPressed = true;
			base.RemoveRequest();
		}

		private void OnDestroy()
		{
			PanelsCloser.OnClosePanelClick -= _onClosePanelClick;
		}
	}
}
