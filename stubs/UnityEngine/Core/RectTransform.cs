// Stand-in for UnityEngine.RectTransform (Unity engine, not available off-device): every object's
// transform here (Unity gives one to UI objects). Anchors, pivot, sizeDelta and anchoredPosition are
// kept as data with Unity's relations: rect size = parent size * (anchorMax - anchorMin) + sizeDelta,
// localPosition = anchor reference point in the parent's rect + anchoredPosition; a root's parent
// rect is the screen.
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        public enum Axis { Horizontal = 0, Vertical = 1 }

        private Vector2 _anchorMin = new Vector2(0.5f, 0.5f);
        private Vector2 _anchorMax = new Vector2(0.5f, 0.5f);
        private Vector2 _sizeDelta = new Vector2(100f, 100f);
        private Vector2 _pivot = new Vector2(0.5f, 0.5f);

        internal RectTransform() { }

        public Vector2 anchorMin { get { return _anchorMin; } set { _anchorMin = value; } }
        public Vector2 anchorMax { get { return _anchorMax; } set { _anchorMax = value; } }
        public Vector2 sizeDelta { get { return _sizeDelta; } set { _sizeDelta = value; } }
        public Vector2 pivot { get { return _pivot; } set { _pivot = value; } }

        // localPos.x/y hold the anchoredPosition, localPos.z the z.
        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPos.x, localPos.y); }
            set { localPos = new Vector3(value.x, value.y, localPos.z); }
        }

        private Rect ParentRect
        {
            get
            {
                var p = parentT as RectTransform;
                return p != null ? p.rect : new Rect(-Screen.width / 2f, -Screen.height / 2f, Screen.width, Screen.height);
            }
        }

        private Vector2 AnchorReference
        {
            get
            {
                var pr = ParentRect;
                float ax = _anchorMin.x + (_anchorMax.x - _anchorMin.x) * _pivot.x;
                float ay = _anchorMin.y + (_anchorMax.y - _anchorMin.y) * _pivot.y;
                return new Vector2(pr.x + pr.width * ax, pr.y + pr.height * ay);
            }
        }

        internal override Vector3 GetLocalPosition()
        {
            var a = AnchorReference;
            return new Vector3(a.x + localPos.x, a.y + localPos.y, localPos.z);
        }

        internal override void SetLocalPosition(Vector3 v)
        {
            var a = AnchorReference;
            localPos = new Vector3(v.x - a.x, v.y - a.y, v.z);
        }

        public Rect rect
        {
            get
            {
                var pr = ParentRect;
                float w = pr.width * (_anchorMax.x - _anchorMin.x) + _sizeDelta.x;
                float h = pr.height * (_anchorMax.y - _anchorMin.y) + _sizeDelta.y;
                return new Rect(-_pivot.x * w, -_pivot.y * h, w, h);
            }
        }

        public Vector2 offsetMin
        {
            get { var a = anchoredPosition; return new Vector2(a.x - _sizeDelta.x * _pivot.x, a.y - _sizeDelta.y * _pivot.y); }
            set
            {
                var o = offsetMin;
                float dx = value.x - o.x, dy = value.y - o.y;
                _sizeDelta = new Vector2(_sizeDelta.x - dx, _sizeDelta.y - dy);
                var a = anchoredPosition;
                anchoredPosition = new Vector2(a.x + dx * (1f - _pivot.x), a.y + dy * (1f - _pivot.y));
            }
        }

        public Vector2 offsetMax
        {
            get { var a = anchoredPosition; return new Vector2(a.x + _sizeDelta.x * (1f - _pivot.x), a.y + _sizeDelta.y * (1f - _pivot.y)); }
            set
            {
                var o = offsetMax;
                float dx = value.x - o.x, dy = value.y - o.y;
                _sizeDelta = new Vector2(_sizeDelta.x + dx, _sizeDelta.y + dy);
                var a = anchoredPosition;
                anchoredPosition = new Vector2(a.x + dx * _pivot.x, a.y + dy * _pivot.y);
            }
        }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            var pr = ParentRect;
            if (axis == Axis.Horizontal) _sizeDelta.x = size - pr.width * (_anchorMax.x - _anchorMin.x);
            else _sizeDelta.y = size - pr.height * (_anchorMax.y - _anchorMin.y);
        }

        public void GetLocalCorners(Vector3[] fourCornersArray)
        {
            var r = rect;
            fourCornersArray[0] = new Vector3(r.x, r.y, 0f);
            fourCornersArray[1] = new Vector3(r.x, r.y + r.height, 0f);
            fourCornersArray[2] = new Vector3(r.x + r.width, r.y + r.height, 0f);
            fourCornersArray[3] = new Vector3(r.x + r.width, r.y, 0f);
        }

        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            GetLocalCorners(fourCornersArray);
            for (int i = 0; i < 4; i++) fourCornersArray[i] = TransformPoint(fourCornersArray[i]);
        }

        internal override void CopyFrom(Transform src)
        {
            base.CopyFrom(src);
            var r = (RectTransform)src;
            _anchorMin = r._anchorMin;
            _anchorMax = r._anchorMax;
            _sizeDelta = r._sizeDelta;
            _pivot = r._pivot;
        }
    }
}
