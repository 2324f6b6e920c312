/*
 * A scrolled list that shows only a window of its data: the factory makes an item for each data
 * entry in the window, stacked from the controller's edge along GrowDirection, and takes items back
 * as entries leave the window. Dragging moves the items (DraggingMovement, which shifts the window
 * at the edges); a fast release hops one item on; once still, a gap at either end of the data
 * bounces the list back to that edge. Items are anchored at the controller's pivot with their pivot
 * on the edge facing the grow origin.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.GameAssets.UI._UITests;
using Assets.GameAssets.UI.Achievements;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.GameAssets.Scripts.Achievements
{
	public abstract class ScrollController<T> : MonoBehaviour, IScrollController, IBeginDragHandler, IDragHandler, IEndDragHandler
	{
		// Pointer speed along GrowDirection (units a frame) above which a release hops one item.
		private const float HOP_SPEED_F = 10f;

		[SerializeField]
		private RectTransform _itemRendererPrefab;
		[SerializeField]
		private Vector2 _growDirection = new Vector2(0, -1);

		private readonly List<T> _data = new List<T>();
		private readonly List<IScrollItem> _items = new List<IScrollItem>();
		private int _first;
		private IItemFactory<T> _factory;
		private IMovement _movement;
		private bool _dragging;
		private Vector2 _lastDragDelta;

		public RectTransform RectTransform { get; private set; }
		public Vector2 GrowDirection { get { return _growDirection.normalized; } }
		public PointerEventData PointerEventData { get; private set; }

		public IEnumerable<T> Data { get { return _data; } }

		protected RectTransform ItemRendererPrefab { get { return _itemRendererPrefab; } }

		protected virtual void Awake()
		{
			RectTransform = GetComponent<RectTransform>();
			_movement = new DefaultMovement();
		}

		protected void SetFactory(IItemFactory<T> factory)
		{
			_factory = factory;
		}

		public void Add(T data)
		{
			_data.Add(data);
			Fill();
		}

		public void RemoveAll()
		{
			for(int i = 0; i < _items.Count; ++i)
			{
				_factory.Put(_items[i], _data[_first + i]);
			}
			_items.Clear();
			_data.Clear();
			_first = 0;
			_dragging = false;
			PointerEventData = null;
			_movement = new DefaultMovement();
		}

		public void ShiftWindowUp()
		{
			if(_first == 0) return;
			--_first;
			IScrollItem item = _factory.Get(_data[_first]);
			_items.Insert(0, item);
			// Its trailing edge meets the leading edge of the item that was first.
			item.Position = (_items.Count > 1 ? Edge(_items[1], false) : Bounds().Origin) - LocalPath(item).Target;
			DropHidden(_items.Count - 1);
		}

		public void ShiftWindowDown()
		{
			if(_first + _items.Count >= _data.Count) return;
			Append();
			DropHidden(0);
		}

		public void SetDefaultMovement()
		{
			_movement = CreateMovement<DefaultMovement>();
		}

		protected virtual TMovement CreateMovement<TMovement>() where TMovement : IMovement
		{
			var withController = typeof(TMovement).GetConstructor(new[] { typeof(IScrollController) });
			return withController != null
				? (TMovement)withController.Invoke(new object[] { this })
				: Activator.CreateInstance<TMovement>();
		}

		public void OnBeginDrag(PointerEventData eventData)
		{
			_dragging = true;
			PointerEventData = eventData;
			_movement = CreateMovement<DraggingMovement>();
		}

		public void OnDrag(PointerEventData eventData)
		{
			PointerEventData = eventData;
			_lastDragDelta = eventData.delta;
		}

		public void OnEndDrag(PointerEventData eventData)
		{
			_dragging = false;
			PointerEventData = null;
			float speed = Vector2.Dot(_lastDragDelta, GrowDirection);
			_lastDragDelta = Vector2.zero;
			if(speed > HOP_SPEED_F && _first > 0) _movement = CreateMovement<OneItemHopUpMovement>();
			else if(speed < -HOP_SPEED_F && _first + _items.Count < _data.Count) _movement = CreateMovement<OneItemHopDownMovement>();
			else SetDefaultMovement();
		}

		public IEnumerator<IScrollItem> GetEnumerator()
		{
			return _items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		private void Update()
		{
			if(_factory == null) return;
			_movement.Update(this);
			// A drag event moves the items once.
			if(_dragging) PointerEventData = null;
			else if(_movement is DefaultMovement) Settle();
		}

		// At rest: a gap before the first entry or after the last bounces the list to that edge; a gap
		// with more entries beyond it shifts the window.
		private void Settle()
		{
			if(_items.Count == 0) return;
			VectorGeneric2 bounds = Bounds();
			float gapTop = Vector2.Dot(Edge(_items[0], false) - bounds.Origin, GrowDirection);
			float gapBottom = Vector2.Dot(bounds.Target - Edge(_items[_items.Count - 1], true), GrowDirection);
			bool atStart = _first == 0, atEnd = _first + _items.Count == _data.Count;
			// A gap with more entries beyond it is filled first, one entry a frame.
			if(gapTop > 0.5f && !atStart)
			{
				ShiftWindowUp();
				return;
			}
			if(gapBottom > 0.5f && !atEnd)
			{
				ShiftWindowDown();
				return;
			}
			float content = _items.Sum(item => LocalPath(item).Direction.magnitude);
			if(atStart && (gapTop > 0.5f || (atEnd && content < bounds.Direction.magnitude && gapTop < -0.5f)))
			{
				_movement = CreateMovement<BouncingTopMovement>();
			}
			else if(atEnd && gapBottom > 0.5f)
			{
				_movement = CreateMovement<BouncingBottomMovement>();
			}
		}

		// Adds items for the next entries while the window doesn't reach the controller's far edge.
		private void Fill()
		{
			if(_factory == null || RectTransform == null) return;
			Vector2 far = Bounds().Target;
			while(_first + _items.Count < _data.Count
				&& (_items.Count == 0 || Vector2.Dot(far - Edge(_items[_items.Count - 1], true), GrowDirection) > 0))
			{
				Append();
			}
		}

		private void Append()
		{
			IScrollItem item = _factory.Get(_data[_first + _items.Count]);
			// Its leading edge meets the trailing edge of the last item (or the controller's edge).
			item.Position = (_items.Count == 0 ? Bounds().Origin : Edge(_items[_items.Count - 1], true)) - LocalPath(item).Origin;
			_items.Add(item);
		}

		// Gives the item at the index back to the factory if it no longer shows in the controller.
		private void DropHidden(int index)
		{
			if(_items.Count < 2 || RectTransform.IsOverlapsChild(_items[index].RectTransform)) return;
			_factory.Put(_items[index], _data[_first + index]);
			_items.RemoveAt(index);
			if(index == 0) ++_first;
		}

		// The controller's extent along GrowDirection (in its local space).
		private VectorGeneric2 Bounds()
		{
			VectorGeneric2 path;
			RectTransform.GetIntersectionInLocalSpace(new Straight { Direction = GrowDirection }, out path);
			return path;
		}

		// The item's leading (false) or trailing (true) edge point along GrowDirection, in the controller's space.
		private Vector2 Edge(IScrollItem item, bool trailing)
		{
			VectorGeneric2 path;
			item.RectTransform.GetIntersectionInParentSpace(new Straight { Direction = GrowDirection }, out path);
			return trailing ? path.Target : path.Origin;
		}

		// The item's span along GrowDirection around its pivot.
		private VectorGeneric2 LocalPath(IScrollItem item)
		{
			VectorGeneric2 path;
			item.RectTransform.GetIntersectionInLocalSpace(new Straight { Direction = GrowDirection }, out path);
			return path;
		}
	}
}
