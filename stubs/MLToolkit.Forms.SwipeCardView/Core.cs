// Stands in for MLToolkit.Forms.SwipeCardView.Core: swipe directions and the event arguments of
// SwipeCardView.
using System;

namespace MLToolkit.Forms.SwipeCardView.Core
{
    /// <summary>
    /// Has no UnderThreshold or FinishedUnderThreshold, unlike the library's enum, so a drag never
    /// falls short.
    /// </summary>
    [Flags]
    public enum SwipeCardDirection
    {
        None = 0,
        Right = 1,
        Left = 2,
        Up = 4,
        Down = 8
    }

    public enum DraggingCardPosition
    {
        Start,
        OverThreshold,
        FinishedOverThreshold
    }

    public class SwipedCardEventArgs : EventArgs
    {
        public SwipedCardEventArgs(object item, SwipeCardDirection direction)
        {
            Item = item;
            Direction = direction;
        }

        public object Item { get; }

        public SwipeCardDirection Direction { get; }
    }

    public class DraggingCardEventArgs : EventArgs
    {
        public DraggingCardEventArgs(object item, SwipeCardDirection direction, DraggingCardPosition position)
        {
            Item = item;
            Direction = direction;
            Position = position;
        }

        public object Item { get; }

        public SwipeCardDirection Direction { get; }

        public DraggingCardPosition Position { get; }
    }
}
