/*
 * A screen tip that carries its own lane, starting position, BPM, speed and object count, and
 * draws itself as a lane-coloured box with a label picked by its lane. The constructor records the
 * starting lane and Y both as the first values and as the current placeLane and positionY, then
 * asks the inherited lane manager for that lane's left X. Later changes go through the settable
 * placeLane, positionY, positionX and isVertical, while the first values stay fixed. draw looks up
 * the lane colour on every call and skips drawing entirely when none is found.
 */
using System.Drawing;
using RmsCreator.scoreManagement;

namespace RmsCreator.display
{
    class CMovableTip : CScreenTip
    {
        /// <summary>
        /// MemberwiseClone makes a shallow copy; every property declared in this class is a value
        /// type, so changing placeLane or positionX on the copy leaves the original unchanged.
        /// </summary>
        public CMovableTip Clone()
        {
            return (CMovableTip)MemberwiseClone();
        }

        /// <summary>
        /// Backs the overridden placeLane with a plain settable field; it holds eNone only until
        /// the constructor assigns firstPlaceLane.
        /// </summary>
        private CLane.ELaneType fPlaceLane = CLane.ELaneType.eNone;
        public override CLane.ELaneType placeLane
        {
            get { return fPlaceLane; }
            set { fPlaceLane = value; }
        }
        public bool isVertical { get; set; }
        public int linkedForwardMovableTipId { get; set; }
        /// <summary>
        /// firstPlaceLane and firstPositionY keep the construction values even after placeLane and
        /// positionY are changed.
        /// </summary>
        public CLane.ELaneType firstPlaceLane { get; private set; }
        public int firstPositionY { get; private set; }
        public float bpm { get; private set; }
        public int speed { get; private set; }

        /// <summary>
        /// Set from the lane's left edge only in the constructor; assigning placeLane later does
        /// not recompute it.
        /// </summary>
        public int positionX { get; set; }

        public int numOfObj { get; private set; }

        public CMovableTip(int tipId, CLane.ELaneType firstPlaceLane, int firstPositionY, bool isVertical, float bpm, int speed, int numOfObj)
            :base(tipId,0)
        {
            this.firstPlaceLane = firstPlaceLane;
            this.firstPositionY = firstPositionY;
            this.placeLane = firstPlaceLane;
            this.positionY = firstPositionY;
            this.isVertical = isVertical;
            this.bpm = bpm;
            this.speed = speed;
            this.numOfObj = numOfObj;

            // If the lane manager cannot give a left edge, a warning is logged and px stays 0, so
            // the tip sits at X = 0.
            int px = 0;
            if (!fLaneManager.getLaneLeftPositionX(placeLane, ref px))
            {
                CDebug.WARNLOG("CMovableTip: Failed to getLaneLeftPositionX x=" + placeLane);
            }
            this.positionX = px;
        }

        public override void draw(Graphics graphic)
        {
            Color color = new Color();
            if (!fLaneManager.getLaneColor(this.placeLane, ref color))
            {
                return;
            }
            // Box kWidth pixels wide and kHeight high, ending just above positionY, inset 1 pixel
            // from the lane edge.
            Rectangle drawRect = new Rectangle(this.positionX + 1, positionY - kHeight, kWidth, kHeight);
            // Alpha 200 makes the fill slightly translucent; laneBrush keeps this per-call brush
            // so it can still be disposed when brush is switched to the shared vertical brush.
            SolidBrush brush = new SolidBrush(Color.FromArgb(200, color));
            SolidBrush laneBrush = brush;
            // Vertical tips fill with the shared fVerticalTipBrush, but their borders and label
            // still use the lane colour.
            if (this.isVertical)
            {
                brush = fVerticalTipBrush;
            }
            // 縁取りのペン
            Pen penBorder = new Pen(Color.FromArgb(255, color));
            // Top and left edges use the full lane colour and right and bottom edges a faint alpha
            // 70 version, giving a lit edge and a shadowed edge.
            Pen penBorderShadow = new Pen(Color.FromArgb(70, color));
            graphic.FillRectangle(brush, drawRect);
            graphic.DrawLine(penBorder, drawRect.X, drawRect.Y, drawRect.Right, drawRect.Y);
            graphic.DrawLine(penBorder, drawRect.X, drawRect.Y, drawRect.X, drawRect.Bottom);
            graphic.DrawLine(penBorderShadow, drawRect.Right, drawRect.Y, drawRect.Right, drawRect.Bottom);
            graphic.DrawLine(penBorderShadow, drawRect.X, drawRect.Bottom, drawRect.Right, drawRect.Bottom);

            // 文字列を描く処理
            Rectangle stringRect = drawRect;
            // The label is drawn first in black, shifted one pixel right and down, then in
            // fTipStringBrush over the unshifted box, so the black copy shows as a drop shadow.
            stringRect.X += 1;
            stringRect.Y += 1;
            // Only the two unlinked bar lanes, the BPM lane and the speed lane get a label; a tip
            // on any other lane is drawn as a bare box.
            if (placeLane == CLane.ELaneType.eNoLinkBlueBarObj || placeLane == CLane.ELaneType.eNoLinkRedBarObj)
            {
                string noteStr = "" + numOfObj;
                graphic.DrawString(noteStr, fTipStringFont, Brushes.Black, stringRect, fTipStringFormat);
                graphic.DrawString(noteStr, fTipStringFont, fTipStringBrush, drawRect, fTipStringFormat);
            }
            else if (placeLane == CLane.ELaneType.eBpm)
            {
                string strBPM = bpm.ToString();
                graphic.DrawString(strBPM, fTipStringFont, Brushes.Black, stringRect, fTipStringFormat);
                graphic.DrawString(strBPM, fTipStringFont, fTipStringBrush, drawRect, fTipStringFormat);
            }
            else if (placeLane == CLane.ELaneType.eSpeed)
            {
                string str = speed.ToString();
                graphic.DrawString(str, fTipStringFont, Brushes.Black, stringRect, fTipStringFormat);
                graphic.DrawString(str, fTipStringFont, fTipStringBrush, drawRect, fTipStringFormat);
            }
            // 形簡略化魔法一時的
            Pen penBorderWhiteBig = new Pen(Color.FromArgb(255, 255, 255, 255), 2);
            graphic.DrawLine(penBorderWhiteBig, drawRect.X - 1, drawRect.Y - 1, drawRect.Right + 2, drawRect.Y - 1);
            graphic.DrawLine(penBorderWhiteBig, drawRect.X - 1, drawRect.Y - 1, drawRect.X - 1, drawRect.Bottom + 2);
            graphic.DrawLine(penBorderWhiteBig, drawRect.Right + 2, drawRect.Y - 1, drawRect.Right + 2, drawRect.Bottom + 2);
            graphic.DrawLine(penBorderWhiteBig, drawRect.X - 1, drawRect.Bottom + 2, drawRect.Right + 2, drawRect.Bottom + 2);
            // 描画ごとに作ったブラシとペンを解放する（共有の縦置き用ブラシは解放しない）
            laneBrush.Dispose();
            penBorder.Dispose();
            penBorderShadow.Dispose();
            penBorderWhiteBig.Dispose();
        }
    }
}
