/*
 * Wires every card's equip button in the NFT bank panel to close the panel and send a BANK_NFT
 * command to the page. All handlers share the one equipedId string declared in Setup, which each
 * press overwrites before sending.
 */
using Core;
using Unity.VectorGraphics;
using UnityEngine;

namespace Core.Controllers
{
    /// <summary>
    /// Настраивает передачу комманду для контейнер в банке
    /// </summary>
    public class NFTBankButtonsSetupper
    {
        public void Setup(NFTPanelView NFTPanel)
        {
            string equipedId = "";

            for (int page = 0; page < NFTPanel.NFTPageViews.Count; page++)
            {
                for (int card = 0; card < NFTPanel.NFTPageViews[page].NFTCardViews.Length; card++)
                {
                    var currentCard = NFTPanel.NFTPageViews[page].NFTCardViews[card];

                    // Assigning null first removes handlers from an earlier Setup, so one press
                    // sends one command.
                    currentCard.EquipButton.OnButtonPressed = null;
                    currentCard.EquipButton.OnButtonPressed += () =>
                    {
                        // An unequipped card sends its own id; any other state sends an empty id.
                        if (currentCard.NftCardModel.on == NFTConstants.ACTIVE_NULL)
                        {
                            equipedId = currentCard.NftCardModel.id.ToString();
                        }
                        else
                        {
                            equipedId = "";
                        }
                        NFTPanel.gameObject.SetActive(false);
                        Debug.Log("equied " + equipedId);

                        JSCommandSender.SendCommand($"BANK_NFT {equipedId}", true);
                    };

                }

            }
        }
    }
}
