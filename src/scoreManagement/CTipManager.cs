using System.Collections.Generic;

namespace RmsCreator.scoreManagement {
	/// <summary>
	/// データの生成・削除
	/// </summary>
	class CTipManager : CTipChangeNotification {
		/// <summary>
		/// Single shared instance, created when the type loads; all tip and link editing goes
		/// through getInstance().
		/// </summary>
		private static CTipManager myInstance = new CTipManager();

		private CIdAssignmentList<CTip> fTipList = new CIdAssignmentList<CTip>();

		private CIdAssignmentList<CTipLink> fTipLinkList = new CIdAssignmentList<CTipLink>();

		/// <summary>
		/// Holds tip IDs. Each listed tip's isSelected flag must be true, and every ID must still
		/// resolve, or clearSelectedTipList fails.
		/// </summary>
		private List<int> fSelectedTipIdList = new List<int>();

		public static CTipManager getInstance() {
			return myInstance;
		}

		/// <summary>
		/// スコアのリセット
		/// </summary>
		public void reset() {
			// No observer is notified here. The selected IDs go with the tips they named.
			this.fTipList.Clear();
			this.fTipLinkList.Clear();
			this.fSelectedTipIdList.Clear();
		}

		/// <summary>
		/// Tipを追加する
		/// </summary>
		/// <param name="placeLane"></param>
		/// <param name="placeBarId"></param>
		/// <param name="gridIndexWithinBar">左端を０として配置されている上から何番目か</param>
		/// <returns></returns>
		public int addTip(CLane.ELaneType placeLane, int placeBarId, int gridIndexWithinBar, bool isVertical) {
			CTip tip = new CTip(placeLane, placeBarId, gridIndexWithinBar, isVertical);
			int tipId = this.fTipList.Add(tip);
			// Re-read the tip by its new ID and stamp that ID on it before observers see it, so
			// listeners get a tip whose tipId is already set.
			tip = this.getTip(tipId);
			tip.tipId = tipId;

			notifyAddTip(tipId, tip);
			return tipId;
		}

		/// <summary>
		/// Tipを削除する
		/// </summary>
		/// <param name="tipId"></param>
		/// <returns></returns>
		public bool removeTip( int tipId ) {
			if( !this.fTipList.ContainsId( tipId ) ) {
				CDebug.WARNLOG( "CTipManager#removeTip", "error.tipId:" + tipId.ToString() );
				return false;
			}

			CTip tip = this.fTipList[tipId];

			// Clone before removal, because observers are called after the tip has left the list.
			// Links that refer to this tip are not touched here.
			CTip removeTip = tip.clone();

			this.fTipList.Remove( tipId );

			this.notifyRemoveTip(removeTip);
			return true;
		}

		/// <summary>
		/// 爆弾等tipの保持する数を１増やす
		/// </summary>
		/// <param name="tipId"></param>
		/// <returns></returns>
		public bool addNumOfObj(int tipId) {
			if (!this.fTipList.ContainsId(tipId)) {
				CDebug.WARNLOG( "CTipManager#addNumOfObj", "tip not found. tipId:" + tipId.ToString() );
				return false;
			}

			// Before and after clones give observers both states. The first clone must be taken
			// before the mutation.
			CTip prevTip = this.fTipList[tipId].clone();
			this.fTipList[tipId].addNumOfObj();
			CTip changedTip = this.fTipList[tipId].clone();
			this.notifyChangeTip(prevTip, changedTip);
			return true;
		}

		/// <summary>
		/// 爆弾等tipの保持する数を１減らす
		/// </summary>
		/// <param name="tipId"></param>
		/// <returns></returns>
		public bool subtractNumOfTip(int tipId) {
			if( !this.fTipList.ContainsId( tipId ) ) {
				CDebug.WARNLOG( "CTipManager#subtractNumOfTip", "tipId not found.tipId:" + tipId.ToString() );
				return false;
			}
			CTip tip = this.fTipList[tipId];

			// Only the two bar-object lanes hold a count. Other lanes return false and send no
			// notification.
			if( tip.placeLane != CLane.ELaneType.eNoLinkBlueBarObj && tip.placeLane != CLane.ELaneType.eNoLinkRedBarObj ) {
				CDebug.WARNLOG("CTipManager#subtractNumOfTip", "error.placeLane:" + tip.placeLane.ToString());
				return false;
			}
			CTip prevTip = this.fTipList[tipId].clone();
			this.fTipList[tipId].subtractNumOfObj();
			CTip changedTip = this.fTipList[tipId].clone();
			this.notifyChangeTip(prevTip, changedTip);
			return true;
		}

