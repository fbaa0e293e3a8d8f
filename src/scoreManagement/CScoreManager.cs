/*
 * Acts as the single entry point through which a score is edited: bars and their beats, tips
 * placed on lanes, and links that join tips into long or chain notes. It holds the shared tip, bar
 * and lane managers and keeps them consistent, so a tip added here is stored in the tip manager
 * and then registered with its bar, and a removal unlinks, unregisters and deletes in that order.
 * A link is kept as an id on both end tips plus an entry in the tip manager. getForwardTip
 * supplies the nearest earlier tip in a lane for both placement and link checks.
 */
using System.Collections.Generic;
using System.Linq;

namespace RmsCreator.scoreManagement{
    class CScoreManager{
        /// <summary>
        /// Built on first use of the class, so getInstance always returns this one object; the
        /// manager fields below are fetched from the managers' own getInstance calls during this
        /// construction.
        /// </summary>
        private static CScoreManager   myInstance = new CScoreManager();
        public enum EAddTipMode{
            eAddTipOnly,
            eAddLong,
            eAddChain
        }
        /// <summary>
        /// Each manager is a shared singleton, so changes made elsewhere through those managers are
        /// what this class reads.
        /// </summary>
        private CTipManager            fTipManager = CTipManager.getInstance();
        private CBarManager            fBarManager = CBarManager.getInstance();
        private CLaneManager           fLaneManager = CLaneManager.getInstance();

        private CScoreManager(){
        }

        public static CScoreManager getInstance(){return myInstance;}

        /// <summary>
        /// Only the bar manager is initialized here; the tip and lane managers get no setup call
        /// through this class.
        /// </summary>
        public void initialize(){
            fBarManager.initialize();
        }

        /// <summary>
        /// Clears tips and bars; the lane definitions held by the lane manager are left as they
        /// are.
        /// </summary>
        public void reset(){
            fTipManager.reset();
            fBarManager.reset();
        }

        /// <summary>
        /// Hands back the tip manager itself, typed as its notification interface, so callers reach
        /// the same shared object.
        /// </summary>
        public CTipChangeNotification getTipChangeNotificationInterface(){
            return fTipManager;
        }

        public CBarChangeNotification getBarChangeNotificationInterface(){
            return fBarManager;
        }

        //Barの数を返す
        public int getNumOfBar(){return fBarManager.getNumOfBar();}
        public int getGridNumPerBar(){return fBarManager.getGridNumPerBar();}
        public int getSumOfAllBarGridNum(){return fBarManager.getSumOfAllBarGridNum();}
        public void setDefaultBeat(
            int     numerator,
            int     denominator){
            fBarManager.setDefaultBeat(numerator,denominator);
        }

        //Barを追加する
        public void addBar(int addNumOfBar){
            // Adds bars one at a time; zero or a negative count adds nothing.
            for(int i = 0;i < addNumOfBar;i++){
                fBarManager.addBar();
            }
        }

        public bool isLastBar(int barId){
            return fBarManager.isLastBar(barId);
        }

        /// <summary>
        /// Maps a bar id to its position in bar order; code here treats a negative index as an
        /// unknown bar.
        /// </summary>
        public int getBarIndex(int barId){
            return fBarManager.getBarIndex(barId);
        }

        public int getBarId(int barIndex){
            return fBarManager.getBarId(barIndex);
        }

        /// <summary>
        /// The given bar always gets the new beat first. With changeBarsAfterThisBar, every later
        /// bar by index gets the same beat and it also becomes the default beat, e.g. setting 3/4
        /// on the second of five bars changes bars two to five and the default.
        /// </summary>
        public void setBeat(
            int     barId,
            int     numerator,
            int     denominator,
            bool    changeBarsAfterThisBar
        ){
            fBarManager.setBeat(barId,numerator,denominator);
            if(changeBarsAfterThisBar){
                int barIndex = getBarIndex(barId);
                // An unknown bar id has already been passed to setBeat above, but it stops here
                // before any later bar or the default beat is touched.
                if(barIndex == -1){
                    return;
                }
                //指定したbarIndex以降のbarに対して拍子変更
                for(int i = barIndex+1;i < fBarManager.getNumOfBar();i++){
                    int id = fBarManager.getBarId(i);
                    fBarManager.setBeat(id,numerator,denominator);
                }
                setDefaultBeat(numerator,denominator);
            }
        }
         
        /// <summary>
        /// On an unknown bar the outs are set to 1 and 1 so callers always get defined values, and
        /// false reports the failure.
        /// </summary>
        public bool getBeat(
            int     barId,
            out int numerator,
            out int denominator){
            CBar bar = fBarManager.getBar(barId);
            if(bar == null){
                CDebug.WARNMESSAGE("CScoreManager#getBeat",
                                   "error. getBar.barId:" + barId);
                numerator = 1;
                denominator = 1;
                return false;
            }
            numerator   = bar.numeratorOfBeat;
            denominator = bar.denominatorOfBeat;
            return true;
        }

