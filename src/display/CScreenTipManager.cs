/*
 * Holds the screen tips and tip links laid out for the current view, keyed by id, together with
 * one guide tip placed by setGuideTipPosition and a list of selected tip ids. Tips need to be
 * added before the links that join them, because addTipLink looks up both end tips in fTipList
 * once, when the link is created. drawTip re-applies the selection from fSelectedTipIdList on
 * every call, so a selection set through changeTipSelected survives clearTip and a re-add of the
 * tips. The hit tests return tips in dictionary enumeration order, taking the first match.
 */
using System.Collections.Generic;
using RmsCreator.scoreManagement;
using System.Drawing;

namespace RmsCreator.display
{
    class CScreenTipManager
    {
        CScoreManager fScoreManager = CScoreManager.getInstance();

        Dictionary<int, CScreenTip> fTipList = new Dictionary<int, CScreenTip>();

        CGuideTip fGuideTip = new CGuideTip();

        public bool fIsGuideTipVisible = true;

        Dictionary<int, CScreenTipLink> fTipLinkList = new Dictionary<int, CScreenTipLink>();

        List<int> fSelectedTipIdList = new List<int>();

        // **************************************************
        // シングルトン
        // **************************************************

        private static CScreenTipManager myInstance = new CScreenTipManager();
        public static CScreenTipManager GetInstance()
        {
            return myInstance;
        }
        /// <summary>
        /// The constructor is public, so besides the GetInstance one, other instances with their
        /// own separate lists can be created.
        /// </summary>
        public CScreenTipManager() { }

        /// <summary>
        /// Clears tips and links and shows the guide again, but keeps the selected id list, the
        /// guide tip's lane and position, and the move state.
        /// </summary>
        public void reset()
        {
            fTipList.Clear();
            fTipLinkList.Clear();
            fIsGuideTipVisible = true;
        }

        /// <summary>
        /// ガイド線の描画のオン・オフをチェンジ
        /// </summary>
        /// <param name="isVisible"></param>
        public void setGuideTipVisible(bool isVisible)
        {
            fIsGuideTipVisible = isVisible;
        }

        /// <summary>
        /// ガイドTipをセットする
        /// </summary>
        public void setGuideTipPosition(CLane.ELaneType laneType, int positionY)
        {
            fGuideTip.placeLane = laneType;
            fGuideTip.positionY = positionY;
        }

        /// <summary>
        /// ガイドTipの位置はなんでもいい
        /// 起こるTipによって縦か横かを変えたい
        /// </summary>
        /// <param name="isVertical"></param>
        public void changeGuideVerticalState(bool isVertical)
        {
            // Only the linked bar lanes keep the requested state; every other lane, listed or not,
            // falls through to default and forces horizontal.
            switch (fGuideTip.placeLane)
            {
                // リンクTip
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
                    break;
                // 通常Tip
                case CLane.ELaneType.eNoLinkBlueBarObj:
                case CLane.ELaneType.eBlueTopLeft:
                case CLane.ELaneType.eBlueTopCenter:
                case CLane.ELaneType.eBlueTopRight:
                default:
                    isVertical = false;
                    break;

            }


            fGuideTip.isVertical = isVertical;
        }