		/// <summary>
		/// 爆弾等tipに保持する数を指定する
		/// </summary>
		/// <param name="tipId"></param>
		/// <param name="numOfObj"></param>
		/// <returns></returns>
		public bool setNumOfObj( int tipId, int numOfObj ) {
			if( !this.fTipList.ContainsId( tipId ) ) {
				CDebug.WARNLOG( "CTipManager#setNumOfObj", "tipId not found.tipId:" + tipId.ToString() );
				return false;
			}
			CTip tip = this.fTipList[tipId];

			if( tip.placeLane != CLane.ELaneType.eNoLinkBlueBarObj && tip.placeLane != CLane.ELaneType.eNoLinkRedBarObj ) {
				CDebug.WARNLOG( "CTipManager#setNumOfObj", "error.placeLane:" + tip.placeLane.ToString() );
				return false;
			}

			CTip prevTip = this.fTipList[tipId].clone();
			this.fTipList[tipId].setNumOfObj( numOfObj );
			CTip changedTip = this.fTipList[tipId].clone();
			this.notifyChangeTip(prevTip, changedTip);
			return true;
		}

		/// <summary>
		/// bpmを変更する
		/// </summary>
		/// <param name="tipId"></param>
		/// <param name="bpm"></param>
		/// <returns></returns>
		public bool setBpm( int tipId, float bpm ) {
			if( !this.fTipList.ContainsId( tipId ) ) {
				CDebug.WARNLOG( "CTipManager#setBpm", "tip not found. tipId:" + tipId.ToString() + " bpm:" + bpm.ToString() );
				return false;
			}

			CTip prevTip = this.fTipList[tipId].clone();
			this.fTipList[tipId].bpmValue = bpm;
			CTip changedTip = this.fTipList[tipId].clone();
			this.notifyChangeTip(prevTip, changedTip);
			return true;
		}

		/// <summary>
		/// speedを変更する
		/// </summary>
		/// <param name="tipId"></param>
		/// <param name="speed"></param>
		/// <returns></returns>
		public bool setSpeed(int tipId, int speed) {
			if (!this.fTipList.ContainsId(tipId) ) {
				CDebug.WARNLOG("CTipManager#setSpeed", "tip not found. tipId:" + tipId.ToString() + " speed:" + speed.ToString());
				return false;
			}

			CTip prevTip = this.fTipList[tipId].clone();
			this.fTipList[tipId].speedValue = speed;
			CTip changedTip = this.fTipList[tipId].clone();
			this.notifyChangeTip(prevTip, changedTip);
			return true;
		}

		/// <summary>
		/// IDに合致するtipを返す
		/// </summary>
		/// <param name="tipId"></param>
		/// <returns></returns>
		public CTip getTip( int tipId ) {
			if( !this.fTipList.ContainsId( tipId ) ) {
				CDebug.WARNLOG( "CTipManager#getTip", "error.tipId:" + tipId.ToString() );
				return null;
			}

			return this.fTipList[tipId];
		}

		/// <summary>
		/// 赤側にあるNoteの数を返す
		/// </summary>
		/// <returns></returns>
		public int getNumOfRedObj() {
			// Counts red-side tips, where a red bar-object tip adds its held count. Then each
			// long link whose back tip is red subtracts one. Example: two red tips joined by
			// one such link give 2 - 1 = 1. Returns -1 if a link refers to a missing tip.
			int num = 0;
			foreach (CTip tip in this.fTipList) {
				if ( CLaneManager.getInstance().isRedSideObjLane(tip.placeLane) ) {
					if (tip.placeLane == CLane.ELaneType.eNoLinkRedBarObj) {
						num += tip.getNumOfObj();
					}
					else {
						num++;
					}
				}
			}

			foreach( CTipLink tipLink in this.fTipLinkList ) {
				// Chain links do not reduce the count.
				if( tipLink.linkType == CTipLink.ELinkType.eChain ) {
					continue;
				}
				int backTipId = tipLink.backTipId;
				CTip backTip = this.getTip( backTipId );
				if( backTip == null ) {
					CDebug.WARNMESSAGE("CTipManager#getNumOfRedObj", "tip==null");
					return -1;
				}
				if( CLaneManager.getInstance().isRedSideObjLane( backTip.placeLane ) ) {
					num--;
				}
			}
			return num;
		}

