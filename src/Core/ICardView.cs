/*
 * Card view contract: it toggles the card and its frame, fills the card sprite and three text
 * fields, and binds callbacks to the equip button and to a frame button that is tied to a panel.
 */
using System;
using UnityEngine;


namespace Core
{
    public interface ICardView
    {
        void SwitchCardActive(bool active);
        void SwitchFrameEnable(bool enable);
        void SetCardSprite(string link, Sprite sprite);
        void SetHeaderText(string header);
        void SetPowerText(string power);
        void SetAdditionalText(string additionalText);
        void SetEquipButtonAction(Action action);
        void SetFrameButtonAction(Action action, GameObject panel);
    }
}
