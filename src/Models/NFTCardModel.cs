/*
 * Data for one NFT card with preset defaults, including an active state that starts as
 * NFTConstants.ACTIVE_NULL and a new empty stats object. Only assigning img raises OnModelChange;
 * the other setters change values silently, so listeners hear only about image changes.
 */
using Core;
using System;
using UnityEngine;

namespace Models
{
    public class NFTCardModel
    {
        private string _active = NFTConstants.ACTIVE_NULL;
        private string _img = "/img/nft/th/15.png";//- тестовая ссылка.
        private DateTime _date;
        private NFTStatsModel _cardStats = new NFTStatsModel();
        private int _id = 1;
        private int _level = 1;
        private int _position;

        /// <summary>
        /// A public delegate field, so any holder can replace or clear the whole listener list.
        /// </summary>
        public Action OnModelChange;

        public string on { get=>_active; set=>_active=value;}
        public DateTime date { get=>_date; set=>_date=value; }
        public string img { get=>_img; set 
            {
                // Listeners are called after _img is updated, so reading img inside them gives the
                // new value.
                _img = value;
                OnModelChange?.Invoke();
            }
        }
        public NFTStatsModel stats { get => _cardStats; set=>_cardStats=value; }
        public int pos { get => _position; set => _position = value; }
        public int id { get => _id; set=>_id=value;}
        public int lv { get => _level; set=>_level=value;}
    }

}
