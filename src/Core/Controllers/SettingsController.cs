/*
 * Binds the volume sliders and the sound toggle of the settings panel to one audio mixer and to
 * PlayerPrefs. Stored slider values, or 0.75 when none is stored, are restored first. SetSlider
 * then pushes each value to the mixer once, and again on every change. The mixer comes from the
 * output group of the gameplay music source, and each SoundEnums name serves both as the exposed
 * mixer parameter and as the PlayerPrefs key.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

namespace Core.Controllers
{
    /// <summary>
    /// Контроллер с параметрами для настройки звука
    /// </summary>
    public class SettingsController 
    {
        /// <summary>
        /// Слой настроек
        /// </summary>
        private SettingsPanel _settingsPanel;

        public SettingsController(SettingsPanel settingsPanel)
        {
            _settingsPanel = settingsPanel;
        }
        /// <summary>
        /// Управление пользовательскими настройками
        /// </summary>
        public void SetupSliders()
        {
            AudioMixer audioMixer = SoundProvider.SoundPlayer.SoundSource(SoundEnums.GAMEPLAY_MUSIC).outputAudioMixerGroup.audioMixer;

            _settingsPanel.UIVolume.value = PlayerPrefs.GetFloat(SoundEnums.UI.ToString(), 0.75f);
            _settingsPanel.MasterVolume.value = PlayerPrefs.GetFloat(SoundEnums.MASTER.ToString(), 0.75f);
            _settingsPanel.EffectsVolume.value = PlayerPrefs.GetFloat(SoundEnums.EFFECTS.ToString(), 0.75f);

            SetSlider(audioMixer,_settingsPanel.UIVolume, SoundEnums.UI, -30, 0);
            SetSlider(audioMixer, _settingsPanel.MasterVolume, SoundEnums.MASTER, -30, 0);
            SetSlider(audioMixer, _settingsPanel.EffectsVolume, SoundEnums.EFFECTS, -30, 0);

            // The stored state is applied before the handler is attached, so this assignment
            // cannot reach the handler below.
            _settingsPanel.SoundToggle.Toggle.isOn = PlayerPrefs.GetInt("On", 1) == 1 ? true : false;

            _settingsPanel.SoundToggle.OnToogleChange += () =>
            {
                if (_settingsPanel.SoundToggle.Toggle.isOn)
                {
                    SoundProvider.SoundPlayer.TurnSoundOn();
                }
                else
                {
                    SoundProvider.SoundPlayer.TurnSoundOff();
                }
            };
        }

        private void SetSlider(AudioMixer audioMixer, Slider slider, SoundEnums enums, int minVolume, int maxVolume)
        {
            SetParametrs(audioMixer, slider, enums, minVolume, maxVolume);

            slider.onValueChanged.AddListener(delegate
            {
                SetParametrs(audioMixer, slider, enums, minVolume, maxVolume);
            });
        }

        private void SetParametrs(AudioMixer audioMixer, Slider slider, SoundEnums enums, int minVolume, int maxVolume)
        {
            var sliderValue = slider.value;

            // Lerp clamps the value to 0..1 and maps it onto -30..0, e.g. 0.75 gives -7.5; at the
            // slider's minimum, -80 is set instead.
            audioMixer.SetFloat(enums.ToString(), sliderValue != slider.minValue ? Mathf.Lerp(minVolume, maxVolume, sliderValue) : -80);

            // The raw slider value is stored, not the mixer level, which matches what SetupSliders
            // reads back.
            PlayerPrefs.SetFloat(enums.ToString(), sliderValue);
        }
    }
}
