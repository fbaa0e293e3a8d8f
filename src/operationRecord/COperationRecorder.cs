/*
 * Turns score-edit notifications into numbered COperation records and passes each one to the
 * CRedoUndoManager. initialize has to run before any edit is recorded: it zeroes the counter and
 * registers this object's private handlers with the score manager's tip and bar notification
 * interfaces and with the screen updater. Each handler increments fOperationIndex first and then
 * builds its record, so the first record after initialize is numbered 1. undo and redo pass
 * straight through to the manager and return its result.
 */
using RmsCreator.scoreManagement;

namespace RmsCreator.operationRecord
{
    class COperationRecorder
    {
        /// <summary>
        /// Built once when the class is first used; every caller shares it through getInstance.
        /// </summary>
        private static COperationRecorder myInstance = new COperationRecorder();

        public static COperationRecorder getInstance()
        {
            return COperationRecorder.myInstance;
        }

        private CRedoUndoManager fRedoUndoManager = CRedoUndoManager.getInstance();

        /// <summary>
        /// Running count of recorded edits, used as each new record's fIndex.
        /// </summary>
        private ulong fOperationIndex = 0;

        public bool initialize()
        {
            fOperationIndex = 0;

            CScoreManager scoreManager = CScoreManager.getInstance();
            CTipChangeNotification tipObserver = scoreManager.getTipChangeNotificationInterface();
            tipObserver.setAddTipOperationObserver(this.addTip);
            tipObserver.setRemoveTipOperationObserver(this.removeTip);
            tipObserver.setChangeTipOperationObserver(this.changeTip);
            tipObserver.setAddTipLinkOperationObserver(this.addTipLink);
            tipObserver.setRemoveTipLinkOperationObserver(this.removeTipLink);

            CBarChangeNotification barObserver = scoreManager.getBarChangeNotificationInterface();
            barObserver.setChangeBarOperationObserver(this.changeBar);

            display.CScoreScreenUpdater updater = display.CScoreScreenUpdater.GetInstance();
            updater.setCreateMovableTipOperationObserver(this.createMovableTip);

            return true;
        }

        /// <summary>
        /// Clears the manager's history but leaves fOperationIndex as it is, so numbering carries
        /// on until initialize sets it back to 0.
        /// </summary>
        public void reset()
        {
           this.fRedoUndoManager.reset();
        }

        /// <summary>
        /// Gets the new tip's id and the tip itself; the tip's bar id is handed on and turned into
        /// a bar position inside CAddTipOperation.
        /// </summary>
        private void addTip(int tipId, CTip tip)
        {
            fOperationIndex++;
            COperation operation = new CAddTipOperation(fOperationIndex, tipId, tip.placeLane, tip.placeBarId, 
                tip.gridIndexWithinBar, tip.isVertical);
            fRedoUndoManager.addOperation(operation);
        }

        /// <summary>
        /// Unlike addTip, removal arrives as a clone of the removed tip rather than as an id and
        /// position.
        /// </summary>
        private void removeTip(CTip removeTipClone)
        {
            fOperationIndex++;
            COperation operation = new CRemoveTipOperation(fOperationIndex, removeTipClone);
            fRedoUndoManager.addOperation(operation);
        }

        private void changeTip(CTip prevTipClone, CTip changedTipClone)
        {
            fOperationIndex++;
            COperation operation = new CChangeTipOperation(fOperationIndex, prevTipClone, changedTipClone);
            fRedoUndoManager.addOperation(operation);
        }

        private void addTipLink(CTip backTipClone, CTip forwardTipClone, CTipLink.ELinkType linkType)
        {
            fOperationIndex++;
            COperation operation = new CAddTipLinkOperation(fOperationIndex, backTipClone, forwardTipClone, linkType);
            fRedoUndoManager.addOperation(operation);
        }

        private void removeTipLink(CTip backTipClone, CTip forwardTipClone, CTipLink.ELinkType linkType)
        {
            fOperationIndex++;
            COperation operation = new CRemoveTipLinkOperation(fOperationIndex, backTipClone, forwardTipClone, linkType);
            fRedoUndoManager.addOperation(operation);
        }

        private void changeBar(CBar prevBarClone, CBar changedBarClone)
        {
            fOperationIndex++;
            COperation operation = new CChangeBarOperation(fOperationIndex, prevBarClone, changedBarClone);
            fRedoUndoManager.addOperation(operation);
        }

        /// <summary>
        /// Takes no data, so the record holds only its sequence number.
        /// </summary>
        private void createMovableTip()
        {
            fOperationIndex++;
            COperation operation = new CCreateMovableTipOperation(fOperationIndex);
            fRedoUndoManager.addOperation(operation);
        }

        public bool undo() { return fRedoUndoManager.undo(); }
        public bool redo() { return fRedoUndoManager.redo(); }
    }
}
