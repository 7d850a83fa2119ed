/*
 * Steps through a list of page views one at a time and keeps the current index between calls. It
 * wraps around within the first activateAmount pages. SetSwipeButtons binds the next and previous
 * buttons to that stepping and to the "Page x / y" label.
 */
using System.Collections.Generic;
using Models;
using TMPro;
using UnityEngine;

namespace Core
{
    public class PageSwitcher
    {
        private int _currentPageNumaber;

        private TMP_Text _pagesText;

        public PageSwitcher(TMP_Text pagesText)
        {
            _pagesText = pagesText;
        }

        /// <summary>
        /// Example with activateAmount 3: from index 1, next goes to 2. From 2, next fails the
        /// first test and reaches the last branch, which wraps to 0. From 0, previous wraps to 2.
        /// allPages must hold at least activateAmount items, and the current index must be valid.
        /// </summary>
        public void SwitchPage<T>(List<T> allPages, int activateAmount, bool next) where T : IPageView
        {
            // The current page is hidden before the index moves, so the old page never stays
            // visible beside the new one.
            allPages[_currentPageNumaber].PageGameObject.SetActive(false);

            if (_currentPageNumaber < activateAmount - 1 & next)
            {
                _currentPageNumaber++;
                allPages[_currentPageNumaber].PageGameObject.SetActive(true);
                return;
            }
            if (_currentPageNumaber > 0 && !next)
            {
                _currentPageNumaber--;
                allPages[_currentPageNumaber].PageGameObject.SetActive(true);
                return;
            }
            if (_currentPageNumaber >= activateAmount - 1 || _currentPageNumaber <= 0)
            {
                _currentPageNumaber = next ? 0 : activateAmount - 1;
                allPages[_currentPageNumaber].PageGameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Setting the index does not change which page is visible; the caller must keep the two in
        /// step.
        /// </summary>
        public int CurrentPageNumber { get => _currentPageNumaber; set => _currentPageNumaber = value; }

        public void SetUpTexts(int currentPage, int pagesAmount)
        {
            // The index is zero-based, so index 0 shows as "Page 1 / n".
            _pagesText.text = string.Format("Page {0} / {1}", currentPage + 1, pagesAmount);
        }

        public void SetSwipeButtons<T>(GameObject statsObject, List<T> pageViews, ButtonView nextButton, ButtonView previousButton, int pagesAmount) where T : IPageView
        {
            // Clearing before adding means repeated calls replace the handlers instead of stacking
            // them.
            nextButton.OnButtonPressed = null;
            nextButton.OnButtonPressed += () =>
            {
                // Hides the stats object on every swipe, whichever direction.
                statsObject.SetActive(false);
                SwitchPage(pageViews, pagesAmount, true);
                SetUpTexts(CurrentPageNumber, pagesAmount);
            };

            previousButton.OnButtonPressed = null;
            previousButton.OnButtonPressed += () =>
            {
                statsObject.SetActive(false);
                SwitchPage(pageViews, pagesAmount, false);
                SetUpTexts(CurrentPageNumber, pagesAmount);
            };
        }
    }
}
