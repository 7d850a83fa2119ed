/*
 * Scrolls an array of star strips to the left every frame. Each strip is moved back to the right
 * once it passes its own bound, which makes the band endless.
 */
using UnityEngine;

namespace Core
{
    public class MovableBackground
    {
        private SpriteRenderer[] _renderers;
        private Transform[] _movableTransform;
        private float[] _bound;

        public MovableBackground(SpriteRenderer[] renderers)
        {
            _renderers = renderers;
            _movableTransform = new Transform[renderers.Length];
            _bound = new float[renderers.Length];
            
            for (int i = 0; i < renderers.Length; i++)
            {
                _movableTransform[i] = _renderers[i].transform;
                // The wrap distance is twice the sprite width, checked against local x: a strip 50
                // wide jumps from below -100 back to 100.
                _bound[i] = _renderers[i].sprite.bounds.size.x * 2f;
            }
        }

        public void Move(float speed)
        {
            for (int i = 0; i < _movableTransform.Length; i++)
            {
                // Each strip draws its own speed from a range centred on the requested one.
                float stripSpeed = Random.Range(speed - speed / 2f, speed + speed / 2f);
                _movableTransform[i].position -= new Vector3(Time.deltaTime * stripSpeed, 0, 0); 
            
                if ( _movableTransform[i].localPosition.x < -_bound[i])
                {
                    // Only x is reset; y and z stay the same, and the onScreen flag has no effect
                    // on the result.
                    SetPosition(true, _movableTransform[i], _bound[i]);
                } 
            }
        }

        private void SetPosition(bool onScreen, Transform transform, float bound)
        {
            Vector3 pos = transform.localPosition;
            pos = new Vector3(bound, pos.y, pos.z);
            transform.localPosition = pos;
        }
    }
}
