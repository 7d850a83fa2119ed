using UnityEngine;
using UnityEngine.EventSystems;

namespace Core
{
    /// <summary>
    /// Lets the user drag a UI window. A press brings the window's parent to the front.
    /// </summary>
    public class DraggableWindow : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler, IPointerDownHandler
    {
        [SerializeField] private RectTransform _rectTransform;

        public void OnDrag(PointerEventData eventData)
        {
            // The pointer delta is in screen pixels and is added to the world position. This
            // matches one-to-one movement on a Screen Space Overlay canvas.
            _rectTransform.position += new Vector3(eventData.delta.x, eventData.delta.y);
            // The clamp runs after every move, so the window is corrected on each drag frame
            // rather than only at the end.
            ClampUIByWindow();
        }

        private void ClampUIByWindow()
        {
            var rectPosition = _rectTransform.anchoredPosition;
            var x = rectPosition.x;
            var y = rectPosition.y;
            x = Mathf.Clamp(x, 0 - _rectTransform.sizeDelta.x / 2, 0 + _rectTransform.sizeDelta.x / 2);
            y = Mathf.Clamp(y, 0 - _rectTransform.sizeDelta.y / 2, 0 + _rectTransform.sizeDelta.y / 2);
            rectPosition = new Vector2(x, y);
            _rectTransform.anchoredPosition = rectPosition;
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            // The cursor stays confined to the window for the length of the drag and is released in
            // OnEndDrag; a confined cursor still moves, so the drag keeps its pointer delta.
            Cursor.lockState = CursorLockMode.Confined;
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            Cursor.lockState = CursorLockMode.None;
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            // Raises the parent rather than this object, so the whole window container draws over
            // its sibling windows.
            transform.parent.SetAsLastSibling();
        }
    }
}
