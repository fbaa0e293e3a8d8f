/*
 * Holds the movable tips and the links between them as one shared instance, together with a saved
 * copy of both that can later be restored onto a chosen side. Tips are keyed by their id. Links
 * are kept in an id-assigning list and hold the tip objects themselves, so moving a tip also moves
 * its links. A drag begins with setTargetMoveTip and continues through moveTargetMoveTip, which
 * snaps the dragged tip to a lane's left edge and a grid row and shifts every tip by the same
 * offset; cancelTargetMoveTip ends it. Save code reads plain records through
 * getMovableTipPositionList and getMovableTipLinkInfo.
 */
using System.Collections.Generic;
using System.Drawing;
using RmsCreator.scoreManagement;

namespace RmsCreator.display
{
    /// <summary>
    /// 可動ObjのTipを管理する
    /// </summary>
    class CMovableTipManager
    {
        /// <summary>
        /// targetMovableTipId and the last mouse position stay set after cancelTargetMoveTip; only
        /// isMoving decides whether they are used again.
        /// </summary>
        private int targetMovableTipId = -1;                                // 位置が変化するMovableTip (TipId) 
        private bool isMoving = false;                                      // マウスホイールによる画面変化が発生している？
        private int lastMovePosX = 0;                                       // 画面変化が起きる前の最後のマウスX座標
        private int lastMovePosY = 0;                                       // 画面変化が起きる前の最後のマウスY座標

        /// <summary>
        /// 可動ObjのTip情報
        /// </summary>
        private Dictionary<int, CMovableTip> fMovableTipList = new Dictionary<int, CMovableTip>();

        /// <summary>
        /// 可動Objの間のリンク情報
        /// </summary>
        private CIdAssignmentList<CMovableTipLink> fMovableTipLinkList = new CIdAssignmentList<CMovableTipLink>();

        /// <summary>
        /// コピー機能で保持している可動ObjのTip情報
        /// </summary>
        private Dictionary<int, CMovableTip> fCopiedMovableTipList = new Dictionary<int, CMovableTip>();

        /// <summary>
        /// コピー機能で保持している可動Objの間のリンク情報
        /// </summary>
        private CIdAssignmentList<CMovableTipLink> fCopiedMovableTipLinkList = new CIdAssignmentList<CMovableTipLink>();

        /// <summary>
        /// シングルトンクラス
        /// </summary> 
        /// <returns>シングルトンオブジェクト</returns>
        private static CMovableTipManager myInstance = new CMovableTipManager();
        public static CMovableTipManager GetInstance()
        {
            return myInstance;
        }

        /// <summary>
        /// リセット処理
        /// </summary>
        public void reset()
        {
            // 移動中フラグのリセット
            isMoving = false;

            // クリア
            fMovableTipList.Clear();
            fMovableTipLinkList.Clear();
            // Unlike clearMovableTip, this also drops the copied tips and links, so
            // existCopiedTips returns false afterwards.
            fCopiedMovableTipList.Clear();
            fCopiedMovableTipLinkList.Clear();
        }

        /// <summary>
        /// 自動生成フラグがオフの場合に、新たにスコアファイルを読み込んだ時に呼ばれる
        /// 可動ObjのTipとそのリンクの情報をクリアする
        /// </summary>
        public void clearMovableTip()
        {
            // Leaves the copy and the drag state alone, so a copy taken before loading a file can
            // still be restored.
            fMovableTipList.Clear();
            fMovableTipLinkList.Clear();
        }


        /// <summary>
        /// 可動ObjのTipを含むスコアファイルのレーン情報をコピーする
        /// </summary>
        public void copyMovableTipsAndTipLinks()
        {
            // 一旦ここでクリアする
            fCopiedMovableTipList.Clear();

            // Tip情報の移し替え
            foreach (var idTip in fMovableTipList)
            {
                // Each tip is cloned so that later moves of the live tips do not alter the copy;
                // the link list is replaced by its own Clone below rather than cleared here.
                CMovableTip tip = idTip.Value.Clone();
                fCopiedMovableTipList.Add(idTip.Key, tip);
            }

            // リンク情報の移し替え
            fCopiedMovableTipLinkList = fMovableTipLinkList.Clone();
        }

