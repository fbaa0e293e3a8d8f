/*
 * Records the removal of a link between two tips so the removal can be reversed and replayed. Each
 * tip is stored as a clone together with the position of its bar, and each undo or redo finds the
 * live tips again by lane, bar position and grid index. Undo re-adds a link of the saved type
 * between the two tips found; redo removes the forward link of the back tip.
 */
using RmsCreator.scoreManagement;

namespace RmsCreator.operationRecord {
    internal class CRemoveTipLinkOperation : COperation {
        private CTip fBackTip;
        private CTip fForwardTip;
        /// <summary>
        /// Bar positions are stored rather than bar ids, and they are turned back into ids through
        /// getBarId on every replay.
        /// </summary>
        private int fBackTipBarIndex;
        private int fForwardTipBarIndex;
        private CTipLink.ELinkType fLinkType;
        private CRemoveTipLinkOperation() {
        }
        /// <summary>
        /// The clones must still carry the bar ids and positions the tips had when the link was
        /// removed, since the bar positions are looked up here, at construction.
        /// </summary>
        public CRemoveTipLinkOperation(ulong index, CTip backTipClone, CTip forwardTipClone, CTipLink.ELinkType linkType) {
            fIndex = index;
            CScoreManager scoreManager = CScoreManager.getInstance();
            fBackTipBarIndex = scoreManager.getBarIndex(backTipClone.placeBarId);
            fForwardTipBarIndex = scoreManager.getBarIndex(forwardTipClone.placeBarId);
            fLinkType = linkType;

            fBackTip = backTipClone;
            fForwardTip = forwardTipClone;
        }

        public override bool reverveOperation() {
            CScoreManager scoreManager = CScoreManager.getInstance();
            var backTip = scoreManager.getTip(fBackTip.placeLane
                , scoreManager.getBarId(fBackTipBarIndex)
                , fBackTip.gridIndexWithinBar);
            var forwardTip = scoreManager.getTip(fForwardTip.placeLane
                , scoreManager.getBarId(fForwardTipBarIndex)
                , fForwardTip.gridIndexWithinBar);

            // Both tips must still exist at their saved positions. If either is missing, false is
            // returned and the undo step stays where it is.
            if(backTip == null || forwardTip == null) {
                CDebug.WARNLOG("AddTipLinkOperation#reOperation", "backTip or forwardTip == null");
                return false;
            }
            scoreManager.addTipLink(backTip.tipId, forwardTip.tipId, fLinkType);
            return true;
        }

        public override bool reOperation() {
            CScoreManager scoreManager = CScoreManager.getInstance();
            var backTip = scoreManager.getTip(fBackTip.placeLane
                , scoreManager.getBarId(fBackTipBarIndex)
                , fBackTip.gridIndexWithinBar);
            if(backTip == null) {
                CDebug.WARNLOG("AddTipLinkOperation#reOperation", "backTip == null");
                return false;
            }

            // Only the back tip is looked up. The link removed is whatever its forwardLinkId
            // currently names, and the forward tip is not checked.
            var linkId = backTip.forwardLinkId;
            var link = scoreManager.getTipLink(linkId);
            if(link == null) {
                CDebug.WARNLOG("AddTipLinkOperation#reverveOperation", "tipLink == null");
                return false; 
            }
            scoreManager.removeTipLink(linkId);
            return true;
        }
        public override string getLog() {
            // Example output: "[5] RemoveTipLink: [B]2,48,1 [F]3,0,1", giving bar position, grid
            // index and lane for the back tip, then the same for the forward tip.
            string log = "[" + fIndex + "] RemoveTipLink: ";
            log += "[B]" + fBackTipBarIndex + "," + fBackTip.gridIndexWithinBar + "," + fBackTip.placeLane;
            log += " ";
            log += "[F]" + fForwardTipBarIndex + "," + fForwardTip.gridIndexWithinBar + "," + fForwardTip.placeLane;

            return log;
        }
    }
}
