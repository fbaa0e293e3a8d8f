/*
 * Keeps the bars laid out on screen, keyed by bar id, and converts between a bar plus grid index
 * and a screen Y in pixels. Y grows downward: a bar's bottom is its positionY plus its height, and
 * grid indexes count upward from that bottom. A bar's height is barStandardHeight (grids per bar
 * times kPixelPerGrid, fixed in initialize) times barMagnification, scaled by the beat numerator
 * over the denominator, so initialize has to run before any height or position query. For a bar
 * that is not registered, the position is derived by walking bar indexes from the first registered
 * bar through CScoreManager. One shared instance is reached through GetInstance.
 */
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using RmsCreator.scoreManagement;

namespace RmsCreator.display
{
    /// <summary>
    /// RmsDesigner用画面描画、管理クラス
    /// </summary>
    internal class CScreenBarManager
    {
        /// <summary>
        /// One grid step is one pixel at magnification 1; every grid-to-pixel conversion multiplies
        /// or divides by this and by barMagnification.
        /// </summary>
        private const int kPixelPerGrid = 1;

        /// <summary>
        /// この描画処理時の譜面画面上の最も高い位置
        /// </summary>
        private int drawLowerPosition = 0;

        /// <summary>
        /// 描画内容の拡大表示倍率
        /// </summary>
        public int barMagnification { get; set; }

        /// <summary>
        /// 小節線ガイドの分割数
        /// </summary>
        public int guideBarDistDenominator { get; set; }

        /// <summary>
        /// 小節線ガイドを表示するかどうか
        /// </summary>
        public bool isGuideBarEnable { get; set; }

        public int visibleWidth { get; set; }
        public int visibleHeight { get; set; }

        public int drawFirstPositionOfFirstBar { get; set; }

        public int drawFirstBarIndex { get; set; }


        /// <summary>
        /// 最低限の小節の高さ
        /// </summary>
        private int barStandardHeight { get; set; }

        /// <summary>
        /// Only Clear removes entries; the off-screen calculations and isOutOfScreen use the first
        /// enumerated entry as their reference bar.
        /// </summary>
        private Dictionary<int, CScreenBar> fBarList = new Dictionary<int, CScreenBar>();

        private static CScreenBarManager myInstance = new CScreenBarManager();
        public static CScreenBarManager GetInstance()
        {
            return myInstance;
        }
        private CScreenBarManager() { }

        public void initialize(int guideDistDenominator, bool isGuideEnable, int barMagnification, int visibleWidth, int visibleHeight)
        {
            this.barMagnification = barMagnification;
            this.guideBarDistDenominator = guideDistDenominator;
            this.isGuideBarEnable = isGuideEnable;
            this.visibleWidth = visibleWidth;
            this.visibleHeight = visibleHeight;

            //初期値
            this.drawFirstPositionOfFirstBar = 0;
            this.drawFirstBarIndex = 0;

            CScoreManager scoreManager = CScoreManager.getInstance();
            // Computed once from the score's grid count per bar; heights do not follow a later
            // change to that count unless initialize runs again.
            this.barStandardHeight = convertNumOfGridTo1_MagnificationPixel(scoreManager.getGridNumPerBar());
            this.drawLowerPosition = 0;
        }
        /// <summary>
        /// Clears only the scroll state and the registered bars; magnification, guide settings,
        /// visible size and barStandardHeight are kept.
        /// </summary>
        public void reset()
        {
            this.drawFirstPositionOfFirstBar = 0;
            this.drawFirstBarIndex = 0;
            drawLowerPosition = 0;
            fBarList.Clear();
        }
        public void drawBars(Graphics graphic)
        {   
            foreach(var bar in fBarList.Values)
            {
                // Every bar is passed the 4/4 height as its reference, together with the guide
                // settings and visible width, whatever its own beat is.
                bar.draw(graphic, getBarHeight(4, 4), guideBarDistDenominator, isGuideBarEnable, visibleWidth);
            }            
        }

        public void clearBar()
        {
            fBarList.Clear();
        }