        public CBar getBar(int barId){
            return fBarManager.getBar(barId);
        }

        //特定のレーンにTipを加える
        public int addTip(
            CLane.ELaneType placeLane,
            int placeBarId,
            int gridIndexWithinBar,
            bool isVertical,
            EAddTipMode addMode){
            // Places a tip in a lane and returns its id, or -1 when it is refused. The nearest
            // earlier tip in the same lane decides the outcome: if it is already linked to a later
            // tip, the new one is refused; in long or chain mode, the new one is linked after it.
            // A lane with no earlier tip always gets a plain tip, whatever the mode.
            CBar bar = fBarManager.getBar(placeBarId);
            if(bar == null){
                CDebug.WARNMESSAGE("CScoreManager#addTip",
                                   "Failed to addTip. placeBarId:" + placeBarId);
                return-1;
            }
            //指定したタイルの直前のTipIdを取得する
            int tipId = -1;
            // getForwardTip leaves tipId at -1 when nothing is found, and the else branch resets
            // it anyway, so -1 marks the no-predecessor case below.
            if(getForwardTip(
                placeLane,
                placeBarId,
                gridIndexWithinBar,
                ref tipId)){
                CTip tip = getTip(tipId);
                if(tip == null){
                    return -1;
                }
                //すでに後続タイルがくっついていたら，リンク形成しない．
                if(tip.backLinkId != CIdManager.kInvalidId){
                    return -1;
                }
            }else{
                tipId = -1;
            }
            // Only the fourteen link lanes keep the requested orientation; every other lane forces
            // isVertical to false.
            switch(placeLane){
                case CLane.ELaneType.eLinkRedBarObj1:    case CLane.ELaneType.eLinkRedBarObj2:
                case CLane.ELaneType.eLinkRedBarObj3:    case CLane.ELaneType.eLinkRedBarObj4:
                case CLane.ELaneType.eLinkRedBarObj5:    case CLane.ELaneType.eLinkRedBarObj6:
                case CLane.ELaneType.eLinkRedBarObj7:    case CLane.ELaneType.eLinkBlueBarObj1:
                case CLane.ELaneType.eLinkBlueBarObj2:   case CLane.ELaneType.eLinkBlueBarObj3:
                case CLane.ELaneType.eLinkBlueBarObj4:   case CLane.ELaneType.eLinkBlueBarObj5:
                case CLane.ELaneType.eLinkBlueBarObj6:   case CLane.ELaneType.eLinkBlueBarObj7:
                    break;
                default:
                    isVertical = false;
                    break;
            };
            int currentAddedTipId = CIdManager.kInvalidId;
            // In long and chain modes the new tip copies the earlier tip's isVertical instead of
            // the argument, because addTipLink refuses tips whose orientations differ.
            if(tipId != -1){
                //現在のレーンでロングまたはチェインを指定した場合の処理
                if(addMode == EAddTipMode.eAddLong){
                    CTip backTip = getTip(tipId);
                    currentAddedTipId = fTipManager.addTip(
                                                    placeLane,
                                                    placeBarId,
                                                    gridIndexWithinBar,
                                                    backTip.isVertical);
                    // The new tip is the later end, so it goes in as backTipId and the earlier tip
                    // as forwardTipId; if the link is refused, the new tip is removed again and -1
                    // returned.
                    if(addTipLink(currentAddedTipId,tipId, CTipLink.ELinkType.eLong) == -1){
                        removeTip(currentAddedTipId);
                        return -1;
                    }
                }else if(addMode == EAddTipMode.eAddChain){
                    CTip backTip = getTip(tipId);
                    currentAddedTipId = fTipManager.addTip(
                                                    placeLane,
                                                    placeBarId,
                                                    gridIndexWithinBar,
                                                    backTip.isVertical);
                    if(addTipLink(currentAddedTipId,tipId, CTipLink.ELinkType.eChain) == -1){
                        removeTip(currentAddedTipId);
                        return -1;
                    }
                }else{
                    // Tip-only mode adds a plain tip even when an unlinked earlier tip exists in
                    // the lane.
                    currentAddedTipId = fTipManager.addTip(
                                                    placeLane,
                                                    placeBarId,
                                                    gridIndexWithinBar,
                                                    isVertical);
                }
            }else{
                //指定したレーンで直前小節に何もタイルがない場合
                currentAddedTipId = fTipManager.addTip(
                                                placeLane,
                                                placeBarId,
                                                gridIndexWithinBar,
                                                isVertical);
            }
            // The bar is told about the new tip only after any linking has succeeded, so a refused
            // link never reaches this notification.
            if(!fBarManager.notifyTipPlaced(placeBarId,currentAddedTipId)){
                CDebug.WARNMESSAGE("CScoreManager#addTip",
                                   "Failed to notifyTipPlaced. placeBarId: " +
                                   placeBarId);
                return -1;
            }
            return currentAddedTipId;
        }
        /// <summary>
        /// Deletes a tip outright, whatever its object count. Both of its links are dissolved
        /// first, so neither neighbour keeps an id pointing to it. The bar is notified next, and
        /// only then is the tip itself removed; a failed bar notification stops before the tip is
        /// removed.
        /// </summary>
        public void removeTipCompletely(
            int tipId){
            CTip tip = fTipManager.getTip(tipId);
            if(tip == null){
                CDebug.WARNMESSAGE("CScoreManager#removeTipCompletely",
                                    "failed to removeTip.");
                return;
            }
            int placeBarId = tip.placeBarId;
            CBar bar = fBarManager.getBar(placeBarId);
            if(bar == null){
                CDebug.WARNMESSAGE("CScoreManager#removeTipCompletely",
                                   "placeBarId:" + placeBarId);
                return;
            }
            if(tip.backLinkId != CIdManager.kInvalidId){
                removeTipLink(tip.backLinkId);
            }
            if(tip.forwardLinkId != CIdManager.kInvalidId){
                removeTipLink(tip.forwardLinkId);
            }
            if(!fBarManager.notifyTipRemoved(placeBarId,tipId)){
                CDebug.WARNMESSAGE("CScoreManager#removeTipCompletely",
                                   "Failed to notifyTipRemoved. placeBarId: " +
                                   placeBarId);
                return;
            }
            if(!fTipManager.removeTip(tipId)){
                CDebug.WARNMESSAGE("CScoreManager#removeTipCompletely",
                                    "failed to removeTip.");
            }
        }