		/// <summary>
		/// 青側にあるNoteの数を返す
		/// </summary>
		/// <returns></returns>
		public int getNumOfBlueObj() {
			// Same rule as getNumOfRedObj, applied to the blue side.
			int num = 0;
			foreach (CTip tip in this.fTipList) {
				if (CLaneManager.getInstance().isBlueSideObjLane(tip.placeLane)) {
					if (tip.placeLane == CLane.ELaneType.eNoLinkBlueBarObj) {
						num += tip.getNumOfObj();
					}
					else {
						num++;
					}
				}
			}

			foreach (CTipLink tipLink in this.fTipLinkList) {
				if (tipLink.linkType == CTipLink.ELinkType.eChain) {
					continue;
				}
				int backTipId = tipLink.backTipId;
				CTip backTip = this.getTip(backTipId);
				if (backTip == null) {
					CDebug.WARNMESSAGE("CTipManager#getNumOfBlueObj", "tip==null");
					return -1;
				}
				if (CLaneManager.getInstance().isBlueSideObjLane(backTip.placeLane)) {
					num--;
				}
			}
			return num;
		}

		/// <summary>
		/// Link IDs come from their own ID list, separate from tip IDs. Returns -1 when either end
		/// tip is missing. Observers get clones of both ends.
		/// </summary>
		public int addTipLink(int backTipId, int forwardTipId, CTipLink.ELinkType linkType) {
			CTipLink tipLink = new CTipLink(backTipId, forwardTipId, linkType);
			int tipLinkId = this.fTipLinkList.Add(tipLink);
			tipLink.id = tipLinkId;

			CTip backTip = this.getTip(backTipId);
			CTip forwardTip = this.getTip(forwardTipId);
			if( backTip == null || forwardTip == null ) {
				CDebug.WARNLOG("CTipManager#addTipLink", "backTip or forwardTip==null");
				this.fTipLinkList.Remove(tipLinkId);
				return -1;
			}
			notifyAddTipLink(backTip.clone(), forwardTip.clone(), linkType);

			return tipLinkId;
		}

		public bool removeTipLink(int tipLinkId) {
			if( !this.fTipLinkList.ContainsId(tipLinkId) ) {
				CDebug.WARNLOG("CTipManager#removeTipLink", "tip==null");
				return false;
			}

			// Read both ends and the type before Remove, because the entry is gone afterwards.
			CTip backTip = this.getTip(this.fTipLinkList[tipLinkId].backTipId);
			CTip forwardTip = this.getTip(this.fTipLinkList[tipLinkId].forwardTipId);
			CTipLink.ELinkType tipLinkType = this.fTipLinkList[tipLinkId].linkType;

			this.fTipLinkList.Remove(tipLinkId);

			if( backTip == null || forwardTip == null) {
				CDebug.WARNLOG("CTipManager#removeTipLink", "backTip or forwardTip==null");
				return false;
			}
			notifyRemoveTipLink(backTip.clone(), forwardTip.clone(), tipLinkType);
			return true;
		}

		public CTipLink getTipLink( int tipLinkId ) {
			if (!this.fTipLinkList.ContainsId(tipLinkId)) {
				CDebug.WARNLOG("CTipManager#getTipLink", "tip==null");
				return null;
			}
			return this.fTipLinkList[tipLinkId];
		}

		/// <summary>
		/// Returns the live list, so callers that keep it will see later changes.
		/// </summary>
		public CIdAssignmentList<CTipLink> getTipLinkList() {
			return this.fTipLinkList;
		}

		public int movingGridDistanceY {
			get;
			set;
		}

		/// <summary>
		/// ドラッグ中のレーン移動数
		/// </summary>
		public int movingLaneNum {
			get;
			set;
		}

		/// <summary>
		/// Clears the old selection first and returns false if any old ID no longer resolves. The
		/// incoming IDs are copied into the stored list, so later caller changes do not affect it.
		/// If a new ID is missing, the tips before it are already flagged and stored when false is
		/// returned, and the missing ID is not stored.
		/// </summary>
		public bool setSelectedTipList( List<int> selectedTipList ) {
			bool result = this.clearSelectedTipList();
			if( !result ) {
				return false;
			}

			foreach( int tipId in selectedTipList ) {
				CTip tip = this.getTip( tipId );
				if( tip == null ) {
					CDebug.WARNLOG( "CTipManager#setSelectedTipList", "tip==null" );
					return false;
				}
				tip.isSelected = true;
				this.fSelectedTipIdList.Add( tipId );
			}

			return true;
		}

		public bool clearSelectedTipList() {
			foreach( int tipId in this.fSelectedTipIdList ) {
				CTip tip = this.getTip( tipId );
				if( tip == null ) {
					CDebug.WARNLOG( "CTipManager#clearSelectedTipList", "tip==null" );
					return false;
				}
				tip.isSelected = false;
			}

			this.fSelectedTipIdList.Clear();
			return true;
		}

		/// <summary>
		/// Returns the internal list itself. Editing it directly bypasses the isSelected flags.
		/// </summary>
		public List<int> getSelectedTipList() {
			return this.fSelectedTipIdList;
		}
	};
}
