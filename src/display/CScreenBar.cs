/*
 * Represents one bar on the score panel. It keeps the bar id and the bar's top Y, and looks the
 * bar up in the score manager on each call to read its time signature. From that it derives the
 * bar's pixel height, draws the bar line, a large faded bar number and the guide and beat lines,
 * and maps a Y inside the bar to a grid index counted upward from its bottom. Heights scale a
 * caller-supplied 4/4 reference height by numerator over denominator. All pens, the font, the
 * brush and the string format are static and shared by every instance.
 */
using RmsCreator.scoreManagement;

namespace RmsCreator.display
{
    class CScreenBar
    {
        static CLaneManager fLaneManager = CLaneManager.getInstance();
        static CScoreManager fScoreManager = CScoreManager.getInstance();

        int fBarId;

        //横端から横端まで引かれる線のペン
        static System.Drawing.Pen fBarLinePen = new System.Drawing.Pen(System.Drawing.Color.White, 2.0f);

        //横端から横端まで引かれるガイド線（最も細い灰色）のペン
        static System.Drawing.Pen fGuideLinePen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(64, 64, 64), 0.5f);

        //拍の位置に引かれる線（やや白っぽい灰色）のペン
        static System.Drawing.Pen fBeatLinePen = new System.Drawing.Pen(System.Drawing.Color.Gray, 1f);

        //小節数を描くフォント
        static System.Drawing.Font fBarNumberFont = new System.Drawing.Font("Batang", 50, System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Bold);

