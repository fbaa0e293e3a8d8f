/*
 * Answers read-only questions about the score panel by forwarding them to the shared bar, note,
 * movable-note, frame, lane and score managers. The questions are which note, movable note or
 * guide note lies under a point, which bar and grid a Y coordinate falls on, where the selection
 * frame is, and the panel's overall sizes. It keeps no screen state of its own; each field holds
 * another manager's instance, fetched once when the single static instance is built. Results
 * therefore reflect whatever those managers hold at call time. Pixel positions of movable notes
 * and frame corners are turned into lane, bar id and grid index values, and link data is copied
 * into this class's own plain types.
 */
using RmsCreator.scoreManagement;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RmsCreator.display
{
    class CScoreScreenChecker
    {
        /// <summary>
        /// Built during static initialisation of the type; the field initializers below run then
        /// and take each manager's instance once for the object's whole life.
        /// </summary>
        private static CScoreScreenChecker myInstance = new CScoreScreenChecker();
        CScreenBarManager fScreenBarManager = CScreenBarManager.GetInstance();
        CScreenTipManager fScreenTipManager = CScreenTipManager.GetInstance();
        CMovableTipManager fMovableTipManager = CMovableTipManager.GetInstance();
        CSelectFrameManager fSelectFrameManager = CSelectFrameManager.GetInstance();
        CScoreManager fScoreManager = CScoreManager.getInstance();
        CLaneManager fLaneManager = CLaneManager.getInstance();

        CTip fOriginalDraggedTip = new CTip(CLane.ELaneType.eNone, 0, 0, false);



        /// <summary>
        /// Private, so the instance returned by GetInstance is the only one.
        /// </summary>
        private CScoreScreenChecker() { }
        public static CScoreScreenChecker GetInstance() { return myInstance; }

        /// <summary>
        /// 計算に使うPictureBoxを受け取る
        /// </summary>
        /// <param name="targetPictureBox"></param>
        public void initialize(PictureBox targetPictureBox)
        {
        }

        /// <summary>
        /// ガイドTipの上にMouseがあったか判定する
        /// </summary>
        /// <param name="mouseX"></param>
        /// <param name="mouseY"></param>
        /// <param name="tipId">Mouseが存在するならTipのId,MouseがTipに存在しないときは-1</param>
        /// <returns>Tipが存在したか</returns>
        public bool getTipOnGuideTip(int mouseX, int mouseY, ref int tipId)
        {
            // The guide note's position is set through the note manager by the updater's
            // moveGuideTip, so the question is delegated there and tipId is written through by
            // reference.
            return fScreenTipManager.getTipOnGuideTip(ref tipId);
        }

        /// <summary>
        /// 楽譜パネルのマウスの位置にノーツが存在するか判定する
        /// </summary>
        /// <param name="mouseX"></param>
        /// <param name="mouseY"></param>
        /// <param name="tipId">Mouseが存在するならTipのId,MouseがTipに存在しないときは-1</param>
        /// <returns>Tipが存在したか</returns>
        public bool getTipOnMouse(int mouseX, int mouseY, ref int tipId)
        {
            // The note manager compares the point against the note positions it was given by the
            // updater's updateTipPosition, so a hit reflects the last updateScreen call.
            return fScreenTipManager.getTip(mouseX, mouseY, ref tipId);
        }

        /// <summary>
        /// 楽譜パネルのマウスの位置にMovableTipが存在するか判定する
        /// </summary>
        /// <param name="mouseX"></param>
        /// <param name="mouseY"></param>
        /// <param name="tipId">Mouseが存在するならTipのId,MouseがTipに存在しないときは-1</param>
        /// <returns>MovableTipが存在したか</returns>
        public bool getTipOnMovableTip(int mouseX, int mouseY, ref int tipId)
        {
            return fMovableTipManager.getTipOnMovableTip(mouseX, mouseY, ref tipId);
        }

        /// <summary>
        /// 指定した範囲のノーツのIdのリストを返す
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="tipList"></param>
        /// <returns></returns>
        public bool getExistTipIdList(int x, int y, int width, int height, out List<int> tipList)
        {
            // The rectangle is in panel pixels; tipList is an out argument, so the manager must
            // assign it on every path, including when it returns false.
            return fScreenTipManager.getExistTipIdList(x, y, width, height, out tipList);
        }

        /// <summary>
        /// すべてのレーンの横幅を足しあわせた場合の横幅を返す
        /// </summary>
        /// <returns></returns>
        public int getSumOfAllLaneWidth()
        {
            return fLaneManager.getSumOfAllLaneWidth();
        }

        /// <summary>
        /// バーのidを返す
        /// </summary>
        /// <param name="positionY"></param>
        /// <returns></returns>
        public bool getBarId(int positionY, ref int barId)
        {
            // Only the bar id is wanted, so the grid index that getGuideBarGridIndex also produces
            // goes into this local and is dropped.
            int tempIndex = 0;
            return fScreenBarManager.getGuideBarGridIndex(positionY, ref barId, ref tempIndex);
        }

        /// <summary>
        /// すべてのバーの高さを足し合わせたものを返す
        /// </summary>
        /// <returns></returns>
        public int getSumOfAllBarHeight()
        {
            return fScreenBarManager.getSumOfAllBarHeight();
        }

        /// <summary>
        /// 枠選択しているときの位置情報を返す
        /// </summary>
        /// <param name="startLane"></param>
        /// <param name="startBarId"></param>
        /// <param name="startGridIndexWithinBar"></param>
        /// <param name="endLane"></param>
        /// <param name="endBarId"></param>
        /// <param name="endGridIndexWithinBar"></param>
        /// <returns></returns>
        public bool getFrame(ref CLane.ELaneType startLane, ref int startBarId, ref int startGridIndexWithinBar, ref CLane.ELaneType endLane, ref int endBarId, ref int endGridIndexWithinBar)
        {
            // With no frame the method returns false and leaves every ref argument as the caller
            // passed it.
            CSelectFrame frame = fSelectFrameManager.getSelectFrame();
            if (frame == null)
                return false;
            // The frame stores its corners' X in pixels, so the lane is looked up from X on each
            // call; bar id and grid index were fixed when the updater set the corners.
            startLane = fLaneManager.getLaneType(frame.startX);
            startBarId = frame.startBarId;
            startGridIndexWithinBar = frame.startGridIndexWithinBar;

            endLane = fLaneManager.getLaneType(frame.endX);
            endBarId = frame.endBarId;
            endGridIndexWithinBar = frame.endGridIndexWithinBar;
            return true;
        }

        /// <summary>
        /// Snapshot of one movable note in score terms: bar id and grid index instead of the pixel
        /// Y the movable-note manager keeps, plus its lane, orientation, forward link id and the
        /// bpm, speed and numOfObj values copied from it.
        /// </summary>
        public class MovableTipInfo
        {
            public int movableScreenTipId;
            public CLane.ELaneType placedLane;
            public int barId, gridIndexWithinBar;
            public bool isVertical;
            public int linkedForwardMovableTipId;
            public float bpm;
            public int speed;
            public int numOfObj;
        }
        /// <summary>
        /// Builds a new list with one entry per position reported by the movable-note manager, in
        /// that order; with no movable notes the list is empty.
        /// </summary>
        public List<MovableTipInfo> getMovableTipInfo()
        {
            List<MovableTipInfo> infoList = new List<MovableTipInfo>();

            List<CMovableTipManager.MovableTipPosition> orgPositionList = fMovableTipManager.getMovableTipPositionList();
            foreach (var posInfo in orgPositionList)
            {
                MovableTipInfo info = new MovableTipInfo();
                info.movableScreenTipId = posInfo.movableScreenTipId;
                info.placedLane = posInfo.placedLane;
                // The pixel Y is converted to bar id and grid index across all bars and written
                // straight into the new entry's fields by reference; they start at 0, the field
                // default.
                fScreenBarManager.getGuideBarGridIndexInAllBar(posInfo.positionY, ref info.barId, ref info.gridIndexWithinBar);
                info.isVertical = posInfo.isVertical;
                info.linkedForwardMovableTipId = posInfo.linkedForwardMovableTipId;
                info.bpm = posInfo.bpm;
                info.speed = posInfo.speed;
                info.numOfObj = posInfo.numOfObj;
                infoList.Add(info);
            }
            return infoList;
        }
        /// <summary>
        /// Callers' view of the movable link kinds; getMovableTipLinkInfo maps eChain to eChain and
        /// every other kind to eLong.
        /// </summary>
        public enum ELinkType
        {
            eChain,
            eLong,
        }
        public class MovableTipLinkInfo
        {
            public ELinkType linkType;
            public int upperMovableTipId;
            public int lowerMovableTipId;
        }
        /// <summary>
        /// Produces one entry per link from the movable-note manager, in its order, as newly
        /// allocated objects.
        /// </summary>
        public List<MovableTipLinkInfo> getMovableTipLinkInfo()
        {
            List<MovableTipLinkInfo> infoList = new List<MovableTipLinkInfo>();
            var orgLinkInfo = fMovableTipManager.getMovableTipLinkInfo();
            
            foreach (var link in orgLinkInfo)
            {
                MovableTipLinkInfo info = new MovableTipLinkInfo();
                // Any kind other than eChain is reported as eLong, so a kind added later to
                // CMovableTipLink.ELinkType would show up here as eLong.
                if (link.linkType == CMovableTipLink.ELinkType.eChain)
                    info.linkType = ELinkType.eChain;
                else
                    info.linkType = ELinkType.eLong;
                info.lowerMovableTipId = link.lowerMovableTipId;
                info.upperMovableTipId = link.upperMovableTipId;

                infoList.Add(info);
            }

            return infoList;
        }

        /// <summary>
        /// 配置されているMovableTipのうち、楽譜を移動させないといけない距離を塗り潰したBarの高さを足しあげる
        /// </summary>
        /// <returns></returns>
        public int getAllBarHeightToPlacedMovableTip()
        {
            return fMovableTipManager.getAllBarHeightToPlacedMovableTip();
        }

        /// <summary>
        /// コピー済みのノーツがあるかを返す
        /// </summary>
        /// <returns></returns>
        public bool existCopiedTip()
        {
            return fMovableTipManager.existCopiedTips();
        }

        /// <summary>
        /// 楽譜パネルの下限座標を返す
        /// </summary>
        /// <returns></returns>
        public int getDrawLowerPosition()
        {
            // Lower bound of the drawn range in whole-score coordinates; the updater's
            // changeDrawFirstPosition sets it and changeScoreMagnification rescales it.
            return fScreenBarManager.getDrawLowerPosition();
        }

        /// <summary>
        /// 座標からガイドバー上での位置を計算する
        /// </summary>
        /// <returns>指定した座標がガイドバーの上かどうか</returns>
        public bool getGuideBarGridIndex(int positionY, ref int placeBarId, ref int gridIndexWithinBar)
        {
            // Unlike getBarId this also returns the grid index; the updater's moveGuideTip uses
            // both to snap the guide note onto a grid line.
            return fScreenBarManager.getGuideBarGridIndex(positionY, ref placeBarId, ref gridIndexWithinBar);
        }

        /// <summary>
        /// 楽譜パネルの高さを返す
        /// </summary>
        /// <returns></returns>
        public int getScreenHeight()
        {
            return fScreenBarManager.getScreenHeight();
        }

        /// <summary>
        /// 指定したバーの高さのピクセル数を返す
        /// </summary>
        /// <param name="numeratorOfBeat"></param>
        /// <param name="denominatorOfBeat"></param>
        /// <returns></returns>
        public int getBarHeight(int numeratorOfBeat, int denominatorOfBeat)
        {
            // The updater and CScreenBar add these heights in score order to find bar tops, so
            // every caller gets the same pixel height for the same time signature.
            return fScreenBarManager.getBarHeight(numeratorOfBeat, denominatorOfBeat);
        }


    }

}
