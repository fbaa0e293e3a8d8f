/*
 * Undo/redo records for score edits: each COperation subclass keeps enough of one edit to reverse
 * it (reverveOperation), reapply it (reOperation) and describe it in a log line that starts with
 * its sequence number. Tip and bar records hold bar positions rather than bar ids, and each replay
 * turns the stored position back into the current bar id through getBarId before looking the tip
 * or bar up again by lane and grid cell. Where a replay looks for a tip or link and finds none, it
 * logs a warning and returns false; otherwise it returns true.
 */
using RmsCreator.scoreManagement;

namespace RmsCreator.operationRecord
{
    abstract class COperation
    {
        /// <summary>
        /// Sequence number given by whoever creates the record; getLog prints it in brackets at the
        /// start of each line.
        /// </summary>
        public ulong fIndex;
        /// <summary>
        /// Undoes the recorded edit against the current score; false means the state it needed to
        /// act on was not found.
        /// </summary>
        public abstract bool reverveOperation();
        /// <summary>
        /// Reapplies the recorded edit after an undo, with the same false-on-missing-state rule.
        /// </summary>
        public abstract bool reOperation();
        public abstract string getLog();
        /// <summary>
        /// The base default is false; CCreateMovableTipOperation overrides it to true so a caller
        /// can tell that record apart without a type check.
        /// </summary>
        public virtual bool isCreateMovableTipOperation() { return false; }
    }

    /// <summary>
    /// Records a link added between two tips, kept as clones together with the positions of the
    /// bars they sit in and the link type.
    /// </summary>
    class CAddTipLinkOperation : COperation
    {
        private CTip fBackTip;
        private CTip fForwardTip;
        private int fBackTipBarIndex;
        private int fForwardTipBarIndex;
        private CTipLink.ELinkType fLinkType;

        private CAddTipLinkOperation() { }

        public CAddTipLinkOperation(ulong index, CTip backTipClone, CTip forwardTipClone, CTipLink.ELinkType linkType)
        {
            this.fIndex = index;

            CScoreManager scoreManager = CScoreManager.getInstance();
            // Bar ids are turned into positions here and back into ids on replay, so replay acts
            // on whichever bar sits at that position then.
            this.fBackTipBarIndex = scoreManager.getBarIndex(backTipClone.placeBarId);
            this.fForwardTipBarIndex = scoreManager.getBarIndex(forwardTipClone.placeBarId);
            this.fLinkType = linkType;

            this.fBackTip = backTipClone;
            this.fForwardTip = forwardTipClone;
        }

        public override bool reverveOperation()
        {
            CScoreManager scoreManager = CScoreManager.getInstance();
            // Undo finds the back tip by lane, bar and cell and removes the link it points forward
            // through; the forward tip is not looked up here.
            CTip backTip = scoreManager.getTip(fBackTip.placeLane, scoreManager.getBarId(fBackTipBarIndex), fBackTip.gridIndexWithinBar);
            if (backTip == null)
            {
                CDebug.WARNLOG("AddTipLinkOperation#reverveOperation", "backTip == null");
                return false;
            }

            // The added link is reached only through the back tip's forwardLinkId, so this removes
            // whatever link that id names at undo time.
            int linkId = backTip.forwardLinkId;
            CTipLink tipLink = scoreManager.getTipLink(linkId);
            if (tipLink == null)
            {
                CDebug.WARNLOG("AddTipLinkOperation#reverveOperation", "tipLink == null");
                return false;
            }

            scoreManager.removeTipLink(linkId);
            return true;
        }

        public override bool reOperation()
        {
            CScoreManager scoreManager = CScoreManager.getInstance();

            // Redo finds both ends again and links them by the tipId values of the tips found now,
            // not those stored in the clones.
            CTip backTip = scoreManager.getTip(fBackTip.placeLane, scoreManager.getBarId(fBackTipBarIndex), fBackTip.gridIndexWithinBar);
            CTip forwardTip = scoreManager.getTip(fForwardTip.placeLane, scoreManager.getBarId(fForwardTipBarIndex), fForwardTip.gridIndexWithinBar);
            if ((backTip == null) || (forwardTip == null))
            {
                CDebug.WARNLOG("AddTipLinkOperation#reOperation", "backTip or forwardTip == null");
                return false;
            }
            scoreManager.addTipLink(backTip.tipId, forwardTip.tipId, this.fLinkType);
            return true;
        }

