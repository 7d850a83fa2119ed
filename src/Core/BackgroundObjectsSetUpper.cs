/*
 * Builds the scene objects of one background variant and records them in that variant's
 * BackgroundObjectsModel. For each of six categories that has settings, it creates CloudsAmount
 * sprite objects under the variant's root and gives them their opacity, sorting order and name
 * from the settings. The list is then stored in the model, and each object gets a random sprite
 * from the variant's sprite set. Last, the background and star sprites are assigned through the
 * renderers that were copied into the model. The model for the variant must already be in storage
 * when this is constructed; BackgroundsSettUpper adds it first.
 */
using System;
using Models;
using UnityEngine;

namespace Core
{
    public class BackgroundObjectsSetUpper : IBackgroundSetUpper
    {
        private IResourcesStorageProvider _resourcesStorageProvider;
        private Data.IProvideBackgroundObjectSettings _backgroundObjectSettings;
        private Data.BackgroundVariants _backgroundVariant;
        private BackgroundObjectsModel _backgroundObjectsModel;
        
        public BackgroundObjectsSetUpper(IResourcesStorageProvider resourcesStorageProvider, Data.BackgroundVariants backgroundVariant)
        {
            _resourcesStorageProvider = resourcesStorageProvider;
            _backgroundObjectSettings = new Data.BackgroundObjectsSettingsProvider(_resourcesStorageProvider);
            _backgroundVariant = backgroundVariant;
            
            // Throws KeyNotFoundException if no model was added for the variant beforehand.
            _backgroundObjectsModel = _resourcesStorageProvider.GetResourcesStorage.BackgroundObjectsModel[_backgroundVariant];
        }
        
        public void SetUpObjects()
        {
            SetUpObject(Data.BackgroundObjectsVariants.SMALL_CLOUD);
            SetUpObject(Data.BackgroundObjectsVariants.MEDIUM_CLOUD);
            SetUpObject(Data.BackgroundObjectsVariants.BIG_CLOUD);
            SetUpObject(Data.BackgroundObjectsVariants.HAZES);
            SetUpObject(Data.BackgroundObjectsVariants.MAIL_STONE);
            SetUpObject(Data.BackgroundObjectsVariants.BIG_MAIL_STONE);
            // Model.Background and Model.Stars are only copied inside SetUpObjectParametrs, so
            // these two steps rely on at least one category having settings.
            SetBaackground();
            SetStars();
        }

        private void SetUpObject(Data.BackgroundObjectsVariants variant)
        {
            // Null settings mean the category is absent for this background, so no objects are
            // created for it.
            if (_backgroundObjectSettings.GetSettings(_backgroundVariant, variant) != null)
            {
               SetUpObjectParametrs(variant);
               SetObjectSprite(variant);
            }
        }

        private void SetUpObjectParametrs(Data.BackgroundObjectsVariants variant)
        {
            ICreateAsset createAssetService = new CreateAssetService(_resourcesStorageProvider);
            
            var parent = _resourcesStorageProvider.GetResourcesStorage.AssetsResourceses[typeof(Data.BackgroundVariants)].Assets[_backgroundVariant]
                .transform;
            
            // The returned list has one object for each unit of the category's CloudsAmount, all
            // parented under the variant's root.
            var gObjectsList = createAssetService.InitializeSpriteRendererObjectsList(_backgroundObjectSettings.GetSettings(_backgroundVariant, variant).CloudsAmount, parent);

            for (var i = 0; i < gObjectsList.Count; i++)
            {
                gObjectsList[i].GetComponent<SpriteRenderer>().color =
                    new Color(1f, 1f, 1f, _backgroundObjectSettings.GetSettings(_backgroundVariant, variant).CloudOpacity);
                // A white tint keeps the sprite's own colours and only sets alpha to CloudOpacity.
                // Layout becomes the sorting order that MoveableObject.ChangeOrderInLayer later
                // restores.
                gObjectsList[i].GetComponent<SpriteRenderer>().sortingOrder = _backgroundObjectSettings.GetSettings(_backgroundVariant, variant).Layout;
                
                gObjectsList[i].name = variant.ToString();
            }
            
            // Assignment through the indexer replaces any list the category held before.
            _backgroundObjectsModel.BackgroundsObjects[variant] = gObjectsList;

           
            var backgroundResources = _resourcesStorageProvider.GetResourcesStorage.AssetsResourceses[typeof(Data.BackgroundVariants)].Assets[_backgroundVariant]
                .GetComponent<BackgroundResources>();
            _backgroundObjectsModel.Background = backgroundResources.Background;
            _backgroundObjectsModel.Stars = backgroundResources.Stars;
        }
        
        private void SetObjectSprite(Data.BackgroundObjectsVariants variant)
        {
            var objList = _backgroundObjectsModel.BackgroundsObjects[variant];
            var sprites = _resourcesStorageProvider.GetResourcesStorage.BackgroundSpriteResources.Sprites[_backgroundVariant].GetMoveableSprites[variant];
            for (var i = 0; i < objList.Count; i++)
            {
                // The integer Random.Range excludes the upper bound, so the index runs from 0 to
                // Length - 1. An empty sprite array gives index 0 and throws.
                objList[i].GetComponent<SpriteRenderer>().sprite = sprites[UnityEngine.Random.Range(0, sprites.Length)];
            }
        }

        private void SetBaackground()
        {

            var background = _resourcesStorageProvider.GetResourcesStorage.BackgroundSpriteResources;
            _backgroundObjectsModel.Background.GetComponent<SpriteRenderer>().sprite =
                background.Sprites[_backgroundVariant].GetBackgroundSprite;

        }
        
        private void SetStars()
        {
            var sprites = _resourcesStorageProvider.GetResourcesStorage.BackgroundSpriteResources.Sprites[_backgroundVariant].GetStars;
            var stars = _backgroundObjectsModel.Stars;

            // Stars and sprites are paired by index, so the sprite array must be at least as long
            // as the star array. In Unity the size only takes effect for sliced or tiled draw
            // modes.
            for (int i = 0; i < stars.Length; i++)
            {
                stars[i].sprite = sprites[i];
                stars[i].size = new Vector2(100f, 15f);
            }
        }

    }
}
