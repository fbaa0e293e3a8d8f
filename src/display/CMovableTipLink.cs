/*
 * Represents the drawn connection between a lower and an upper movable tip. Its lane comes from
 * the lower tip, its X and width come from the lane manager, and its vertical span comes from the
 * two tips' current Y values, so it follows the tips as they move without being updated itself. A
 * chain link is a narrow bar centred in the lane, and a long link covers the whole lane width.
 * Lanes that are not note lanes draw no link.
 */
using System.Drawing;
using RmsCreator.scoreManagement;

namespace RmsCreator.display
{
    /// <summary>
    /// 可動ObjのTip間をつなぐリンクを扱う
    /// </summary>
    class CMovableTipLink
    {
        /// <summary>
        /// Chain width in pixels, used both as the drawn width and to centre the chain within the
        /// lane.
        /// </summary>
        private const int kChainWidth = 6;      // チェーンリンクの幅
        private static CLaneManager fLaneManager = CLaneManager.getInstance();
        private CMovableTip fLowerTip;
        private CMovableTip fUpperTip;

        /// <summary>
        /// リンクのタイプ
        /// </summary>
        public enum ELinkType
        {
            eChain = 0,
            eLong
        }
        public ELinkType linkType { get; set; }


        /// <summary>
        /// リンク先のTip IDを返す
        /// </summary>
        public int upperTipId
        {
            get
            {
                // A missing tip reads as -1, which is also the value written out when link info is
                // saved.
                if (fUpperTip == null)
                {
                    return -1;
                }

                return fUpperTip.tipId;
            }
        }

        /// <summary>
        /// リンク元のTip IDを返す
        /// </summary>
        public int lowerTipId
        {
            get
            {
                if (fLowerTip == null)
                {
                    return -1;
                }

                return fLowerTip.tipId;
            }
        }

        /// <summary>
        /// CMovableTipLinkのコンストラクタ
        /// </summary>
        public CMovableTipLink(ELinkType linkType, CMovableTip lowerTip, CMovableTip upperTip)
        {
            this.linkType = linkType;
            fLowerTip = lowerTip;
            fUpperTip = upperTip;
        }

        /// <summary>
        /// リンクのX座標
        /// </summary>
        public int positionX
        {
            get
            {
                int laneLeftPositionX = 0;
                // If the lane cannot be placed, the link is drawn at X 0. This includes eNone,
                // which placeLane returns when there is no lower tip.
                if (false == fLaneManager.getLaneLeftPositionX(placeLane, ref laneLeftPositionX))
                {
                    return 0;
                }

                if (linkType == ELinkType.eLong)
                {
                    // ロングは当該レーンの左端にのみ表示する
                    return laneLeftPositionX;
                }

                int laneWidth = 0;
                if (false == fLaneManager.getLaneWidth(placeLane, ref laneWidth))
                {
                    return 0;
                }

                // Centres the chain in the lane: lane left 100 and lane width 30 give 100 + 15 - 3
                // = 112.
                return (laneLeftPositionX + (laneWidth / 2)) - ( kChainWidth / 2 );
            }
        }

        /// <summary>
        /// リンクのY座標
        /// </summary>
        public int posotionY
        {
            get
            {
                // The top edge is the upper tip's Y; without an upper tip the link starts at Y 0.
                if ((null == fUpperTip) && (null == fLowerTip))
                {
                    return 0;
                }

                if (null == fUpperTip)
                {
                    return 0;
                }

                return fUpperTip.positionY;
            }
        }

        /// <summary>
        /// リンクの幅
        /// </summary>
        public int width
        {
            get
            {
                if (linkType == ELinkType.eChain)
                {
                    return kChainWidth;
                }

                int laneWidth = 0;
                if (false == fLaneManager.getLaneWidth(placeLane, ref laneWidth))
                {
                    return 0;
                }

                return laneWidth;
            }
        }

        /// <summary>
        /// リンクの高さ
        /// </summary>
        public int height
        {
            get
            {
                // A missing top tip is treated as Y 0 and a missing bottom tip as Y 10000, so a
                // half-open link stretches to that edge; for example, only an upper tip at 300
                // gives a height of 9700.
                if ((null == fUpperTip) && (null == fLowerTip))
                {
                    return 10000;
                }

                int upperTipPosY = 0;
                int lowerTipPosY = 10000;

                if (null == fUpperTip)
                {
                    lowerTipPosY = fLowerTip.positionY;
                }
                else if (null == fLowerTip)
                {
                    upperTipPosY = fUpperTip.positionY;
                }
                else
                {
                    upperTipPosY = fUpperTip.positionY;
                    lowerTipPosY = fLowerTip.positionY;
                }

                return (lowerTipPosY - upperTipPosY);
            }
        }

        /// <summary>
        /// リンクの配置レーンを返す
        /// </summary>
        public CLane.ELaneType placeLane
        {
            get
            {
                if (null == fLowerTip)
                {
                    return CLane.ELaneType.eNone;
                }

                return fLowerTip.placeLane;
            }
        }

        /// <summary>
        /// リンクを描画する
        /// </summary>
        public void draw(Graphics graphic)
        {
            // The listed lanes and eNone draw nothing; every other lane type falls through and is
            // drawn as a note lane.
            switch (placeLane)
            {
                case CLane.ELaneType.eBpm:
                case CLane.ELaneType.eSpeed:
                case CLane.ELaneType.eNoLinkRedBarObj:
                case CLane.ELaneType.eNoLinkBlueBarObj:
                case CLane.ELaneType.eBGM:
                case CLane.ELaneType.numOfLane:
                case CLane.ELaneType.eNone:
                    return;
                default:
                    // 通常ノートのレーン
                    break;
            }

            // レーンから色を取得
            Color color = new Color();
            if (false == getColor(ref color))
            {
                return;
            }

            // Tipの描画
            Rectangle rect = new Rectangle(positionX, posotionY, width, height);           // 長方形
            // Fill alpha is 150, more transparent than the tips' 200; the manager draws links
            // before tips, so the tips are painted over them.
            SolidBrush solidBrush = new SolidBrush(Color.FromArgb(150, color)); // レーンの色で塗りつぶし
            graphic.FillRectangle(solidBrush, rect);                            // 描画
            solidBrush.Dispose();
        }

        // レーンタイプに関連付けられている色を取得する
        private bool getColor(ref Color color)
        {
            // Wraps the lane manager lookup so that a failed lookup leaves the caller's colour
            // untouched and returns false.
            Color rgb = new Color();
            if (false == fLaneManager.getLaneColor(placeLane, ref rgb))
            {
                return false;
            }

            color = rgb;

            return true;
        }
    }
}