        /// 小節をリストに登録
        /// <param name="barId"></param>
        /// <param name="barPositionY"></param>
        /// <returns>すでに登録済みであった場合、falseが返る</returns>
        public bool addBar(int barId, int barPositionY )
        {
            // 既に登録されていたら終了
            if (fBarList.ContainsKey(barId))
            {
                return false;
            }
            CScreenBar bar = new CScreenBar(barId);
            bar.positionY = barPositionY;
            fBarList.Add(barId, bar);
            return true;
        }

        /// <summary>
        /// 小節下端のposYを返す処理
        /// 指定した小節が描画対象になければ、登録されているものを参照して位置を計算
        /// </summary>
        /// <param name="barId"></param>
        /// <param name="positionY"></param>
        /// <returns>位置計算できたらTrue、出来なかったらFalse</returns>
        public bool getBarLowestPosition(int barId, ref int positionY)
        {
            // An unregistered bar is located from the first registered bar; this can fail only
            // when no bar is registered or the score has no bar at a walked index.
            if (!fBarList.ContainsKey(barId))
            {
                if (!this.getBarLowestPositionOutOfScreen(barId, ref positionY))
                {
                    return false;
                }
                return true;
            }
            CScreenBar bar = fBarList[barId];
            // Bottom edge = top Y plus the bar's height, which CScreenBar works out from the 4/4
            // reference height.
            positionY = (bar.positionY + bar.getheight(getBarHeight(4, 4)));
            return true;
        }

        /// <summary>
        /// 登録されている小節をもとに、下端の位置を計算する
        /// </summary>
        /// <param name="barId"></param>
        /// <param name="positionY"></param>
        /// <returns></returns>
        private bool getBarLowestPositionOutOfScreen(int barId, ref int positionY)
        {
            if (fBarList.Count == 0)
            {
                CDebug.WARNLOG("ScreenBarManager.getBarLowestPositionOut", "barList.Count == 0");
                return false;
            }

			// The first registered bar is the reference, and its score index decides which way to
			// walk.
			var top = fBarList.ElementAt (0);
            int topBarId = top.Value.barId;

            var scoreManager = CScoreManager.getInstance();
            int topBarIndex = scoreManager.getBarIndex(topBarId);
            var topBar = scoreManager.getBar(topBarId);

            int targetBarIndex = scoreManager.getBarIndex(barId);
            // The walk starts at the reference bar's bottom; for example, top Y 100 and height 192
            // give 292. A target with the same index as the reference gets this value unchanged.
            int resultPositionY = fBarList.ElementAt(0).Value.positionY + getBarHeight(topBar.numeratorOfBeat, topBar.denominatorOfBeat);
            // 引数の小節が表示対象内のインデックスよりも後ろなら
            if (topBarIndex < targetBarIndex)
            {
                for (int index = topBarIndex; index != targetBarIndex; index++)
                {
                    int bId = scoreManager.getBarId(index);

                    var bar = scoreManager.getBar(bId);

                    // A missing bar stops the walk with false and leaves positionY as the caller
                    // passed it.
                    if (bar == null)
                    {
                            CDebug.WARNLOG("ScreenBarManager.getBarLowestPositionOut", "bar == null:1");
                            return false;
                    }

                    resultPositionY -= getBarHeight(bar.numeratorOfBeat, bar.denominatorOfBeat);
                }
            }
            else if (topBarIndex > targetBarIndex)
            {
                for (int index = topBarIndex - 1; index != targetBarIndex - 1; index--)
                {
                    int bId = scoreManager.getBarId(index);
                    var bar = scoreManager.getBar(bId);

                    if (bar == null)
                    {
                            CDebug.WARNLOG("ScreenBarManager.getBarLowestPositionOut", "bar == null:2");
                            return false;
                    }

                    resultPositionY += getBarHeight(bar.numeratorOfBeat, bar.denominatorOfBeat);
                }
            }
            positionY = resultPositionY;
            return true;
        }


