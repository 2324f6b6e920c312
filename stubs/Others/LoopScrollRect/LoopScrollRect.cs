// Stand-in for the LoopScrollRect list view base (UnityEngine.UI.LoopScrollRect, the MIT
// "LoopScrollRect" package in the customised fork the game builds on; not on NuGet). RefillCells
// makes a cell under content for every index from the offset to totalCount (an endless list,
// totalCount < 0, keeps prefabSource.poolSize cells); each cell hears ScrollCellIndex(index), then
// ScrollCellContent(objectsToFill[index]) when objectsToFill is set. Cells are not recycled while
// scrolling, since all of them are there: UpdateBounds adds and removes none, and dragging only
// reports the drag to subclasses. The NewItem/DeleteItem helpers add or remove one cell at either
// end (with autoLoop the index wraps round totalCount) and return its size.
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class LoopScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public LoopScrollPrefabSource prefabSource = new LoopScrollPrefabSource();
        public int totalCount;
        public object[] objectsToFill;
        public float threshold = 100;

        [SerializeField] private RectTransform m_Content;

        protected int itemTypeStart;
        protected int itemTypeEnd;
        protected int directionSign;
        protected bool autoLoop;
        protected GridLayoutGroup m_GridLayout;
        private float? m_ContentSpacing;

        public RectTransform content { get { return m_Content; } set { m_Content = value; } }
        public Vector2 velocity { get; set; }
        public float horizontalNormalizedPosition { get; set; }
        public float verticalNormalizedPosition { get; set; }

        // The spacing of content's layout group along the scroll axis.
        protected float contentSpacing
        {
            get
            {
                if (m_ContentSpacing == null)
                {
                    var line = content.GetComponent<HorizontalOrVerticalLayoutGroup>();
                    m_GridLayout = content.GetComponent<GridLayoutGroup>();
                    m_ContentSpacing = m_GridLayout != null ? Mathf.Abs(GetDimension(m_GridLayout.spacing)) : line != null ? line.spacing : 0f;
                }
                return m_ContentSpacing.Value;
            }
        }

        protected abstract float GetSize(RectTransform item);
        protected abstract float GetDimension(Vector2 vector);
        protected abstract Vector2 GetVector(float value);
        protected abstract bool UpdateItems(Bounds viewBounds, Bounds contentBounds);

        public void ClearCells()
        {
            itemTypeStart = itemTypeEnd = 0;
            for (int i = content.childCount - 1; i >= 0; i--) prefabSource.ReturnObject(content.GetChild(i));
        }

        public void RefillCells(int offset = 0)
        {
            ClearCells();
            itemTypeStart = itemTypeEnd = totalCount >= 0 ? Mathf.Clamp(offset, 0, totalCount) : offset;
            int end = totalCount >= 0 ? totalCount : offset + Math.Max(prefabSource.poolSize, 1);
            while (itemTypeEnd < end) NewItemAtEnd();
        }

        protected float NewItemAtStart()
        {
            if (totalCount == 0 || (totalCount > 0 && itemTypeStart <= 0 && !autoLoop)) return 0;
            itemTypeStart--;
            var item = InstantiateNextItem(itemTypeStart);
            item.SetAsFirstSibling();
            return GetSize(item);
        }

        protected float NewItemAtEnd()
        {
            if (totalCount == 0 || (totalCount > 0 && itemTypeEnd >= totalCount && !autoLoop)) return 0;
            var item = InstantiateNextItem(itemTypeEnd);
            itemTypeEnd++;
            return GetSize(item);
        }

        protected float DeleteItemAtStart()
        {
            if (content.childCount == 0) return 0;
            var item = (RectTransform)content.GetChild(0);
            float size = GetSize(item);
            prefabSource.ReturnObject(item);
            itemTypeStart++;
            return size;
        }

        protected float DeleteItemAtEnd()
        {
            if (content.childCount == 0) return 0;
            var item = (RectTransform)content.GetChild(content.childCount - 1);
            float size = GetSize(item);
            prefabSource.ReturnObject(item);
            itemTypeEnd--;
            return size;
        }

        // Every cell is present, so there is nothing to add or remove as the view moves.
        protected void UpdateBounds(bool updateItems = false)
        {
        }

        protected static Bounds CalculateRelativeRectTransformBounds(RectTransform root, RectTransform child)
        {
            return RectTransformUtility.CalculateRelativeRectTransformBounds(root, child);
        }

        protected virtual void LateUpdate()
        {
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
        }

        private RectTransform InstantiateNextItem(int itemIdx)
        {
            var item = (RectTransform)prefabSource.GetObject().transform;
            item.SetParent(content, false);
            item.gameObject.SetActive(true);
            int index = totalCount > 0 ? ((itemIdx % totalCount) + totalCount) % totalCount : itemIdx;
            Send(item.gameObject, "ScrollCellIndex", index);
            if (objectsToFill != null && index >= 0 && index < objectsToFill.Length)
                Send(item.gameObject, "ScrollCellContent", objectsToFill[index]);
            return item;
        }

        // Unity's SendMessage: calls the named method, public or not, on each script of the object; an inactive
        // object hears nothing.
        internal static void Send(GameObject target, string method, object arg)
        {
            if (!target.activeInHierarchy) return;
            foreach (var script in target.GetComponents<MonoBehaviour>())
            {
                for (var type = script.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
                {
                    var m = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                    if (m == null) continue;
                    try { m.Invoke(script, m.GetParameters().Length == 0 ? null : new[] { arg }); }
                    catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
                    break;
                }
            }
        }
    }
}