        //特定拍子位置以降のタイルを消す（拍子変更時に呼ばれる）
        public bool removeTipsInBackOfSpecialBeatPosition(
            int barId,                      //小節ID
            int numeratorOfBeat,            //拍子の分子
            int denominatorOfBeat           //拍子の分母
            ){
            // For a new beat on one bar, deletes completely every tip in that bar whose grid index
            // lies at or beyond the new bar length, together with its links.
            CBar bar = fBarManager.getBar(barId);
            if(bar == null){
                CDebug.WARNMESSAGE("CScoreManager#removeTipsInBackOfSpecialBeatPosition",
                                   "bar==null.id:" + barId);
                return false;
            }
            List<int> removeTipIdList = new List<int>();//消すタイルのid
            //拍子から,何番目の小節の位置にあるかを計算する
            int gridNumberAfterWhichWillBeRemoved = fBarManager.getGridNumPerBar() *
                                    numeratorOfBeat /
                                    denominatorOfBeat;
            //removeTipIdListにgridNumberAfterWhichWillBeRemovedより大きい小節インデックスを持つタイルのid("だけ"）をリストする．
            List<int> tipIdListInTheBar = bar.getTipIdList();
            // The cutoff above multiplies before dividing, so a fractional beat does not truncate
            // to zero: with 48 grids per bar and 3/4, 48*3/4 = 36, so tips at grids 36 to 47 are
            // collected.
            foreach(int tipId in tipIdListInTheBar){
                CTip tip = getTip(tipId);
                if(tip == null){
                    CDebug.WARNMESSAGE("CScoreManager#removeTipsInBackOfSpecialBeatPosition",
                                       "tip==null.id:" + tipId);
                    // A missing tip aborts before anything is deleted, since deletion only starts
                    // after this loop.
                    return false;
                }
                if(tip.gridIndexWithinBar >=
                   gridNumberAfterWhichWillBeRemoved){
                    removeTipIdList.Add(tipId);
                }
            }
            //実際にタイルをリストから消す．
            foreach(int tipId in removeTipIdList){
                // Deletion runs over the separate id list rather than the bar's own list, because
                // each deletion notifies the bar whose list would otherwise still be under
                // enumeration.
                removeTipCompletely(tipId);
            }
            return true;
        }

        public void setNumOfObj(
            int     tipId,
            int     numOfObj){
            fTipManager.setNumOfObj(tipId,numOfObj);
        }