        public override string getLog()
        {
            // Gives e.g. "[5] AddTipLink: [B]2,48,eRedTopLeft [F]3,0,eRedTopLeft", each part being
            // bar position, cell and lane name.
            string log = "[" + fIndex + "] AddTipLink: ";
            log += "[B]" + this.fBackTipBarIndex + "," + this.fBackTip.gridIndexWithinBar + "," + this.fBackTip.placeLane;
            log += " ";
            log += "[F]" + this.fForwardTipBarIndex + "," + this.fForwardTip.gridIndexWithinBar + "," + this.fForwardTip.placeLane;

            return log;
        }
    }

    /// <summary>
    /// Marks the creation of a movable tip on screen; undo clears that tip through the screen
    /// updater, while redo does nothing and reports success.
    /// </summary>
    class CCreateMovableTipOperation : COperation
    {
        public CCreateMovableTipOperation(ulong index)
        {
            this.fIndex = index;
        }

        public override bool isCreateMovableTipOperation() { return true; }

        public override bool reverveOperation()
        {
            display.CScoreScreenUpdater updater = display.CScoreScreenUpdater.GetInstance();
            updater.clearMovableTip();
            return true;
        }

        public override bool reOperation()
        {
            return true;
        }

        public override string getLog()
        {
            string log = "[" + fIndex + "] CreateMovableTip: ";

            return log;
        }
    }

    /// <summary>
    /// Records one tip placement by lane, bar position, grid cell and vertical flag.
    /// </summary>
    class CAddTipOperation : COperation
    {
        private int fTipId;
        private CLane.ELaneType fPlaceLane;
        private bool fIsVertical;
        private int fBarIndex;
        private int fGridWithinBar;

        private CAddTipOperation() { }

        public CAddTipOperation(ulong index, int tipId, CLane.ELaneType placeLane, int barId, int gridWithinBar, bool isVertical)
        {
            this.fIndex = index;
            CScoreManager scoreManager = CScoreManager.getInstance();
            this.fTipId = tipId;
            this.fPlaceLane = placeLane;
            this.fBarIndex = scoreManager.getBarIndex(barId);
            this.fGridWithinBar = gridWithinBar;
            this.fIsVertical = isVertical;
        }

        public override bool reverveOperation()
        {
            CScoreManager scoreManager = CScoreManager.getInstance();
            int barId = scoreManager.getBarId(fBarIndex);
            // Undo removes whatever tip now sits at the recorded lane, bar and cell, found by
            // position rather than by fTipId.
            CTip tip = scoreManager.getTip(fPlaceLane, barId, fGridWithinBar);
            if (tip == null)
            {
                CDebug.WARNLOG("CAddTipOperation::reverveOperation", "tip is null.");
                return false;
            }

            scoreManager.removeTip(tip.tipId);
            return true;
        }

        public override bool reOperation()
        {
            CScoreManager scoreManager = CScoreManager.getInstance();
            // Redo places a new tip in eAddTipOnly mode and keeps the id it gets in fTipId; the
            // result of addTip is not checked, so this returns true.
            fTipId = scoreManager.addTip(fPlaceLane, scoreManager.getBarId(fBarIndex), fGridWithinBar, fIsVertical, 
                CScoreManager.EAddTipMode.eAddTipOnly);
            return true;
        }

        public override string getLog()
        {
            string log = "[" + fIndex + "] AddTip: ";
            // Gives e.g. "[3] AddTip: 1,96,eBpm" as bar position, cell and lane name.
            log += fBarIndex + "," + fGridWithinBar + "," + fPlaceLane;

            return log;
        }
    }

    /// <summary>
    /// Records a change to a bar's settings as before and after clones; replay copies one clone's
    /// values onto the live bar at the stored position.
    /// </summary>
    class CChangeBarOperation : COperation
    {
        private CBar fPrevBarClone;
        private CBar fChangedBarClone;
        /// <summary>
        /// Stays -1 until the constructor sets it from the before-clone's bar id.
        /// </summary>
        private int fBarIndex = -1;

