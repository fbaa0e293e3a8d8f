/*
 * Handles mouse input while the score is in select mode, driven through IMouseActionMediator
 * calls. A left press on an already selected tip starts dragging the selection, and later moves
 * and the release carry and then end that drag. A press elsewhere fixes the current selection and
 * starts a range selection that the release completes. While a selection is dragged above or below
 * the panel, a shared timer keeps scrolling the view and re-placing the tips. Button state and the
 * last press and pointer positions come from the shared CMouseOperationState, not from fields of
 * this class.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RmsCreator.mediator.mouseAction
{
    class CMouseActionSelectModeMediator : IMouseActionMediator
    {
        private static CScoreOperationMediator fScoreMediator = CScoreOperationMediator.GetInstance();
        private static CMouseOperationState fMouseActionState = CMouseOperationState.getInstance();
        private static CScrollBarOperationMediator fScrollBarChanger = CScrollBarOperationMediator.GetInstance();

        private CKeyInputState fKeyInputState = CKeyInputState.getInstance();

        private PictureBox fPictureBoxScorePanel = null;

        private RmsCreator.display.CScoreScreenChecker fScreenChecker = RmsCreator.display.CScoreScreenChecker.GetInstance();

        private bool isTipMoving = false;

        /// <summary>
        /// The timer and its step are static, so all instances share one auto-scroll; initialize
        /// attaches the tick handler and sets the 50 ms interval.
        /// </summary>
        private static Timer fScrollBarChangeTimer = new Timer();
        private static int kScrollBarChangeTimerInterval = 50;
        private static int kScrollBarChangeMinAmount = 10;
        private static int kScrollBarChangeMaxAmount = 30;
        /// <summary>
        /// Signed scroll step per tick: negative while the pointer is above the panel, positive
        /// while below.
        /// </summary>
        private static int fScrollBarChangeAmount = 0;

        public void initialize(PictureBox pictureBox)
        {
            fPictureBoxScorePanel = pictureBox;
            fScrollBarChangeTimer.Tick += new System.EventHandler(ScrollChangeTimerEventProcessor);
            fScrollBarChangeTimer.Interval = kScrollBarChangeTimerInterval;
        }

        public void notifyChangeMode()
        {
            fScoreMediator.setGuideTipVisible(false);
        }

        public void mouseEnter()
        { }

        public void mouseLeave()
        { }


        public void moveAction(int x, int y)
        {
            // Moves only matter while the left button is held, and that flag is read from the
            // shared state.
            if (fMouseActionState.isLeftDown)
            {
                if (isTipMoving)
                {
                    fScoreMediator.moveSelectedTip(x, y);
                    int height = fScreenChecker.getScreenHeight();
                    // Outside the panel the drag auto-scrolls: within 50 pixels of an edge the
                    // step is 10, farther out it is 30. So y = -20 gives -10 and y = -70 gives
                    // -30, and with a height of 400, y = 460 gives 30. Back inside, the timer
                    // stops.
                    if (y < 0)
                    {
                        if(y < -50){
                            fScrollBarChangeAmount = -1*kScrollBarChangeMaxAmount;
                        }else{
                            fScrollBarChangeAmount = -1*kScrollBarChangeMinAmount;
                        }
                        fScrollBarChangeTimer.Start();
                    }
                    else if (y > height)
                    {
                        if (y > height + 50)
                        {
                            fScrollBarChangeAmount = kScrollBarChangeMaxAmount;
                        }
                        else
                        {
                            fScrollBarChangeAmount = kScrollBarChangeMinAmount;
                        }
                        fScrollBarChangeTimer.Start();
                    }
                    else
                    {
                        fScrollBarChangeTimer.Stop();
                    }
                }
                else
                {
                    fScoreMediator.notifySelecting(x, y);
                }
            }
        }

        public void leftDownAction(int x, int y)
        {
            int tipId = 0;
            // tipId is filled only when the press lands on a tip that is already selected.
            if (fScoreMediator.getTipOnSelectedTip(x, y, ref tipId))
            {
                setIsTipMoving(true);
                fScoreMediator.startSelectedTipMoving(tipId, x, y);
            }
            else
            {
                // The previous selection is fixed before a new selection starts from this point.
                fScoreMediator.fixSelectedTip();
                fScoreMediator.notifySelectStart(x, y);
            }
        }

        public void leftUpAction(int x, int y)
        {
            // Stopping the timer first ends any auto-scroll, whichever way the release is handled.
            fScrollBarChangeTimer.Stop();
            if (isTipMoving)
            {
                fScoreMediator.endSelectedTipMoveing();
                setIsTipMoving(false);
            }else{
                fScoreMediator.notifySelected(x, y);
            }
        }

        public void rightDownAction(int x, int y)
        { }

        public void rightUpAction(int x, int y, ContextMenuStrip rightClickMenu)
        {
            /* SelectedTip表示判定 */
            int tipId = 0;
            if (fScoreMediator.getTipOnSelectedTip(x, y, ref tipId))
            {
                // Every menu item needs a non-null Tag, since ToString is called on each; items
                // are matched by the tag strings copy, cut and paste.
                foreach (ToolStripItem menuItem in rightClickMenu.Items)
                {
                    if (menuItem.Tag.ToString() == "copy" || menuItem.Tag.ToString() == "cut")
                    {
                        menuItem.Visible = true;
                        menuItem.Enabled = true;
                    }
                    else if (menuItem.Tag.ToString() == "paste")
                    {
                        menuItem.Visible = true;
                        menuItem.Enabled = true;
                    }
                    else
                    {
                        menuItem.Visible = true;
                        menuItem.Enabled = true;
                    }
                }
            }
            else
            {
                // Without a selected tip under the pointer, copy and cut stay visible but
                // disabled, and paste is enabled only when something has been copied.
                foreach (ToolStripItem menuItem in rightClickMenu.Items)
                {
                    if (menuItem.Tag.ToString() == "copy" || menuItem.Tag.ToString() == "cut")
                    {
                        menuItem.Visible = true;
                        menuItem.Enabled = false;
                    }
                    else if (menuItem.Tag.ToString() == "paste")
                    {
                        menuItem.Visible = true;
                        if(fScoreMediator.existCopiedTip())
                        {
                            menuItem.Enabled = true;
                        }
                        else
                        {
                            menuItem.Enabled = false;
                        }
                    }
                    else
                    {
                        menuItem.Visible = true;
                        menuItem.Enabled = true;
                    }
                }
            }
            rightClickMenu.Show(fPictureBoxScorePanel, x, y);
        }

        /// <summary>
        /// Normalizes the rectangle between the last left-press point and (x, y) so that width and
        /// height are never negative. A press at (100, 50) with the pointer at (40, 80) gives posX
        /// 40, posY 50, width 60 and height 30.
        /// </summary>
        public void getSelectingRange(int x, int y, out int posX, out int posY, out int width, out int height)
        {
            if (x < fMouseActionState.lastLeftDownPoint.X)
            {
                posX = x;
            }
            else
            {
                posX = fMouseActionState.lastLeftDownPoint.X;
            }
            width = Math.Abs(x - fMouseActionState.lastLeftDownPoint.X);

            if (y < fMouseActionState.lastLeftDownPoint.Y)
            {
                posY = y;
            }
            else
            {
                posY = fMouseActionState.lastLeftDownPoint.Y;
            }
            height = Math.Abs(y - fMouseActionState.lastLeftDownPoint.Y);
        }

        private static void ScrollChangeTimerEventProcessor(Object myObject,EventArgs myEventArgs) 
        {
            // After scrolling, the tips are moved again to the last pointer position, so they
            // follow the scrolled score even while the mouse itself stays still.
            fScrollBarChanger.moveVScrollBar(fScrollBarChangeAmount);
            Point tipPosition = fMouseActionState.lastPosition;
            fScoreMediator.moveSelectedTip(tipPosition.X, tipPosition.Y);
        }

        private void setIsTipMoving(bool tipMoving)
        {
            isTipMoving = tipMoving;
        }
    }
}