        /// <summary>
        /// Mirrors red-side tips and links onto the matching blue lanes and always returns true.
        /// Pass one copies each red tip as a plain tip at the same bar, grid and orientation, and
        /// maps the original id to the copy id. Pass two recreates each link between the copies
        /// with the same link type.
        /// </summary>
        public bool copyRedSideTipToBlueSide(){
            string kFuncName = "CScoreManager#copyRedSideTipToBlueSide";
            Dictionary<int,int> originTipIdToCopiedTipId = new Dictionary<int,int>();
            //すべてのbarからすべてのtipを取得し，レーンを青側に変更して追加
            int numOfBar = fBarManager.getNumOfBar();
            for(int i=0; i<numOfBar; i++){
                int barId = fBarManager.getBarId(i);
                CBar bar = fBarManager.getBar(barId);
                if(bar == null){
                    CDebug.WARNMESSAGE(kFuncName,"error. barId not found:" + barId);
                    continue;
                }
                // A snapshot of the bar's ids is iterated because addTip places the copies into
                // this same bar during the loop.
                List<int> tipIdList = new List<int>(bar.getTipIdList());
                foreach(int tipId in tipIdList){
                    CTip tip = getTip(tipId);
                    if(tip == null){
                        CDebug.WARNMESSAGE(kFuncName,"error. tipId not found:" + tipId);
                        continue;
                    }
                    var laneType = CLane.ELaneType.eNone;
                    // Only the unlinked red object lane carries its object count over; every other
                    // copy is given a count of 1.
                    int numOfObj = 1;
                    switch(tip.placeLane){
                        case CLane.ELaneType.eNoLinkRedBarObj:
                            laneType = CLane.ELaneType.eNoLinkBlueBarObj;
                            numOfObj = tip.getNumOfObj();
                        break;
                        case CLane.ELaneType.eRedTopLeft:
                            laneType = CLane.ELaneType.eBlueTopLeft;
                        break;
                        case CLane.ELaneType.eRedTopCenter:
                            laneType = CLane.ELaneType.eBlueTopCenter;
                        break;
                        case CLane.ELaneType.eRedTopRight:
                            laneType = CLane.ELaneType.eBlueTopRight;
                        break;
                        case CLane.ELaneType.eLinkRedBarObj1:
                            laneType = CLane.ELaneType.eLinkBlueBarObj1;
                        break;
                        case CLane.ELaneType.eLinkRedBarObj2:
                            laneType = CLane.ELaneType.eLinkBlueBarObj2;
                        break;
                        case CLane.ELaneType.eLinkRedBarObj3:
                            laneType = CLane.ELaneType.eLinkBlueBarObj3;
                        break;
                        case CLane.ELaneType.eLinkRedBarObj4:
                            laneType = CLane.ELaneType.eLinkBlueBarObj4;
                        break;
                        case CLane.ELaneType.eLinkRedBarObj5:
                            laneType = CLane.ELaneType.eLinkBlueBarObj5;
                        break;
                        case CLane.ELaneType.eLinkRedBarObj6:
                            laneType = CLane.ELaneType.eLinkBlueBarObj6;
                        break;
                        case CLane.ELaneType.eLinkRedBarObj7:
                            laneType = CLane.ELaneType.eLinkBlueBarObj7;
                        break;
                        // Tips outside the red lanes, including blue, BPM, speed and BGM tips, are
                        // not copied and get no map entry.
                        default:
                            //青側のTipでレッドタイガー領域は無視
                            continue;
                    };
                    // Copies go in as plain tips, so links come only from pass two, where their
                    // types are taken from the originals.
                    int copiedTipId = addTip(
                        laneType,
                        tip.placeBarId,
                        tip.gridIndexWithinBar,
                        tip.isVertical,
                        EAddTipMode.eAddTipOnly);
                    fTipManager.setNumOfObj(copiedTipId,numOfObj);
                    originTipIdToCopiedTipId.Add(tipId,copiedTipId);
                }
            }
            //すべてのbarからすべてのtipLinkを取得し，レーンを青側に変更して追加
            {
                // The link collection is first copied into a plain list because addTipLink below
                // adds entries to that same collection.
                List<CTipLink> tipLinkAry = new List<CTipLink>();
                //コレクションが列挙されている間はそのコレクションのセットを直接行った場合に動作しないため様子をみる
                {
                    var tipLinkList = fTipManager.getTipLinkList();
                    foreach (var item in tipLinkList)
                    {
                        tipLinkAry.Add(item);
                    }
                }
                foreach(var tipLink in tipLinkAry){
                    // Links whose two ends were not both copied, such as links between blue tips,
                    // have no map entries and are skipped with a warning.
                    if(!originTipIdToCopiedTipId.ContainsKey(tipLink.backTipId) ||
                       !originTipIdToCopiedTipId.ContainsKey(tipLink.forwardTipId))
                    {
                        CDebug.WARNMESSAGE(kFuncName,
                                           "error. tipId not found. back:" +
                                           tipLink.backTipId +
                                           " forward:" +
                                           tipLink.forwardTipId);
                        continue;
                    }
                    int copiedTipId1 = originTipIdToCopiedTipId[tipLink.backTipId];
                    int copiedTipId2 = originTipIdToCopiedTipId[tipLink.forwardTipId];
                    // Roles carry over: the copy of the original back tip stays the back end, so
                    // addTipLink's ordering and adjacency checks see the same arrangement as on
                    // the red side.
                    addTipLink(copiedTipId1,copiedTipId2,tipLink.linkType);
                }
            }
            return true;
        }