        /// <summary>
        /// 渡された小節Idから、そのグリッドの表示される場所を計算する
        /// </summary>
        /// <param name="barId"></param>
        /// <param name="gridIndexWithinBar"></param>
        /// <param name="positionY"></param>
        /// <returns></returns>
        public bool getPositionY(int barId, int gridIndexWithinBar, ref int positionY)
        {
            int barLowestPosition = 0;
            if (!getBarLowestPosition(barId, ref barLowestPosition))
            {
                return false;
            }
            // Grids are measured upward from the bar's bottom: bottom 292, grid 48 and
            // magnification 2 give 292 − 96 = 196.
            positionY = barLowestPosition - convertGridNumToPixel(gridIndexWithinBar);
            return true;
        }

        /// <summary>
        /// 渡されたグリッドが表示可能かどうか
        /// </summary>
        /// <param name="barId"></param>
        /// <param name="gridIndexWithinBar"></param>
        /// <param name="isUpperScreen">上下どっちに見えない状態か</param>
        /// <returns></returns>
        public bool isOutOfScreen(int barId, int gridIndexWithinBar, ref bool isUpperScreen)
        {
            // 上下のどっちに見えないか：デフォルト値
            isUpperScreen = true;

            // 調査用変数
            int checkingPositionY = 0;

            // 指定した小節が登録されていなかったら
            if (!this.getBarLowestPosition(barId, ref checkingPositionY))
            {
                // 存在しない
                if (fBarList.Count == 0)
                {
                    // With no registered bars there is no reference, so the grid is reported as
                    // hidden, above the screen (the default).
                    return true;
                }
                // This branch runs only when the position could not be computed; the grid is then
                // placed above the screen when its bar comes after the first registered bar, and
                // below it otherwise.
                int firstBarId = fBarList.ElementAt(0).Value.barId;
                CScoreManager scoreManager = CScoreManager.getInstance();
                int firstBarIndex = scoreManager.getBarIndex(firstBarId);
                int barIndex = scoreManager.getBarIndex(barId);
                if (firstBarIndex < barIndex)
                {
                    isUpperScreen = true;
                }
                else
                {
                    isUpperScreen = false;
                }
                return true;
            }

            // 指定した小節が登録されていたら
            int positionYPx = checkingPositionY - convertGridNumToPixel(gridIndexWithinBar);

            // 下にある
            if (visibleHeight < positionYPx)
            {
                // A Y greater than visibleHeight is below the screen; Y exactly 0 or exactly
                // visibleHeight still counts as visible.
                isUpperScreen = false;
                return true;
            }
            // 上にある
            if (positionYPx < 0)
            {
                isUpperScreen = true;
                return true;
            }
            // The position lies within 0..visibleHeight, so the grid is on screen and
            // isUpperScreen keeps its default of true.
            return false;
        }

        /// <summary>
        /// ガイド線：指定地点のグリッドのインデックスを計算
        /// </summary>
        /// <param name="positionY"></param>
        /// <param name="placeBarId"></param>
        /// <param name="gridIndexWithinBar"></param>
        /// <returns></returns>
        public bool getGuideBarGridIndex(int positionY, ref int placeBarId, ref int gridIndexWithinBar)
        {
            int tempIndex = 0;
            foreach (CScreenBar bar in fBarList.Values)
            {
                // The first registered bar whose CScreenBar accepts the Y supplies the result;
                // only registered bars are searched.
                if (bar.getGuideBarGridIndex(
                    positionY,
                    getBarHeight(4, 4),
                    guideBarDistDenominator,
                    this.isGuideBarEnable,
                    barMagnification,
                    ref tempIndex))
                {
                    placeBarId = bar.barId;
                    gridIndexWithinBar = tempIndex;
                    return true;
                }
            }
            return false;
            
        }

