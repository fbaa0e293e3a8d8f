/*
 * Draws the band that joins two linked tips as a translucent rectangle in the colour of the lane
 * of the link's forward tip. Horizontal placement also comes from that forward tip's lane: an
 * eLong link starts at the lane's left edge, an eChain link is kChainWidth wide, and other offsets
 * centre the band. The band starts at fUpperTip's Y and runs to fLowerTip's Y; a missing end is
 * treated as 0 at the top or 10000 at the bottom. Tip and lane lookups go through the shared
 * CScoreManager and CLaneManager instances, and a failed lookup falls back to 0, eNone or no
 * drawing.
 */
using System.Drawing;
using RmsCreator.scoreManagement;

namespace RmsCreator.display
{
    class CScreenTipLink
    {
        // リンクの幅
        const int kChainWidth = 6;

        static CLaneManager fLaneManager = CLaneManager.getInstance();
        static CScoreManager fScoreManager = CScoreManager.getInstance();

        CScreenTip fLowerTip;
        CScreenTip fUpperTip;
        CTipLink fTipLink;

        /// <summary>
        /// Keeps the tips in argument order: the second argument becomes fLowerTip and the third
        /// becomes fUpperTip.
        /// </summary>
        public CScreenTipLink(CTipLink tipLink,CScreenTip lowerTip,CScreenTip upperTip)
        {
            fLowerTip = lowerTip;
            fUpperTip = upperTip;
            fTipLink = tipLink;
        }
        private CScreenTipLink()
        {
        }

        /// <summary>
        /// 始点Tipが置いてあるレーンから算出した場所をゲット
        /// </summary>
        public int positionX
        {
            get 
            {
                // Every read repeats the score and lane lookups, so the band follows the forward
                // tip if its lane changes.
                if (fTipLink == null)
                {
                    return 0;
                }
                var tip = fScoreManager.getTip(fTipLink.forwardTipId);
                if (tip == null)
                {
                    return 0;
                }
                CLane.ELaneType laneType = tip.placeLane;
                int posX = 0;
                if (!fLaneManager.getLaneLeftPositionX(laneType, ref posX))
                {
                    return 0;
                }
                else if (fTipLink.linkType == CTipLink.ELinkType.eLong)
                {
                    return posX;
                }
                // For a non-eLong link in a lane with left edge 120 and width 40, the result is
                // 120 + 20 − 3 = 137, a 6-pixel band centred on X 140.
                int width = 0;
                if (!fLaneManager.getLaneWidth(laneType, ref width))
                {
                    return 0;
                }
                // Subtracting half of kChainWidth centres the band in the lane.
                return posX + width / 2 - kChainWidth / 2; 


            }
        }

        /// <summary>
        /// Linkを表示するうえで調べるべきTipの場所をゲット
        /// </summary>
        public int posotionY
        { 
            get
            {
                // Without an upper tip the band starts at Y 0, the top of the drawing surface.
                if (fUpperTip == null && fLowerTip == null)
                {
                    return 0;
                }
                else if (fUpperTip == null)
                {
                    return 0;
                }
                else
                {
                    return  fUpperTip.positionY;
                }
            }
        }

        public int width
        {
            get
            {
                if (fTipLink == null)
                {
                    return 0;
                }
                else if (fTipLink.linkType == CTipLink.ELinkType.eChain)
                {
                    return kChainWidth;
                }

                // Any link type other than eChain takes the full width of the forward tip's lane.
                var tip = fScoreManager.getTip(fTipLink.forwardTipId);
                if (tip == null)
                {
                    return 0;
                }
                int width = 0;
                if (!fLaneManager.getLaneWidth(tip.placeLane,ref width))
                {
                    return 0;
                }
                return width;

            }
        }

        public int height
        {
            get
            {
                if (fUpperTip == null && fLowerTip == null)
                {
                    // With neither end present, the band is 10000 pixels tall from Y 0.
                    return 10000;
                }
                int positionYUpper = 0;
                int positionYLower = 10000;

                // A missing end keeps its default: a missing lower tip leaves the bottom at 10000,
                // so an upper tip at 200 gives a height of 9800.
                if (fUpperTip == null)
                {
                    positionYLower = fLowerTip.positionY;
                }
                else if (fLowerTip == null)
                {
                    positionYUpper = fUpperTip.positionY;
                }
                else
                {
                    positionYUpper = fUpperTip.positionY;
                    positionYLower = fLowerTip.positionY;
                }

                return positionYLower - positionYUpper;

            }
        }

        public CLane.ELaneType placeLane
        {
            get 
            {
                if (fTipLink == null)
                {
                    return CLane.ELaneType.eNone;
                }
                var tip = fScoreManager.getTip(fTipLink.forwardTipId);
                if (tip == null)
                {
                    return CLane.ELaneType.eNone;
                }
                return tip.placeLane;
            }
        }

        /// <summary>
        /// 描画を行う処理
        /// </summary>
        /// <param name="graphic"></param>
        public void draw(Graphics graphic)
        {
            Color color = new Color();
            // When the lane colour cannot be found, nothing is drawn.
            if (!this.getColor(ref color))
            {
                return;
            }
            Rectangle drawRect = new Rectangle(positionX, posotionY, width, height);
            // Alpha 150 lets the notes beneath stay visible.
            SolidBrush brush = new SolidBrush(Color.FromArgb(150, color));
            graphic.FillRectangle(brush, drawRect); 
            brush.Dispose();
        }

        /// <summary>
        /// 所属しているレーンが持つ色を取得する
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        private bool getColor(ref Color color)
        {
            // The colour is taken from the forward tip's lane; on any failed lookup, color keeps
            // the caller's value and false is returned.
            if (fTipLink == null)
            {
                return false;
            }
            var tip = fScoreManager.getTip(fTipLink.forwardTipId);
            if (tip == null)
            {
                return false;
            }
            Color colorTemp = new Color();
            if (!fLaneManager.getLaneColor(tip.placeLane, ref colorTemp))
            {
                return false;
            }
            color = colorTemp;
            return true;
        }
    }
}
