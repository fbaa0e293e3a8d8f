/*
 * Owns the screen's single optional selection frame and hands it out through one shared instance.
 * createFrame builds the frame on first use and afterwards resets the existing one, and in both
 * cases collapses its start and end onto the given point. After reset or clearFrame, draw does
 * nothing and getSelectFrame returns null.
 */
using System.Drawing;

namespace RmsCreator.display
{
    class CSelectFrameManager
    {
        private CSelectFrame fSelectFrame;

        // シングルトン
        private static CSelectFrameManager myInstance = new CSelectFrameManager();
        public static CSelectFrameManager GetInstance()
        {
            return myInstance;
        }


        public void reset()
        {
            fSelectFrame = null;
        }


        /// <summary>
        /// 新規に選択範囲を作成するときの処理
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void createFrame(int x, int y, int barId, int gridIndexWithinBar)
        {
            // まだできていなかったら
            if (fSelectFrame == null)
            {
                this.fSelectFrame = new CSelectFrame(x,barId,gridIndexWithinBar);
            }
            // すでにできている状態だったら初期化
            else
            {
                fSelectFrame.setStartBarPosition(x, barId, gridIndexWithinBar);
            }
            // Start and end are the same point, so a new or reset frame has zero size until its
            // end is moved.
            fSelectFrame.startX = x;
            fSelectFrame.startY = y;
            fSelectFrame.endX = x;
            fSelectFrame.endY = y;
            
        }

        public CSelectFrame getSelectFrame()
        {
            return fSelectFrame;
        }

        public void clearFrame()
        {
            fSelectFrame = null;
        }

        public void draw(Graphics graphic)
        {
            if (fSelectFrame != null)
            {
                fSelectFrame.draw(graphic);
            }
        }
    }
}