        /// <summary>
        /// 対象の小節しか考慮しないバージョンではなく、全てを含めて場所を探す
        /// </summary>
        /// <param name="positionY"></param>
        /// <param name="placeBarId"></param>
        /// <param name="gridIndexWithinBar"></param>
        /// <returns></returns>
        public bool getGuideBarGridIndexInAllBar(int positionY, ref int placeBarId, ref int gridIndexWithinBar)
        {

            CScoreManager scoreManager = CScoreManager.getInstance();
            // Starts at the bottom of the view and walks up through every score bar by index,
            // subtracting each bar's height; the first bar whose top is above positionY contains
            // it. With lower 0, visible height 600 and 192-pixel bars at magnification 1, Y 500
            // falls in bar 0 at grid 600 − 500 = 100.
            int drawLower = this.getDrawLowerPosition() + visibleHeight;
            for (int i = 0; i < scoreManager.getNumOfBar(); i++)
            {
                int bId = scoreManager.getBarId(i);
                var bar = scoreManager.getBar(bId);
                int barHeight = getBarHeight(bar.numeratorOfBeat, bar.denominatorOfBeat);
                drawLower -= barHeight;
                if (positionY > drawLower)
                {
                    placeBarId = bId;
                    gridIndexWithinBar = this.convertPixelToGridNum(drawLower + barHeight - positionY);
                    return true;
                }
            }
            return false;
        }

        public bool getGridIndex(int positionY, ref int placeBarId, ref int gridIndexWithinBar)
        {
            int tempIndex = 0;
            // Same search as getGuideBarGridIndex, but without the guide settings, so the grid is
            // not restricted to guide divisions.
            foreach (CScreenBar bar in fBarList.Values)
            {
                if (bar.getGridIndex(
                    positionY,
                    getBarHeight(4, 4),
                    barMagnification,
                    ref tempIndex))
                {
                    placeBarId = bar.barId;
                    gridIndexWithinBar = tempIndex;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 譜面表示の一番下にあたる位置をゲット
        /// </summary>
        /// <returns>位置</returns>
        public int getDrawLowerPosition()
        {
            return drawLowerPosition;
        }

        /// <summary>
        /// 譜面表示の一番下にあたる位置をセット
        /// </summary>
        /// <param name="pos">位置</param>
        public void setDrawLowerPosition(int pos)
        {
            drawLowerPosition = pos;
        }

        /// <summary>
        /// 全小節の総和の高さを返す
        /// </summary>
        public int getSumOfAllBarHeight()
        {
            CScoreManager scoreManager = CScoreManager.getInstance();
            // Converts the score's total grid count to pixels at magnification 1, then scales by
            // barMagnification.
            return convertNumOfGridTo1_MagnificationPixel(scoreManager.getSumOfAllBarGridNum()) * barMagnification;
        }

        /// <summary>
        /// 指定されたBeatの分子・分母での小節の高さを返す
        /// </summary>
        public int getBarHeight(int numeratorOfBeat, int denominatorOfBeat)
        {
            // Multiplying before dividing keeps integer precision: 192 × 2 × 3 / 4 = 288 for a 3/4
            // bar at magnification 2. A zero denominator throws DivideByZeroException.
            return (barStandardHeight * barMagnification * numeratorOfBeat / denominatorOfBeat);
        }

        /// <summary>
        /// 小節内でのグリッドの数と拡大倍率から譜面画面上の高さを取得する
        /// </summary>
        public int convertGridNumToPixel(int gridNum)
        {
            return this.convertNumOfGridTo1_MagnificationPixel(gridNum) * barMagnification;
        }

        public int getScreenHeight()
        {
            return visibleHeight;
        }

        /// <summary>
        /// 譜面画面上の高さをx1倍のグリッドの数に変換する関数
        /// </summary>
        /// <param name="pixel"></param>
        /// <returns></returns>
        private int convertPixelToGridNum(int pixel)
        {
            // Integer division truncates toward zero, so 101 pixels at magnification 2 give grid
            // 50; a magnification of 0 throws.
            return pixel / kPixelPerGrid / barMagnification;
        }

        /// <summary>
        /// x1倍のgridNum個分のサイズを取得する関数
        /// </summary>
        /// <param name="gridNum"></param>
        /// <returns></returns>
        private int convertNumOfGridTo1_MagnificationPixel(int gridNum)
        {
            return gridNum * kPixelPerGrid;
        }
    }
}