        private CChangeBarOperation() { }

        public CChangeBarOperation(ulong index, CBar prevBarClone, CBar changedBarClone)
        {
            this.fIndex = index;
            CScoreManager scoreManager = CScoreManager.getInstance();
            this.fPrevBarClone = prevBarClone;
            this.fChangedBarClone = changedBarClone;
            this.fBarIndex = scoreManager.getBarIndex(prevBarClone.barId);
        }

        public override bool reverveOperation()
        {
            CScoreManager scoreManager = CScoreManager.getInstance();
            CBar bar = scoreManager.getBar(scoreManager.getBarId(fBarIndex));
            bar.copyBarSpecialValue(fPrevBarClone);
            return true;
        }

        public override bool reOperation()
        {
            CScoreManager scoreManager = CScoreManager.getInstance();
            CBar bar = scoreManager.getBar(scoreManager.getBarId(fBarIndex));
            bar.copyBarSpecialValue(fChangedBarClone);
            return true;
        }

        public override string getLog()
        {
            string log = "[" + fIndex + "] ChangeBar: ";
            log += "[index]" + fBarIndex;
            // Only each clone's time signature is logged, e.g. "[7] ChangeBar:
            // [index]4[Prev]4/4[After]3/4".
            log += "[Prev]" + fPrevBarClone.numeratorOfBeat + "/" + fPrevBarClone.denominatorOfBeat;
            log += "[After]" + fChangedBarClone.numeratorOfBeat + "/" + fChangedBarClone.denominatorOfBeat;

            return log;
        }
    }

    /// <summary>
    /// Records a change to one tip's values as before and after clones, with a single bar position
    /// taken from the before-clone.
    /// </summary>
    class CChangeTipOperation : COperation
    {
        private CTip fPrevTipClone;
        private CTip fChangedTipClone;
        private int fBarIndex;

        private CChangeTipOperation() { }

        public CChangeTipOperation(ulong index, CTip prevTipClone, CTip changedTipClone)
        {
            this.fIndex = index;
            CScoreManager scoreManager = CScoreManager.getInstance();

            this.fPrevTipClone = prevTipClone;
            // Both undo and redo use this one bar position, so both look in the bar the tip was in
            // before the change.
            this.fBarIndex = scoreManager.getBarIndex(prevTipClone.placeBarId);

            this.fChangedTipClone = changedTipClone;
        }

        public override bool reverveOperation()
        {
            CScoreManager scoreManager = CScoreManager.getInstance();

            int barId = scoreManager.getBarId(this.fBarIndex);
            // Undo finds the tip at the after-clone's lane and cell, where the change left it,
            // then restores the before-clone's values.
            CTip tip = scoreManager.getTip(fChangedTipClone.placeLane, barId, fChangedTipClone.gridIndexWithinBar);
            if (tip == null)
            {
                CDebug.WARNLOG("ChangeTipOperation#reverveOperation", "tip == null.");
                return false;
            }

            tip.copyTipSpecialValue(fPrevTipClone);

            return true;
        }

        public override bool reOperation()
        {
            CScoreManager scoreManager = CScoreManager.getInstance();

            int barId = scoreManager.getBarId(this.fBarIndex);
            // Redo finds the tip at the before-clone's lane and cell, where undo left it, then
            // applies the after-clone's values.
            CTip tip = scoreManager.getTip(fPrevTipClone.placeLane, barId, fPrevTipClone.gridIndexWithinBar);
            if (tip == null)
            {
                CDebug.WARNLOG("ChangeTipOperation#reOperation", "tip == null.");
                return false;
            }

            tip.copyTipSpecialValue(fChangedTipClone);

            return true;
        }

        public override string getLog()
        {
            string log = "[" + fIndex + "] ChangeTip: ";
            log += "[Prev]" + fBarIndex + "," + fPrevTipClone.gridIndexWithinBar + "," + fPrevTipClone.placeLane;
            log += "[After]" + fBarIndex + "," + fChangedTipClone.gridIndexWithinBar + "," + fChangedTipClone.placeLane;

            return log;
        }
    }
}