        /// <summary>
        /// Removes one unit of a tip. On the two unlinked object lanes, a count of 2 or more is
        /// only decremented, e.g. a count of 3 becomes 2 and the tip stays. Otherwise the tip is
        /// unlinked, unregistered from its bar and deleted, in the same order as
        /// removeTipCompletely.
        /// </summary>
        public void removeTip(
            int tipId){
            CTip tip = fTipManager.getTip(tipId);
            if(tip == null){
                CDebug.WARNMESSAGE("CScoreManager#removeTip",
                                   "failed to removeTip.");
                return;
            }
            int placeBarId = tip.placeBarId;
            CBar bar = fBarManager.getBar(placeBarId);
            if(bar == null){
                CDebug.WARNMESSAGE("CScoreManager#removeTip",
                                   "placeBarId:" + placeBarId);
                return;
            }
            //レッドタイガーオブジェクトの場合はnumOfObjを確認
            if(tip.placeLane == CLane.ELaneType.eNoLinkBlueBarObj ||
               tip.placeLane == CLane.ELaneType.eNoLinkRedBarObj){
                if(tip.getNumOfObj() >= 2){
                    //減らすだけで終了
                    fTipManager.subtractNumOfTip(tipId);
                    return;
                }
            }
            if(tip.backLinkId != CIdManager.kInvalidId){
                removeTipLink(tip.backLinkId);
            }
            if(tip.forwardLinkId != CIdManager.kInvalidId){
                removeTipLink(tip.forwardLinkId);
            }
            if(!fBarManager.notifyTipRemoved(placeBarId,tipId)){
                CDebug.WARNMESSAGE("CScoreManager#removeTip",
                                   "Failed to notifyTipRemoved. placeBarId: " +
                                   placeBarId);
                return;
            }
            fTipManager.removeTip(tipId);
        }

        //青レーンのタイルを全て消す
        public bool removeBlueSideTip(){
            // Collects tips on the eleven blue lanes across all bars, then deletes each one
            // completely, so stacked counts on the unlinked blue lane go in one step rather than
            // being decremented; always returns true.
            string kFuncName = "CScoreManager#removeBlueScoreTip";
            var removeTipList = new List<int>();
            int numOfBar = fBarManager.getNumOfBar();
            for(int i=0; i<numOfBar; i++){
                int barId = fBarManager.getBarId(i);
                CBar bar = fBarManager.getBar(barId);
                if(bar == null){
                    CDebug.WARNMESSAGE(kFuncName,"error. barId not found:" + barId);
                    continue;
                }
                var tipIdList = bar.getTipIdList();
                foreach(var tipId in tipIdList){
                    var tip = getTip(tipId);
                    if(tip == null){
                        CDebug.WARNMESSAGE(kFuncName,"error. tipId not found:" + tipId);
                        continue;
                    }
                    switch(tip.placeLane){
                    case CLane.ELaneType.eNoLinkBlueBarObj:
                    case CLane.ELaneType.eBlueTopLeft:     case CLane.ELaneType.eBlueTopCenter:
                    case CLane.ELaneType.eBlueTopRight:    case CLane.ELaneType.eLinkBlueBarObj1:
                    case CLane.ELaneType.eLinkBlueBarObj2: case CLane.ELaneType.eLinkBlueBarObj3:
                    case CLane.ELaneType.eLinkBlueBarObj4: case CLane.ELaneType.eLinkBlueBarObj5:
                    case CLane.ELaneType.eLinkBlueBarObj6: case CLane.ELaneType.eLinkBlueBarObj7:
                        break;
                    default:
                        //青側のTipでレッドタイガー領域は無視
                        continue;
                    }
                    removeTipList.Add(tipId);
                }
            }
            // Deletion waits until every bar has been scanned, so no bar's tip list is being
            // enumerated while removals notify that bar.
            foreach (var tipId in removeTipList)
            {
                removeTipCompletely(tipId);
            }
            return true;
        }

        /// <summary>
        /// A missing id is logged only at verbose level and returned as null.
        /// </summary>
        public CTip getTip(int tipId){
            CTip tip = fTipManager.getTip(tipId);
            if(tip == null){
                CDebug.VERBOSELOG("CScoreManager#getTip",
                                    "error. getTip:tipId" + tipId);
                return null;
            }
            return tip;
        }

        //特定のbarId,レーンのタイルの内，gridIndexWithinBarにあるタイル(TipId)を取得
        public CTip getTip(
            CLane.ELaneType laneType,       //レーンID
            int barId,                      //小節ID
            int gridIndexWithinBar          //小節内の特定のグリッドインデックス
        ){
            // Returns the first tip, in the bar's list order, that matches both lane and grid;
            // null when the bar is unknown or nothing matches.
            CBar bar = getBar(barId);
            if(bar == null){
                return null;
            }
            List<int> tipIdList = bar.getTipIdList();
            foreach(int id in tipIdList){
                CTip tip = getTip(id);
                if(tip == null){
                    continue;
                }
                if(tip.placeLane == laneType
                   && tip.gridIndexWithinBar == gridIndexWithinBar){
                    return tip;
                }
            }
            return null;
        }

