/*
 * Exposes the server message text, a waiting animator and a restart button of a server status
 * display.
 */
namespace Core
{
	using TMPro;
	using UnityEngine;
	public class ServerDebuggerView : MonoBehaviour
	{
		[SerializeField] private TMP_Text serverMessageText;
		[SerializeField] private Animator waitAnimator;
		[SerializeField] private ButtonView restartButton;

		public TMP_Text ServerMessageText => serverMessageText;
		public Animator WaitAnimator => waitAnimator;

		
		public ButtonView RestartButton => restartButton;
	}
}
