/*
 * Wraps one Inspector-assigned text field that displays a single stat.
 */
namespace Core
{
	using TMPro;
	using UnityEngine;

	public class OneStatView : MonoBehaviour
	{
		[SerializeField] private TMP_Text statText;
		public TMP_Text StatText => statText;
	}
}
