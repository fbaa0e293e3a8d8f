/*
 * Records the removal of one tip so it can be undone by adding it back and redone by removing it
 * again. It keeps a clone of the removed tip plus the position of its bar. Both directions locate
 * the tip by lane, bar position and grid index rather than by tip id, because a re-added tip gets
 * whatever id addTip returns.
 */
using RmsCreator.scoreManagement;

namespace RmsCreator.operationRecord {
    internal class CRemoveTipOperation : COperation {
        private CTip fRemoveTipClone;
        private int fBarIndex;
        private CRemoveTipOperation() {
        }
        public CRemoveTipOperation(ulong index, CTip removeTipClone) {
            fIndex = index;
            CScoreManager scoreManager = CScoreManager.getInstance();
            fRemoveTipClone = removeTipClone;
            // Stored as a bar position so undo and redo can find the bar even if bar ids are
            // assigned again.
            fBarIndex = scoreManager.getBarIndex(fRemoveTipClone.placeBarId);
        }
        public override bool reverveOperation() {
            CScoreManager scoreManager = CScoreManager.getInstance();

            // eAddTipOnly is passed to addTip as the add mode. Only lane, bar, grid and vertical
            // flag are given here; the remaining values come from the clone afterwards.
            var cTipId = scoreManager.addTip(fRemoveTipClone.placeLane
                , scoreManager.getBarId(fBarIndex)
                , fRemoveTipClone.gridIndexWithinBar
                , fRemoveTipClone.isVertical
                , CScoreManager.EAddTipMode.eAddTipOnly);

            // The id returned by addTip is looked up again; a null result counts as a failed undo.
            var cTip = scoreManager.getTip(cTipId);
            if(cTip == null) {
                CDebug.WARNLOG("RemoveTipOperation#reverveOperation", "tip == null. fTipId:" + cTipId.ToString());
                return false;
            }

            // Restores the tip's remaining values from the clone onto the newly added tip.
            cTip.copyTipSpecialValue(fRemoveTipClone);

            return true;
        }
        public override bool reOperation() {
            CScoreManager scoreManager = CScoreManager.getInstance();

            // ノートを削除して戻す操作。
            var cTip = scoreManager.getTip(
                  fRemoveTipClone.placeLane
                , scoreManager.getBarId(fBarIndex)
                , fRemoveTipClone.gridIndexWithinBar);

            if(cTip == null) {
                CDebug.WARNLOG("RemoveTipOperation#reOperation", "tip == null. ");
                return false;
            }
            // Redo removes the tip found at that position, which may be a different tip object
            // from the one first removed.
            scoreManager.removeTipCompletely(cTip.tipId);

            return true;
        }
        public override string getLog() {
            string log = "[" + fIndex + "] RemoveTip: ";
            log += fBarIndex + "," + fRemoveTipClone.gridIndexWithinBar + "," + fRemoveTipClone.placeLane;
            return log;
        }

    }
}
