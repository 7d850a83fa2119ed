/*
 * Cross-fades from the active background to a requested one. SwitchTo activates the target and
 * scatters its objects on screen. If another background was showing, it stops that background's
 * spawners and starts HideObjects. HideObjects fades the old background's children out while
 * fading the new background, its objects and its stars in, step by step, and then deactivates the
 * old root through a callback. StartCloudCoroutine is separate, so callers decide when the new
 * background starts spawning. Both variants need a model and a position setter in storage, as
 * BackgroundsSettUpper creates them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Data;
using UnityEngine;

namespace Core
{
    public class BackgroundSwitcher
    {
        private const int TOTAL_OBJECTS_VARIANT_AMOUNT = 6;
        private IResourcesStorageProvider _resourcesStorageProvider;
        private readonly ICoroutineRunner _coroutineRunner;

        public BackgroundSwitcher(IResourcesStorageProvider resourcesStorageProvider, ICoroutineRunner coroutineRunner)
        {
            _resourcesStorageProvider = resourcesStorageProvider;
            _coroutineRunner = coroutineRunner;
        }
        
        public void SwitchTo(BackgroundVariants backgroundVariant)
        {
            Dictionary<Enum, GameObject> assets = _resourcesStorageProvider
                .GetResourcesStorage.AssetsResourceses[typeof(BackgroundVariants)].Assets;

            var newBackGround = assets[backgroundVariant];

            GameObject currentBackGround = null;

            // The placeholder is only read after a match overwrites it, because every later use
            // sits inside the non-null check.
            BackgroundVariants currentVariant = BackgroundVariants.AUQA_VIOLET;
            
            // The first active asset other than the target is taken as the current one, so a target
            // that is already active stays shown.
            foreach (KeyValuePair<Enum, GameObject> item in assets)
            {
                if (item.Value.activeSelf && item.Value != newBackGround)
                {
                    currentBackGround = item.Value;
                    currentVariant = (BackgroundVariants) item.Key;
                    break;
                }
            }
            
            newBackGround.SetActive(true);

            newBackGround.transform.SetAsFirstSibling();
            
            _resourcesStorageProvider.GetResourcesStorage.BackgroundObjectsPositionSetters[backgroundVariant].SetObjectsPositionsOnScreen();

            if (currentBackGround != null)
            {
                // Spawning on the outgoing background stops before the fade, so no new objects
                // appear on it while it hides.
                _resourcesStorageProvider.GetResourcesStorage.BackgroundObjectsPositionSetters[currentVariant].StopCoroutines();
                
                _coroutineRunner.StartCoroutine(HideObjects(currentBackGround.transform, newBackGround.transform, backgroundVariant, () =>
                {
                    currentBackGround?.SetActive(false);
                }));
                
                // StartCoroutine has already run the first fade step, which also wrote alpha 1 to
                // the old children. The outgoing background and stars stay fully opaque here, and
                // the following steps lower them.
                _resourcesStorageProvider.GetResourcesStorage.BackgroundObjectsModel[currentVariant].Background.GetComponent<SpriteRenderer>().color
                    = new Color(1f, 1f, 1f, 1f);
                
                var stars = _resourcesStorageProvider.GetResourcesStorage.BackgroundObjectsModel[currentVariant].Stars;

                foreach (var star in stars)
                {
                    star.color = new Color(1,1,1,1);
                }
            }
        }
        
        public void StartCloudCoroutine(BackgroundVariants backgroundVariant) =>
            _resourcesStorageProvider.GetResourcesStorage.BackgroundObjectsPositionSetters[backgroundVariant].StartCoroutines();


        /// <summary>
        /// Each step lowers alpha and raises newAlpha by 0.05 and then waits 0.01 s. That gives
        /// roughly twenty steps, so the fade lasts at least about a fifth of a second and longer at
        /// low frame rates.
        /// </summary>
        private IEnumerator HideObjects(Transform currentBackgroundTransform, Transform newBackgroundTransform, BackgroundVariants newVariant, Action action = null)
        {
            float alpha = 1;
            float newAlpha = 0;
            
            var stars = _resourcesStorageProvider.GetResourcesStorage.BackgroundObjectsModel[newVariant].Stars;
            
            while (alpha >= 0)
            {
                for (int i = 0; i < currentBackgroundTransform?.childCount; i++)
                {
                    Transform child = currentBackgroundTransform.GetChild(i);
                
                    if (child.GetComponent<SpriteRenderer>() != null)
                    {
                        Color color = child.GetComponent<SpriteRenderer>().color;
                        child.GetComponent<SpriteRenderer>().color *= new Color(1f, 1f, 1f, alpha);
                        // Only alpha is replaced; the child's RGB is kept from the colour read
                        // before the multiply.
                        child.GetComponent<SpriteRenderer>().color = new Color(color.r, color.g, color.b, alpha);
                    }
                }
                
                var objects = _resourcesStorageProvider.GetResourcesStorage.BackgroundObjectsModel[newVariant].BackgroundsObjects;
                

                // Categories are reached by casting the indices from 0 to count - 1 to the enum,
                // which covers every member only if the members are numbered consecutively from
                // zero.
                for (int i = 0; i < Enum.GetNames(typeof(BackgroundObjectsVariants)).Length; i++)
                {
                   if (objects.ContainsKey((BackgroundObjectsVariants)i))
                   {
                       var list = objects[(BackgroundObjectsVariants)i];
                       for (var j = 0; j < list.Count; j++)
                       {
                           if (list[j].GetComponent<SpriteRenderer>() != null)
                           {
                               
                               Color color = list[j].GetComponent<SpriteRenderer>().color;
                               float objectOpacity = _resourcesStorageProvider
                                   .GetResourcesStorage.BackgroundObjectSettingsStaticDatas[newVariant][(BackgroundObjectsVariants)i].CloudOpacity;

                               // Objects stop rising once the step would reach their configured
                               // opacity. With CloudOpacity 0.5, for example, they end near 0.45,
                               // one step below it.
                               if (newAlpha < objectOpacity)
                               {
                                   list[j].GetComponent<SpriteRenderer>().color =
                                       new Color(color.r, color.g, color.b, newAlpha);
                               }
                           }
                       }  
                   }
                    
                }
                
                
                Color bcColor = _resourcesStorageProvider.GetResourcesStorage.BackgroundObjectsModel[newVariant]
                    .Background.GetComponent<SpriteRenderer>().color;
                
                _resourcesStorageProvider.GetResourcesStorage.BackgroundObjectsModel[newVariant]
                    .Background.GetComponent<SpriteRenderer>().color =
                    new Color(bcColor.r, bcColor.g, bcColor.b, newAlpha);

                

                for (var i = 0; i < stars.Length; i++)
                {
                    // Stars take the new background's RGB and share its rising alpha.
                    stars[i].color = new Color(bcColor.r, bcColor.g, bcColor.b, newAlpha);
                }

                

                alpha -= .05f;
                newAlpha += .05f;

                yield return new WaitForSeconds(0.01f);
            }
            
            for (var i = 0; i < stars.Length; i++)
            {
                // Stars and background are switched on explicitly once the fade ends, since they
                // may have been inactive during it.
                stars[i].gameObject.SetActive(true);
            }
            
            _resourcesStorageProvider.GetResourcesStorage.BackgroundObjectsModel[newVariant]
                .Background.SetActive(true);
                
            // Starting at 1 leaves child 0 active. The callback then deactivates the whole old
            // root.
            for (int i = 1; i < currentBackgroundTransform?.childCount; i++)
            {
                currentBackgroundTransform.GetChild(i).gameObject.SetActive(false);
            }
            
            action?.Invoke();
        }
            
        
    }
}
