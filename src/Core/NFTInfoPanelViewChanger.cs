/*
 * Fills the stats panel for one card model and shows it: the rarity by level, the id, each stat
 * with a plus sign, a combined power rounded to a whole number by PowerCalculator, the equip
 * state, and a sprite looked up by the card id.
 */
using Data;
using Models;
using UnityEngine;
using UnityEngine.UI;

namespace Core
{
    public class NFTInfoPanelViewChanger
    {
        private NFTStatsPanelView _nFTStatsPanel;

        public NFTInfoPanelViewChanger(NFTStatsPanelView nFTStatsPanel)
        {
            _nFTStatsPanel = nFTStatsPanel;
        }

        public void SetPanelView(NFTCardModel nFTCardModel, ISpriteResource nFTSpritesResources)
        {
            _nFTStatsPanel.gameObject.SetActive(true);
            // The level is used as an index into GameConstants.Rarities, so it must be within that
            // collection's range.
            _nFTStatsPanel.RareText.text = GameConstants.Rarities[nFTCardModel.lv];
            _nFTStatsPanel.IdText.text = "# " + nFTCardModel.id.ToString();
            NFTStatsModel stats = nFTCardModel.stats;
            _nFTStatsPanel.HpText.text = "+ " + stats.hp.ToString();
            _nFTStatsPanel.DefText.text = "+ " + stats.def.ToString();
            _nFTStatsPanel.AttackText.text = "+ " + stats.atk.ToString();
            _nFTStatsPanel.SpeedText.text = "+ " + stats.spd.ToString();
            _nFTStatsPanel.ManText.text = "+ " + stats.man.ToString();
            _nFTStatsPanel.MobText.text = "+ " + stats.acc.ToString();
            _nFTStatsPanel.PowerText.text = "+ " + PowerCalculator.GetPower(stats.hp, stats.def, stats.atk, stats.acc, stats.man, stats.spd).ToString("0");
            // The frame and the button label both follow whether the card's on value equals
            // ACTIVE_SHIP: an active card shows the active frame and the Un equip label.
            _nFTStatsPanel.FrameImage.sprite = nFTCardModel.on == NFTConstants.ACTIVE_SHIP ? _nFTStatsPanel.ActiveFrame : _nFTStatsPanel.UnActiveFrame;
            _nFTStatsPanel.EquipButton.Text.text = nFTCardModel.on == NFTConstants.ACTIVE_SHIP ? "Un equip" : "Equip";
            _nFTStatsPanel.NftImage.sprite = nFTSpritesResources.GetSprites(nFTCardModel.id.ToString());
        }
    }
}