        //option:矩形状に設置されたTipのIdのリストを返す
        public List<int> getTipListInRectangle(
            CLane.ELaneType lane,               //eLaneRedBarObj等の定数
            int barId,                          //小節ID
            int gridIndexWithinBar,             //グリッドインデックス
            CLane.ELaneType diagonalLane,       //接続先のレーンを指定
            int diagonalBarId,                  //接続先のbarId
            int diagonalGridIndexWithinBar){    //グリッドインデックス   
            // Returns the ids of tips inside a rectangle spanned by two corner positions. Time
            // runs from the earlier corner to the later one across bars, and lanes run between the
            // two corner lanes as ordered by the lane manager. Unknown bars, or corner lanes the
            // manager cannot order, give an empty list.
            List<int> tipIdList = new List<int>();
            int backGridIndex;
            int forwardGridIndex;
            int backBarIndex;
            int forwardBarIndex;
            // True when the first corner is strictly earlier; for equal positions it is false and
            // the roles simply swap, which gives the same range.
            bool isForwardTipId = isForwardTip(barId,
                                              gridIndexWithinBar,
                                              diagonalBarId,
                                              diagonalGridIndexWithinBar);
            int barIndex = getBarIndex(barId);  //barIdの小節インデックス
            int diagonalBarIndex = getBarIndex(diagonalBarId);
            if(barIndex < 0 || diagonalBarIndex < 0){
                CDebug.WARNLOG("CScoreManager#getTipListInRectangle: cannot get barIndex");
                return tipIdList;
            }
            if(isForwardTipId){
                backGridIndex = gridIndexWithinBar;
                backBarIndex = barIndex;
                forwardGridIndex = diagonalGridIndexWithinBar;
                forwardBarIndex = diagonalBarIndex;
            }else{
                backGridIndex = diagonalGridIndexWithinBar;
                backBarIndex = diagonalBarIndex;
                forwardGridIndex = gridIndexWithinBar;
                forwardBarIndex = barIndex;
            }
            CLane.ELaneType leftLaneType = CLane.ELaneType.eNone;
            CLane.ELaneType rightLaneType = CLane.ELaneType.eNone;
            bool isBackTipLeft = true;
            if(!fLaneManager.isLaneLeft(lane, diagonalLane, ref isBackTipLeft)){
                return tipIdList;   //rightがnone等の同レーンの場合
            }
            // isBackTipLeft reports whether lane lies left of diagonalLane, which decides which
            // corner lane becomes the left bound.
            if(isBackTipLeft){
                leftLaneType = lane;
                rightLaneType = diagonalLane;
            }else{
                leftLaneType = diagonalLane;
                rightLaneType = lane;
            }
            //backBarIndexからforwardBarIndex
            for(int i=backBarIndex; i<=forwardBarIndex;++i){
                // Bars are walked by index from the earlier corner's bar to the later one's,
                // inclusive. With corners at bar index 2 grid 10 and bar index 3 grid 4, bar 2
                // keeps grids 10 and up and bar 3 keeps grids up to 4; any bar in between keeps
                // every grid.
                int barId2 = getBarId(i);
                CBar bar = getBar(barId2);   //barにはリストが格納されている．
                List<int> barTipIdList = bar.getTipIdList();  //barに格納してあるtipIdList
                // A missing list ends the walk and returns whatever ids were already collected.
                if(barTipIdList == null){
                    CDebug.WARNLOG("CScoreManager#getTipListInRectangle: cannot get tipList");
                    return tipIdList;
                }
                foreach(int tipId in barTipIdList){
                    CTip tip = getTip(tipId);//タイルに格納してある情報(tip)を取得するためのgetTip。
                    //backBarIndexでかつ、gridIndexがbackGridIndex未満のものを除外
                    if(i == backBarIndex && tip.gridIndexWithinBar < backGridIndex){
                        continue;
                    }
                    //forwardBarIndexでかつ、gridIndexがforwardGridIndexより大きいものを除外
                    if(i == forwardBarIndex && tip.gridIndexWithinBar > forwardGridIndex){
                        continue;
                    }
                    // A tip qualifies only when both lane comparisons succeed and report it as not
                    // left of the left bound and not right of the right bound; lane order itself
                    // comes from the lane manager.
                    bool isCurrentTipLeft = true;
                    if(fLaneManager.isLaneLeft(tip.placeLane, leftLaneType, ref isCurrentTipLeft)
                       && !isCurrentTipLeft){
                        bool isCurrentTipRight = true;
                        if(fLaneManager.isLaneRight(tip.placeLane, rightLaneType, ref isCurrentTipRight)
                           && !isCurrentTipRight){
                            tipIdList.Add(tipId);
                        }
                    }
                }
            }
            return tipIdList;
        }

        public int getNumOfRedObj(){return fTipManager.getNumOfRedObj();}

        public int getNumOfBlueObj(){return fTipManager.getNumOfBlueObj();}

        public void setBpm(int tipId,float bpm){
            // Failure is only logged; the caller gets no return value to check.
            if(!fTipManager.setBpm(tipId,bpm)){
                CDebug.WARNMESSAGE("CScoreManager#setBpm",
                                    "failed to setBpm.");
            }
        }

        public void setSpeed(int tipId,int speed){
            if(!fTipManager.setSpeed(tipId,speed)){
                CDebug.WARNMESSAGE("CScoreManager#setSpeed",
                                    "failed to setSpeed.");
            }
        }

