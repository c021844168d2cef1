/*
 * Turns Unity EventSystem pointer, drag, drop and scroll callbacks into C# events that code can
 * subscribe to on any GameObject. GetListener reuses or attaches the component on a GameObject.
 * Callers then add handlers to events such as onPointerClick, and each overridden EventTrigger
 * callback passes its PointerEventData to the matching multicast delegate. The constructor, each
 * event accessor, GetListener and each override first check a static DelegateBridge field and,
 * when it is set, hand the call to it instead. Subscriptions change through a compare-and-swap
 * loop, so concurrent adds and removes do not overwrite each other. EventTrigger's own handling
 * runs only through the BaseOn wrappers at the end.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using XLua;
namespace JiangHu
{
    /// <summary>
    /// Inherits EventTrigger so the EventSystem delivers every pointer interface callback to this
    /// one component. The overrides below replace EventTrigger's dispatch with plain C# events.
    /// </summary>
    public class QEventTriggerListener : UnityEngine.EventSystems.EventTrigger
    {
		/// <summary>
		/// Each static DelegateBridge below belongs to one member. When the field is non-null, that
		/// member passes its arguments (and this, for instance members) to the bridge and skips its
		/// own body. When the field is null, the C# body runs as written.
		/// </summary>
		private static DelegateBridge _c__Hotfix0_ctor;
		
		
		
		
		private static DelegateBridge __Hotfix0_add_onPointerEnter;
		
		
		private static DelegateBridge __Hotfix0_remove_onPointerEnter;
		
		
		private static DelegateBridge __Hotfix0_add_onPointerExit;
		
		
		private static DelegateBridge __Hotfix0_remove_onPointerExit;
		
		
		private static DelegateBridge __Hotfix0_add_onPointerDown;
		
		
		private static DelegateBridge __Hotfix0_remove_onPointerDown;
		
		
		private static DelegateBridge __Hotfix0_add_onPointerUp;
		
		
		private static DelegateBridge __Hotfix0_remove_onPointerUp;
		
		
		private static DelegateBridge __Hotfix0_add_onPointerClick;
		
		
		private static DelegateBridge __Hotfix0_remove_onPointerClick;
		
		
		private static DelegateBridge __Hotfix0_add_onInitializePotentialDrag;
		
		
		private static DelegateBridge __Hotfix0_remove_onInitializePotentialDrag;
		
		
		private static DelegateBridge __Hotfix0_add_onBeginDrag;
		
		
		private static DelegateBridge __Hotfix0_remove_onBeginDrag;
		
		
		private static DelegateBridge __Hotfix0_add_onDrag;
		
		
		private static DelegateBridge __Hotfix0_remove_onDrag;
		
		
		private static DelegateBridge __Hotfix0_add_onEndDrag;
		
		
		private static DelegateBridge __Hotfix0_remove_onEndDrag;
		private static DelegateBridge __Hotfix0_add_onDrop;
		
		
		private static DelegateBridge __Hotfix0_remove_onDrop;
		
		
		private static DelegateBridge __Hotfix0_add_onScroll;
		
		
		private static DelegateBridge __Hotfix0_remove_onScroll;
		
		/// <summary>
		/// Because GetListener is static, its bridge receives only the GameObject, and whatever the
		/// bridge returns becomes the method's result.
		/// </summary>
		private static DelegateBridge __Hotfix0_GetListener;
		private static DelegateBridge __Hotfix0_OnPointerEnter;
		
		
		private static DelegateBridge __Hotfix0_OnPointerExit;
		
		
		private static DelegateBridge __Hotfix0_OnPointerDown;
		
		
		private static DelegateBridge __Hotfix0_OnPointerUp;
		
		
		private static DelegateBridge __Hotfix0_OnPointerClick;
		
		
		private static DelegateBridge __Hotfix0_OnInitializePotentialDrag;
		
		
		private static DelegateBridge __Hotfix0_OnBeginDrag;
		
		
		private static DelegateBridge __Hotfix0_OnDrag;
		
		
		private static DelegateBridge __Hotfix0_OnEndDrag;
		
		
		private static DelegateBridge __Hotfix0_OnDrop;
		
		
		private static DelegateBridge __Hotfix0_OnScroll;
		        /// <summary>
		        /// One signature is shared by all eleven events. Every callback forwards its
		        /// PointerEventData unchanged, so handlers get the same object the EventSystem
		        /// passed in.
		        /// </summary>
		        public delegate void UIDelegate(UnityEngine.EventSystems.PointerEventData eventData);

        /// <summary>
        /// If a constructor bridge is set, it is called with the new instance. There is no early
        /// return here, but the body has nothing after the call to skip.
        /// </summary>
        public QEventTriggerListener()
        {
            DelegateBridge __Hotfix_ctor = _c__Hotfix0_ctor;
            if (__Hotfix_ctor != null)
            {
                __Hotfix_ctor.__Gen_Delegate_Imp7(this);
            }
        }
        /// <summary>
        /// These are the backing fields for the events below, one per callback. Each is null while
        /// nothing is subscribed and a multicast delegate otherwise. DebuggerBrowsable Never hides
        /// them from the debugger's variable view.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private UIDelegate pointerEnterHandler;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private UIDelegate pointerExitHandler;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private UIDelegate pointerDownHandler;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private UIDelegate pointerUpHandler;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private UIDelegate pointerClickHandler;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private UIDelegate initializePotentialDragHandler;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private UIDelegate beginDragHandler;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private UIDelegate dragHandler;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private UIDelegate endDragHandler;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private UIDelegate dropHandler;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private UIDelegate scrollHandler;
        /// <summary>
        /// Raised from OnPointerEnter. Handlers added here run each time the EventSystem reports
        /// the pointer entering this object.
        /// </summary>
        public event UIDelegate onPointerEnter
        {
            add
            {
                DelegateBridge __Hotfix_onPointerEnter = __Hotfix0_add_onPointerEnter;
                if (__Hotfix_onPointerEnter != null)
                {
                    __Hotfix_onPointerEnter.__Gen_Delegate_Imp8(this, value);
                    return;
                }
                // Lock-free add: take a snapshot of the field, build a new combined delegate from
                // it, and publish that delegate only if the field still holds the snapshot.
                UIDelegate current, previous;
                current = pointerEnterHandler;
                do
                {
                    // previous is the snapshot the new list is built from. The exit test compares
                    // it with the value CompareExchange found, by reference through the (object)
                    // casts, because delegate == compares invocation lists by content rather than
                    // identity.
                    previous = current;
                    // CompareExchange stores the combined delegate only when pointerEnterHandler
                    // still equals previous, and it returns the value it actually found. For
                    // example: the field holds A and this add brings B, but another thread stores
                    // A+C first. The first attempt then returns A+C, the loop rebuilds from it,
                    // and the retry stores A+C+B. Combine with a null previous simply yields
                    // value.
                    current = System.Threading.Interlocked.CompareExchange<UIDelegate>(ref pointerEnterHandler, (UIDelegate)System.Delegate.Combine(previous, value), current);
                }
                while ((object)current != (object)previous);
            }
            // Removal uses the same retry loop with Delegate.Remove, which drops the last
            // occurrence of value's list. With A, B, A subscribed, removing A leaves A, B.
            // Removing a handler that was never added leaves the list unchanged, and removing the
            // only handler leaves null.
            remove
            {
                DelegateBridge __Hotfix_onPointerEnter = __Hotfix0_remove_onPointerEnter;
                if (__Hotfix_onPointerEnter != null)
                {
                    __Hotfix_onPointerEnter.__Gen_Delegate_Imp8(this, value);
                    return;
                }
                UIDelegate current, previous;
                current = pointerEnterHandler;
                do
                {
                    previous = current;
                    // If a concurrent change makes this attempt fail, Remove is applied again to
                    // the newer list, so the handler is taken out of whatever list is current
                    // rather than out of a stale copy.
                    current = System.Threading.Interlocked.CompareExchange<UIDelegate>(ref pointerEnterHandler, (UIDelegate)System.Delegate.Remove(previous, value), current);
                }
                while ((object)current != (object)previous);
            }
        }
        /// <summary>
        /// Same accessor pattern as onPointerEnter, backed by pointerExitHandler and raised from
        /// OnPointerExit. Add and remove each consult their own bridge field.
        /// </summary>
        public event UIDelegate onPointerExit
        {
            add
            {
                DelegateBridge __Hotfix_onPointerExit = __Hotfix0_add_onPointerExit;
                if (__Hotfix_onPointerExit != null)
                {
                    __Hotfix_onPointerExit.__Gen_Delegate_Imp8(this, value);
                    return;
                }
                UIDelegate current, previous;
                current = pointerExitHandler;
                do
                {
                    previous = current;
                    // Retries until the swap succeeds against an unchanged pointerExitHandler, so
                    // a subscription made on another thread in the meantime is kept.
                    current = System.Threading.Interlocked.CompareExchange<UIDelegate>(ref pointerExitHandler, (UIDelegate)System.Delegate.Combine(previous, value), current);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                DelegateBridge __Hotfix_onPointerExit = __Hotfix0_remove_onPointerExit;
                if (__Hotfix_onPointerExit != null)
                {
                    __Hotfix_onPointerExit.__Gen_Delegate_Imp8(this, value);
                    return;
                }
                UIDelegate current, previous;
                current = pointerExitHandler;
                do
                {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange<UIDelegate>(ref pointerExitHandler, (UIDelegate)System.Delegate.Remove(previous, value), current);
                }
                while ((object)current != (object)previous);
            }
        }
        /// <summary>
        /// Backed by pointerDownHandler and raised from OnPointerDown. Adding the same handler
        /// twice makes it run twice per press.
        /// </summary>
        public event UIDelegate onPointerDown
        {
            add
            {
                DelegateBridge __Hotfix_onPointerDown = __Hotfix0_add_onPointerDown;
                if (__Hotfix_onPointerDown != null)
                {
                    __Hotfix_onPointerDown.__Gen_Delegate_Imp8(this, value);
                    return;
                }
                UIDelegate current, previous;
                current = pointerDownHandler;
                do
                {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange<UIDelegate>(ref pointerDownHandler, (UIDelegate)System.Delegate.Combine(previous, value), current);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                DelegateBridge __Hotfix_onPointerDown = __Hotfix0_remove_onPointerDown;
                if (__Hotfix_onPointerDown != null)
                {
                    __Hotfix_onPointerDown.__Gen_Delegate_Imp8(this, value);
                    return;
                }
                UIDelegate current, previous;
                current = pointerDownHandler;
                do
                {
                    previous = current;
                    // Each remove call takes out one copy of a handler that was added twice, so it
                    // must be removed as many times as it was added before it stops running.
                    current = System.Threading.Interlocked.CompareExchange<UIDelegate>(ref pointerDownHandler, (UIDelegate)System.Delegate.Remove(previous, value), current);
                }
                while ((object)current != (object)previous);
            }
        }
        /// <summary>
        /// Backed by pointerUpHandler and raised from OnPointerUp. It uses the same
        /// compare-and-swap subscription as the other events.
        /// </summary>
        public event UIDelegate onPointerUp
        {
            add
            {
                DelegateBridge __Hotfix_onPointerUp = __Hotfix0_add_onPointerUp;
                if (__Hotfix_onPointerUp != null)
                {
                    __Hotfix_onPointerUp.__Gen_Delegate_Imp8(this, value);
                    return;
                }
                UIDelegate current, previous;
                current = pointerUpHandler;
                do
                {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange<UIDelegate>(ref pointerUpHandler, (UIDelegate)System.Delegate.Combine(previous, value), current);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                DelegateBridge __Hotfix_onPointerUp = __Hotfix0_remove_onPointerUp;
                if (__Hotfix_onPointerUp != null)
                {
                    __Hotfix_onPointerUp.__Gen_Delegate_Imp8(this, value);
                    return;
                }
                UIDelegate current, previous;
                current = pointerUpHandler;
                do
                {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange<UIDelegate>(ref pointerUpHandler, (UIDelegate)System.Delegate.Remove(previous, value), current);
                }
                while ((object)current != (object)previous);
            }
        }
        /// <summary>
        /// Backed by pointerClickHandler and raised from OnPointerClick. This is usually the event
        /// a button-like object subscribes to.
        /// </summary>
        public event UIDelegate onPointerClick
        {
            add
            {
                DelegateBridge __Hotfix_onPointerClick = __Hotfix0_add_onPointerClick;
                if (__Hotfix_onPointerClick != null)
                {
                    __Hotfix_onPointerClick.__Gen_Delegate_Imp8(this, value);
                    return;
                }
                UIDelegate current, previous;
                current = pointerClickHandler;
                do
                {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange<UIDelegate>(ref pointerClickHandler, (UIDelegate)System.Delegate.Combine(previous, value), current);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                DelegateBridge __Hotfix_onPointerClick = __Hotfix0_remove_onPointerClick;
                if (__Hotfix_onPointerClick != null)
                {
                    __Hotfix_onPointerClick.__Gen_Delegate_Imp8(this, value);
                    return;
                }
                UIDelegate current, previous;
                current = pointerClickHandler;
                do
                {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange<UIDelegate>(ref pointerClickHandler, (UIDelegate)System.Delegate.Remove(previous, value), current);
                }
                while ((object)current != (object)previous);
            }
        }
        /// <summary>
        /// Backed by initializePotentialDragHandler and raised from OnInitializePotentialDrag, the
        /// callback the EventSystem issues before a drag is confirmed.
        /// </summary>
        public event UIDelegate onInitializePotentialDrag
        {
            add
            {
                DelegateBridge __Hotfix_onInitializePotentialDrag = __Hotfix0_add_onInitializePotentialDrag;
                if (__Hotfix_onInitializePotentialDrag != null)
                {
                    __Hotfix_onInitializePotentialDrag.__Gen_Delegate_Imp8(this, value);
                    return;
                }
                UIDelegate current, previous;
                current = initializePotentialDragHandler;
                do
                {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange<UIDelegate>(ref initializePotentialDragHandler, (UIDelegate)System.Delegate.Combine(previous, value), current);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                DelegateBridge __Hotfix_onInitializePotentialDrag = __Hotfix0_remove_onInitializePotentialDrag;
                if (__Hotfix_onInitializePotentialDrag != null)
                {
                    __Hotfix_onInitializePotentialDrag.__Gen_Delegate_Imp8(this, value);
                    return;
                }
                UIDelegate current, previous;
                current = initializePotentialDragHandler;
                do
                {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange<UIDelegate>(ref initializePotentialDragHandler, (UIDelegate)System.Delegate.Remove(previous, value), current);
                }
                while ((object)current != (object)previous);
            }
        }
        /// <summary>
        /// Backed by beginDragHandler and raised from OnBeginDrag.
        /// </summary>
        public event UIDelegate onBeginDrag
        {
            add
            {
                DelegateBridge __Hotfix_onBeginDrag = __Hotfix0_add_onBeginDrag;
                if (__Hotfix_onBeginDrag != null)
                {
                    __Hotfix_onBeginDrag.__Gen_Delegate_Imp8(this, value);
                    return;
                }
                UIDelegate current, previous;
                current = beginDragHandler;
                do
                {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange<UIDelegate>(ref beginDragHandler, (UIDelegate)System.Delegate.Combine(previous, value), current);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                DelegateBridge __Hotfix_onBeginDrag = __Hotfix0_remove_onBeginDrag;
                if (__Hotfix_onBeginDrag != null)
                {
                    __Hotfix_onBeginDrag.__Gen_Delegate_Imp8(this, value);
                    return;
                }
                UIDelegate current, previous;
                current = beginDragHandler;
                do
                {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange<UIDelegate>(ref beginDragHandler, (UIDelegate)System.Delegate.Remove(previous, value), current);
                }
                while ((object)current != (object)previous);
            }
        }
        /// <summary>
        /// Backed by dragHandler and raised from OnDrag, which the EventSystem can call repeatedly
        /// while a drag continues, so handlers here run many times per gesture.
        /// </summary>
        public event UIDelegate onDrag
        {
            add
            {
                DelegateBridge __Hotfix_onDrag = __Hotfix0_add_onDrag;
                if (__Hotfix_onDrag != null)
                {
                    __Hotfix_onDrag.__Gen_Delegate_Imp8(this, value);
                    return;
                }
                UIDelegate current, previous;
                current = dragHandler;
                do
                {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange<UIDelegate>(ref dragHandler, (UIDelegate)System.Delegate.Combine(previous, value), current);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                DelegateBridge __Hotfix_onDrag = __Hotfix0_remove_onDrag;
                if (__Hotfix_onDrag != null)
                {
                    __Hotfix_onDrag.__Gen_Delegate_Imp8(this, value);
                    return;
                }
                UIDelegate current, previous;
                current = dragHandler;
                do
                {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange<UIDelegate>(ref dragHandler, (UIDelegate)System.Delegate.Remove(previous, value), current);
                }
                while ((object)current != (object)previous);
            }
        }
        /// <summary>
        /// Backed by endDragHandler and raised from OnEndDrag.
        /// </summary>
        public event UIDelegate onEndDrag
        {
            add
            {
                DelegateBridge __Hotfix_onEndDrag = __Hotfix0_add_onEndDrag;
                if (__Hotfix_onEndDrag != null)
                {
                    __Hotfix_onEndDrag.__Gen_Delegate_Imp8(this, value);
                    return;
                }
                UIDelegate current, previous;
                current = endDragHandler;
                do
                {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange<UIDelegate>(ref endDragHandler, (UIDelegate)System.Delegate.Combine(previous, value), current);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                DelegateBridge __Hotfix_onEndDrag = __Hotfix0_remove_onEndDrag;
                if (__Hotfix_onEndDrag != null)
                {
                    __Hotfix_onEndDrag.__Gen_Delegate_Imp8(this, value);
                    return;
                }
                UIDelegate current, previous;
                current = endDragHandler;
                do
                {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange<UIDelegate>(ref endDragHandler, (UIDelegate)System.Delegate.Remove(previous, value), current);
                }
                while ((object)current != (object)previous);
            }
        }
        /// <summary>
        /// Backed by dropHandler and raised from OnDrop on the object that receives the drop.
        /// </summary>
        public event UIDelegate onDrop
        {
            add
            {
                DelegateBridge __Hotfix_onDrop = __Hotfix0_add_onDrop;
                if (__Hotfix_onDrop != null)
                {
                    __Hotfix_onDrop.__Gen_Delegate_Imp8(this, value);
                    return;
                }
                UIDelegate current, previous;
                current = dropHandler;
                do
                {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange<UIDelegate>(ref dropHandler, (UIDelegate)System.Delegate.Combine(previous, value), current);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                DelegateBridge __Hotfix_onDrop = __Hotfix0_remove_onDrop;
                if (__Hotfix_onDrop != null)
                {
                    __Hotfix_onDrop.__Gen_Delegate_Imp8(this, value);
                    return;
                }
                UIDelegate current, previous;
                current = dropHandler;
                do
                {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange<UIDelegate>(ref dropHandler, (UIDelegate)System.Delegate.Remove(previous, value), current);
                }
                while ((object)current != (object)previous);
            }
        }
        /// <summary>
        /// Backed by scrollHandler and raised from OnScroll. Like every other event here, it uses
        /// PointerEventData.
        /// </summary>
        public event UIDelegate onScroll
        {
            add
            {
                DelegateBridge __Hotfix_onScroll = __Hotfix0_add_onScroll;
                if (__Hotfix_onScroll != null)
                {
                    __Hotfix_onScroll.__Gen_Delegate_Imp8(this, value);
                    return;
                }
                UIDelegate current, previous;
                current = scrollHandler;
                do
                {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange<UIDelegate>(ref scrollHandler, (UIDelegate)System.Delegate.Combine(previous, value), current);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                DelegateBridge __Hotfix_onScroll = __Hotfix0_remove_onScroll;
                if (__Hotfix_onScroll != null)
                {
                    __Hotfix_onScroll.__Gen_Delegate_Imp8(this, value);
                    return;
                }
                UIDelegate current, previous;
                current = scrollHandler;
                do
                {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange<UIDelegate>(ref scrollHandler, (UIDelegate)System.Delegate.Remove(previous, value), current);
                }
                while ((object)current != (object)previous);
            }
        }
        /// <summary>
        /// Returns the listener already on go, or attaches a new one. Repeated calls for the same
        /// GameObject therefore share one instance and its subscriptions instead of stacking
        /// components. A null go makes the GetComponent call throw.
        /// </summary>
        public static QEventTriggerListener GetListener(UnityEngine.GameObject go)
        {
            DelegateBridge __Hotfix_GetListener = __Hotfix0_GetListener;
            if (__Hotfix_GetListener != null)
            {
                return __Hotfix_GetListener.__Gen_Delegate_Imp138(go);
            }
            // GetComponent returns the first QEventTriggerListener found, so if several were
            // attached some other way, only that first one is returned.
            QEventTriggerListener _listener = go.GetComponent<QEventTriggerListener>();
            // Unity's overloaded == treats a missing component as null, so a new listener is added
            // only when none was found.
            if (_listener == null)
            {
                _listener = go.AddComponent<QEventTriggerListener>();
            }
            return _listener;
        }
        /// <summary>
        /// Overrides EventTrigger's callback without calling base, so EventTrigger's own handling
        /// for this event runs only through BaseOnPointerEnter.
        /// </summary>
        public override void OnPointerEnter(UnityEngine.EventSystems.PointerEventData eventData)
        {
            DelegateBridge __Hotfix_OnPointerEnter = __Hotfix0_OnPointerEnter;
            if (__Hotfix_OnPointerEnter != null)
            {
                __Hotfix_OnPointerEnter.__Gen_Delegate_Imp8(this, eventData);
                return;
            }
            // With no subscribers, nothing happens. Otherwise, handlers run in the order they were
            // added, and an exception from one skips the rest and propagates to the caller.
            if (pointerEnterHandler != null)
            {
                pointerEnterHandler(eventData);
            }
        }
        /// <summary>
        /// Forwards pointer-exit to pointerExitHandler subscribers. The base class implementation
        /// is not run here.
        /// </summary>
        public override void OnPointerExit(UnityEngine.EventSystems.PointerEventData eventData)
        {
            DelegateBridge __Hotfix_OnPointerExit = __Hotfix0_OnPointerExit;
            if (__Hotfix_OnPointerExit != null)
            {
                __Hotfix_OnPointerExit.__Gen_Delegate_Imp8(this, eventData);
                return;
            }
            if (pointerExitHandler != null)
            {
                pointerExitHandler(eventData);
            }
        }
        /// <summary>
        /// Forwards pointer-down to pointerDownHandler. A bridge, when set, replaces this dispatch
        /// completely.
        /// </summary>
        public override void OnPointerDown(UnityEngine.EventSystems.PointerEventData eventData)
        {
            DelegateBridge __Hotfix_OnPointerDown = __Hotfix0_OnPointerDown;
            if (__Hotfix_OnPointerDown != null)
            {
                __Hotfix_OnPointerDown.__Gen_Delegate_Imp8(this, eventData);
                return;
            }
            if (pointerDownHandler != null)
            {
                pointerDownHandler(eventData);
            }
        }
        /// <summary>
        /// Forwards pointer-up to pointerUpHandler subscribers, or does nothing if there are none.
        /// </summary>
        public override void OnPointerUp(UnityEngine.EventSystems.PointerEventData eventData)
        {
            DelegateBridge __Hotfix_OnPointerUp = __Hotfix0_OnPointerUp;
            if (__Hotfix_OnPointerUp != null)
            {
                __Hotfix_OnPointerUp.__Gen_Delegate_Imp8(this, eventData);
                return;
            }
            if (pointerUpHandler != null)
            {
                pointerUpHandler(eventData);
            }
        }
        /// <summary>
        /// Forwards clicks to pointerClickHandler. EventTrigger's own click handling is reachable
        /// only through BaseOnPointerClick.
        /// </summary>
        public override void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
        {
            DelegateBridge __Hotfix_OnPointerClick = __Hotfix0_OnPointerClick;
            if (__Hotfix_OnPointerClick != null)
            {
                __Hotfix_OnPointerClick.__Gen_Delegate_Imp8(this, eventData);
                return;
            }
            if (pointerClickHandler != null)
            {
                pointerClickHandler(eventData);
            }
        }
        /// <summary>
        /// Forwards the pre-drag callback to initializePotentialDragHandler.
        /// </summary>
        public override void OnInitializePotentialDrag(UnityEngine.EventSystems.PointerEventData eventData)
        {
            DelegateBridge __Hotfix_OnInitializePotentialDrag = __Hotfix0_OnInitializePotentialDrag;
            if (__Hotfix_OnInitializePotentialDrag != null)
            {
                __Hotfix_OnInitializePotentialDrag.__Gen_Delegate_Imp8(this, eventData);
                return;
            }
            if (initializePotentialDragHandler != null)
            {
                initializePotentialDragHandler(eventData);
            }
        }
        /// <summary>
        /// Forwards drag start to beginDragHandler subscribers.
        /// </summary>
        public override void OnBeginDrag(UnityEngine.EventSystems.PointerEventData eventData)
        {
            DelegateBridge __Hotfix_OnBeginDrag = __Hotfix0_OnBeginDrag;
            if (__Hotfix_OnBeginDrag != null)
            {
                __Hotfix_OnBeginDrag.__Gen_Delegate_Imp8(this, eventData);
                return;
            }
            if (beginDragHandler != null)
            {
                beginDragHandler(eventData);
            }
        }
        /// <summary>
        /// Forwards each drag update to dragHandler. Work done by these handlers repeats for every
        /// update during a drag.
        /// </summary>
        public override void OnDrag(UnityEngine.EventSystems.PointerEventData eventData)
        {
            DelegateBridge __Hotfix_OnDrag = __Hotfix0_OnDrag;
            if (__Hotfix_OnDrag != null)
            {
                __Hotfix_OnDrag.__Gen_Delegate_Imp8(this, eventData);
                return;
            }
            if (dragHandler != null)
            {
                dragHandler(eventData);
            }
        }
        /// <summary>
        /// Forwards drag end to endDragHandler subscribers.
        /// </summary>
        public override void OnEndDrag(UnityEngine.EventSystems.PointerEventData eventData)
        {
            DelegateBridge __Hotfix_OnEndDrag = __Hotfix0_OnEndDrag;
            if (__Hotfix_OnEndDrag != null)
            {
                __Hotfix_OnEndDrag.__Gen_Delegate_Imp8(this, eventData);
                return;
            }
            if (endDragHandler != null)
            {
                endDragHandler(eventData);
            }
        }
        /// <summary>
        /// Forwards drops on this object to dropHandler.
        /// </summary>
        public override void OnDrop(UnityEngine.EventSystems.PointerEventData eventData)
        {
            DelegateBridge __Hotfix_OnDrop = __Hotfix0_OnDrop;
            if (__Hotfix_OnDrop != null)
            {
                __Hotfix_OnDrop.__Gen_Delegate_Imp8(this, eventData);
                return;
            }
            if (dropHandler != null)
            {
                dropHandler(eventData);
            }
        }
        /// <summary>
        /// Forwards scroll input to scrollHandler. The scroll data arrives in the same
        /// PointerEventData object.
        /// </summary>
        public override void OnScroll(UnityEngine.EventSystems.PointerEventData eventData)
        {
            DelegateBridge __Hotfix_OnScroll = __Hotfix0_OnScroll;
            if (__Hotfix_OnScroll != null)
            {
                __Hotfix_OnScroll.__Gen_Delegate_Imp8(this, eventData);
                return;
            }
            if (scrollHandler != null)
            {
                scrollHandler(eventData);
            }
        }
        /// <summary>
        /// These public wrappers run EventTrigger's base implementation of each callback, which the
        /// overrides above never call. Code outside the class can use them to get that behavior
        /// explicitly. Unlike the other members, they have no bridge check.
        /// </summary>
        public void BaseOnPointerEnter(UnityEngine.EventSystems.PointerEventData eventData)
        {
            base.OnPointerEnter(eventData);
        }
        public void BaseOnPointerExit(UnityEngine.EventSystems.PointerEventData eventData)
        {
            base.OnPointerExit(eventData);
        }
        public void BaseOnPointerDown(UnityEngine.EventSystems.PointerEventData eventData)
        {
            base.OnPointerDown(eventData);
        }
        public void BaseOnPointerUp(UnityEngine.EventSystems.PointerEventData eventData)
        {
            base.OnPointerUp(eventData);
        }
        public void BaseOnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
        {
            base.OnPointerClick(eventData);
        }
        public void BaseOnInitializePotentialDrag(UnityEngine.EventSystems.PointerEventData eventData)
        {
            base.OnInitializePotentialDrag(eventData);
        }
        public void BaseOnBeginDrag(UnityEngine.EventSystems.PointerEventData eventData)
        {
            base.OnBeginDrag(eventData);
        }
        public void BaseOnDrag(UnityEngine.EventSystems.PointerEventData eventData)
        {
            base.OnDrag(eventData);
        }
        public void BaseOnEndDrag(UnityEngine.EventSystems.PointerEventData eventData)
        {
            base.OnEndDrag(eventData);
        }
        public void BaseOnDrop(UnityEngine.EventSystems.PointerEventData eventData)
        {
            base.OnDrop(eventData);
        }
        public void BaseOnScroll(UnityEngine.EventSystems.PointerEventData eventData)
        {
            base.OnScroll(eventData);
        }

    }
}
