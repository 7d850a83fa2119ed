/*
 * Exposes the fields of a report panel: subject and body inputs, an image preview, an exception
 * text, and explorer and send-mail buttons. OnPanelClose holds a single callback that each set
 * replaces, and OnDisable runs it whenever the panel object is disabled.
 */
namespace Core
{
	using System;
	using TMPro;
	using UnityEngine;
	using UnityEngine.UI;
	public class ReportPanelView : MonoBehaviour
	{
		[SerializeField] private TMPInputFieldView subjectInputField;
		[SerializeField] private TMPInputFieldView bodyInputField;
		[SerializeField] private RawImage showImage;
		[SerializeField] private TMP_Text exeptionText;
		[SerializeField] private ButtonView openExplorerButton;
		[SerializeField] private ButtonView sendMailButton;

		private Action _onPanelClose;

		public TMPInputFieldView SubjectInputField => subjectInputField;

		public TMPInputFieldView BodyInputField => bodyInputField;
		public RawImage ShowImage => showImage;

		public TMP_Text ExeptionText => exeptionText;

		public ButtonView OpenExplorerButton => openExplorerButton;

		public ButtonView SendMailButton => sendMailButton;

		public Action OnPanelClose
		{
			get => _onPanelClose;
			set => _onPanelClose = value;
		}

		private void OnDisable()
		{
			OnPanelClose?.Invoke();
		}
	}
}
