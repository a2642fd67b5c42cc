// Stand-in for Android's ItemTouchHelper (Mono.Android / Xamarin.Android.Support.v7.RecyclerView): swipe (and drag)
// support for a RecyclerView's items, driven by an app Callback. Swipe(holder, direction) is the user's completed swipe
// (the device's): it asks the callback's movement flags, and when that direction is allowed calls OnSelectedChanged,
// OnSwiped with the direction in the form the callback uses (Start/End or Left/Right), ClearView and OnSelectedChanged
// back to idle, in Android's order. The swipe's drawing (OnChildDraw on the list's canvas) is not reproduced.
using System;
using Android.Graphics;
using Android.Runtime;

namespace Android.Support.V7.Widget.Helper
{
    [Register("android/support/v7/widget/helper/ItemTouchHelper", DoNotGenerateAcw = true)]
    public class ItemTouchHelper : RecyclerView.ItemDecoration
    {
        public const int Up = 1;
        public const int Down = 1 << 1;
        public const int Left = 1 << 2;
        public const int Right = 1 << 3;
        public const int Start = Left << 2;
        public const int End = Right << 2;

        public const int ActionStateIdle = 0;
        public const int ActionStateSwipe = 1;
        public const int ActionStateDrag = 2;

        const int DirectionFlag = 8;
        const int ActionModeSwipeMask = 0xff << (DirectionFlag * ActionStateSwipe);

        readonly Callback mCallback;
        RecyclerView mRecyclerView;

        public ItemTouchHelper(Callback callback)
        {
            mCallback = callback ?? throw new Java.Lang.NullPointerException("callback");
        }

        public void AttachToRecyclerView(RecyclerView recyclerView)
        {
            if (mRecyclerView == recyclerView)
                return;
            if (mRecyclerView != null)
            {
                mRecyclerView.RemoveItemDecoration(this);
                mRecyclerView.mItemTouchHelper = null;
            }
            mRecyclerView = recyclerView;
            if (recyclerView != null)
            {
                recyclerView.AddItemDecoration(this);
                recyclerView.mItemTouchHelper = this;
            }
        }

        /// <summary>The user swipes the item away in a direction (Start/End/Left/Right); false when the callback forbids it.</summary>
        public bool Swipe(RecyclerView.ViewHolder holder, int direction)
        {
            if (mRecyclerView == null || holder == null || !mCallback.IsItemViewSwipeEnabled)
                return false;
            int flags = mCallback.GetMovementFlags(mRecyclerView, holder);
            int swipeFlags = (flags & ActionModeSwipeMask) >> (DirectionFlag * ActionStateSwipe);
            // the device may name the edge either way; in a left-to-right layout Start is Left and End is Right
            int relative = direction == Left ? Start : direction == Right ? End : direction;
            int absolute = direction == Start ? Left : direction == End ? Right : direction;
            int reported;
            if ((swipeFlags & relative) != 0)
                reported = relative;
            else if ((swipeFlags & absolute) != 0)
                reported = absolute;
            else
                return false;
            mCallback.OnSelectedChanged(holder, ActionStateSwipe);
            mCallback.OnSwiped(holder, reported);
            mCallback.ClearView(mRecyclerView, holder);
            mCallback.OnSelectedChanged(null, ActionStateIdle);
            return true;
        }

        [Register("android/support/v7/widget/helper/ItemTouchHelper$Callback", DoNotGenerateAcw = true)]
        public abstract class Callback : Java.Lang.Object
        {
            protected Callback() { }
            protected Callback(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

            public static int MakeFlag(int actionState, int directions) => directions << (actionState * DirectionFlag);

            public static int MakeMovementFlags(int dragFlags, int swipeFlags)
                => MakeFlag(ActionStateIdle, swipeFlags | dragFlags) | MakeFlag(ActionStateSwipe, swipeFlags) | MakeFlag(ActionStateDrag, dragFlags);

            public abstract int GetMovementFlags(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder);
            public abstract bool OnMove(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, RecyclerView.ViewHolder target);
            public abstract void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction);

            public virtual bool IsLongPressDragEnabled => true;
            public virtual bool IsItemViewSwipeEnabled => true;

            public virtual void OnSelectedChanged(RecyclerView.ViewHolder viewHolder, int actionState) { }

            /// <summary>Android's default moves the item view by (dX, dY).</summary>
            public virtual void OnChildDraw(Canvas c, RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, float dX, float dY, int actionState, bool isCurrentlyActive)
            {
                viewHolder.ItemView.TranslationX = dX;
                viewHolder.ItemView.TranslationY = dY;
            }

            public virtual void ClearView(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder)
            {
                viewHolder.ItemView.TranslationX = 0;
                viewHolder.ItemView.TranslationY = 0;
            }
        }
    }
}
