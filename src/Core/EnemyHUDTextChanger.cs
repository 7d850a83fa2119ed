/*
 * Writes an enemy's name, HP and defence into the enemy HUD text fields, fetching the view from
 * the resource provider on each call. The maximum values parsed in one RebootHUD call are kept in
 * fields and reused when a later model omits them.
 */
using System.Globalization;
using Models;

namespace Core
{
    public class EnemyHUDTextChanger : IChangeEnemyHUD
    {
        private const string HP_TEXT = "HP: ";
        private const string DEF_TEXT = "Def: ";

        private IProvideEnemyHUDResources _provideEnemyHUDResources;
        private EnemyHUDViewStats _enemyView;

        /// <summary>
        /// Kept between calls: a model with a null max_hp or max_def leaves the previously parsed
        /// maximum as the divisor for the percentage.
        /// </summary>
        private float _maxHp;
        private float _maxDef;

        public EnemyHUDTextChanger(IProvideEnemyHUDResources provideEnemyHudResources)
        {
            _provideEnemyHUDResources = provideEnemyHudResources;
        }

        public void SetName(string name)
        {
            _enemyView = _provideEnemyHUDResources.GetEnemyViewStats();
            _enemyView.NameText.text = name;
            // Widens the name box to the text's preferred width while keeping its height, so the
            // box fits the name.
            _enemyView.NameText.rectTransform.sizeDelta =
                new UnityEngine.Vector2(_enemyView.NameText.preferredWidth, _enemyView.NameText.rectTransform.sizeDelta.y);
        }

        public void RebootHUD(EnemyModel enemyModel)
        {
            _enemyView = _provideEnemyHUDResources.GetEnemyViewStats();
            if (enemyModel.max_hp != null)
            {
                // Invariant culture makes a dot the decimal separator whatever the device locale
                // is.
                _maxHp = float.Parse(enemyModel.max_hp, CultureInfo.InvariantCulture);
            }
            if (enemyModel.max_def != null)
            {
                _maxDef = float.Parse(enemyModel.max_def, CultureInfo.InvariantCulture);
            }

            _enemyView.HpText.text = GetValueText(HP_TEXT, float.Parse(enemyModel.hp, CultureInfo.InvariantCulture), _maxHp);
            if (enemyModel.def != null)
            {
                _enemyView.DefText.text = GetValueText(DEF_TEXT, float.Parse(enemyModel.def, CultureInfo.InvariantCulture), _maxDef);
            }
        }
        private string GetValueText(string valueName, float value, float maxValue)
        {
            // Example: value 30 and max 120 give 30*100/120 = 25, so the text is "HP:  30 (25 %)";
            // the percentage is rounded to a whole number.
            return string.Format("{0} {1} ({2} %)", valueName, value, ((value * 100) / maxValue).ToString("0"));
        }
    }
}
