/*
 * Holds the NFT panel's references: the stats panel, a page prefab, loading and block text
 * objects, swipe and equip-best buttons, the page text, an array of equipped texts and an alert
 * canvas group. The page list starts empty and can be changed through NFTPageViews, so code that
 * builds pages from the prefab can add them there. Only EquipBestNFT also has a setter, which lets
 * that button reference be replaced.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Core
{
    public class NFTPanelView : MonoBehaviour
    {
        [SerializeField] private NFTStatsPanelView nFTStatsPanel;
        [SerializeField] private GameObject nFTPageViewPrefab;
        [SerializeField] private GameObject loadingNFTTextObject;
        [SerializeField] private GameObject blockNFTTextObject;
        [SerializeField] private ButtonView swipeLeftButton;
        [SerializeField] private ButtonView swipeRightButton;
        [SerializeField] private ButtonView equipBestNFT;
        [SerializeField] private TMP_Text pagesText;
        [SerializeField] private TMP_Text[] nftEquipedText;
        [SerializeField] private CanvasGroup alertText;
        private List<NFTPageView> _nFTPageViews = new List<NFTPageView>();

        public NFTStatsPanelView NFTStatsPanel => nFTStatsPanel;
        public GameObject NFTPageViewPrefab => nFTPageViewPrefab;
        public List<NFTPageView> NFTPageViews => _nFTPageViews;
        public ButtonView SwipeLeftButton => swipeLeftButton;
        public ButtonView SwipeRightButton => swipeRightButton;
        public TMP_Text PagesText => pagesText;
        public TMP_Text[] NftEquipedText => nftEquipedText;
        public GameObject LoadingNFTTextObject => loadingNFTTextObject;
        public GameObject BlockNFTTextObject => blockNFTTextObject;
        public ButtonView EquipBestNFT { get => equipBestNFT; set => equipBestNFT = value; }
        public CanvasGroup AlertText => alertText;
    }
}
