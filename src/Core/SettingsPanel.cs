/*
 * Exposes the master, UI and effects volume sliders and the sound toggle of a settings panel for
 * other code to read and bind.
 */
namespace Core
{
	using UnityEngine;
	using UnityEngine.UI;
	public class SettingsPanel : MonoBehaviour
	{
		[SerializeField] private Slider masterVolume;
		[SerializeField] private Slider uiVolume;
		[SerializeField] private Slider effectsVolume;
		[SerializeField] private ToggleView soundToggle;

		public Slider MasterVolume => masterVolume;
		public Slider UIVolume => uiVolume;
		public Slider EffectsVolume => effectsVolume;

		public ToggleView SoundToggle => soundToggle;
	}
}
