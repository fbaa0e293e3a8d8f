/*
 * Drives the score panel. After each change to view settings, scroll position, selection frame,
 * guide note or movable notes, it recomputes where bars, notes, links and the frame sit and then
 * repaints the stored PictureBox. Screen Y grows downward while the score runs upward. Placement
 * therefore starts at visibleHeight plus the offset into the first drawn bar and subtracts each
 * bar's height in score order from drawFirstBarIndex. initialize must run before any method that
 * reaches updateScreen or changeDrawLeftPosition, because both use the stored box. updateScreen
 * only recalculates positions and refreshes; redraw paints into a supplied Graphics, layer by
 * layer.
 */
using RmsCreator.scoreManagement;
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace RmsCreator.display
{
    class CScoreScreenUpdater : CScreenChangeNotification
    {
        /// <summary>
        /// Shared instance; creating it runs the field initializers, which take the other managers'
        /// instances once.
        /// </summary>
        private static CScoreScreenUpdater myInstance = new CScoreScreenUpdater();


        CScreenBarManager fScreenBarManager = CScreenBarManager.GetInstance();
        CScreenTipManager fScreenTipManager = CScreenTipManager.GetInstance();
        CMovableTipManager fMovableTipManager = CMovableTipManager.GetInstance();
        CSelectFrameManager fSelectFrameManager = CSelectFrameManager.GetInstance();

        CScoreScreenChecker fScoreScreenChecker = CScoreScreenChecker.GetInstance();

        CLaneManager fLaneManager = CLaneManager.getInstance();
        CScoreManager fScoreManager = CScoreManager.getInstance();

        /// <summary>
        /// Assigned by initialize and null before that, so every path that calls updateScreen or
        /// changeDrawLeftPosition needs initialize to have run.
        /// </summary>
        PictureBox fPictureBox;

        public CScoreScreenUpdater() { }
        public static CScoreScreenUpdater GetInstance() { return myInstance; }

        /// <summary>
        /// 楽譜パネルのサイズを設定し、楽譜パネルに楽譜情報を描画する準備をする
        ///
        /// そのほか、楽譜パネルを操作する際に使うメソッドが使用可能になる
        /// </summary>
        /// <param name="pictureBox"></param>
        public bool initialize(PictureBox pictureBox)
        {
            fPictureBox = pictureBox;

            // Receives the box's size before its width is changed below, so the bar manager is set
            // up with the original width.
            fScreenBarManager.initialize(4, true, 1, pictureBox.Width, pictureBox.Height);
            // A strip one pixel tall and as wide as all lanes together; tiled as the background,
            // it repeats down the full height to paint the lane columns.
            Bitmap laneImg = new Bitmap(fLaneManager.getSumOfAllLaneWidth(), 1);
            Graphics laneGraphic = Graphics.FromImage(laneImg);
            fLaneManager.drawLane(laneGraphic, laneImg.Height);
            // Only the Graphics is disposed; the bitmap lives on as the box's background image.
            laneGraphic.Dispose();

            // The box is resized to the lanes' total width, so horizontal scrolling is done by
            // moving the box (changeDrawLeftPosition) rather than by redrawing.
            pictureBox.Width = laneImg.Width;


            pictureBox.BackgroundImage = laneImg;
            pictureBox.BackgroundImageLayout = ImageLayout.Tile;
            return true;
        }

        /// <summary>
        /// 楽譜パネルの表示をリセットする
        /// </summary>
        public void resetScreen()
        {
            // Resets all four managers without repainting; the panel shows the result only after
            // the next updateScreen.
            fMovableTipManager.reset();
            fScreenBarManager.reset();
            fScreenTipManager.reset();
            fSelectFrameManager.reset();
        }


        /// <summary>
        /// ガイドTipの表示・非表示を設定する
        /// </summary>
        /// <param name="isVisible">ガイドTipの表示を設定</param>
        public void setGuideTipVisible(bool isVisible)
        {
            fScreenTipManager.setGuideTipVisible(isVisible);
            updateScreen();
        }


        //----------------------------------------------------------------
        // CScoreScreenUpdaterの楽譜パネル表示処理
        //----------------------------------------------------------------


        #region 楽譜パネル表示処理


        /// <summary>
        /// ガイドTipを指定座標に移動する
        /// </summary>
        /// <param name="mousePosX"></param>
        /// <param name="mousePosY"></param>
        public void moveGuideTip(int mousePosX, int mousePosY)
        {
            // Leaves the guide note where it is, without repainting, if X lies in no lane, Y is on
            // no guide grid, or that grid cannot be turned back into a Y.
            int placedBarId = 0, placedGridIndex = 0;
            CLane.ELaneType lane = fLaneManager.getLaneType(mousePosX);
            if (lane == CLane.ELaneType.eNone) return;

            if (!fScoreScreenChecker.getGuideBarGridIndex(mousePosY, ref placedBarId, ref placedGridIndex))
                return;

            int positionY = 0;
            // Going from Y to bar and grid and back snaps the guide note onto a grid line instead
            // of following the raw mouse Y.
            if (!fScreenBarManager.getPositionY(placedBarId, placedGridIndex, ref positionY))
                return;

            fScreenTipManager.setGuideTipPosition(lane, positionY);
            updateScreen();
        }

        /// <summary>
        /// ガイドバーの分割数・ガイドバーを表示するかを設定する
        /// </summary>
        /// <param name="denominatorOfDist">分母の値</param>
        /// <param name="isGuideEnable">ガイドバーを表示するか</param>
        public void changeGuideDistance(int denominatorOfDist, bool isGuideEnable)
        {
            fScreenBarManager.guideBarDistDenominator = denominatorOfDist;
            fScreenBarManager.isGuideBarEnable = isGuideEnable;
            updateScreen();
        }

        /// <summary>
        /// ガイドTip表示時に、縦置きかどうかを設定する
        /// </summary>
        /// <param name="isVertical"></param>
        public void changeGuideVerticalState(bool isVertical)
        {
            fScreenTipManager.changeGuideVerticalState(isVertical);
            updateScreen();
        }

        /// <summary>
        /// 表示するサイズを変更する
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public void setScoreVisibleSize(int width, int height)
        {
            // visibleHeight is also where bar placement starts (see updateBarPosition), so
            // changing it moves every bar and note on the next update.
            fScreenBarManager.visibleWidth = width;
            fScreenBarManager.visibleHeight = height;
            updateScreen();
        }

        /// <summary>
        /// 表示中のレーンを赤側・青側のどちらかに変更する
        /// </summary>
        /// <param name="changeToRedSide">青側から赤側に変更する場合はtrue,赤側から青側に変更する場合はfalse</param>
        public void changeSide(bool changeToRedSide)
        {
            fLaneManager.changeSide(changeToRedSide);
            updateScreen();
        }



        /// <summary>
        /// Position of one movable note in score terms, saved before a magnification change so the
        /// note can be put back on the same bar and grid once pixel heights change.
        /// </summary>
        private class MovableTipGridPos
        {
            public int MovableTipId { get; private set; }
            public int barId { get; private set; }
            public int gridIndexWithinBar { get; private set; }

            private MovableTipGridPos() { }
            public MovableTipGridPos(int id, int barId, int gridIndexWithinBar)
            {
                this.MovableTipId = id;
                this.barId = barId;
                this.gridIndexWithinBar = gridIndexWithinBar;
            }
        }
        /// <summary>
        /// Movable notes are stored by pixel Y, which goes stale when bar heights scale. Each
        /// note's Y is therefore first converted to bar id and grid index. Then the magnification
        /// and scroll values are rescaled, the layout is rebuilt, and each note is moved to the Y
        /// of its saved grid.
        /// </summary>
        public void changeScoreMagnification(int magnification)
        {

            List<CMovableTipManager.MovableTipPosition> positionList = fMovableTipManager.getMovableTipPositionList();
            List<MovableTipGridPos> gridIndexList = new List<MovableTipGridPos>();

            foreach (var posInfo in positionList)
            {
                int barId = 0, gridIndexWithinBar = 0;
                if (!fScreenBarManager.getGuideBarGridIndexInAllBar(posInfo.positionY, ref barId, ref gridIndexWithinBar))
                {
                    // Returning here happens before anything is changed, so a note that cannot be
                    // mapped leaves the magnification untouched.
                    CDebug.WARNMESSAGE("Updater.changeScoreMagnification", "Failed to getGuideBarGridIndex");
                    return;
                }

                gridIndexList.Add(new MovableTipGridPos(posInfo.movableScreenTipId, barId, gridIndexWithinBar));
            }

            //-- 変更処理 --
            int oldBarMagnification = fScreenBarManager.barMagnification;
            fScreenBarManager.barMagnification = magnification;

            // The offset into the first drawn bar and the lower draw position are both scaled by
            // new over old magnification, so the same part of the score stays in view; e.g. offset
            // 120 at magnification 2 becomes 120 * 3 / 2 = 180 at 3. Multiplying first limits
            // truncation, and oldBarMagnification must be non-zero.
            fScreenBarManager.drawFirstPositionOfFirstBar = fScreenBarManager.drawFirstPositionOfFirstBar * fScreenBarManager.barMagnification / oldBarMagnification;
            fScreenBarManager.setDrawLowerPosition(fScreenBarManager.getDrawLowerPosition() * fScreenBarManager.barMagnification / oldBarMagnification);

            //-- 再描画.それから新しい位置に移動 --
            updateScreen();
            // The updateScreen just before this loop lays out bars at the new scale, so the saved
            // grids below are turned into Ys against the new layout.
            foreach (var movableGridIndexInfo in gridIndexList)
            {
                int positionY = 0;
                if (!fScreenBarManager.getPositionY(movableGridIndexInfo.barId, movableGridIndexInfo.gridIndexWithinBar, ref positionY))
                {
                    // Returning here stops part-way: the magnification is already changed, notes
                    // handled earlier have moved, and the rest keep their old Ys without a final
                    // repaint.
                    CDebug.WARNMESSAGE("Updater.changeScoreMagnification", "Failed to getPositionY");
                    return;
                }

                fMovableTipManager.moveMovableTip(movableGridIndexInfo.MovableTipId, positionY);
            }
            updateScreen();
        }

        /// <summary>
        /// 描画開始位置を変更する
        /// </summary>
        /// <param name="firstPosition"></param>
        public void changeDrawFirstPosition(int firstPosition)
        {
            // yGap is the scroll delta against the previous lower position, so it must be taken
            // and passed to the movable-note manager before setDrawLowerPosition overwrites that
            // value; otherwise the gap would always be 0.
            int yGap = firstPosition - fScreenBarManager.getDrawLowerPosition();
            fMovableTipManager.notifyScrollBarChange(yGap);

            fScreenBarManager.setDrawLowerPosition(firstPosition);

            // Walks bars in score order, adding up heights until it reaches the bar that contains
            // firstPosition; e.g. heights 400 and 400 with firstPosition 500 give
            // drawFirstBarIndex 1 and an offset of 500 - 400 = 100.
            int barTopPos = 0;

            int numOfBar = fScoreManager.getNumOfBar();
            for (int currentBarIndex = 0; currentBarIndex < numOfBar; currentBarIndex++)
            {
                int barId = fScoreManager.getBarId(currentBarIndex);
                CBar bar = fScoreManager.getBar(barId);
                if (bar == null)
                {
                    MessageBox.Show("error. barId not found.id:" + barId);
                    return;
                }

                int barHeight = fScreenBarManager.getBarHeight(bar.numeratorOfBeat, bar.denominatorOfBeat);

                if (barTopPos + barHeight > firstPosition)
                {
                    fScreenBarManager.drawFirstBarIndex = currentBarIndex;
                    fScreenBarManager.drawFirstPositionOfFirstBar = firstPosition - barTopPos;

                    updateScreen();
                    return;
                }

                barTopPos += barHeight;
            }


            // Past the end of the score the last bar is used and the offset is measured from the
            // total height; with no bars the index becomes -1.
            fScreenBarManager.drawFirstBarIndex = numOfBar - 1;
            fScreenBarManager.drawFirstPositionOfFirstBar = firstPosition - barTopPos;

            updateScreen();
        }

        /// <summary>
        /// 表示位置を変更する
        /// </summary>
        /// <param name="leftPosition"></param>
        public void changeDrawLeftPosition(int leftPosition)
        {
            // Shifts the box left by leftPosition pixels inside its container; only X changes, and
            // vertical scrolling goes through changeDrawFirstPosition.
            fPictureBox.Location = new Point(0 - leftPosition, 0);
        }

        /// <summary>
        /// 枠選択の開始地点を設定する
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void setFrameStartPosition(int x, int y)
        {
            // Uses getGridIndex rather than the guide variant, so the frame start keeps the exact
            // grid under Y; if Y lies on no bar, no frame is created and nothing is repainted.
            int placedBarId = 0;
            int placedGridIndex = 0;
            if (!fScreenBarManager.getGridIndex(y, ref placedBarId, ref placedGridIndex))
            {
                CDebug.WARNLOG("notifyFrameStartPosition: failed to getGridIndex");
                return;
            }
            fSelectFrameManager.createFrame(x, y, placedBarId, placedGridIndex);
        }

        /// <summary>
        /// 枠選択の終端地点を設定する
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void setFrameEndPosition(int x, int y)
        {
            int barId = 0;
            int gridIndex = 0;
            if (!fScreenBarManager.getGridIndex(y, ref barId, ref gridIndex))
            {
                CDebug.WARNLOG("notifyFrameStartPosition: failed to getGridIndex");
                return;
            }
            // When the manager holds no frame, the frame built here is local to this call;
            // setFrameStartPosition() and updateScreen below work from the manager's frame.
            CSelectFrame selectFrame = fSelectFrameManager.getSelectFrame();
            if (selectFrame == null)
                selectFrame = new CSelectFrame(x, barId, gridIndex);
            else
                selectFrame.setEndBarPosition(x, barId, gridIndex);

            //更新
            //--------
            selectFrame.endX = x;
            selectFrame.endY = y;
            // Rebuilds the start corner's pixel Y from its stored bar and grid, because the score
            // may have scrolled since the start was set.
            setFrameStartPosition();
            updateScreen();
        }

        /// <summary>
        /// 始点座標を更新する
        /// </summary>
        void setFrameStartPosition()
        {

            // The start corner is kept as bar and grid so it survives scrolling, and its screen Y
            // is rebuilt here. When the corner is off screen, Y is placed just outside the visible
            // range: -1 above the top, or visibleHeight + 1 below the bottom.
            CSelectFrame selectFrame = fSelectFrameManager.getSelectFrame();
            if (selectFrame == null)
                return;

            bool isValid = true;
            bool isOutOfScreen = fScreenBarManager.isOutOfScreen(selectFrame.startBarId, selectFrame.startGridIndexWithinBar, ref isValid);

            int startX = selectFrame.startX;
            int startY = 0;

            if (!isOutOfScreen)
            {
                int positionY = 0;
                if (!fScreenBarManager.getPositionY(selectFrame.startBarId, selectFrame.startGridIndexWithinBar, ref positionY))
                {
                    CDebug.WARNLOG("notifyFrameStartPosition: failed to getPositionY");
                    return;
                }
                startY = positionY;
            }
            else
            {
                if (isValid) //正常に算出できるなら画面外
                    startY = -1;
                else         //無効値が帰ってきたら、非常に大きな上限に達している
                    startY = fScreenBarManager.visibleHeight + 1;
            }

            selectFrame.startX = startX;
            selectFrame.startY = startY;
        }

        /// <summary>
        /// 枠選択を解除する
        /// </summary>
        public void clearSelectFrame()
        {
            fSelectFrameManager.clearFrame();
            updateScreen();
        }

        /// <summary>
        /// 動かせるノーツを作成する
        /// </summary>
        /// <param name="tipIdList">指定したノーツid</param>
        public void createMovableTip(List<int> tipIdList)
        {
            // Maps a score link id to the movable id of the first selected note seen on that link;
            // when the note at the other end arrives, the pair is joined as a movable link.
            Dictionary<int, int> tipLinkConvertTable = new Dictionary<int, int>(); //scoreID, movableScreenID
            List<CTip> tipList = new List<CTip>();
            foreach (var tipId in tipIdList)
            {
                CTip tip = fScoreManager.getTip(tipId);
                if (tip != null)
                    tipList.Add(tip);
            }

            // The bar walk below only moves forward, so it relies on this order putting notes of
            // earlier bars first.
            tipList.Sort(CTip.Compare);

            if (tipList.Count == 0)
                return;

            // currentY starts at the bottom of the visible panel in whole-score terms and drops by
            // each passed bar's height, giving the bottom edge of the current note's bar; e.g.
            // lower 0 and visibleHeight 600 with two 400 px bars passed gives 600 - 800 = -200.
            int currentY = fScreenBarManager.getDrawLowerPosition() + fScreenBarManager.visibleHeight;
            int numOfBar = fScoreManager.getNumOfBar();

            int currentBarIndex = 0;
            int movableTipId = 0;
            foreach (var tip in tipList)
            {
                // A missing bar ends the whole call without notifying or repainting, and movable
                // notes already added stay in the manager.
                while (fScoreManager.getBarIndex(tip.placeBarId) != currentBarIndex)
                {
                    int barId = fScoreManager.getBarId(currentBarIndex);
                    CBar bar = fScoreManager.getBar(barId);
                    if (bar == null)
                    {
                        CDebug.WARNLOG("CScoreScreenUpdate::createMovableTip bar not found barId:" + barId);
                        return;
                    }
                    currentY -= fScreenBarManager.getBarHeight(bar.numeratorOfBeat, bar.denominatorOfBeat);

                    currentBarIndex++;
                }
                int nowBarId = fScoreManager.getBarId(currentBarIndex);
                CBar nowBar = fScoreManager.getBar(nowBarId);
                if (nowBar == null)
                {
                    CDebug.WARNLOG("CScoreScreenUpdate::createMovableTip bar not found nowBarId:" + nowBarId);
                    return;
                }
                int barHeight = fScreenBarManager.getBarHeight(nowBar.numeratorOfBeat, nowBar.denominatorOfBeat);


                // Notes on lanes not shown and notes whose grid offset reaches the bar's height
                // are skipped, and they take no movable id, so ids stay consecutive from 0.
                if (!fLaneManager.existLane(tip.placeLane))
                    continue;

                int placedGridPosY = fScreenBarManager.convertGridNumToPixel(tip.gridIndexWithinBar);
                if (barHeight <= placedGridPosY)
                    continue;

                float bpm = tip.getBpm();
                int speed = tip.getSpeed();
                int numOfObj = tip.getNumOfObj();
                // Zero is swapped for a default in each of the three values, so no movable note
                // carries 0 for bpm, speed or numOfObj.
                if (bpm == 0.0f)
                    bpm = 100.0f;
                if (speed == 0)
                    speed = 10;
                if (numOfObj == 0)
                    numOfObj = 1;

                // Y is the bar's bottom edge minus the grid offset in pixels, matching how
                // updateTipPosition places the same note.
                fMovableTipManager.addMovableTip(movableTipId, tip.placeLane, currentY - placedGridPosY, tip.isVertical, bpm, speed, numOfObj);

                // The first note seen on a link records its movable id; the second creates the
                // movable link from itself to that earlier note, chain kept as chain and any other
                // kind as long. A link whose other end was not selected or was skipped is never
                // created.
                if (tip.forwardLinkId >= 0)
                {
                    if (tipLinkConvertTable.ContainsKey(tip.forwardLinkId))
                    {
                        int linkedTipId = tipLinkConvertTable[tip.forwardLinkId];
                        CTipLink tipLink = fScoreManager.getTipLink(tip.forwardLinkId);
                        if (tipLink.linkType == CTipLink.ELinkType.eChain)
                            fMovableTipManager.createTipLink(CMovableTipLink.ELinkType.eChain, movableTipId, linkedTipId);
                        else
                            fMovableTipManager.createTipLink(CMovableTipLink.ELinkType.eLong, movableTipId, linkedTipId);
                    }
                    else
                        tipLinkConvertTable.Add(tip.forwardLinkId, movableTipId);
                }
                // Same pairing for the back link, so one note can close one link and open another.
                if (tip.backLinkId >= 0)
                {
                    if (tipLinkConvertTable.ContainsKey(tip.backLinkId))
                    {
                        int linkedTipId = tipLinkConvertTable[tip.backLinkId];
                        CTipLink tipLink = fScoreManager.getTipLink(tip.backLinkId);
                        if (tipLink.linkType == CTipLink.ELinkType.eChain)
                            fMovableTipManager.createTipLink(CMovableTipLink.ELinkType.eChain, movableTipId, linkedTipId);
                        else
                            fMovableTipManager.createTipLink(CMovableTipLink.ELinkType.eLong, movableTipId, linkedTipId);
                    }
                    else
                        tipLinkConvertTable.Add(tip.backLinkId, movableTipId);
                }



                ++movableTipId;
            }
            // Observers are notified only after all notes and links are in place, and the panel
            // then repaints.
            notifyCreateMovableTip();
            updateScreen();
        }

        /// <summary>
        /// 動かせるノーツをすべて削除する
        /// </summary>
        public void clearMovableTip()
        {
            fMovableTipManager.clearMovableTip();
            updateScreen();
        }

        /// <summary>
        /// 移動先情報を入力する
        /// </summary>
        /// <param name="movableTipId"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void setTargetMoveTip(int movableTipId, int x, int y)
        {
            // None of the three drag-target methods repaints the panel.
            fMovableTipManager.setTargetMoveTip(movableTipId, x, y);
        }

        /// <summary>
        /// 移動先の情報を削除する
        /// </summary>
        public void cancelTargetMoveTip()
        {
            fMovableTipManager.cancelTargetMoveTip();
        }

        public void moveTargetMoveTip(int x, int y)
        {
            fMovableTipManager.moveTargetMoveTip(x, y);
        }


        /// <summary>
        /// ノーツの選択状態を切り替える
        /// </summary>
        /// <param name="selectedTipIdList"></param>
        public void changeTipSelected(List<int> selectedTipIdList)
        {
            fScreenTipManager.changeTipSelected(selectedTipIdList);
            updateScreen();
        }

        /// <summary>
        /// すべてのノーツの選択状態を解除する
        /// </summary>
        public void changeAllTipUnSelected()
        {
            fScreenTipManager.changeAllTipUnselected();
            updateScreen();
        }

        /// <summary>
        /// 選択したノーツをコピーする
        /// </summary>
        public void copyMovableTip()
        {
            fMovableTipManager.copyMovableTipsAndTipLinks();
        }

        /// <summary>
        /// コピー済みノーツをMovableTipとして生成する
        /// </summary>
        public void changeCopiedTipsAndLinksToMovable()
        {
            // Passes which side the lanes currently show, taken from the lane manager at call
            // time.
            fMovableTipManager.changeCopiedTipsAndLinksToMovableObj(fLaneManager.isDisplayRedSide());
        }

        /// <summary>
        /// ドラッグ中のノーツの先頭ノーツidを登録する
        /// </summary>
        /// <param name="tipId"></param>
        public void setDraggedTip(int tipId)
        {
        }

        #region UpdateScreenの実装
        /// <summary>
        /// バーとノーツの表示を更新する
        /// </summary>
        public void updateScreen()
        {
            // Every position is rebuilt from manager state first; Refresh then invalidates the box
            // and repaints it at once, so painting sees the positions just computed.
            updateBarPosition();
            updateTipPosition();
            updateTipLinkPosition();
            updateSelectFrame();

            fPictureBox.Refresh();
        }

        /// <summary>
        /// バーの表示位置を更新する
        /// </summary>
        void updateBarPosition()
        {
            // Y starts at visibleHeight + drawFirstPositionOfFirstBar, the bottom of the first
            // drawn bar. Each bar's top is that value minus its height, and the loop stops once a
            // bottom is above the panel top (Y < 0). E.g. visibleHeight 600, offset 100 and 400 px
            // bars give tops 300 and -100, then stop.
            fScreenBarManager.clearBar();
            int nowPosY = fScreenBarManager.visibleHeight + fScreenBarManager.drawFirstPositionOfFirstBar;
            int numOfBar = fScoreManager.getNumOfBar();
            for (int barIndex = fScreenBarManager.drawFirstBarIndex; barIndex < numOfBar; barIndex++)
            {
                if (nowPosY < 0)
                    return;

                int id = fScoreManager.getBarId(barIndex);
                CBar bar = fScoreManager.getBar(id);
                if (bar == null)
                    return;

                int height = fScreenBarManager.getBarHeight(bar.numeratorOfBeat, bar.denominatorOfBeat);

                nowPosY -= height;

                fScreenBarManager.addBar(id, nowPosY);
            }
        }

        /// <summary>
        /// ノーツの表示位置を更新する
        /// </summary>
        void updateTipPosition()
        {
            // Same walk as updateBarPosition, but each note is placed relative to the bar's bottom
            // edge before the height is subtracted; notes on hidden lanes or with a grid offset
            // reaching the bar's height are left out.
            fScreenTipManager.clearTip();
            int nowPosY = fScreenBarManager.visibleHeight + fScreenBarManager.drawFirstPositionOfFirstBar;
            int numOfBar = fScoreManager.getNumOfBar();
            for (int barIndex = fScreenBarManager.drawFirstBarIndex; barIndex < numOfBar; barIndex++)
            {
                if (nowPosY < 0)
                    return;

                int id = fScoreManager.getBarId(barIndex);
                CBar bar = fScoreManager.getBar(id);
                if (bar == null)
                    return;


                int height = fScreenBarManager.getBarHeight(bar.numeratorOfBeat, bar.denominatorOfBeat);

                List<int> tipIdList = bar.getTipIdList();
                foreach (var tipId in tipIdList)
                {
                    CTip tip = fScoreManager.getTip(tipId);
                    if (!fLaneManager.existLane(tip.placeLane))
                        continue;
                    if (height <= tip.gridIndexWithinBar * fScreenBarManager.barMagnification)
                        continue;

                    bool isSelected = isSelectedTip(tipId);
                    fScreenTipManager.addTip(tipId, nowPosY - fScreenBarManager.convertGridNumToPixel(tip.gridIndexWithinBar), isSelected);
                }
                nowPosY -= height;
            }
        }

        /// <summary>
        /// ノーツリンクの表示位置を更新する
        /// </summary>
        private void updateTipLinkPosition()
        {
            // A link is added only when both notes exist and the back note's lane is shown and has
            // a left edge. It is dropped when the back note lies below the drawn range or the
            // forward note lies above the panel top. A back note above the top or a forward note
            // below the bottom still lets the link through.
            fScreenTipManager.clearTipLink();
            CIdAssignmentList<CTipLink> tipLinkList = fScoreManager.getTipLinkList();
            foreach (var tipLink in tipLinkList)
            {

                CTip backTip = fScoreManager.getTip(tipLink.backTipId);
                CTip forwardTip = fScoreManager.getTip(tipLink.forwardTipId);
                if (backTip == null || forwardTip == null)
                {
                    CDebug.WARNLOG("updateTipLinkPositionerr: failed to updateTipLink.\r\n backTip:null or forwardTip:null");
                    continue;
                }
                if (!fLaneManager.existLane(backTip.placeLane))
                    continue;

                int leftPosX = 0;

                if (!fLaneManager.getLaneLeftPositionX(backTip.placeLane, ref leftPosX))
                {
                    CDebug.WARNLOG("updateTipLinkPositionerr: failed to getLaneLeftPositionX.\r\n placeLane " + backTip.placeLane.ToString());
                    continue;
                }

                int gridWidth = backTip.width / 2;
                int chainWidth = tipLink.chainWidth / 2;

                int backY = 0;
                int forwardY = 0;
                bool backPositionYUnder0, backPositionYOverVisibleHeight;
                backPositionYUnder0 = backPositionYOverVisibleHeight = false;
                if (!getPositionY(backTip.placeBarId, backTip.gridIndexWithinBar, ref backY, ref backPositionYUnder0, ref backPositionYOverVisibleHeight))
                {
                    if (backPositionYUnder0)
                        backY = 0;
                    else if (backPositionYOverVisibleHeight)
                        continue;
                }

                bool forwardPositionYUnder0, forwardPositionYOverVisibleHeight;
                forwardPositionYUnder0 = forwardPositionYOverVisibleHeight = false;
                if (!getPositionY(forwardTip.placeBarId, forwardTip.gridIndexWithinBar, ref forwardY, ref forwardPositionYUnder0, ref forwardPositionYOverVisibleHeight))
                {
                    if (forwardPositionYUnder0)
                        continue;
                    else if (forwardPositionYOverVisibleHeight)
                        forwardY = fScreenBarManager.visibleHeight + forwardTip.height;
                }
                fScreenTipManager.addTipLink(tipLink.id);
            }

        }

        /// <summary>
        /// 選択枠の表示位置を更新する
        /// </summary>
        void updateSelectFrame()
        {
            // Only the start corner needs rebuilding; the end keeps the pixel point last given by
            // setFrameEndPosition.
            CSelectFrame selectFrame = fSelectFrameManager.getSelectFrame();
            if (selectFrame == null)
                return;

            setFrameStartPosition();
        }
        #endregion



        /// <summary>
        /// ノーツが選択されているかを返す
        /// </summary>
        /// <param name="tipId"></param>
        /// <returns></returns>
        private bool isSelectedTip(int tipId)
        {
            return false;
        }

        /// <summary>
        /// 指定したバーとグリッドの表示位置Yを算出する
        /// </summary>
        /// <returns>表示範囲内に算出できたか</returns>
        private bool getPositionY(int placeBarId, int placeGridIndex, ref int positionY, ref bool positionYUnder0, ref bool positionYOverVisibleHeight)
        {
            // Returns false with positionYOverVisibleHeight set when the grid comes before the
            // first drawn point in the score, which puts it below the panel. It returns false with
            // positionYUnder0 set when the grid is above the top or its bar is not reached. A
            // missing bar gives false with neither flag set.
            positionYUnder0 = false;
            positionYOverVisibleHeight = false;

            int placedBarIndex = fScoreManager.getBarIndex(placeBarId);
            if (placedBarIndex < fScreenBarManager.drawFirstBarIndex)
            {
                positionYOverVisibleHeight = true;
                return false;
            }
            // In the first drawn bar, the lowest drawFirstPositionOfFirstBar pixels are scrolled
            // off below, so grids under that offset are below the panel.
            if (placedBarIndex == fScreenBarManager.drawFirstBarIndex && placeGridIndex * fScreenBarManager.barMagnification < fScreenBarManager.drawFirstPositionOfFirstBar)
            {
                positionYOverVisibleHeight = true;
                return false;
            }

            int currentTopPosition = fScreenBarManager.visibleHeight + fScreenBarManager.drawFirstPositionOfFirstBar;
            int numOfBar = fScoreManager.getNumOfBar();
            for (int currentBarIndex = fScreenBarManager.drawFirstBarIndex; currentBarIndex < numOfBar; currentBarIndex++)
            {
                if (currentTopPosition < 0)
                {
                    positionYUnder0 = true;
                    return false;
                }
                int barId = fScoreManager.getBarId(currentBarIndex);
                CBar bar = fScoreManager.getBar(barId);
                if (bar == null)
                {
                    MessageBox.Show("error. barId not found.id:" + barId);
                    return false;
                }

                int barHeight = fScreenBarManager.getBarHeight(bar.numeratorOfBeat, bar.denominatorOfBeat);
                currentTopPosition -= barHeight;

                if (barId == placeBarId)
                {
                    // currentTopPosition + barHeight is the bar's bottom edge, and the grid offset
                    // is measured upward from it; e.g. visibleHeight 600, offset 100 and target in
                    // the second 400 px bar at grid 10, magnification 2, gives -100 + 400 - 20 =
                    // 280.
                    int tempPosY = currentTopPosition + barHeight - placeGridIndex * fScreenBarManager.barMagnification;
                    if (tempPosY < 0)
                    {
                        positionYUnder0 = true;
                        return false;
                    }

                    positionY = tempPosY;
                    return true;
                }
            }

            // Reached when the bar id is not among the bars from drawFirstBarIndex onward; it is
            // reported as above the top.
            positionYUnder0 = true;
            return false;
        }

        public void redraw(Graphics graphic)
        {
            // Bars are painted first, so every layer drawn afterwards covers them.
            fScreenBarManager.drawBars(graphic);
            draw(graphic);
        }

        /// <summary>
        /// Later calls paint over earlier ones: notes cover links, movable notes, the frame and the
        /// guide note, and lane labels go on top of everything.
        /// </summary>
        private void draw(Graphics graphic)
        {
            fScreenTipManager.drawGuideTip(graphic);
            fSelectFrameManager.draw(graphic);
            fMovableTipManager.drawMovableTip(graphic);
            fScreenTipManager.drawTipLink(graphic);
            fScreenTipManager.drawTip(graphic);
            fLaneManager.drawLaneLabel(graphic);
        }
        #endregion
    }
}
