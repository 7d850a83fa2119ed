/*
 * Keeps a ship's NFT cards in two sets keyed by card id, equipped and unequipped, and moves cards
 * between them as buttons are pressed. AddCardToDictionary fills the sets, and SetUp binds each
 * card's equip button. EquipNFT and UnequipNFT each move one card, update its model and view, and
 * report the new equipped count through OnEquipedAmountChange. EquipBestNFT replaces the whole
 * equipped set with a selection and rebinds the buttons, while TryEquipNFT sends the ship command
 * only after SetUp and only when the id string changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core;
using Core.Controllers;
using Models;
using Unity.VectorGraphics;
using UnityEngine;

namespace Core.Controllers
{
    /// <summary>
    /// Класс управляющий NFT панелью корабля, распределяет карты на надетые и снятые
    /// </summary>
    public class NFTPanelController
    {
        /// <summary>
        /// A card id should sit in at most one of the two sets; AddCardToDictionary, EquipNFT and
        /// UnequipNFT keep that by removing the id from the other set.
        /// </summary>
        private Dictionary<int, NFTObjectModel> _eqiupedNFTs = new Dictionary<int, NFTObjectModel>();

        private Dictionary<int, NFTObjectModel> _uneqiupedNFTs = new Dictionary<int, NFTObjectModel>();

        NFTSelector _nFTSelector = new NFTSelector();

        /// <summary>
        /// Last id string passed to TryEquipNFT, whether it was sent or not.
        /// </summary>
        string _previousSendCommand = "";

        /// <summary>
        /// Set by SetUp; TryEquipNFT sends nothing before it is true.
        /// </summary>
        private bool _setupped;
        /// <summary>
        /// Метод устанавливает подключенные NFT в соответствующую колоду
        /// </summary>
        /// <param name="equiped"></param>
        /// <param name="nFTCardModel"></param>
        /// <param name="nFTCardView"></param>
        public void AddCardToDictionary(bool equiped, NFTCardModel nFTCardModel, NFTCardView nFTCardView)
        {
            NFTObjectModel nFTObjectModel = new NFTObjectModel();

            nFTObjectModel.nFTCardModel = nFTCardModel;

            nFTObjectModel.nFTCardView = nFTCardView;

            // A card goes into one of the two sets and is removed from the other; a card already
            // in its target set gets the new model and view.
            if (equiped == true)
            {
                _eqiupedNFTs[nFTCardModel.id] = nFTObjectModel;

                if (_uneqiupedNFTs.ContainsKey(nFTCardModel.id) == true)
                {
                    _uneqiupedNFTs.Remove(nFTCardModel.id);
                }
            }
            else if (equiped == false)
            {
                _uneqiupedNFTs[nFTCardModel.id] = nFTObjectModel;

                if (_eqiupedNFTs.ContainsKey(nFTCardModel.id) == true)
                {
                    _eqiupedNFTs.Remove(nFTCardModel.id);
                }
            }
        }

        public void ClearCards()
        {
            _eqiupedNFTs.Clear();
            _uneqiupedNFTs.Clear();
        }

        public NFTPanelController()
        {
            _eqiupedNFTs = new Dictionary<int, NFTObjectModel>();

            _uneqiupedNFTs = new Dictionary<int, NFTObjectModel>();
        }

        public void SetUp()
        {
            // The handler checks the card's on state at press time, not the set it was in when
            // bound, so it keeps working after the card moves between sets; equipping is refused
            // once 10 cards are equipped.
            foreach (NFTObjectModel card in _eqiupedNFTs.Values)
            {
                card.nFTCardView.EquipButton.OnButtonPressed = null;
                card.nFTCardView.EquipButton.OnButtonPressed += () =>
                {
                    if (card.nFTCardModel.on == NFTConstants.ACTIVE_SHIP)
                    {
                        UnequipNFT(card.nFTCardModel);
                    }
                    else if (_eqiupedNFTs.Count < 10)
                    {
                        Debug.Log($"Card id: {card.nFTCardModel.id} {card.nFTCardModel.on}");
                        EquipNFT(card.nFTCardModel);
                    }
                };
            }

            foreach (NFTObjectModel card in _uneqiupedNFTs.Values)
            {
                card.nFTCardView.EquipButton.OnButtonPressed = null;
                card.nFTCardView.EquipButton.OnButtonPressed += () =>
                {
                    if (card.nFTCardModel.on == NFTConstants.ACTIVE_SHIP)
                    {
                        UnequipNFT(card.nFTCardModel);
                    }
                    else if (_eqiupedNFTs.Count < 10)
                    {
                        EquipNFT(card.nFTCardModel);
                    }
                };
            }

            _setupped = true;
        }

        public NFTCardModel[] EquipBestNFT(NFTCardModel[] cards)
        {
            List<NFTCardModel> selected = _nFTSelector.SelectBestNFT(cards);
            // ToList copies the values first because UnequipNFT removes entries, which would break
            // enumeration of the live dictionary.
            foreach (NFTObjectModel card in _eqiupedNFTs.Values.ToList())
            {
                UnequipNFT(card.nFTCardModel);
            }

            for (int card = 0; card < selected.Count; card++)
            {
                // Each selected id must be a key in the unequipped set at this point, or the
                // lookup throws.
                EquipNFT(_uneqiupedNFTs[selected[card].id].nFTCardModel);
            }

            // Rebinds every button so the handlers match the new sets.
            SetUp();

            // Fills the result in the equipped dictionary's enumeration order.
            NFTCardModel[] equippedModels = new NFTCardModel[_eqiupedNFTs.Count];

            int counter = 0;
            foreach (NFTObjectModel card in _eqiupedNFTs.Values)
            {
                equippedModels[counter] = card.nFTCardModel;
                counter++;
            }

            return equippedModels;
        }

        public Action<int> OnEquipedAmountChange;

        /// <summary>
        /// Requires the id in the equipped set; Add throws if the id is also already in the
        /// unequipped set.
        /// </summary>
        private void UnequipNFT(NFTCardModel card)
        {
            card.on = NFTConstants.ACTIVE_NULL;

            _eqiupedNFTs[card.id].nFTCardView.ChangeEquipView(false);

            _uneqiupedNFTs.Add(card.id, _eqiupedNFTs[card.id]);

            _eqiupedNFTs.Remove(card.id);

            OnEquipedAmountChange?.Invoke(_eqiupedNFTs.Count);
        }

        private void EquipNFT(NFTCardModel card)
        {
            card.on = NFTConstants.ACTIVE_SHIP;

            _uneqiupedNFTs[card.id].nFTCardView.ChangeEquipView(true);

            _eqiupedNFTs.Add(card.id, _uneqiupedNFTs[card.id]);

            _uneqiupedNFTs.Remove(card.id);

            OnEquipedAmountChange?.Invoke(_eqiupedNFTs.Count);
        }

        public void TryEquipNFT(string equipedId)
        {
            // Example: "5" before SetUp sends nothing but is stored; after SetUp, "5" again sends
            // nothing, while "7" sends NFT SET SHIP 7.
            if (equipedId != _previousSendCommand && _setupped == true)
            {
                Debug.Log("id: " + equipedId);

                JSCommandSender.SendCommand("NFT SET SHIP " + equipedId, true);
            }

            _previousSendCommand = equipedId;
        }
    }
}
