/*
 * Moves the clouds, hazes, stones and star strips of one background variant sideways. Init must
 * run after that variant's objects have been created, because it reads the variant's model and its
 * BackgroundResources component. For every object category that has settings, Init wraps each
 * object in a MoveableObject and registers the list in BackgroundResources.MoveableObjects, where
 * the position setter later finds it. Move is called once per frame: it shifts each category at a
 * speed drawn around that category's configured speed, then moves the star strips at a fixed base
 * speed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Core
{
    public class BackgroundMover : IMoveClouds
    {
        /// <summary>
        /// Base speed for the star strips; MovableBackground spreads each strip across half of this
        /// value to either side.
        /// </summary>
        private const float BackgroundSpeed = 0.08f;
        private IResourcesStorageProvider _resourcesStorageProvider;
        private Models.BackgroundObjectsModel _backgroundObjectsModel;
        private BackgroundResources _backgroundResources;
        private Data.IProvideBackgroundObjectSettings _provideSettings;
        private Data.BackgroundVariants _backgroundVariant;
        
        /// <summary>
        /// One list exists per category from the start, so MoveListObjects can index any category
        /// without a key check. Categories that have no settings simply keep an empty list.
        /// </summary>
        private Dictionary<Data.BackgroundObjectsVariants, List<MoveableObject>> backgroundObjectsMovers =
            new Dictionary<Data.BackgroundObjectsVariants, List<MoveableObject>>()
            {
                {Data.BackgroundObjectsVariants.SMALL_CLOUD, new List<MoveableObject>()},
                {Data.BackgroundObjectsVariants.MEDIUM_CLOUD, new List<MoveableObject>()},
                {Data.BackgroundObjectsVariants.BIG_CLOUD, new List<MoveableObject>()},
                {Data.BackgroundObjectsVariants.HAZES, new List<MoveableObject>()},
                {Data.BackgroundObjectsVariants.MAIL_STONE, new List<MoveableObject>()},
                {Data.BackgroundObjectsVariants.BIG_MAIL_STONE, new List<MoveableObject>()},
            };

        private MovableBackground starsMover;
        
        public BackgroundMover(IResourcesStorageProvider resourcesStorageProvider, Data.BackgroundVariants backgroundVariant)
        {
            _resourcesStorageProvider = resourcesStorageProvider;
            _backgroundVariant = backgroundVariant;
            _provideSettings = new Data.BackgroundObjectsSettingsProvider(_resourcesStorageProvider);
        }
        
        public void Init()
        {
            _backgroundObjectsModel = _resourcesStorageProvider.GetResourcesStorage.BackgroundObjectsModel[_backgroundVariant];
            
            // The assets are keyed by variant under the BackgroundVariants type, and the variant's
            // root object carries BackgroundResources.
            _backgroundResources = _resourcesStorageProvider.GetResourcesStorage.AssetsResourceses[typeof(Data.BackgroundVariants)].Assets[_backgroundVariant]
                .GetComponent<BackgroundResources>();
            
            TryAddMoverTo(Data.BackgroundObjectsVariants.SMALL_CLOUD);
            TryAddMoverTo(Data.BackgroundObjectsVariants.MEDIUM_CLOUD);
            TryAddMoverTo(Data.BackgroundObjectsVariants.BIG_CLOUD);
            TryAddMoverTo(Data.BackgroundObjectsVariants.HAZES);
            TryAddMoverTo(Data.BackgroundObjectsVariants.MAIL_STONE);
            TryAddMoverTo(Data.BackgroundObjectsVariants.BIG_MAIL_STONE);

            starsMover = new MovableBackground(_backgroundResources.Stars);
        }

        private void TryAddMoverTo(Data.BackgroundObjectsVariants variant)
        {
            // A null settings entry means the category does not exist for this background, so its
            // list stays empty and is not registered.
            if (_provideSettings.GetSettings(_backgroundVariant, variant) != null)
            {
               AddMovers(variant); 
            }
        }

        private void AddMovers(Data.BackgroundObjectsVariants variant)
        {
            List<GameObject> gObj = _backgroundObjectsModel.BackgroundsObjects[variant];
            
            for (int i = 0; i < gObj.Count; i++)
            {
                MoveableObject mover = new MoveableObject(variant, _resourcesStorageProvider, gObj[i].GetComponent<SpriteRenderer>(), _backgroundVariant);
                backgroundObjectsMovers[variant].Add(mover);
            }
            // Dictionary.Add throws ArgumentException if the category is already present, so a
            // second Init on the same BackgroundResources fails here.
            _backgroundResources.MoveableObjects.Add(variant, backgroundObjectsMovers[variant]);
        }
        

        public void Move()
        {
            MoveListObjects(Data.BackgroundObjectsVariants.SMALL_CLOUD);
            MoveListObjects(Data.BackgroundObjectsVariants.MEDIUM_CLOUD);
            MoveListObjects(Data.BackgroundObjectsVariants.BIG_CLOUD);
            MoveListObjects(Data.BackgroundObjectsVariants.HAZES);
            MoveListObjects(Data.BackgroundObjectsVariants.MAIL_STONE);
            MoveListObjects(Data.BackgroundObjectsVariants.BIG_MAIL_STONE);

            starsMover.Move(BackgroundSpeed);
        }

        private void MoveListObjects(Data.BackgroundObjectsVariants variant)
        {
          // Empty lists are skipped, so GetSettings is only dereferenced for categories that had
          // settings when Init ran.
          if (backgroundObjectsMovers[variant].Count > 0)
            {
                float speedCloud = _provideSettings.GetSettings(_backgroundVariant, variant).CloudSpeed;
                // One random speed per category per call, shared by all of its objects: a
                // CloudSpeed of 2 gives a value between 1 and 3.
                speedCloud = UnityEngine.Random.Range(speedCloud - (speedCloud / 2), speedCloud + (speedCloud / 2));
                
                for (int j = 0; j < backgroundObjectsMovers[variant].Count; j++)
                {
                    backgroundObjectsMovers[variant][j].Move(speedCloud);
                }
            }   
        }


    }
}