        public void addNumOfObj(int tipId){
            if(!fTipManager.addNumOfObj(tipId)){
                CDebug.WARNMESSAGE("CScoreManager#addNumOfObj",
                                    "failed to addNumOfObj.");
            }
        }

        public CIdAssignmentList<CTipLink> getTipLinkList(){
            return fTipManager.getTipLinkList();
        }

        /// <summary>
        /// Links two tips and returns the new link id, or -1 when any rule refuses. backTipId is
        /// the later tip and forwardTipId the earlier one, since the earlier tip must be what
        /// getForwardTip finds from the later tip's position. On success the link id is stored on
        /// both tips: as forwardLinkId of the later tip and backLinkId of the earlier.
        /// </summary>
        public int addTipLink(
            int backTipId,
            int forwardTipId,
            CTipLink.ELinkType linkType){
            CTip backTip    = getTip(backTipId);
            CTip forwardTip = getTip(forwardTipId);
            if(backTip == null || forwardTip == null){
                return -1;
            }
            if(backTip.placeLane != forwardTip.placeLane){
                return -1;
            }
            // BGM, BPM and the two unlinked object lanes never take links; the speed, top and link
            // lanes may.
            if(backTip.placeLane == CLane.ELaneType.eBGM           ||
               backTip.placeLane == CLane.ELaneType.eBpm           ||
               backTip.placeLane == CLane.ELaneType.eNoLinkRedBarObj||
               backTip.placeLane == CLane.ELaneType.eNoLinkBlueBarObj){
                return -1;
            }
            // Each tip holds at most one link per side, so an occupied side on either end refuses
            // the link.
            if(backTip.forwardLinkId   != CIdManager.kInvalidId ||
               forwardTip.backLinkId   != CIdManager.kInvalidId){
                return -1;
            }
            // An earlier tip that is itself the later end of a long link cannot be extended; a
            // chain there may still be continued.
            if(forwardTip.forwardLinkId != CIdManager.kInvalidId){
                CTipLink tipLink = getTipLink(forwardTip.forwardLinkId);
                if(tipLink.linkType == CTipLink.ELinkType.eLong){
                    return -1;
                }
            }
            //ロングの場合，後続タイルはない．
            if(linkType == CTipLink.ELinkType.eLong &&
                backTip.backLinkId   != CIdManager.kInvalidId){
                return -1;
            }
            //縦横の向きが異なる場合はリンクしない．
            if(backTip.isVertical != forwardTip.isVertical){
                return -1;
            }
            //並びが飛び飛びでリンクできないチェック
            int foundForwardTipId = CIdManager.kInvalidId;
            // The earlier tip must be the immediate predecessor in the lane. With tips at grids 0,
            // 8 and 16 of one bar, linking 16 to 0 is refused because the search from 16 finds 8.
            if(!getForwardTip(backTip.placeLane,
                         backTip.placeBarId,
                         backTip.gridIndexWithinBar,
                         ref foundForwardTipId)){
                return -1;
            }
            if(foundForwardTipId != forwardTipId){
                return -1;
            }
            int result = fTipManager.addTipLink(backTipId,forwardTipId,linkType);
            backTip.forwardLinkId = result;
            forwardTip.backLinkId = result;
            return result;
        }

        public void removeTipLink(int tipLinkId){
            // Both tips' ids are cleared before the link entry is removed; if either tip is
            // missing, nothing changes and the link entry stays.
            CTipLink link = getTipLink(tipLinkId);
            if(link == null){
                return;
            }
            CTip backTip    = getTip(link.backTipId);
            CTip forwardTip = getTip(link.forwardTipId);
            if(backTip == null || forwardTip == null){
                return;
            }
            backTip.forwardLinkId  = CIdManager.kInvalidId;
            forwardTip.backLinkId  = CIdManager.kInvalidId;
            fTipManager.removeTipLink(tipLinkId);
        }

        public CTipLink getTipLink(int tipLinkId){
            // A missing id is logged as a warning, unlike getTip's verbose log, and null is
            // returned.
            CTipLink tipLink = fTipManager.getTipLink(tipLinkId);
            if(tipLink == null){
                CDebug.WARNMESSAGE("getTipLink",
                                    "failed to getTipLink");
                return null;
            }
            return tipLink;
        }

        /// <summary>
        /// Checks whether two tips may be linked by position alone. It returns false only when a
        /// tip is missing or both tips share the same bar index and grid index; lane and
        /// orientation are left to addTipLink.
        /// </summary>
        public bool enableLink(
            int tipId1,
            int tipId2,
            CTipLink.ELinkType linkType){
            CTip tip1 = getTip(tipId1);
            CTip tip2 = getTip(tipId2);
            if(tip1 == null || tip2 == null){
                return false;
            }
            int barIndex1 = getBarIndex(tip1.placeBarId);
            int barIndex2 = getBarIndex(tip2.placeBarId);
            //タイル同士が同じ位置にあったらリンク形成しない．
            if(barIndex1 >= barIndex2 &&
               barIndex1 <= barIndex2 &&
               tip1.gridIndexWithinBar >= tip2.gridIndexWithinBar &&
               tip1.gridIndexWithinBar <= tip2.gridIndexWithinBar){
                return false;
            }
            return true;
        }

