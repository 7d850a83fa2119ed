/*
 * Exposes the cancel button, image and next-command text of a next-turn display; the class only
 * holds these Inspector references.
 */
namespace Core
{
	using Unity.VectorGraphics;
	using TMPro;
	using UnityEngine;
	public class NextTurnView : MonoBehaviour
	{
		[SerializeField] private ButtonView cancelButton;
		[SerializeField] private SVGImage nextTurnImage;

		[SerializeField] private TMP_Text nextCommandText;

		public ButtonView CancelButton => cancelButton;
		public SVGImage NextTurnImage => nextTurnImage;
		public TMP_Text NextCommandText => nextCommandText;
	}
}
