/*
 * Turns mouse input in write mode into score edits through CScoreOperationMediator, while a guide
 * tip follows the pointer. A left click on empty space adds a tip; a left click where the guide
 * overlaps a tip in the eNoLinkBarObj lane calls addNumOfObj on it. A left drag from one tip to
 * another adds a long link. A right click on a tip removes it, and a right drag between tips adds
 * a chain link. Each press records whether and which tip was under the pointer, and the matching
 * release reads that record and then resets it.
 */
using System;
using System.Windows.Forms;

namespace RmsCreator.mediator.mouseAction
{
    class CMouseActionWriteModeMediator : IMouseActionMediator
    {
        private CScoreOperationMediator fScoreOperationMediator = CScoreOperationMediator.GetInstance();
        private CKeyInputState fKeyInputState = CKeyInputState.getInstance();
        private CMouseOperationState fMouseActionState = CMouseOperationState.getInstance();

        private PictureBox fPictureBoxScorePanel;

        /// <summary>
        /// Press-time record for the left button, read by leftUpAction and reset by
        /// endLeftUpAction; -1 means no tip.
        /// </summary>
        private bool fExistLeftDownTip = false;
        private int fLeftDownTipId = -1;

        /// <summary>
        /// Same record for the right button; while it is set, moveAction leaves the guide tip where
        /// it is.
        /// </summary>
        private bool fExistRightDownTip = false;
        private int fRightDownTipId = -1;

        public void initialize(PictureBox pictureBox)
        {
            fPictureBoxScorePanel = pictureBox;
        }

        public void notifyChangeMode()
        {
            // Clears both press records so that a press begun in another mode is not finished
            // here, then shows the guide tip and fixes the selected tips.
            fExistLeftDownTip = false;
            fLeftDownTipId = -1;
            fExistRightDownTip = false;
            fRightDownTipId = -1;
            fScoreOperationMediator.setGuideTipVisible(true);            
            fScoreOperationMediator.fixSelectedTip();
        }

        public void mouseEnter()
        {
            fScoreOperationMediator.setGuideTipVisible(true);
        }

        public void mouseLeave()
        {
            fScoreOperationMediator.setGuideTipVisible(false);
        }

        public void moveAction(int x, int y)
        {
            if (fExistRightDownTip)
            {
                return;
            }
            fScoreOperationMediator.moveGuideTip(x, y);
        }

        public void leftDownAction(int x, int y)
        {
            int tipId = 0;
            // The guide tip is hidden only when the press lands on an existing tip, which is the
            // start of a possible link drag.
            fExistLeftDownTip = fScoreOperationMediator.getTipOnMouse(x, y, ref tipId);
            if (fExistLeftDownTip)
            {
                fLeftDownTipId = tipId;
                fScoreOperationMediator.setGuideTipVisible(false);
            }
        }


