/*
 * Singleton holding mouse state shared between the mode mediators: the button flags and the last
 * press, release and pointer points. The private constructor leaves getInstance as the only
 * access.
 */
using System.Drawing;

namespace RmsCreator.mediator.mouseAction
{
    class CMouseOperationState
    {
        private static CMouseOperationState myInstance = new CMouseOperationState();

        private CMouseOperationState()
        {
        }

        public bool isLeftDown { get; set; }
        public bool isRightDown { get; set; }
        public Point lastLeftDownPoint { get; set; }
        public Point lastRightUpPoint { get; set; }
        public Point lastPosition { get; set; }

        public static CMouseOperationState getInstance()
        {
            return myInstance;
        }
    }
}
