/*
 * Routes every score-editing action from the form to three singletons, all fetched when this
 * singleton is created. CScoreManager holds the score data, CScoreScreenChecker turns screen
 * coordinates into bars, grids, lanes and tip ids, and CScoreScreenUpdater draws; after data
 * changes the mediator asks the updater or the scroll bar manager to refresh. A selection runs
 * notifySelectStart, then notifySelecting, then notifySelected. That last step turns the framed
 * tips into movable tips and removes them from the score. They are dragged with
 * startSelectedTipMoving, moveSelectedTip and endSelectedTipMoveing, and fixSelectedTip writes
 * them back as new tips and links.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using RmsCreator.scoreManagement;
using RmsCreator.operationRecord;
using RmsCreator.display;

namespace RmsCreator.mediator
{
    // 譜面に対しての操作を管理するメディエータクラス
    // 譜面操作バッファ（CScoreManager)に対してオペレーションを反映し、
    // 最後に画面クラス（CScoreScreenUpdater)に再描画を依頼する
    // (図形オブジェクトによって再描画の必要性、どの箇所を行うべきかが違うので、全体描画をCScreenView側から依頼するのではなく、オブジェクトが自身の責任で行う）
    internal class CScoreOperationMediator
    {
        /// <summary>
        /// Coarse lane categories returned by getLaneType; the many red, blue and numbered CLane
        /// values collapse into one value per kind.
        /// </summary>
        public enum ELaneType
        {
            eBpm,
            eSpeed,

            eNoLinkBarObj,
            eTopObj,
            eLinkBarObj,

            eBGM,

            eNone
        }

        /// <summary>
        /// Public add mode for addTip, converted one to one by convertAddTipMode so callers need
        /// not reference CScoreManager's enum.
        /// </summary>
        public enum EAddTipMode
        {
            eAddTipOnly,
            eAddLong,
            eAddChain
        }

        /// <summary>
        /// Public link kind, converted to CTipLink.ELinkType by convertLinkType.
        /// </summary>
        public enum ELinkType
        {
            eChain,
            eLong,
        }



        /// <summary>
        /// Created eagerly during static initialization, so the field initializers below fetch the
        /// other singletons at that moment.
        /// </summary>
        private static CScoreOperationMediator myInstance = new CScoreOperationMediator();
        public static CScoreOperationMediator GetInstance() { return myInstance; }

        /// <summary>
        /// Bars appended per growth step, both by changeBarHeightToPlacedMovableTip and as the
        /// default of addBar.
        /// </summary>
        private const int kAddNumOfBar = 10;

        private CScoreManager fScoreManager = CScoreManager.getInstance();
        private CScoreScreenChecker fScoreScreenChecker = CScoreScreenChecker.GetInstance();
        private CScoreScreenUpdater fScoreScreenUpdater = CScoreScreenUpdater.GetInstance();
        private CLaneManager fLaneManager = CLaneManager.getInstance();

        /// <summary>
        /// Private so that GetInstance is the only way to reach the mediator.
        /// </summary>
        private CScoreOperationMediator()
        {

        }

        /// <summary>
        /// The updater and the checker receive the same PictureBox, so drawing and hit testing work
        /// on one surface; the score and the operation recorder are set up after them.
        /// </summary>
        public void initialize(PictureBox targetPictureBox)
        {
            fScoreScreenUpdater.initialize(targetPictureBox);
            fScoreScreenChecker.initialize(targetPictureBox);
            fScoreManager.initialize();
            COperationRecorder.getInstance().initialize();
        }

        /// <summary>
        /// The screen is reset before the data, and then updateScreen redraws against the emptied
        /// score. The scroll bar is recomputed for the new total height, and the operation recorder
        /// is cleared last.
        /// </summary>
        public void resetData()
        {
            fScoreScreenUpdater.resetScreen();
            fScoreManager.reset();
            fScoreScreenUpdater.updateScreen();
            CScrollBarManager.GetInstance().changeVBarValue();
            COperationRecorder.getInstance().reset();
        }

        /// <summary>
        /// Called from the paint handler; it only redraws with the given Graphics and changes no
        /// data.
        /// </summary>
        public void drawPaintBox(Graphics graphic)
        {
            fScoreScreenUpdater.redraw(graphic);
        }

        public void updateScreen()
        {
            fScoreScreenUpdater.updateScreen();
        }

        /// <summary>
        /// The checker reports a hit through the return value and writes the tip id through the ref
        /// argument.
        /// </summary>
        public bool getTipOnGuideTip(int mouseX, int mouseY, ref int tipId)
        {
            return fScoreScreenChecker.getTipOnGuideTip(mouseX, mouseY, ref tipId);
        }

        public bool getTipOnMouse(int mouseX, int mouseY, ref int tipId)
        {
            return fScoreScreenChecker.getTipOnMouse(mouseX, mouseY, ref tipId);
        }

        /// <summary>
        /// Selected tips exist only as movable tips after notifySelected, so the hit test runs
        /// against the movable tips and not the score.
        /// </summary>
        public bool getTipOnSelectedTip(int mouseX, int mouseY, ref int tipId)
        {
            return fScoreScreenChecker.getTipOnMovableTip(mouseX, mouseY, ref tipId);
        }

        /// <summary>
        /// These value setters change only the score data; no redraw is requested here.
        /// </summary>
        public void setBpm(int tipId, float bpm)
        {
            fScoreManager.setBpm(tipId, bpm);
        }

        public void setSpeed(int tipId, int speed)
        {
            fScoreManager.setSpeed(tipId, speed);
        }

        public void addNumOfObj(int tipId)
        {
            fScoreManager.addNumOfObj(tipId);
        }

        public void setGuideTipVisible(bool visible)
        {
            fScoreScreenUpdater.setGuideTipVisible(visible);
        }

        public void moveGuideTip(int mouseX, int mouseY)
        {
            fScoreScreenUpdater.moveGuideTip(mouseX, mouseY);
        }

        public void changeGuideDistance(int denominatorOfDist, bool isGuideEnable)
        {
            fScoreScreenUpdater.changeGuideDistance(denominatorOfDist, isGuideEnable);
        }

        public void changeGuideVerticalState(bool isVertical)
        {
            fScoreScreenUpdater.changeGuideVerticalState(isVertical);
        }

        /// <summary>
        /// Converts y to a bar and grid index and x to a lane, and returns -1 when y is off the bar
        /// grid or x is outside every lane; otherwise it returns the id the score manager gives the
        /// new tip.
        /// </summary>
        public int addTip(int x, int y, bool isVertical, EAddTipMode addTipMode)
        {
            int barIndex = 0;
            int gridIndex = 0;
            if (!fScoreScreenChecker.getGuideBarGridIndex(y, ref barIndex, ref gridIndex))
            { return -1; }

            CLane.ELaneType laneType = CLaneManager.getInstance().getLaneType(x);
            if (laneType == CLane.ELaneType.eNone)
            { return -1; }

            return fScoreManager.addTip(laneType, barIndex, gridIndex, isVertical, convertAddTipMode(addTipMode));
        }

        public void removeTip(int tipId)
        {
            fScoreManager.removeTip(tipId);
        }

        /// <summary>
        /// The rectangle is in screen coordinates; the checker fills tipList with the ids of tips
        /// found inside it.
        /// </summary>
        public bool getExistTipIdList(int x, int y, int width, int height, out List<int> tipList)
        {
            return fScoreScreenChecker.getExistTipIdList(x, y, width, height, out tipList);
        }

        /// <summary>
        /// Only the frame's start corner is recorded; tips are found later, while dragging.
        /// </summary>
        public void notifySelectStart(int x, int y)
        {
            fScoreScreenUpdater.setFrameStartPosition(x, y);
        }

        /// <summary>
        /// Runs during a drag: it moves the frame's end corner and highlights the tips between the
        /// frame's lower and higher lane and grid bounds. When getFrame fails, the highlight from
        /// the previous call is left unchanged.
        /// </summary>
        public void notifySelecting(int x, int y)
        {
            fScoreScreenUpdater.setFrameEndPosition(x, y);

            // 範囲内にTipが存在するか探して、表示を変更
            CLane.ELaneType laneType = CLane.ELaneType.eNone;
            int gridLowerX = 0;
            int gridLowerY = 0;
            CLane.ELaneType gridHigherLaneType = CLane.ELaneType.eNone;
            int gridHigherX = 0;
            int gridHigherY = 0;
            if (!fScoreScreenChecker.getFrame(ref laneType, ref gridLowerX, ref gridLowerY, ref gridHigherLaneType, ref gridHigherX, ref gridHigherY)) { return; }

            List<int> tipList = fScoreManager.getTipListInRectangle(laneType, gridLowerX, gridLowerY, gridHigherLaneType, gridHigherX, gridHigherY);

            fScoreScreenUpdater.changeTipSelected(tipList);
        }

        /// <summary>
        /// Runs on release. The selection list goes to the score manager first, and then the
        /// movable copies and their links are built from tip ids still in the score. Only after
        /// that are the originals removed, so the copy step never sees missing ids.
        /// </summary>
        public void notifySelected(int x, int y)
        {
            fScoreScreenUpdater.setFrameEndPosition(x, y);

            // 範囲内にTipが存在するか探して、表示を変更
            CLane.ELaneType laneType = CLane.ELaneType.eNone;
            int gridLowerX = 0;
            int gridLowerY = 0;
            CLane.ELaneType gridHigherLaneType = CLane.ELaneType.eNone;
            int gridHigherX = 0;
            int gridHigherY = 0;
            if (!fScoreScreenChecker.getFrame(ref laneType, ref gridLowerX, ref gridLowerY, ref gridHigherLaneType, ref gridHigherX, ref gridHigherY)) { return; }

            List<int> tipList = fScoreManager.getTipListInRectangle(laneType, gridLowerX, gridLowerY, gridHigherLaneType, gridHigherX, gridHigherY);

            //オブザーバの設定
            fScoreManager.notifySelectedTipList(tipList);

            //移動できるMovableTipの作成及びリンク情報の記録
            fScoreScreenUpdater.createMovableTip(tipList);

            foreach (int tipId in tipList)
            {
                fScoreManager.removeTipCompletely(tipId);
            }

            // The originals are gone from the score, so their highlight and the frame rectangle
            // are cleared.
            fScoreScreenUpdater.changeAllTipUnSelected();
            fScoreScreenUpdater.clearSelectFrame();
        }

        /// <summary>
        /// Writes the movable tips back into the score. A tip is skipped when it sits on no lane,
        /// its bar is not found, its grid index is negative, or the target cell already holds a
        /// tip. Links are rebuilt only between tips that were both placed. Example: movable tips 3
        /// and 4 share a long link and 3 becomes tip 17, but 4 lands on an occupied cell; the link
        /// is dropped, and both movable tips are cleared at the end.
        /// </summary>
        public void fixSelectedTip()
        {
            // 移動できるMovableTipの配置（TipLIstに追加）
            Dictionary<int, int> replaceTipIdDictionary = new Dictionary<int, int>();
            List<CScoreScreenChecker.MovableTipInfo> movableTipInfoList = fScoreScreenChecker.getMovableTipInfo();
            foreach (CScoreScreenChecker.MovableTipInfo tipInfo in movableTipInfoList)
            {
                if (tipInfo.placedLane == CLane.ELaneType.eNone) { continue; }

                int actualBarIndex = fScoreManager.getBarIndex(tipInfo.barId);
                if (actualBarIndex < 0) { continue; }

                if (tipInfo.gridIndexWithinBar < 0) { continue; }

                // An existing tip in the same lane, bar and grid keeps its place and the movable
                // tip is discarded.
                CTip alreadyExistTip = fScoreManager.getTip(tipInfo.placedLane, tipInfo.barId, tipInfo.gridIndexWithinBar);
                if (alreadyExistTip != null) { continue; }

                // Added without automatic linking, because links are recreated from the recorded
                // link list below.
                int replaceTipId = fScoreManager.addTip(tipInfo.placedLane, tipInfo.barId, tipInfo.gridIndexWithinBar, tipInfo.isVertical, CScoreManager.EAddTipMode.eAddTipOnly);
                replaceTipIdDictionary.Add(tipInfo.movableScreenTipId, replaceTipId);

                // Lanes without a case keep whatever values addTip gives them.
                switch (tipInfo.placedLane)
                {
                    case CLane.ELaneType.eBpm:
                        fScoreManager.setBpm(replaceTipId, tipInfo.bpm);
                        break;

                    case CLane.ELaneType.eSpeed:
                        fScoreManager.setSpeed(replaceTipId, tipInfo.speed);
                        break;

                    case CLane.ELaneType.eNoLinkRedBarObj:
                    case CLane.ELaneType.eNoLinkBlueBarObj:
                        fScoreManager.setNumOfObj(replaceTipId, tipInfo.numOfObj);
                        break;
                }
            }

            //移動できるMovableTipのつながりの再生成
            List<CScoreScreenChecker.MovableTipLinkInfo> movableTipLinkInfoList = fScoreScreenChecker.getMovableTipLinkInfo();
            foreach (CScoreScreenChecker.MovableTipLinkInfo tipLinkInfo in movableTipLinkInfoList)
            {
                // A link whose end was skipped above has no replacement id, so it is not
                // recreated.
                if (!replaceTipIdDictionary.ContainsKey(tipLinkInfo.lowerMovableTipId)) { continue; }
                if (!replaceTipIdDictionary.ContainsKey(tipLinkInfo.upperMovableTipId)) { continue; }

                int lowerReplaceTipId = replaceTipIdDictionary[tipLinkInfo.lowerMovableTipId];
                int upperReplaceTipId = replaceTipIdDictionary[tipLinkInfo.upperMovableTipId];

                CTip lowerTip = fScoreManager.getTip(lowerReplaceTipId);
                if (lowerTip == null) { continue; }

                // Links are rebuilt only when the lower tip is on a top lane or a numbered link
                // bar lane; every lane listed here, and eNone, skips the link.
                switch (lowerTip.placeLane)
                {
                    case CLane.ELaneType.eBpm:
                    case CLane.ELaneType.eSpeed:
                    case CLane.ELaneType.eNoLinkRedBarObj:
                    case CLane.ELaneType.eNoLinkBlueBarObj:
                    case CLane.ELaneType.eBGM:
                    case CLane.ELaneType.numOfLane:
                    case CLane.ELaneType.eNone:
                        continue;
                }

                // Chain is the default; only a recorded long link becomes a long link.
                CTipLink.ELinkType linkType = CTipLink.ELinkType.eChain;
                if (tipLinkInfo.linkType == CScoreScreenChecker.ELinkType.eLong)
                {
                    linkType = CTipLink.ELinkType.eLong;
                }

                // The upper tip is passed first, as the back tip, and the lower tip second.
                fScoreManager.addTipLink(upperReplaceTipId, lowerReplaceTipId, linkType);
            }

            // MovableTipを削除
            fScoreScreenUpdater.clearMovableTip();
        }

        /// <summary>
        /// Records which movable tip is grabbed and the mouse point where the drag started.
        /// </summary>
        public void startSelectedTipMoving(int targetTipId, int x, int y)
        {
            fScoreScreenUpdater.setTargetMoveTip(targetTipId, x, y);
        }

        /// <summary>
        /// Mouse positions off the bar grid or outside every lane are ignored, so the tips stay at
        /// their last valid position. After a move the score grows if the tips reach its end.
        /// </summary>
        public void moveSelectedTip(int mouseX, int mouseY)
        {
            int barIndex = 0;
            int gridIndex = 0;
            if (!fScoreScreenChecker.getGuideBarGridIndex(mouseY, ref barIndex, ref gridIndex))
            { return; }

            if (CLaneManager.getInstance().getLaneType(mouseX) == CLane.ELaneType.eNone)
            { return; }

            fScoreScreenUpdater.moveTargetMoveTip(mouseX, mouseY);
            changeBarHeightToPlacedMovableTip();
        }

        /// <summary>
        /// Ends the drag only; the tips stay movable until fixSelectedTip places them.
        /// </summary>
        public void endSelectedTipMoveing()
        {
            fScoreScreenUpdater.cancelTargetMoveTip();

            changeBarHeightToPlacedMovableTip();
        }

        /// <summary>
        /// Appends bars while the height up to the placed movable tips reaches or passes the total
        /// bar height. The height is read again after each updateScreen because the layout has
        /// changed. Example: total 1000 and tips at 1000 adds ten bars, and the loop stops once the
        /// total exceeds the tip height.
        /// </summary>
        private void changeBarHeightToPlacedMovableTip()
        {
            int allBarHeightToPlacedMovableTip = fScoreScreenChecker.getAllBarHeightToPlacedMovableTip();

            while (allBarHeightToPlacedMovableTip >= fScoreScreenChecker.getSumOfAllBarHeight())
            {
                fScoreManager.addBar(kAddNumOfBar);
                fScoreScreenUpdater.updateScreen();
                allBarHeightToPlacedMovableTip = fScoreScreenChecker.getAllBarHeightToPlacedMovableTip();

                CScrollBarManager.GetInstance().changeVBarValue();
            }
        }

        public bool existCopiedTip()
        {
            return fScoreScreenChecker.existCopiedTip();
        }

        /// <summary>
        /// Copies the movable tips into the copy buffer and leaves them on screen.
        /// </summary>
        public void copySelectedTip()
        {
            fScoreScreenUpdater.copyMovableTip();
        }

        /// <summary>
        /// notifySelected already removed the originals from the score, so clearing the movable
        /// tips after copying them deletes the selection.
        /// </summary>
        public void cutTip()
        {
            fScoreScreenUpdater.copyMovableTip();
            fScoreScreenUpdater.clearMovableTip();
        }

        /// <summary>
        /// Tips still movable are fixed into the score first, so they are not lost when the copied
        /// tips become the new movable set.
        /// </summary>
        public void pasteCopiedTip()
        {
            fixSelectedTip();
            fScoreScreenUpdater.changeCopiedTipsAndLinksToMovable();
        }

        public void setDraggedTip(int tipId)
        {
            fScoreScreenUpdater.setDraggedTip(tipId);
        }

        /// <summary>
        /// Blue tips are removed before the copy so the red tips do not land on occupied blue
        /// cells.
        /// </summary>
        public void copyRedScoreToBlueScore()
        {
            fScoreManager.removeBlueSideTip();
            fScoreManager.copyRedSideTipToBlueSide();

            fScoreScreenUpdater.updateScreen();
        }

        public int addTipLink(int backTipId, int forwardTipId, ELinkType linkType)
        {
            return fScoreManager.addTipLink(backTipId, forwardTipId, convertLinkType(linkType));
        }

        public CTipLink getTipLink(int tipLinkId)
        {
            return fScoreManager.getTipLink(tipLinkId);
        }

        /// <summary>
        /// Asks the score manager whether the two tips may be linked with this kind.
        /// </summary>
        public bool enableLink(int tipId1, int tipId2, ELinkType linkType)
        {
            return fScoreManager.enableLink(tipId1, tipId2, convertLinkType(linkType));
        }

        /// <summary>
        /// Only the scroll bar range is updated here; no screen redraw is requested.
        /// </summary>
        public void addBar(int addNumOfBar = kAddNumOfBar)
        {
            fScoreManager.addBar(addNumOfBar);

            CScrollBarManager.GetInstance().changeVBarValue();
        }

        public int getBarIndex(int barId)
        {
            return fScoreManager.getBarIndex(barId);
        }

        /// <summary>
        /// With changeBarsAfterThisBar set, this walks from the bar's index to the last bar and
        /// passes false to the manager, so the propagation happens here. For each bar the tips are
        /// removed before setBeat, so they are checked against the new numerator and denominator.
        /// Example: changing 4/4 to 3/4 clears tips past the third beat. The screen is redrawn once
        /// at the end.
        /// </summary>
        public void setBeat(int barId, int numerator, int denominator, bool changeBarsAfterThisBar)
        { 
            if (changeBarsAfterThisBar)
            {
                int barIndex = fScoreManager.getBarIndex(barId);

                for (int barIndexTemp = barIndex; barIndexTemp < fScoreManager.getNumOfBar(); ++barIndexTemp)
                {
                    int barIdTemp = fScoreManager.getBarId(barIndexTemp);
                    fScoreManager.removeTipsInBackOfSpecialBeatPosition(barIdTemp, numerator, denominator);

                    fScoreManager.setBeat(barIdTemp, numerator, denominator, false);
                }

            }
            else
            {
                fScoreManager.removeTipsInBackOfSpecialBeatPosition(barId, numerator, denominator);
                fScoreManager.setBeat(barId, numerator, denominator, false);
            }

            fScoreScreenUpdater.updateScreen();
        }

        public bool getBeat(int barId, out int numerator, out int denominator)
        {
            return fScoreManager.getBeat(barId, out numerator, out denominator);

        }

        public CBar getBar(int barId)
        {
            return fScoreManager.getBar(barId);
        }

        public bool isLastBar(int barId)
        {
            return fScoreManager.isLastBar(barId);
        }

        public int getSumOfAllLaneWidth()
        {
            return fScoreScreenChecker.getSumOfAllLaneWidth();
        }

        /// <summary>
        /// Returns -1 and writes a verbose log when the tip id is unknown.
        /// </summary>
        public int getBarIdFromTipId(int tipId)
        {
            CTip tip = fScoreManager.getTip(tipId);
            if (tip == null)
            {
                CDebug.VERBOSELOG("CScoreOperationMediator#getBarIdFromTipId", "tipid:" + tipId);
                return -1;
            }

            return tip.placeBarId;
        }

        /// <summary>
        /// The checker converts a screen y position into a bar id and reports through the return
        /// value whether one was found.
        /// </summary>
        public bool getBarId(int positionY, ref int barId)
        {
            return fScoreScreenChecker.getBarId(positionY, ref barId);
        }

        public int getBarHeight(int numeratorOfBeat, int denominatorOfBeat)
        {
            return fScoreScreenChecker.getBarHeight(numeratorOfBeat, denominatorOfBeat);
        }

        public int getSumOfAllBarHeight()
        {
            return fScoreScreenChecker.getSumOfAllBarHeight();
        }

        /// <summary>
        /// Tips still movable when the side switches are written into the score right after the
        /// switch.
        /// </summary>
        public void changeSide(bool changeToRedSide)
        {
            fScoreScreenUpdater.changeSide(changeToRedSide);

            fixSelectedTip();
        }

        /// <summary>
        /// An unknown tip id shows a message box and returns eNone. Red and blue variants map to
        /// one category; for example eLinkBlueBarObj5 maps to eLinkBarObj, and lanes with no case,
        /// such as numOfLane, map to eNone.
        /// </summary>
        public ELaneType getLaneType(int tipId)
        {
            CTip tip = fScoreManager.getTip(tipId);
            if (tip == null)
            {
                MessageBox.Show("error. tipId not found.id:" + tipId);
                return ELaneType.eNone;
            }

            switch (tip.placeLane)
            {
                case CLane.ELaneType.eBpm:
                    return ELaneType.eBpm;
                case CLane.ELaneType.eSpeed:
                    return ELaneType.eSpeed;
                case CLane.ELaneType.eNoLinkRedBarObj:
                case CLane.ELaneType.eNoLinkBlueBarObj:
                    return ELaneType.eNoLinkBarObj;
                case CLane.ELaneType.eRedTopLeft:
                case CLane.ELaneType.eRedTopCenter:
                case CLane.ELaneType.eRedTopRight:
                case CLane.ELaneType.eBlueTopLeft:
                case CLane.ELaneType.eBlueTopCenter:
                case CLane.ELaneType.eBlueTopRight:
                    return ELaneType.eTopObj;
                case CLane.ELaneType.eLinkRedBarObj1:
                case CLane.ELaneType.eLinkRedBarObj2:
                case CLane.ELaneType.eLinkRedBarObj3:
                case CLane.ELaneType.eLinkRedBarObj4:
                case CLane.ELaneType.eLinkRedBarObj5:
                case CLane.ELaneType.eLinkRedBarObj6:
                case CLane.ELaneType.eLinkRedBarObj7:
                case CLane.ELaneType.eLinkBlueBarObj1:
                case CLane.ELaneType.eLinkBlueBarObj2:
                case CLane.ELaneType.eLinkBlueBarObj3:
                case CLane.ELaneType.eLinkBlueBarObj4:
                case CLane.ELaneType.eLinkBlueBarObj5:
                case CLane.ELaneType.eLinkBlueBarObj6:
                case CLane.ELaneType.eLinkBlueBarObj7:
                    return ELaneType.eLinkBarObj;
                case CLane.ELaneType.eBGM:
                    return ELaneType.eBGM;
                default:
                    return ELaneType.eNone;
            }
        }

        /// <summary>
        /// Magnification changes the total score height, so the vertical scroll bar is recomputed
        /// afterwards.
        /// </summary>
        public void changeScoreMagnification(int magnification)
        {
            fScoreScreenUpdater.changeScoreMagnification(magnification);

            CScrollBarManager scrollBarManager = CScrollBarManager.GetInstance();
            scrollBarManager.changeVBarValue();
        }

        public void setScoreVisibleSize(int width, int height)
        {
            fScoreScreenUpdater.setScoreVisibleSize(width, height);
        }

        /// <summary>
        /// The updater takes the new draw position, while getDrawFirstPosition reads it back from
        /// the checker's lower draw position.
        /// </summary>
        public void changeDrawFirstPosition(int firstPosition)
        {
            fScoreScreenUpdater.changeDrawFirstPosition(firstPosition);
        }

        public int getDrawFirstPosition()
        {
            return fScoreScreenChecker.getDrawLowerPosition();
        }

        /// <summary>
        /// Values without a case fall back to chain.
        /// </summary>
        private CTipLink.ELinkType convertLinkType(ELinkType linkType)
        {
            CTipLink.ELinkType convertLinkType = CTipLink.ELinkType.eChain;
            switch (linkType)
            {
                case ELinkType.eChain:
                    convertLinkType = CTipLink.ELinkType.eChain;
                    break;
                case ELinkType.eLong:
                    convertLinkType = CTipLink.ELinkType.eLong;
                    break;
            }

            return convertLinkType;
        }

        /// <summary>
        /// Values without a case fall back to adding the tip alone.
        /// </summary>
        private CScoreManager.EAddTipMode convertAddTipMode(EAddTipMode addTipMode)
        {
            CScoreManager.EAddTipMode convertAddTipMode = CScoreManager.EAddTipMode.eAddTipOnly;
            switch (addTipMode)
            {
                case EAddTipMode.eAddChain:
                    convertAddTipMode = CScoreManager.EAddTipMode.eAddChain;
                    break;
                case EAddTipMode.eAddLong:
                    convertAddTipMode = CScoreManager.EAddTipMode.eAddLong;
                    break;
                case EAddTipMode.eAddTipOnly:
                    convertAddTipMode = CScoreManager.EAddTipMode.eAddTipOnly;
                    break;
            }

            return convertAddTipMode;
        }
    }
}
