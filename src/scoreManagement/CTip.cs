/*
 * Represents one placed object on the score, located by lane, bar id and grid index within the
 * bar. It carries bpm, speed or object-count values, which are only reported when the lane type
 * matches. Links to neighboring tips are kept as forward and back link ids. Compare sorts tips by
 * their bar's position from CScoreManager and then by grid index.
 */
namespace RmsCreator.scoreManagement
{
    public class CTip
    {
        const int kWidth = 29;
        const int kHeight = 10;

        int fGridIndexWithinBar;
        int fPlaceBarId;
        CLane.ELaneType fPlaceLane;
        float fBpmValue;
        int fSpeedValue;
        int fNumOfObj;
        int fForwardLinkId;
        int fBackLinkId;
        bool fIsVertical;
        bool fIsSelected;

        /// <summary>
        /// Not set by the constructor or copied by clone, so a clone keeps the default 0 until a
        /// new id is assigned.
        /// </summary>
        public int tipId{get;set;}
        public int width { get { return CTip.kWidth; } }
        public int height { get { return CTip.kHeight; } }
        private CTip(){}
        /// <summary>
        /// A new tip starts with 1 object, bpm 100, speed taken from kHeight (10), both link ids at
        /// -1, and not selected.
        /// </summary>
        public CTip(CLane.ELaneType placeLane, int placeBarId, int defaultPosWithinBar, bool isVertical)
        {
            fGridIndexWithinBar = defaultPosWithinBar;
            fPlaceLane = placeLane;
            fPlaceBarId = placeBarId;
            fNumOfObj = 1;
            fBpmValue = 100f;
            fForwardLinkId = -1;
            fBackLinkId = -1;
            fSpeedValue = CTip.kHeight;
            fIsVertical = isVertical;
            fIsSelected = false;
        }
        /// <summary>
        /// Copies every field through the private constructor, except tipId.
        /// </summary>
        public CTip clone()
        {
            CTip tip = new CTip();
            tip.fGridIndexWithinBar = this.fGridIndexWithinBar;
            tip.fPlaceLane = this.fPlaceLane;
            tip.fPlaceBarId = this.fPlaceBarId;
            tip.fNumOfObj = this.fNumOfObj;
            tip.fBpmValue = this.fBpmValue;
            tip.fForwardLinkId = this.fForwardLinkId;
            tip.fBackLinkId = this.fBackLinkId;
            tip.fSpeedValue = this.fSpeedValue;
            tip.fIsVertical = this.fIsVertical;
            tip.fIsSelected = this.fIsSelected;
            return tip;
        }
        /// <summary>
        /// Takes only the per-type values; position, links and selection stay as they are.
        /// </summary>
        public void copyTipSpecialValue(CTip copiedTip)
        {
            this.fBpmValue = copiedTip.fBpmValue;
            this.fSpeedValue = copiedTip.fSpeedValue;
            this.fNumOfObj = copiedTip.fNumOfObj;
            this.fIsVertical = copiedTip.fIsVertical;
        }

        /// <summary>
        /// Moves the tip without touching its link ids.
        /// </summary>
        public void changePosision( CLane.ELaneType placeLane, int placeBarId, int gridIndexWithinBar)
        {
            this.fGridIndexWithinBar = gridIndexWithinBar;
            this.fPlaceLane = placeLane;
            this.fPlaceBarId = placeBarId;
        }
        public float bpmValue { set { fBpmValue = value; } }
        public int speedValue {set{fSpeedValue=value;}}
        public int gridIndexWithinBar { get { return fGridIndexWithinBar; } }
        public int placeBarId { get { return fPlaceBarId; } }
        public CLane.ELaneType placeLane { get { return fPlaceLane; } }
        public int forwardLinkId { get { return fForwardLinkId; } set { fForwardLinkId = value; } }
        public int backLinkId { get { return fBackLinkId; } set { fBackLinkId = value; } }
        public bool isVertical { get { return fIsVertical; } set { fIsVertical = value; } }
        public bool isSelected { get { return fIsSelected; } set { fIsSelected = value; } }
        /// <summary>
        /// Unlike addNumOfObj, this has no upper limit.
        /// </summary>
        public void addObj()
        {
            if (fPlaceLane == CLane.ELaneType.eNoLinkBlueBarObj
            || fPlaceLane == CLane.ELaneType.eNoLinkRedBarObj)
            {
                fNumOfObj++;
            }
        }
        /// <summary>
        /// Tips on any other lane report 0, whatever value was stored. getSpeed and getNumOfObj
        /// follow the same rule for their own lanes.
        /// </summary>
        public float getBpm()
        {
            if (fPlaceLane == CLane.ELaneType.eBpm)
            {
                return fBpmValue;
            }
            return 0.0f;
        }
        public int getSpeed()
        {
            if (fPlaceLane == CLane.ELaneType.eSpeed)
            {
                return fSpeedValue;
            }
            return 0;
        }
        public int getNumOfObj()
        {
            if (fPlaceLane == CLane.ELaneType.eNoLinkBlueBarObj
            || fPlaceLane == CLane.ELaneType.eNoLinkRedBarObj)
            {
                return fNumOfObj;
            }
            return 0;
        }
        /// <summary>
        /// Stores the value as given, without the 0 to 7 range that addNumOfObj and
        /// subtractNumOfObj keep.
        /// </summary>
        public void setNumOfObj(int numOfObj)
        {
            if (fPlaceLane == CLane.ELaneType.eNoLinkBlueBarObj
            || fPlaceLane == CLane.ELaneType.eNoLinkRedBarObj)
            {
                fNumOfObj = numOfObj;
            }
        }
        /// <summary>
        /// Caps the count at 7, so a tip already at 7 stays at 7.
        /// </summary>
        public void addNumOfObj()
        {
            if (fPlaceLane == CLane.ELaneType.eNoLinkBlueBarObj || fPlaceLane == CLane.ELaneType.eNoLinkRedBarObj)
            {
                if (fNumOfObj < 7)
                {
                    fNumOfObj++;
                }
            }
        }
        /// <summary>
        /// Stops at 0, so the count never goes negative through this method.
        /// </summary>
        public void subtractNumOfObj()
        {
            if (fPlaceLane == CLane.ELaneType.eNoLinkBlueBarObj || fPlaceLane == CLane.ELaneType.eNoLinkRedBarObj)
            {
                if (fNumOfObj > 0)
                {
                    fNumOfObj--;
                }
            }

        }


        /// <summary>
        /// A null tip sorts before any real tip. Bars are compared by their index from
        /// CScoreManager, not by bar id, so the order follows the bar sequence: a tip in the bar at
        /// index 2, grid 0, comes before one in the bar at index 3, grid 0. Tips with the same bar
        /// and grid return 0 regardless of lane.
        /// </summary>
        public static int Compare(CTip x, CTip y)
        {
            if (x == null && y == null) return 0;
            if (x == null) return -1;
            if (y == null) return +1;

            CScoreManager scoreManager = CScoreManager.getInstance();
            int barIndexX = scoreManager.getBarIndex(x.placeBarId);
            int barIndexY = scoreManager.getBarIndex(y.placeBarId);

            if (barIndexX < barIndexY) return -1;
            else if (barIndexX > barIndexY) return +1;

            int gridIndexX = x.gridIndexWithinBar;
            int gridIndexY = y.gridIndexWithinBar;
            if (gridIndexX < gridIndexY) return -1;
            if (gridIndexY < gridIndexX) return +1;
            
            return 0;
        }
    }
}
