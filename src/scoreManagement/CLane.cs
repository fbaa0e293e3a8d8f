/*
 * Holds the fixed drawing properties of one score lane: its lane kind, width, tip color and
 * whether its left edge is bold. The background color is derived from the tip color once, in the
 * constructor.
 */
using System.Drawing;

namespace RmsCreator.scoreManagement{
    public class CLane{
        /// <summary>
        /// numOfLane follows the last real lane, so its value (25) equals the number of lanes
        /// before it; eNone comes after it.
        /// </summary>
        public enum ELaneType{
            eBpm,           eSpeed,
            eNoLinkRedBarObj,
            eRedTopLeft,    eRedTopCenter,         eRedTopRight,
            eLinkRedBarObj1,eLinkRedBarObj2,eLinkRedBarObj3,
            eLinkRedBarObj4,eLinkRedBarObj5,eLinkRedBarObj6,eLinkRedBarObj7,
            eNoLinkBlueBarObj,
            eBlueTopLeft,   eBlueTopCenter,        eBlueTopRight,
            eLinkBlueBarObj1,eLinkBlueBarObj2,eLinkBlueBarObj3,
            eLinkBlueBarObj4,eLinkBlueBarObj5,eLinkBlueBarObj6,eLinkBlueBarObj7,
            eBGM,
            numOfLane,      eNone
        }
        private ELaneType fLaneType = ELaneType.eBpm;
        private int       fLaneWidth = 0;
        //color
        private Color         fBackGroundColor;
        private bool          fIsLeftBold;
        private Color         fTipColor;
        /// <summary>
        /// Being private, this forces every lane to be built with all of its values.
        /// </summary>
        private CLane(){}
        public CLane(ELaneType laneType,
                 int        laneWidth,
                 Color      tipColor,
                 bool       isLeftBold){
            fIsLeftBold = isLeftBold;
            fLaneType  = laneType;
            fLaneWidth = laneWidth;
            fTipColor  = tipColor;
            // Alpha 50 of 255 keeps the tip's RGB but makes the background mostly transparent.
            fBackGroundColor = Color.FromArgb(50,fTipColor);
        }
        public Color    getTipColor(){return fTipColor;}
        public Color    getBackGroundColor(){return fBackGroundColor;}
        public ELaneType getLaneType(){return fLaneType;}
        public bool isLeftBold{get{return fIsLeftBold;}}
    }//end of class CLane
}