        public void leftUpAction(int x, int y)
        {
            if (fExistLeftDownTip)
            {
                int upTipId = 0;
                bool existUpTip = fScoreOperationMediator.getTipOnMouse(x, y, ref upTipId);
                // Only a release on a different tip counts as a link; releasing on the same tip or
                // on empty space falls through to the click handling below.
                if (existUpTip && fLeftDownTipId != upTipId)
                {
                    // enableLink is checked first, and the drag is consumed whether or not the
                    // link is accepted.
                    if (fScoreOperationMediator.enableLink(fLeftDownTipId, upTipId, CScoreOperationMediator.ELinkType.eLong))
                    {
                        fScoreOperationMediator.addTipLink(fLeftDownTipId, upTipId, CScoreOperationMediator.ELinkType.eLong);
                    }
                    endLeftUpAction();
                    return;
                }
            }
            /* guideTip上にある場合 */
            int tipId = 0;
            bool existTip = fScoreOperationMediator.getTipOnGuideTip(x, y, ref tipId);
            if (existTip)
            {
                /* addNumOfObj */
                CScoreOperationMediator.ELaneType lane = fScoreOperationMediator.getLaneType(tipId);
                if (lane != CScoreOperationMediator.ELaneType.eNone
                    && lane == CScoreOperationMediator.ELaneType.eNoLinkBarObj)
                {
                    fScoreOperationMediator.addNumOfObj(tipId);
                }

            } 
            else 
            {
                // Shift selects a long note and wins over Alt, which selects a chain; Ctrl is
                // passed on separately and combines with either mode.
                bool ctrlKeyState = fKeyInputState.getKeyState(CKeyInputState.EKeyType.eCtrl);
                CScoreOperationMediator.EAddTipMode addTipMode = CScoreOperationMediator.EAddTipMode.eAddTipOnly;
                if (fKeyInputState.getKeyState(CKeyInputState.EKeyType.eShift))
                {
                    addTipMode = CScoreOperationMediator.EAddTipMode.eAddLong;
                }
                else if (fKeyInputState.getKeyState(CKeyInputState.EKeyType.eAlt))
                {
                    addTipMode = CScoreOperationMediator.EAddTipMode.eAddChain;
                }
                int addTipId = fScoreOperationMediator.addTip(x, y, ctrlKeyState, addTipMode);
                // A result of -1 from addTip means nothing was added, so there is nothing to
                // classify.
                if(addTipId == -1)
                {
                    endLeftUpAction();
                    return;
                }                
                CScoreOperationMediator.ELaneType lane = fScoreOperationMediator.getLaneType(addTipId);
                if(lane == CScoreOperationMediator.ELaneType.eNone)
                {
                    endLeftUpAction();
                    return;
                }
                // Tips in the BPM and speed lanes need a value: the user is asked, an accepted
                // value is stored on the tip, and a cancel removes the tip again.
                if (lane == CScoreOperationMediator.ELaneType.eBpm)
                {
                    bool isAccept;
                    float bpmValue;
                    if (!RmsCreator.display.CRequesterToUser.requestBpmValue(out isAccept, out bpmValue))
                    {
                        CDebug.WARNLOG("WriteMode#leftUpAction", "Failed to requestBpmValue");
                        return;
                    }
                    if (isAccept)
                    {
                        fScoreOperationMediator.setBpm(addTipId, bpmValue);
                    }
                    else
                    {
                        fScoreOperationMediator.removeTip(addTipId);
                    }
                }
                else if(lane == CScoreOperationMediator.ELaneType.eSpeed){
                    bool isAccept;
                    int speedValue;
                    if (!RmsCreator.display.CRequesterToUser.requestSpeedValue(out isAccept, out speedValue))
                    {
                        CDebug.WARNLOG("WriteMode#leftUpAction", "Failed to requestSpeedValue");
                        return;
                    }
                    if (isAccept)
                    {
                        fScoreOperationMediator.setSpeed(addTipId, speedValue);
                    }
                    else
                    {
                        fScoreOperationMediator.removeTip(addTipId);
                    }
                }
                // Writing into the last bar appends one more bar, so the score keeps a bar after
                // the last one used.
                int barId = fScoreOperationMediator.getBarIdFromTipId(addTipId);
                if(barId != -1 && fScoreOperationMediator.isLastBar(barId)){
                    fScoreOperationMediator.addBar();
                }
            }
            endLeftUpAction();
        }

        /// <summary>
        /// Shared end of the left-release paths: shows the guide tip again and clears the left
        /// press record.
        /// </summary>
        private void endLeftUpAction()
        {
            fScoreOperationMediator.setGuideTipVisible(true);
            fExistLeftDownTip = false;
            fLeftDownTipId = -1;
        }

        public void rightDownAction(int x, int y)
        {
            int tipId = 0;
            fExistRightDownTip = fScoreOperationMediator.getTipOnMouse(x, y, ref tipId);
            if (fExistRightDownTip)
            {
                fRightDownTipId = tipId;
            }
            // The guide tip is hidden for any right press, on a tip or not, and is shown again by
            // rightUpAction.
            fScoreOperationMediator.setGuideTipVisible(false);
        }

        public void rightUpAction(int x, int y, ContextMenuStrip rightClickMenu)
        {
            int upTipId = 0;
            bool existUpTip = fScoreOperationMediator.getTipOnMouse(x, y, ref upTipId);
            // With a tip pressed, releasing on that same tip removes it, and releasing on another
            // tip adds a chain link if enableLink allows; releasing on empty space does nothing.
            if (fExistRightDownTip)
            {
                if (existUpTip)
                {
                    if (upTipId == fRightDownTipId)
                    {
                        fScoreOperationMediator.removeTip(fRightDownTipId);
                    }
                    else if (fScoreOperationMediator.enableLink(fRightDownTipId, upTipId, CScoreOperationMediator.ELinkType.eChain))
                    {
                        fScoreOperationMediator.addTipLink(fRightDownTipId, upTipId, CScoreOperationMediator.ELinkType.eChain);
                    }
                }
            }
            else
            {
                // A release after pressing on empty space shows a menu with only the
                // changeBarLength item; every item needs a non-null Tag.
                foreach (ToolStripItem menuItem in rightClickMenu.Items)
                {
                    if (menuItem.Tag.ToString() != "changeBarLength")
                    {
                        menuItem.Visible = false;
                    }
                    else
                    {
                        menuItem.Visible = true;
                    }
                }
                rightClickMenu.Show(fPictureBoxScorePanel, x, y);
            }
            fScoreOperationMediator.setGuideTipVisible(true);
            fExistRightDownTip = false;
            fRightDownTipId = -1;
        }

        /// <summary>
        /// Milliseconds since the start of the current hour: at 12 min 34.567 s it returns (12 * 60
        /// + 34) * 1000 + 567 = 754567, and it falls back to 0 each hour.
        /// </summary>
        private long getNowCount()
        {
            DateTime pDt = System.DateTime.Now;
            long count = pDt.Minute * 60 + pDt.Second;
            count = ((count) * 1000) + pDt.Millisecond;
            return count;
        }
    }
}