        //小節数を描くブラシ
        static System.Drawing.Brush fBarNumberBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(80, 255, 255, 255));

        //小節数を描くフォームの形式
        static System.Drawing.StringFormat fBarNumberFormat = new System.Drawing.StringFormat();

        /// <summary>
        /// Top edge on screen; the bar spans positionY to positionY + getheight(...), and the -10
        /// given by the constructor stays until the owner sets it.
        /// </summary>
        public int positionY { get; set; }


        public CScreenBar(int id)
        {
            fBarId = id;
            positionY = -10;

            // Writes the shared static format on every construction; the values are the same each
            // time.
            fBarNumberFormat.LineAlignment = System.Drawing.StringAlignment.Center;
            fBarNumberFormat.Alignment = System.Drawing.StringAlignment.Center;
        }

        public int barId
        {
            get { return fBarId; }
        }

        /// <summary>
        /// 指定した位置にバーを描く関数
        /// </summary>
        /// <param name="graphic"></param>
        /// <param name="barBeat4_4Height"></param>
        /// <param name="guideDistDenominator"></param>
        /// <param name="isGuideEnable"></param>
        /// <param name="visibleWidth"></param>
        public void draw(System.Drawing.Graphics graphic, int barBeat4_4Height, int guideDistDenominator, bool isGuideEnable, int visibleWidth)
        {
            int barIndex = fScoreManager.getBarIndex(this.barId);

            CBar bar = fScoreManager.getBar(this.barId);
            if (bar == null)
                return;

            int totalLaneWidth = fLaneManager.getSumOfAllLaneWidth();
            // The number's text area is limited to the visible width, while the lines span the
            // full lane width.
            int width = totalLaneWidth > visibleWidth ? visibleWidth : totalLaneWidth;
            System.Drawing.Rectangle barDrawRange = new System.Drawing.Rectangle(0, this.positionY, width, getheight(barBeat4_4Height));
            //---------小節数の描画-----------
            graphic.DrawString(convTo3Digit(barIndex), fBarNumberFont, fBarNumberBrush, barDrawRange, fBarNumberFormat);

            //---------バー本体の描画---------
            graphic.DrawLine(fBarLinePen, 0, this.positionY, totalLaneWidth, this.positionY);

            //4分辺りの長さ、ガイドバーの間隔
            if (isGuideEnable)
            {
                // Guide lines step up from the bar's bottom by barBeat4_4Height /
                // guideDistDenominator, with nowDistance tracking the distance from the bottom. A
                // step landing on a multiple of a quarter of the 4/4 height is drawn as a beat
                // line. E.g. height 800 and denominator 8 give beat lines at 200, 400 and 600 and
                // guide lines at 100, 300, 500 and 700. guideDistDenominator must be non-zero.
                int heightOfOneBeat = barBeat4_4Height / 4;
                int heightInterval = barBeat4_4Height / guideDistDenominator;
                int nowDistance = heightInterval;
                for (int y = this.positionY + getheight(barBeat4_4Height) - heightInterval; y > this.positionY; y -= heightInterval)
                {
                    if (nowDistance % heightOfOneBeat == 0)
                    {
                        //割り切れる時，拍(一般的に4分)を描く

                        graphic.DrawLine(fBeatLinePen, 0, y, totalLaneWidth, y);
                    }
                    else
                    {
                        graphic.DrawLine(fGuideLinePen, 0, y, totalLaneWidth, y);
                    }
                    nowDistance += heightInterval;
                }
            }

        }

        /// <summary>
        /// このバーの高さを返す
        /// </summary>
        /// <returns></returns>
        public int getheight(int barBeat4_4Height)
        {
            CBar bar = fScoreManager.getBar(this.barId);
            if (bar == null)
            {
                CDebug.WARNLOG("error. barId not found.id:" + this.barId);
                return 0;
            }
            int numeratorOfBeat = bar.numeratorOfBeat;
            int denominatorOfBeat = bar.denominatorOfBeat;


            // Multiplies before dividing to keep precision; e.g. a 4/4 height of 800 for a 3/4 bar
            // gives 800 * 3 / 4 = 600, and a missing bar gives 0.
            return barBeat4_4Height * numeratorOfBeat / denominatorOfBeat;
        }

        /// <summary>
        /// 指定した座標がどのグリッドにあるのかを調べてくる
        /// </summary>
        /// <param name="posY"></param>
        /// <param name="barBeat4_4Height"></param>
        /// <param name="guideBarDistDenominator"></param>
        /// <param name="isGuideBarEnable"></param>
        /// <param name="pixelPerGrid"></param>
        /// <param name="gridIndexWithinBar"></param>
        /// <returns></returns>
        public bool getGuideBarGridIndex(int posY, int barBeat4_4Height, int guideBarDistDenominator , bool isGuideBarEnable ,int pixelPerGrid ,ref int gridIndexWithinBar)
        {
            // Accepts Y in (positionY, positionY + height]: the top edge is excluded and the
            // bottom edge included.
            if (posY > positionY + getheight(barBeat4_4Height) || posY <= positionY)
                return false;

            //posYより、下からどれくらい高さがあるか
            int gridNumHeight = (positionY + getheight(barBeat4_4Height) - posY) / pixelPerGrid;
            //ガイドバーの感覚がどれくらいか
            int guideBarDist = barBeat4_4Height / pixelPerGrid / guideBarDistDenominator;
            if(isGuideBarEnable)
                gridIndexWithinBar = gridNumHeight / guideBarDist * guideBarDist;
            else
                gridIndexWithinBar = gridNumHeight;
            return true;
        }

        /// <summary>
        /// 指定した座標がどのグリッドにあるのかを調べてくる
        /// </summary>
        /// <param name="posY"></param>
        /// <param name="barBeat4_4Height"></param>
        /// <param name="pixelPerGrid"></param>
        /// <param name="gridIndexWithinBar"></param>
        /// <returns></returns>
        public bool getGridIndex(int posY, int barBeat4_4Height, int pixelPerGrid, ref int gridIndexWithinBar)
        {
            if (posY > positionY + getheight(barBeat4_4Height) || posY <= positionY)
                return false;

            //posYより、下からどれくらい高さがあるか
            int gridNumHeight = (positionY + getheight(barBeat4_4Height) - posY) / pixelPerGrid;
            // Same bounds and count as getGuideBarGridIndex, but with no snapping to guide lines.
            gridIndexWithinBar = gridNumHeight;
            return true;
        }


        private CScreenBar() { }
        /// <summary>
        /// Pads 0 to 99 with leading zeros to three digits, e.g. 7 gives "007" and 42 gives "042";
        /// 100 and above print unchanged.
        /// </summary>
        private string convTo3Digit(int num)
        {
            if (num >= 100)
                return num.ToString();
            else if (num >= 10)
                return "0" + num.ToString();
            return "00" + num.ToString();
        }
    }
}