        public bool notifySelectedTipList(List<int> selectedTipList){
            // Hands the list to the tip manager and always reports true.
            fTipManager.setSelectedTipList(selectedTipList);
            return true;
        }

        public List<int> getSelectedTipList(){
            return fTipManager.getSelectedTipList();
        }

        public bool clearSelectedTip(){
            return fTipManager.clearSelectedTipList();
        }

        public int getMovingGridDistanceY(){
            return fTipManager.movingGridDistanceY;
        }

        public int getMovingLaneNum(){
            return fTipManager.movingLaneNum;
        }

        /// <summary>
        /// Only movingLaneNum is written, from the lane manager's count between the two lanes, and
        /// the result is true whatever that call does.
        /// </summary>
        public bool getMoveDistance(CLane.ELaneType basePlaceLane,
                                    CLane.ELaneType targetPlaceLane,
                                    ref int movingGrid,
                                    ref int movingLaneNum){
            fLaneManager.getMoveLaneNum(basePlaceLane,
                                        targetPlaceLane,
                                        ref movingLaneNum);
            return true;
        }

        //指定した位置から直前にあるtipIdを取得する．
        private bool getForwardTip(
            CLane.ELaneType laneType,
            int placeBarId,
            int gridIndexWithinBar,
            ref int forwardTipId){
            // Finds the tip in a lane nearest before a position. It searches the placement bar
            // first, then earlier bars by index, and stops at the first bar holding a candidate.
            // It returns false and leaves forwardTipId as passed when no earlier tip exists.
            int placedBarIndex = getBarIndex(placeBarId);
            if(placedBarIndex == CIdManager.kInvalidId){
                return false;
            }
            int gridIdx = 0;
            int foundTipId = CIdManager.kInvalidId;
            //探索開始
            for(int i=placedBarIndex; i>=0; --i){
                int currentBarId = fBarManager.getBarId(i);
                CBar bar = fBarManager.getBar(currentBarId);
                if(bar == null){
                    //当該小節Idが見つかりませんでした．
                    CDebug.WARNMESSAGE("CScoreManager#getForwardTip",
                                        "error. barId not found:" + currentBarId);
                    continue;
                }
                // In the placement bar only grids strictly below the given index count. In earlier
                // bars the limit is that bar's length from its own beat, e.g. 48*3/4 = 36 with 48
                // grids per bar and 3/4, so tips at grid 36 or later in that bar are passed over.
                if(i == placedBarIndex){
                    gridIdx = gridIndexWithinBar;
                }else{
                    gridIdx = fBarManager.getGridNumPerBar()*
                              bar.numeratorOfBeat/
                              bar.denominatorOfBeat;
                }
                List<int> tipList = bar.getTipIdList();
                // Starting at -1 lets a tip at grid 0 qualify. Each later hit must be nearer the
                // limit, so the loop keeps the largest grid below it: tips at 4 and 12 yield 12
                // with limit 20 and 4 with limit 12.
                int currentGridIdx = -1;
                for(int j=0; j<tipList.Count; ++j){
                    int tipId = tipList.ElementAt(j);
                    CTip tip = getTip(tipId);
                    if(tip.placeLane == laneType){
                        int currentGridIndexWithinBar = tip.gridIndexWithinBar;
                        //現在のデータの方が、探索位置の手前にあるなら、
                        //探索位置に最も近いタイルのインデックスが入っている場合はそれ以前のものは見ない
                        if(currentGridIndexWithinBar < gridIdx && currentGridIdx < currentGridIndexWithinBar){
                            currentGridIdx = currentGridIndexWithinBar;
                            foundTipId = tipId;
                        }
                    }
                }
                // foundTipId persists across bars, so once any bar supplies a candidate, every
                // nearer bar has already been checked and the search ends.
                if(foundTipId != CIdManager.kInvalidId){
                    break;
                }
            }
            if(foundTipId == CIdManager.kInvalidId){
                return false;
            }
            forwardTipId = foundTipId;
            return true;
        }

        //barId,Indexが、targetBarId,targetIndexよりも前ならtrue、後ならfalse
        private bool isForwardTip(
            int barId,
            int gridIndexWithinBar,
            int targetBarId,
            int targetGridIndexWithinBar){
            // Compares by bar index first, then by grid index within the same bar; equal positions
            // and unknown bars both give false.
            int barIndex = getBarIndex(barId);
            int targetBarIndex = getBarIndex(targetBarId);
            if(barIndex < 0 || targetBarIndex < 0){
                CDebug.WARNLOG("CScoreManager#isForwardTip: cannot get barIndex");
                return false;
            }
            if(barIndex == targetBarIndex){
                if(gridIndexWithinBar < targetGridIndexWithinBar){
                    return true;
                }
                return false;
            }else{
                if(barIndex < targetBarIndex){
                    return true;
                }
            }
            return false;
        }
    }//end of class CScoreManager
}
