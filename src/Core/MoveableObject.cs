/*
 * Wraps one background sprite object so it can drift left, leave the view and be placed again.
 * Move shifts it by speed times frame time and deactivates it once it is fully past the left edge,
 * which is the inactive state the spawn coroutine looks for. SetPosition activates it at a random
 * height inside the band given by the lower and higher border fractions, either at a random x
 * inside the view or just past the right edge. ChangeOrderInLayer restores its sorting order from
 * settings and can move it to order 5 at random.
 */
using Data;
using UnityEngine;

namespace Core
{
    public class MoveableObject : IMoveObject, ISetObjectPosition
    {
        private SpriteRenderer _renderer;
        private Transform _movableTransform;
        
        private GameObject _cloudGameObject;
        public GameObject CloudGameObject => _cloudGameObject;

        private Data.IProvideBackgroundObjectSettings _settings;
        private Data.BackgroundVariants _backgroundVariant;

        
        /// <summary>
        /// Fractions of the view height measured from the bottom, read once from the static
        /// settings for this background and category.
        /// </summary>
        private float _minYPositionPercentage;
        private float _maxYPositionPercentage;
        
        private Vector3 _topRightPosition;
        

        public MoveableObject(Data.BackgroundObjectsVariants variant, IResourcesStorageProvider resourcesStorageProvider, SpriteRenderer renderer, 
            Data.BackgroundVariants backgroundVariant)
        {
            _renderer = renderer;
            _backgroundVariant = backgroundVariant;
            _movableTransform = _renderer.transform;
            _cloudGameObject = _movableTransform.gameObject;
        
            _minYPositionPercentage = resourcesStorageProvider.GetResourcesStorage.BackgroundObjectSettingsStaticDatas[_backgroundVariant]
                [variant].LowerBorderZone;
            _maxYPositionPercentage = resourcesStorageProvider.GetResourcesStorage.BackgroundObjectSettingsStaticDatas[_backgroundVariant]
                [variant].HigherBorderZone;
        
            _settings = new BackgroundObjectsSettingsProvider(resourcesStorageProvider);
        }
        
        public void Move(float speed)
        {
            // The left edge follows the screen's aspect ratio. On a 16:9 screen with orthographic
            // size 5 and a sprite 4 wide, the bound is -8.89 - 2, which is -10.89.
            float bound = -(float)Screen.width / Screen.height * Camera.main.orthographicSize - _renderer.sprite.bounds.size.x / 2f;
            
            _movableTransform.position -= new Vector3(Time.deltaTime * speed, 0, 0);

            if (_movableTransform.localPosition.x < bound)
            {
                _cloudGameObject.SetActive(false);
            }
        }

        public void SetPosition(bool onScreen)
        {
            // The view's top-right corner in world space. Left and bottom are taken as the
            // negatives of this corner, which matches a camera centred on the origin.
            _topRightPosition = Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, Screen.height));
            var sprite = _renderer.sprite;
            float objectWidth = sprite.bounds.size.x / 2f;
        
            // The random x keeps the whole sprite inside the view horizontally.
            float xValue = Random.Range(-_topRightPosition.x + objectWidth,_topRightPosition.x - objectWidth);
            float yValue = Random.Range(GetYBoundByPercentage(_minYPositionPercentage, sprite), GetYBoundByPercentage(_maxYPositionPercentage, sprite));
            
            // The off-screen choice puts the sprite's left edge exactly on the right edge of the
            // view.
            Vector2 pos = new Vector2(onScreen ? xValue : _topRightPosition.x + sprite.bounds.size.x / 2f, yValue);
            _movableTransform.position = pos;
        
            _movableTransform.gameObject.SetActive(true);
            
        }

        public void ChangeOrderInLayer(Data.BackgroundObjectsVariants variant, bool canChange)
        {
            if (canChange)
            {
                // Random.Range(0, 11) returns an integer from 0 to 10, so five values in eleven (6
                // to 10) put the object on order 5, and the rest use the configured layout.
                int newLayer = Random.Range(0, 11);
                _renderer.sortingOrder = newLayer > 5 ? 5 : _settings.GetSettings(_backgroundVariant, variant).Layout;
            }
            else
            {
                _renderer.sortingOrder = _settings.GetSettings(_backgroundVariant, variant).Layout;
            }
        }

        private float GetYBoundByPercentage(float percentage, Sprite sprite)
        {
            // The fraction is converted to world y from the bottom, and half the sprite height is
            // added below the middle or subtracted above it. With top y 5 and sprite height 2, 0.2
            // gives -5 + 2 + 1 = -2, and 0.8 gives -5 + 8 - 1 = 2.
            var height = 2f * _topRightPosition.y * percentage;
            if (percentage > .5f)
                return -_topRightPosition.y + height - sprite.bounds.size.y/2;

            return -_topRightPosition.y + height + sprite.bounds.size.y/2;
        }
    }
}