        /// <summary>
        /// ガイドTipと重なったTipを取得するActionListenerに使用
        /// </summary>
        /// <param name="tipId"></param>
        /// <returns></returns>
        public bool getTipOnGuideTip(ref int tipId)
        {
            foreach (CScreenTip tip in fTipList.Values)
            {
                // Lane and Y must match exactly, so a guide tip a single pixel off does not find
                // the tip.
                if (fGuideTip.placeLane == tip.placeLane && fGuideTip.positionY == tip.positionY)
                {
                    tipId = tip.tipId;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// ガイドTipを描画する
        /// </summary>
        /// <param name="graphic"></param>
        public void drawGuideTip(Graphics graphic)
        {
            if (fIsGuideTipVisible)
            {
                fGuideTip.draw(graphic);
            }
        }

        public void clearTip()
        {
            fTipList.Clear();
        }


        /// <summary>
        /// Tip追加する処理
        /// </summary>
        /// <param name="tipId"></param>
        /// <param name="positionY"></param>
        public void addTip(int tipId, int positionY, bool isSelected)
        {
            // A duplicate id is ignored; the tip already stored keeps its position and selection
            // flag.
            CScreenTip tip = new CScreenTip(tipId, positionY);
            tip.isSelected = isSelected;
            if (fTipList.ContainsKey(tipId))
            {
                return;
            }
            fTipList.Add(tipId, tip);
        }

        /// <summary>
        /// Clears only the per-tip flags; the next drawTip sets them again from fSelectedTipIdList.
        /// Use changeAllTipUnselected to clear the list itself.
        /// </summary>
        public void changeAllTipsUnselected()
        {
            foreach (var tip in fTipList.Values)
            {
                tip.isSelected = false;
            }
        }

        /// <summary>
        /// 選択範囲内に存在するTipのリストを取得する
        /// </summary>
        /// <returns></returns>
        public bool getExistTipIdList(int x, int y, int width, int height, out List<int> tipList)
        {
            // Always returns true; when no tip lies in the area, the list is empty.
            tipList = new List<int>();
            foreach (CScreenTip screenTip in fTipList.Values)
            {
                if (screenTip.isExist(x, y, width, height))
                {
                    tipList.Add(screenTip.tipId);
                }
            }
            return true;
        }


        /// <summary>
        /// 渡された場所に存在するTipのIdを返す
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="tipId"></param>
        /// <returns></returns>
        public bool getTip(int x, int y, ref int tipId)
        {
            foreach (CScreenTip screenTip in fTipList.Values)
            {
                if (screenTip.isExist(x, y))
                {
                    tipId = screenTip.tipId;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Tip群を描画する処理
        /// </summary>
        /// <param name="graphic"></param>
        public void drawTip(Graphics graphic)
        {
            // Every flag is reset first and then the listed ids are marked, so a flag set directly
            // on a tip does not survive a draw; selected ids not on screen are skipped.
            foreach (CScreenTip tip in fTipList.Values)
            {
                tip.isSelected = false;
            }
            foreach (int tipId in fSelectedTipIdList)
            {
                if (fTipList.ContainsKey(tipId))
                {
                    fTipList[tipId].isSelected = true;
                }
            }
            foreach (CScreenTip tip in fTipList.Values)
            {
                tip.draw(graphic);
            }
        }

        /// <summary>
        /// 選択されたTipをセットする処理
        /// </summary>
        /// <param name="selectedTipIdList"></param>
        public void changeTipSelected(List<int> selectedTipIdList)
        {
            // Stores the caller's list object rather than a copy, so the caller's later edits show
            // at the next drawTip, and changeAllTipUnselected empties the caller's list.
            fSelectedTipIdList = selectedTipIdList;
        }

        public void changeAllTipUnselected()
        {
            fSelectedTipIdList.Clear();
        }

        public void clearTipLink()
        {
            fTipLinkList.Clear();
        }

        /// <summary>
        /// Tipリンクを追加する処理
        /// </summary>
        /// <param name="tipLinkId"></param>
        public void addTipLink(int tipLinkId)
        {
            CTipLink tipLink = fScoreManager.getTipLink(tipLinkId); 
            if (tipLink == null)
            {
                return;
            }
            // An end tip missing from fTipList stays null, and CScreenTipLink then uses 0 or 10000
            // for that end.
            CScreenTip lowerTip = null;
            if(fTipList.ContainsKey(tipLink.backTipId)){
                lowerTip = fTipList[tipLink.backTipId];
            }

            
            CScreenTip upperTip = null;
            if(fTipList.ContainsKey(tipLink.forwardTipId)){
                upperTip = fTipList[tipLink.forwardTipId];
            }
            // A duplicate link id is ignored, even if its tips have changed since.
            if (fTipLinkList.ContainsKey(tipLink.id))
            {
                return;
            }
            // upperTip, the forward tip, goes to the constructor's second parameter, which
            // CScreenTipLink stores as fLowerTip; lowerTip, the back tip, goes to the third,
            // stored as fUpperTip.
            CScreenTipLink screenTipLink = new CScreenTipLink(tipLink,upperTip,lowerTip);
            fTipLinkList.Add(tipLink.id, screenTipLink);
        }

        /// <summary>
        /// TipLink群を描画する処理
        /// </summary>
        /// <param name="graphic"></param>
        public void drawTipLink(Graphics graphic)
        {
            foreach (CScreenTipLink tipLink in fTipLinkList.Values)
            {
                tipLink.draw(graphic);
            }
        }

        /// <summary>
        /// メッセージTipの移動可能Tipをセットする処理
        /// </summary>
        /// <param name="tipId"></param>
        bool fIsMoving;
        int fMoveTargetTip;
        /// <summary>
        /// Records the target id and raises the moving flag; cancelMoveTargetTip lowers only the
        /// flag and keeps the last id.
        /// </summary>
        public void setMoveTargetTip(int tipId)
        {
            fIsMoving = true;
            fMoveTargetTip = tipId;
        }

        public void cancelMoveTargetTip()
        {
            fIsMoving = false;
        }
    }
}
