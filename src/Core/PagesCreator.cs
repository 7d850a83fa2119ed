/*
 * Generic helper that tops up a list of page views to a wanted count by instantiating a prefab
 * under a parent, and returns the same list it was given.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Core
{
    public class PagesCreator
    {
        public List<T> CreatePages<T>(List<T> pageViews, GameObject prefab, Transform parent, int  pagesAmount) where T : IPageView
        {
            for (int i = pageViews.Count; i < pagesAmount; i++)
            {
                GameObject pageView = Object.Instantiate(prefab, parent);
                pageView.transform.SetAsFirstSibling();

                // Only a page created at index 0, which happens when the list starts empty, is
                // made visible; pages already in the list keep their current active state.
                pageView.SetActive(i == 0);

                pageViews.Add(pageView.GetComponent<T>());
            }

            for (int i = 0; i < pageViews.Count; i++)
            {
                if (pageViews[i].PageGameObject.activeSelf)
                {
                    pageViews[i].PageGameObject.SetActive(true);
                } 
                else
                {
                    pageViews[i].PageGameObject.SetActive(false);
                }
            }

            return pageViews;
        }
    }
}