        /// <summary>
        /// コピーされているTipとリンクの情報を現在の可動ObjのTipとリンクの情報とする
        /// </summary>
        public void changeCopiedTipsAndLinksToMovableObj(bool movableObjSideIsRed)
        {
            // Tipの差し替え
            fMovableTipList.Clear();

            foreach (var idTip in fCopiedMovableTipList)    // 一度保持したコピー可動ObjのTipのデータを現在可動Objの情報として送り込む
            {
                CMovableTip tip = idTip.Value.Clone();

                CLaneManager laneManager = CLaneManager.getInstance();

                // Tips are cloned again on restore, so the copy survives repeated restores, and
                // each tip's lane is passed through convertLaneTypeSpecialSide with the side
                // chosen by movableObjSideIsRed.
                tip.placeLane = laneManager.convertLaneTypeSpecialSide(tip.placeLane, movableObjSideIsRed);      // 通常ノートorオブジェ  →  可動Obj

                fMovableTipList.Add(idTip.Key, tip);
            }

            // リンクの差し替え
            fMovableTipLinkList = fCopiedMovableTipLinkList.Clone();
        }

        /// <summary>
        /// コピーされているTipがあるか
        /// </summary>
        public bool existCopiedTips()
        {
            return (fCopiedMovableTipList.Count > 0);
        }

        /// <summary>
        /// 描画用フィールドを使って可動ObjのTipを追加する
        /// ファイル読み込み時に使用 
        /// </summary>
        public void addMovableTip(int movableTipId, CLane.ELaneType firstPlaceLane, int firstPositionY, bool isVertical, float bpm, int speed, int numOfObj)
        {
            CMovableTip tip = new CMovableTip(movableTipId, firstPlaceLane, firstPositionY, isVertical, bpm, speed, numOfObj);
            // Dictionary.Add throws ArgumentException for an id that is already present, so each
            // loaded id must be unique.
            fMovableTipList.Add(movableTipId, tip);
        }


        /// <summary>
        /// TipManagerで保持している全Tipの情報を返す(保存時に使用)
        /// </summary>
        public List<MovableTipPosition> getMovableTipPositionList()
        {
            List<MovableTipPosition> l = new List<MovableTipPosition>();

            foreach (var tip in fMovableTipList.Values)
            {
                var p = new MovableTipPosition();

                p.movableScreenTipId = tip.tipId;
                p.placedLane = tip.placeLane;
                p.positionY = tip.positionY;
                p.isVertical = tip.isVertical;
                p.linkedForwardMovableTipId = tip.linkedForwardMovableTipId;
                p.bpm = tip.bpm;
                p.speed = tip.speed;
                p.numOfObj = tip.numOfObj;

                l.Add(p);
            }

            return l;
        }

