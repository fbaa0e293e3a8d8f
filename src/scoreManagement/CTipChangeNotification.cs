/*
 * Base class that keeps observer lists for tip and link changes. Subscribers register one delegate
 * for each kind of change. A subclass raises the matching protected notify method, which calls
 * each registered delegate in the order it was registered. No method here removes a registration,
 * and a delegate added twice is called twice.
 */
using System.Collections.Generic;

namespace RmsCreator.scoreManagement {
	abstract class CTipChangeNotification {
		/// <summary>
		/// Parameters named Clone get copies that CTipManager makes before notifying.
		/// addTipOperation, by contrast, gets the live tip, so changes made through it reach the
		/// stored tip.
		/// </summary>
		public delegate void addTipOperation( int tipId, CTip tip );
		public delegate void removeTipOperation( CTip removeTipClone );
		public delegate void changeTipOperation( CTip prevTipClone, CTip changedTipClone );
		public delegate void addTipLinkOperation( CTip backTipClone, CTip forwardTipClone, CTipLink.ELinkType linkType );
		public delegate void removeTipLinkOperation( CTip backTipClone, CTip forwardTipClone, CTipLink.ELinkType linkType );

		/// <summary>
		/// Adding null is not checked, and a null entry throws NullReferenceException when its
		/// notify method runs.
		/// </summary>
		private List<addTipOperation> addTipOperationFuncList = new List<addTipOperation>();
		private List<removeTipOperation> removeTipOperationFuncList = new List<removeTipOperation>();
		private List<changeTipOperation> changeTipOperationFuncList = new List<changeTipOperation>();
		private List<addTipLinkOperation> addTipLinkOperationFuncList = new List<addTipLinkOperation>();
		private List<removeTipLinkOperation> removeTipLinkOperationFuncList = new List<removeTipLinkOperation>();

		public void setAddTipOperationObserver( addTipOperation func ) {
			this.addTipOperationFuncList.Add( func );
		}

		public void setRemoveTipOperationObserver(removeTipOperation func) {
			this.removeTipOperationFuncList.Add(func);
		}

		public void setChangeTipOperationObserver(changeTipOperation func) {
			this.changeTipOperationFuncList.Add(func);
		}

		public void setAddTipLinkOperationObserver( addTipLinkOperation func ) {
			this.addTipLinkOperationFuncList.Add( func );
		}

		public void setRemoveTipLinkOperationObserver( removeTipLinkOperation func ) {
			this.removeTipLinkOperationFuncList.Add( func );
		}

		protected void notifyAddTip( int tipId, CTip tip ) {
			// Observers run synchronously. If one throws, the loop stops and later observers miss
			// the change. If an observer registers during the loop, foreach throws because the
			// list has changed.
			foreach( addTipOperation func in this.addTipOperationFuncList ) {
				func( tipId, tip );
			}
		}

		protected void notifyRemoveTip(CTip removeTipClone) {
			foreach (removeTipOperation func in this.removeTipOperationFuncList) {
				func(removeTipClone);
			}
		}

		protected void notifyChangeTip(CTip prevTipClone, CTip changedTipClone) {
			foreach (changeTipOperation func in this.changeTipOperationFuncList) {
				func(prevTipClone, changedTipClone);
			}
		}

		protected void notifyAddTipLink( CTip backTipClone, CTip forwardTipClone, CTipLink.ELinkType linkType ) {
			foreach( addTipLinkOperation func in this.addTipLinkOperationFuncList ) {
				func(backTipClone, forwardTipClone, linkType);
			}
		}

		protected void notifyRemoveTipLink(CTip backTipClone, CTip forwardTipClone, CTipLink.ELinkType linkType) {
			foreach (removeTipLinkOperation func in this.removeTipLinkOperationFuncList) {
				func(backTipClone, forwardTipClone, linkType);
			}
		}
	}
}
