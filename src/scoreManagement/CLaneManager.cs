/*
 * Keeps the single, eagerly created layout of the score editor's vertical lanes. Each lane is 30
 * pixels wide and placed left to right in fLaneList order, so a lane's index times 30 is its left
 * edge and an x coordinate divided by 30 is its index. Only one side's lanes exist at a time: the
 * constructor builds the red side, and changeSide clears the list and rebuilds the red or the blue
 * set. Lookups by x or by lane type, lane-to-lane offsets, colors and drawing all read that same
 * list, so their answers change after a side switch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
namespace RmsCreator.scoreManagement
{
    public class CLaneManager
    {
        /// <summary>
        /// Created when the class is first used. getInstance hands out this one object, so all
        /// callers share the same lane list and side flag.
        /// </summary>
        private static CLaneManager myInstance = new CLaneManager();

        /// <summary>
        /// Every lane has this width. All position math divides or multiplies by it, and the lane
        /// builders pass it to each CLane.
        /// </summary>
        const int kLaneWidth = 30;
        /// <summary>
        /// Holds the lanes of the current side in screen order; a lane's position in the list is
        /// its column.
        /// </summary>
        List<CLane> fLaneList = new List<CLane>();

        /// <summary>
        /// Semi-transparent 1-pixel border drawn at the left edge of ordinary lanes. boldLine is
        /// the more opaque 2-pixel border for lanes flagged isLeftBold.
        /// </summary>
        private Pen defaultLine = new Pen(new SolidBrush(Color.FromArgb(150, 200, 200, 200)), 1f);
        private Pen boldLine = new Pen(new SolidBrush(Color.FromArgb(230, 200, 200, 200)), 2f);
        /// <summary>
        /// The constructor centers this both ways, so each label sits in the middle of its
        /// rectangle.
        /// </summary>
        private StringFormat fLaneLabelFormat = new StringFormat();
        private Font fLaneLabelFont = new Font("Yuanti SC Light", 7f, FontStyle.Bold);
        private Brush fLaneLabelBrush = new SolidBrush(Color.FromArgb(255, 51, 255, 51));
        private Rectangle fLabelAreaRect = new Rectangle();

        /// <summary>
        /// Read by position in addRedSideLane and addBlueSideLane, and by the numeric value of a
        /// lane type in getLaneColor, so entries must stay in this order: 2 shared, 11 red, 11
        /// blue, then one last color at index 24 used for the BGM lane.
        /// </summary>
        List<Color> fLaneColorList = new List<Color>();
        /// <summary>
        /// Starts true to match the red lanes the constructor builds; changeSide keeps it in step
        /// with the list.
        /// </summary>
        bool fDisplayRedSide = true;
        private CLaneManager()
        {
            fLaneColorList.Add( Color.FromArgb(160, 160, 160));//bpm
            fLaneColorList.Add( Color.FromArgb(160, 160, 160));//speed
            fLaneColorList.Add( Color.FromArgb(160, 160, 0));//red noLinkObj
            fLaneColorList.Add( Color.FromArgb(0, 160, 0));//red top
            fLaneColorList.Add( Color.FromArgb(20, 160, 20));//red topC
            fLaneColorList.Add( Color.FromArgb(20, 160, 20));//red topR
            fLaneColorList.Add( Color.FromArgb(160, 160, 0));//red linkObj1
            fLaneColorList.Add( Color.FromArgb(160, 160, 0));
            fLaneColorList.Add( Color.FromArgb(160, 160, 0));
            fLaneColorList.Add( Color.FromArgb(160, 160, 0));
            fLaneColorList.Add( Color.FromArgb(160, 160, 0));
            fLaneColorList.Add( Color.FromArgb(160, 160, 0));
            fLaneColorList.Add( Color.FromArgb(160, 160, 0));//red linkObj7
            fLaneColorList.Add( Color.FromArgb(160, 160, 0));//blue noLinkObj
            fLaneColorList.Add( Color.FromArgb(0, 160, 0));//blue top
            fLaneColorList.Add( Color.FromArgb(20, 160, 20));//blue topC
            fLaneColorList.Add( Color.FromArgb(20, 160, 20));//blue topR
            fLaneColorList.Add( Color.FromArgb(160, 160, 0));//blue linkObj1
            fLaneColorList.Add( Color.FromArgb(160, 160, 0));
            fLaneColorList.Add( Color.FromArgb(160, 160, 0));
            fLaneColorList.Add( Color.FromArgb(160, 160, 0));
            fLaneColorList.Add( Color.FromArgb(160, 160, 0));
            fLaneColorList.Add( Color.FromArgb(160, 160, 0));
            fLaneColorList.Add( Color.FromArgb(160, 160, 0));//blue linkObj7
            fLaneColorList.Add(Color.FromArgb(160, 0, 0));
            // Must run after all 25 colors are added, because the lane builders read colors by
            // index and index 24 is the last one.
            addRedSideLane();

            fLaneLabelFormat.LineAlignment = StringAlignment.Center;
            fLaneLabelFormat.Alignment = StringAlignment.Center;
            fLabelAreaRect.Width = 200;
            fLabelAreaRect.Height = 100;
        }
        public static CLaneManager getInstance()
        {
            return myInstance;
        }

        /// <summary>
        /// Maps a pixel x to the lane under it. For example, x = 95 gives index 3, which is
        /// eRedTopLeft on the red side. Positions past the last lane, or that give a negative
        /// index, return eNone.
        /// </summary>
        public CLane.ELaneType getLaneType(int x)
        {
            int index = x / kLaneWidth;
            if (index >= fLaneList.Count || index < 0) return CLane.ELaneType.eNone;
            return fLaneList.ElementAt(index).getLaneType();
        }
        /// <summary>
        /// Finds the lane a given number of columns away from a base lane, with negative values
        /// moving left. Example on the red side: eRedTopLeft starts at 90, so moving 2 gives x 150,
        /// index 5, eRedTopRight. Returns eNone if the base lane is not on the current side or the
        /// move runs off the list.
        /// </summary>
        public CLane.ELaneType getLaneType(CLane.ELaneType baseLaneType, int movingLaneNum)
        {
            int posX=0;
            if (!getLaneLeftPositionX(baseLaneType, ref posX)) return CLane.ELaneType.eNone;
            return getLaneType(posX + movingLaneNum * kLaneWidth);
        }
        /// <summary>
        /// Returns true when the lane type appears in any column from firstX's lane through lastX's
        /// lane inclusive. If either end falls outside the lanes, it returns false without
        /// scanning; if firstX's lane is right of lastX's, the loop never runs and the result is
        /// false.
        /// </summary>
        public bool existLane(CLane.ELaneType lane, int firstX, int lastX)
        {
            int firstIndex = firstX / kLaneWidth;
            int lastIndex = lastX / kLaneWidth;
            if (firstIndex >= fLaneList.Count || firstIndex < 0) return false;
            if (lastIndex >= fLaneList.Count || lastIndex < 0) return false;

            for (int i = firstIndex; i <= lastIndex; i++)
            {
                if (lane == fLaneList.ElementAt(i).getLaneType()) return true;
            }
            return false;
        }
        /// <summary>
        /// Checks only the current side's list, so a blue lane type is reported absent while the
        /// red side is shown.
        /// </summary>
        public bool existLane(CLane.ELaneType laneType)
        {
            foreach (var lane in fLaneList)
            {
                if (laneType == lane.getLaneType()) return true;
            }
            return false;
        }

        /// <summary>
        /// Looks the color up by the lane type's numeric value, whichever side is shown. eNone and
        /// numOfLane are refused and leave color unchanged.
        /// </summary>
        public bool getLaneColor(CLane.ELaneType laneType, ref Color color)
        {
            if (laneType == CLane.ELaneType.eNone||laneType==CLane.ELaneType.numOfLane) return false;
            color = fLaneColorList.ElementAt((int)laneType);
            return true;
        }
        /// <summary>
        /// Snaps x to the left edge of its lane, e.g. 95 becomes 90. Returns false and leaves
        /// leftPosX untouched when x is outside the lanes.
        /// </summary>
        public bool getLaneLeftPositionX(int x, ref int leftPosX)
        {
            int index = x / kLaneWidth;
            if (index >= fLaneList.Count || index < 0) return false;
            leftPosX = index * kLaneWidth;
            return true;
        }
        /// <summary>
        /// Uses the first column whose lane matches and returns false when the type is absent from
        /// the current side. Several other methods build on this and pass its failure through.
        /// </summary>
        public bool getLaneLeftPositionX(CLane.ELaneType laneType, ref int leftPosX)
        {
            for (int index = 0; index < fLaneList.Count; index++)
            {
                if ( fLaneList.ElementAt(index).getLaneType() == laneType )
                {
                    if (index >= fLaneList.Count || index < 0) return false;
                    leftPosX = index * kLaneWidth; ;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// The width is the same constant for every lane; the call only fails when the lane type is
        /// absent from the current side.
        /// </summary>
        public bool getLaneWidth(CLane.ELaneType laneType, ref int width)
        {
            for (int index = 0; index < fLaneList.Count; index++)
            {
                if (fLaneList.ElementAt(index).getLaneType() == laneType)
                {
                    width = kLaneWidth;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Gives the signed number of columns from baseLane to targetLane, negative when the target
        /// is to the left. Example: eBpm at 0 and eRedTopCenter at 120 give 4; the reverse order
        /// gives -4.
        /// </summary>
        public bool getMoveLaneNum(CLane.ELaneType baseLane, CLane.ELaneType targetLane, ref int laneNum)
        {
            int targetX=0, baseX=0;
            if (!getLaneLeftPositionX(baseLane, ref baseX)) return false;
            if (!getLaneLeftPositionX(targetLane, ref targetX)) return false;
            laneNum = (targetX - baseX) / kLaneWidth;
            return true;
        }
        /// <summary>
        /// Both layouts have 14 lanes, so this is currently 420 pixels.
        /// </summary>
        public int getSumOfAllLaneWidth()
        {
            return kLaneWidth * fLaneList.Count;
        }
        /// <summary>
        /// Rebuilds the whole list. Indices and x positions taken before the call may now point at
        /// the other side's lane types, and lane types of the side no longer shown stop resolving.
        /// </summary>
        public void changeSide(bool changeToRedSide)
        {
            fDisplayRedSide = changeToRedSide;
            fLaneList.Clear();
            if (fDisplayRedSide)
            {
                addRedSideLane();
            }
            else
            {
                addBlueSideLane();
            }
        }
        /// <summary>
        /// Fills each lane's full height with its background color and then draws its left border.
        /// The brush is created and disposed per lane, while the pens are shared fields.
        /// </summary>
        public void drawLane(Graphics targetGraphic, Int32 height)
        {
            for (int index = 0; index < fLaneList.Count; index++)
            { 
                CLane lane = fLaneList.ElementAt(index);
                int x = index * kLaneWidth;
                using (SolidBrush backGroundBrush = new SolidBrush(lane.getBackGroundColor()))
                {
                    targetGraphic.FillRectangle(backGroundBrush, x, 0, kLaneWidth, height);
                }
                if (lane.isLeftBold)
                {
                    targetGraphic.DrawLine(boldLine, new Point(x, 0), new Point(x, height));
                }
                else
                {
                    targetGraphic.DrawLine(defaultLine, new Point(x, 0), new Point(x, height));
                }
 
            }
        }
        /// <summary>
        /// Writes each lane's label in a 30 by 20 box, 5 pixels from the top. Lanes with an empty
        /// label, the seven linked bar lanes, are covered by one caption instead.
        /// </summary>
        public void drawLaneLabel(Graphics targetGraphic)
        {
            int labelMargin = 5;
            for (int index = 0; index < fLaneList.Count; index++)
            {
                CLane lane = fLaneList.ElementAt(index);
                int posX = index * kLaneWidth;

                Rectangle rect = new Rectangle(posX, labelMargin, kLaneWidth, 20);
                targetGraphic.DrawString(convertToLaneLabel(lane.getLaneType()), fLaneLabelFont, fLaneLabelBrush, rect, fLaneLabelFormat);

            }
            // Spans x 180 to 390, which is columns 6 through 12, where both layouts place the
            // seven linked bar lanes.
            Rectangle rect2 = new Rectangle(180, labelMargin, 210, 20);
            targetGraphic.DrawString("VERTICAL or CHAIN or LONG BAR OBJ", fLaneLabelFont, fLaneLabelBrush, rect2, fLaneLabelFormat);
        }
        /// <summary>
        /// Sets isLeft when laneType's column is left of targetLaneType's; comparing a lane with
        /// itself gives false. Returns false and leaves isLeft unchanged when either lane is
        /// absent. isLaneRight mirrors this with the comparison reversed.
        /// </summary>
        public bool isLaneLeft(CLane.ELaneType laneType, CLane.ELaneType targetLaneType, ref bool isLeft)
        {
            int x = 0, x2 = 0;
            if (!getLaneLeftPositionX(laneType, ref x)) return false;
            if (!getLaneLeftPositionX(targetLaneType, ref x2)) return false;
            if (x < x2)
            {
                isLeft = true;
            }
            else
            {
                isLeft = false;
            }
            return true;
        }
        public bool isLaneRight(CLane.ELaneType laneType, CLane.ELaneType targetLaneType, ref bool isRight)
        {
            int x = 0, x2 = 0;
            if (!getLaneLeftPositionX(laneType, ref x)) return false;
            if (!getLaneLeftPositionX(targetLaneType, ref x2)) return false;
            if (x > x2)
            {
                isRight = true;
            }
            else
            {
                isRight = false;
            }
            return true;
        }
        public bool isDisplayRedSide()
        {
            return fDisplayRedSide;
        }
        /// <summary>
        /// Matches the eleven red object lane types. The bpm, speed and BGM lanes belong to neither
        /// side, so both this and isBlueSideObjLane return false for them.
        /// </summary>
        public bool isRedSideObjLane(CLane.ELaneType laneType)
        {
            switch (laneType)
            {
                case CLane.ELaneType.eNoLinkRedBarObj:
                case CLane.ELaneType.eRedTopLeft:
                case CLane.ELaneType.eRedTopCenter:
                case CLane.ELaneType.eRedTopRight:
                case CLane.ELaneType.eLinkRedBarObj1:
                case CLane.ELaneType.eLinkRedBarObj2:
                case CLane.ELaneType.eLinkRedBarObj3:
                case CLane.ELaneType.eLinkRedBarObj4:
                case CLane.ELaneType.eLinkRedBarObj5:
                case CLane.ELaneType.eLinkRedBarObj6:
                case CLane.ELaneType.eLinkRedBarObj7:
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// Blue counterpart of isRedSideObjLane, covering the same eleven positions.
        /// </summary>
        public bool isBlueSideObjLane(CLane.ELaneType laneType)
        {
            switch (laneType)
            {
                case CLane.ELaneType.eNoLinkBlueBarObj:
                case CLane.ELaneType.eBlueTopLeft:
                case CLane.ELaneType.eBlueTopCenter:
                case CLane.ELaneType.eBlueTopRight:
                case CLane.ELaneType.eLinkBlueBarObj1:
                case CLane.ELaneType.eLinkBlueBarObj2:
                case CLane.ELaneType.eLinkBlueBarObj3:
                case CLane.ELaneType.eLinkBlueBarObj4:
                case CLane.ELaneType.eLinkBlueBarObj5:
                case CLane.ELaneType.eLinkBlueBarObj6:
                case CLane.ELaneType.eLinkBlueBarObj7:
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// Maps a side-specific lane type to the same position on the requested side, whichever
        /// side it came from. For example, eRedTopCenter with isRedSide false gives eBlueTopCenter.
        /// Shared lanes such as eBpm and eBGM come back unchanged.
        /// </summary>
        public CLane.ELaneType convertLaneTypeSpecialSide(CLane.ELaneType laneType, bool isRedSide)
        {//レーン型に2つの大文字はめんどくせえ（＾ｐ＾）
            switch (laneType)
            {
                case CLane.ELaneType.eNoLinkRedBarObj:
                case CLane.ELaneType.eNoLinkBlueBarObj:
                    if (isRedSide)
                    {
                        return CLane.ELaneType.eNoLinkRedBarObj;
                    }
                    else
                    {
                        return CLane.ELaneType.eNoLinkBlueBarObj;
                    }
                case CLane.ELaneType.eRedTopLeft:
                case CLane.ELaneType.eBlueTopLeft:
                    if (isRedSide)
                    {
                        return CLane.ELaneType.eRedTopLeft;
                    }
                    else
                    {
                        return CLane.ELaneType.eBlueTopLeft;
                    }
                case CLane.ELaneType.eRedTopCenter:
                case CLane.ELaneType.eBlueTopCenter:
                    if (isRedSide)
                    {
                        return CLane.ELaneType.eRedTopCenter;
                    }
                    else
                    {
                        return CLane.ELaneType.eBlueTopCenter;
                    }
                case CLane.ELaneType.eRedTopRight:
                case CLane.ELaneType.eBlueTopRight:
                    if (isRedSide)
                    {
                        return CLane.ELaneType.eRedTopRight;
                    }
                    else
                    {
                        return CLane.ELaneType.eBlueTopRight;
                    }
                case CLane.ELaneType.eLinkRedBarObj1:
                case CLane.ELaneType.eLinkBlueBarObj1:
                    if (isRedSide)
                    {
                        return CLane.ELaneType.eLinkRedBarObj1;
                    }
                    else
                    {
                        return CLane.ELaneType.eLinkBlueBarObj1;
                    }
                case CLane.ELaneType.eLinkRedBarObj2:
                case CLane.ELaneType.eLinkBlueBarObj2:
                    if (isRedSide)
                    {
                        return CLane.ELaneType.eLinkRedBarObj2;
                    }
                    else
                    {
                        return CLane.ELaneType.eLinkBlueBarObj2;
                    }
                case CLane.ELaneType.eLinkRedBarObj3:
                case CLane.ELaneType.eLinkBlueBarObj3:
                    if (isRedSide)
                    {
                        return CLane.ELaneType.eLinkRedBarObj3;
                    }
                    else
                    {
                        return CLane.ELaneType.eLinkBlueBarObj3;
                    }
                case CLane.ELaneType.eLinkRedBarObj4:
                case CLane.ELaneType.eLinkBlueBarObj4:
                    if (isRedSide)
                    {
                        return CLane.ELaneType.eLinkRedBarObj4;
                    }
                    else
                    {
                        return CLane.ELaneType.eLinkBlueBarObj4;
                    }
                case CLane.ELaneType.eLinkRedBarObj5:
                case CLane.ELaneType.eLinkBlueBarObj5:
                    if (isRedSide)
                    {
                        return CLane.ELaneType.eLinkRedBarObj5;
                    }
                    else
                    {
                        return CLane.ELaneType.eLinkBlueBarObj5;
                    }
                case CLane.ELaneType.eLinkRedBarObj6:
                case CLane.ELaneType.eLinkBlueBarObj6:
                    if (isRedSide)
                    {
                        return CLane.ELaneType.eLinkRedBarObj6;
                    }
                    else
                    {
                        return CLane.ELaneType.eLinkBlueBarObj6;
                    }
                case CLane.ELaneType.eLinkRedBarObj7:
                case CLane.ELaneType.eLinkBlueBarObj7:
                    if (isRedSide)
                    {
                        return CLane.ELaneType.eLinkRedBarObj7;
                    }
                    else
                    {
                        return CLane.ELaneType.eLinkBlueBarObj7;
                    }
                default:
                    return laneType;
            }
        }
        /// <summary>
        /// Appends the 14 red-side lanes after whatever is already in the list, so the list must be
        /// empty first, as it is in the constructor and after changeSide clears it. Bold left
        /// borders at columns 2, 3, 6 and 13 separate the groups: bpm and speed, the unlinked bar,
        /// the three top lanes, the seven linked bars, and BGM.
        /// </summary>
        private void addRedSideLane()
        {

            fLaneList.Add(new CLane(CLane.ELaneType.eBpm, kLaneWidth, fLaneColorList.ElementAt(0), false));
            fLaneList.Add(new CLane(CLane.ELaneType.eSpeed, kLaneWidth, fLaneColorList.ElementAt(1), false ));
            fLaneList.Add(new CLane(CLane.ELaneType.eNoLinkRedBarObj, kLaneWidth, fLaneColorList.ElementAt(2), true));

            fLaneList.Add(new CLane(CLane.ELaneType.eRedTopLeft, kLaneWidth, fLaneColorList.ElementAt(3), true));
            fLaneList.Add(new CLane(CLane.ELaneType.eRedTopCenter, kLaneWidth, fLaneColorList.ElementAt(4), false));
            fLaneList.Add(new CLane(CLane.ELaneType.eRedTopRight, kLaneWidth, fLaneColorList.ElementAt(5), false));

            fLaneList.Add(new CLane(CLane.ELaneType.eLinkRedBarObj1, kLaneWidth, fLaneColorList.ElementAt(6), true));
            fLaneList.Add(new CLane(CLane.ELaneType.eLinkRedBarObj2, kLaneWidth, fLaneColorList.ElementAt(7), false));
            fLaneList.Add(new CLane(CLane.ELaneType.eLinkRedBarObj3, kLaneWidth, fLaneColorList.ElementAt(8), false));
            fLaneList.Add(new CLane(CLane.ELaneType.eLinkRedBarObj4, kLaneWidth, fLaneColorList.ElementAt(9), false));
            fLaneList.Add(new CLane(CLane.ELaneType.eLinkRedBarObj5, kLaneWidth, fLaneColorList.ElementAt(10), false));
            fLaneList.Add(new CLane(CLane.ELaneType.eLinkRedBarObj6, kLaneWidth, fLaneColorList.ElementAt(11), false));
            fLaneList.Add(new CLane(CLane.ELaneType.eLinkRedBarObj7, kLaneWidth, fLaneColorList.ElementAt(12), false));
            fLaneList.Add(new CLane(CLane.ELaneType.eBGM, kLaneWidth, fLaneColorList.ElementAt(24), true));

        }
        /// <summary>
        /// Uses the same column order and bold borders as addRedSideLane, with blue lane types and
        /// colors 13 to 23. Columns 0, 1 and 13 are identical on both sides.
        /// </summary>
        private void addBlueSideLane()
        {
            fLaneList.Add(new CLane(CLane.ELaneType.eBpm, kLaneWidth, fLaneColorList.ElementAt(0), false));
            fLaneList.Add(new CLane(CLane.ELaneType.eSpeed, kLaneWidth, fLaneColorList.ElementAt(1), false));
            fLaneList.Add(new CLane(CLane.ELaneType.eNoLinkBlueBarObj, kLaneWidth, fLaneColorList.ElementAt(13), true));

            fLaneList.Add(new CLane(CLane.ELaneType.eBlueTopLeft, kLaneWidth, fLaneColorList.ElementAt(14), true));
            fLaneList.Add(new CLane(CLane.ELaneType.eBlueTopCenter, kLaneWidth, fLaneColorList.ElementAt(15), false));
            fLaneList.Add(new CLane(CLane.ELaneType.eBlueTopRight, kLaneWidth, fLaneColorList.ElementAt(16), false));

            fLaneList.Add(new CLane(CLane.ELaneType.eLinkBlueBarObj1, kLaneWidth, fLaneColorList.ElementAt(17), true));
            fLaneList.Add(new CLane(CLane.ELaneType.eLinkBlueBarObj2, kLaneWidth, fLaneColorList.ElementAt(18), false));
            fLaneList.Add(new CLane(CLane.ELaneType.eLinkBlueBarObj3, kLaneWidth, fLaneColorList.ElementAt(19), false));
            fLaneList.Add(new CLane(CLane.ELaneType.eLinkBlueBarObj4, kLaneWidth, fLaneColorList.ElementAt(20), false));
            fLaneList.Add(new CLane(CLane.ELaneType.eLinkBlueBarObj5, kLaneWidth, fLaneColorList.ElementAt(21), false));
            fLaneList.Add(new CLane(CLane.ELaneType.eLinkBlueBarObj6, kLaneWidth, fLaneColorList.ElementAt(22), false));
            fLaneList.Add(new CLane(CLane.ELaneType.eLinkBlueBarObj7, kLaneWidth, fLaneColorList.ElementAt(23), false));
            fLaneList.Add(new CLane(CLane.ELaneType.eBGM, kLaneWidth, fLaneColorList.ElementAt(24), true));
        }
        /// <summary>
        /// Gives both sides the same short text. Any type not listed, including the linked bar
        /// lanes, gets an empty string, so nothing is drawn over it.
        /// </summary>
        private String convertToLaneLabel(CLane.ELaneType laneType)
        {
            switch (laneType)
            {
                case CLane.ELaneType.eBGM:
                    return "BGM";
                case CLane.ELaneType.eSpeed:
                    return "SPEED";
                case CLane.ELaneType.eBpm:
                    return "BPM";
                case CLane.ELaneType.eNoLinkRedBarObj:
                case CLane.ELaneType.eNoLinkBlueBarObj:
                    return "BAROBJ";
                case CLane.ELaneType.eRedTopLeft:
                case CLane.ELaneType.eBlueTopLeft:
                    return "TopL";
                case CLane.ELaneType.eRedTopCenter:
                case CLane.ELaneType.eBlueTopCenter:
                    return "TopC";
                case CLane.ELaneType.eRedTopRight:
                case CLane.ELaneType.eBlueTopRight:
                    return "TopR";
                default:
                    return "";
 
            }

        }
    }
}