        /// <summary>
        /// ある座標に可動OjのTipが存在するか
        /// (マウスカーソルの表示形状・可動ObjのTipの選択で使用)
        /// </summary>
        public bool getTipOnMovableTip(int x, int y, ref int movableTipId)
        {
            // Returns the first tip, in dictionary order, whose rectangle contains the point; when
            // no tip does, movableTipId keeps its incoming value and false is returned.
            foreach (var tip in fMovableTipList.Values)
            {
                if (tip.isExist(x, y))
                {
                    movableTipId = tip.tipId;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 縦/スケール変更時に呼ばれる
        /// </summary>
        public void notifyScrollBarChange(int yGap)
        {
            // During a drag the scroll offset is not applied directly; instead the dragged tip is
            // re-snapped to the last mouse position, which moves every tip by the resulting gap.
            // Outside a drag, all tips shift by yGap.
            if (isMoving == true)
            {
                moveTargetMoveTip(lastMovePosX, lastMovePosY);
                return;
            }

            moveAllMovableTip(0, yGap);
        }

        /// <summary>
        /// 可動TipのIdを指定して、そのTipのY座標を更新する
        /// </summary>
        public void moveMovableTip(int movableTipId, int positionY)
        {
            // An unknown id only logs a warning. Only the named tip moves here, so the other tips
            // are not shifted with it.
            if (fMovableTipList.ContainsKey(movableTipId) == false)
            {
                CDebug.WARNLOG("moveMovableTip: not found movableTipId:" + movableTipId);
                return;
            }

            fMovableTipList[movableTipId].positionY = positionY;
        }

        /// <summary>
        /// 移動対象のTipを指定する
        /// </summary>
        public void setTargetMoveTip(int movableTipId, int x, int y)
        {
            // Only records state; nothing moves until moveTargetMoveTip runs, either directly or
            // through a scroll change.
            isMoving = true;
            targetMovableTipId = movableTipId;

            lastMovePosX = x;
            lastMovePosY = y;
        }

        /// <summary>
        /// 移動対象のTipを指定解除する
        /// </summary>
        public void cancelTargetMoveTip()
        {
            isMoving = false;
        }

        /// <summary>
        /// 指定した移動対象のTipをその座標まで移動し、他のTipも足並みそろえて移動する
        /// </summary>
        public void moveTargetMoveTip(int x, int y)
        {
            CScreenBarManager screenBarManager = CScreenBarManager.GetInstance();
            CLaneManager laneManager = CLaneManager.getInstance();

            // 移動位置のレーン情報の取得
            CLane.ELaneType posLane = laneManager.getLaneType(x);

            // 移動位置のレーンの左端におけるX座標の取得
            int laneLeftTipPosX = 0;
            // The return value is ignored, so a point outside every lane leaves laneLeftTipPosX at
            // 0 and the tips move toward X 0.
            laneManager.getLaneLeftPositionX(posLane, ref laneLeftTipPosX);

            // 移動位置のY座標
            int barId = 0;
            int gridIdx = 0;
            // The mouse Y is snapped to a bar and grid index and then converted back to that row's
            // Y, so tips move in whole grid steps.
            screenBarManager.getGuideBarGridIndex(y, ref barId, ref gridIdx);

            int posY = 0;
            screenBarManager.getPositionY(barId, gridIdx, ref posY);

            // 指定した移動先にスクリーンTipを移動する
            if (fMovableTipList.ContainsKey(targetMovableTipId) == false)
            {
                CDebug.WARNLOG("moveTargetMoveTip: not found targetMovableTipId:" + targetMovableTipId);
                return;
            }

            CMovableTip tip = fMovableTipList[targetMovableTipId];

            // Example: a target at X 100, Y 500 snapped to X 160, Y 480 gives gaps of 60 and -20,
            // and both are applied to every tip. Zero gaps return early and keep the previous last
            // position.
            int xGap = laneLeftTipPosX - tip.positionX;
            int yGap = posY - tip.positionY;
            if (xGap == 0 && yGap == 0)
            {
                return;
            }

            moveAllMovableTip(xGap, yGap);

            // ムーブ情報の記憶
            lastMovePosX = x;
            lastMovePosY = y;
        }


        /// <summary>
        /// スクリーンに表示されているTipを描画する
        /// </summary>
        public void drawMovableTip(Graphics graphic)
        {
            // 可動Objのレーンが存在しないスコアファイルを編集中ならば可動Objは描画しない
            foreach (var tip in fMovableTipList.Values)
            {
                // Only the first tip enumerated is checked: if its lane exists, drawing goes on,
                // otherwise the method returns. With no tips the loop does nothing and drawing
                // continues.
                if (CLaneManager.getInstance().existLane(tip.placeLane))
                {
                    break;
                }
                return;
            }

            // リンクを描画
            foreach (var link in fMovableTipLinkList)
            {
                // Links are drawn before tips so that the tips are painted on top.
                link.draw(graphic);
            }

            // 可動Objを描画
            foreach (var tip in fMovableTipList.Values)
            {
                tip.draw(graphic);
            }
        }

        /// <summary>
        /// 全譜面が占める全バーの高さ(配置済み可動Objを含む)を返す
        /// </summary>
        public int getAllBarHeightToPlacedMovableTip()
        {
            CScreenBarManager screenBarManager = CScreenBarManager.GetInstance();

            // Starts at the visible height and drops to the smallest tip Y. For example, visible
            // height 600, draw lower position 1000 and a highest tip at Y -200 give 1000 + 600 +
            // 200 = 1800. If no tip lies above 600, the result is the draw lower position alone.
            int topPositionY = screenBarManager.visibleHeight;
            foreach (var movableTip in fMovableTipList.Values)
            {
                if (movableTip.positionY < topPositionY)
                {
                    topPositionY = movableTip.positionY;
                }
            }

            return screenBarManager.getDrawLowerPosition() + screenBarManager.visibleHeight - topPositionY;
        }

        /// <summary>
        /// 可動Objのすべてを指定した位置の分だけ動かす
        /// </summary>
        private void moveAllMovableTip(int xGap, int yGap)
        {
            CLaneManager laneManager = CLaneManager.getInstance();

            foreach (var tip in fMovableTipList.Values)
            {
                // Each tip's lane is recomputed from its new X, so a horizontal move changes
                // placeLane, and with it the lane of any link whose lower tip this is.
                tip.positionX = tip.positionX + xGap;
                tip.placeLane = laneManager.getLaneType(tip.positionX);

                tip.positionY = tip.positionY + yGap;
            }
        }



        /// <summary>
        /// movableTipIdのTipから見て、linkedMovableTipIdのTipを指すリンク情報を格納する
        /// </summary>
        public int createTipLink(CMovableTipLink.ELinkType linkType, int movableTipId, int linkedMovableTipId)
        {
            // Returns -1 and adds nothing if either id is unknown; otherwise it returns the id
            // assigned by the link list.
            if ((fMovableTipList.ContainsKey(movableTipId) == false) ||
                (fMovableTipList.ContainsKey(linkedMovableTipId) == false))
            {
                return -1;
            }

            // Tip間でリンクが上下のどちらになるかを求める

            CMovableTip tip0 = fMovableTipList[movableTipId];
            CMovableTip tip1 = fMovableTipList[linkedMovableTipId];

            CMovableTip upperTip = null;
            CMovableTip lowerTip = null;
            // A smaller Y is higher on screen; when the Y values are equal, the linked tip becomes
            // the upper one.
            if (tip0.positionY < tip1.positionY)
            {
                // tip0が上
                upperTip = tip0;
                lowerTip = tip1;
            }
            else
            {
                // tip0が下
                upperTip = tip1;
                lowerTip = tip0;
            }

            // リンク情報の追加
            CMovableTipLink link = new CMovableTipLink(linkType, lowerTip, upperTip);
            return fMovableTipLinkList.Add(link);
        }

        /// <summary>
        /// TipManagerで保持しているリンク情報の情報を返す(保存時に使用)
        /// </summary>
        public List<MovableTipLinkInfo> getMovableTipLinkInfo()
        {
            List<MovableTipLinkInfo> l = new List<MovableTipLinkInfo>();

            // A link with a missing tip is saved with -1 for that side, through upperTipId and
            // lowerTipId.
            foreach (var link in fMovableTipLinkList)
            {
                MovableTipLinkInfo info = new MovableTipLinkInfo();
                info.linkType = link.linkType;
                info.upperMovableTipId = link.upperTipId;
                info.lowerMovableTipId = link.lowerTipId;

                l.Add(info);
            }

            return l;
        }


        /// <summary>
        /// スコアファイルの可動Tipを格納するクラス
        /// </summary>
        public class MovableTipPosition
        {
            /// <summary>
            /// Plain record for saving; its fields mirror the tip values copied in
            /// getMovableTipPositionList.
            /// </summary>
            public int movableScreenTipId;
            public CLane.ELaneType placedLane;
            public int positionY;
            public bool isVertical;
            public int linkedForwardMovableTipId;
            public float bpm;
            public int speed;
            public int numOfObj;
        }


        /// <summary>
        /// リンク情報を格納するクラス
        /// </summary>
        public class MovableTipLinkInfo
        {
            public CMovableTipLink.ELinkType linkType;           // リンクのタイプ
            public int upperMovableTipId;                       // リンクの上側のID
            public int lowerMovableTipId;                       // リンクの下側のID
        }
    }
}
