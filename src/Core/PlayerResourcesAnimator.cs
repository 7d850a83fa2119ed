/*
 * Remembers the last trophy, resource and piastre counts. When a count changes, it plays a
 * UIAnimator shake on that count's image, marked as an increase if the new value is larger, and
 * then stores the new value.
 */
using Unity.VectorGraphics;
using UnityEngine;

namespace Core
{
    public class PlayerResourcesAnimator
    {
        /// <summary>
        /// All three counts start at 0, so the first positive value animates as an increase.
        /// </summary>
        private int _trophu;
        private int _resource;
        private int _piastrs;
        private SVGImage _trophuImage;
        private SVGImage _resourceImage;
        private SVGImage _piastrsImage;
        private UIAnimator _uIAnimator = new UIAnimator();
        public PlayerResourcesAnimator(SVGImage trophuImage, SVGImage resourceImage, SVGImage piastrsImage)
        {
            _trophuImage = trophuImage;
            _resourceImage = resourceImage;
            _piastrsImage = piastrsImage;
        }

        public void PlayTrophuAnimation(int trophu)
        {
            // A value of -1 is ignored and not stored. For example, with 5 stored, a new 8 shakes
            // with increase true and stores 8, while a repeated 8 does nothing.
            if (_trophu != trophu && trophu != -1)
            {
                _uIAnimator.ShakeAnimation(_trophuImage, trophu > _trophu);
                _trophu = trophu;
            }
        }

        public void PlayResourceAnimation(int resource)
        {
            if (_resource != resource && resource != -1)
            {
                _uIAnimator.ShakeAnimation(_resourceImage, resource > _resource);
                _resource = resource;
            }
        }

        public void PlayPiastrsAnimation(int piastrs)
        {
            if (_piastrs != piastrs && piastrs != -1)
            {
                _uIAnimator.ShakeAnimation(_piastrsImage, piastrs > _piastrs);
                _piastrs = piastrs;
            }
        }
    }
}
