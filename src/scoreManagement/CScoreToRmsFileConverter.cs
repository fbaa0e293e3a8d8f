/*
 * Writes the current score out as RMS file text. createRmsData walks the bars in order, lays each
 * lane's tips into a grid of two-character cells, shortens each lane row by the GCD of the gaps
 * between filled cells, and collects BPM values as it meets them. The result puts #BPM lines
 * first, then #BAR lines for bars whose length differs from a whole bar, then the lane rows bar by
 * bar. getBarIndexString, getLaneString, getSetDataStr and convTo2DigitBase62Decimal supply the
 * index, channel and cell codes, and getGCD with euclid picks the step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace RmsCreator.scoreManagement
{
    class CScoreToRmsFileConverter
    {
        /// <summary>
        /// One bar's grid: for each lane from 0 up to numOfLane, a list holding one "00" cell per
        /// grid row of the bar, which tip codes then overwrite.
        /// </summary>
        private class CTipInfoInBar
        {
            public Dictionary<CLane.ELaneType, List<string>> fLaneTipInfoList = new Dictionary<CLane.ELaneType,List<string>>();

            public CTipInfoInBar(int defaultBarHeight)
            {
                for (int iLane = 0; iLane < (int)CLane.ELaneType.numOfLane; iLane++)
                {
                    List<string> gridTipInfoList = new List<string>();
                    for (int i = 0; i < defaultBarHeight; i++)
                    {
                        gridTipInfoList.Add("00");
                    }
                    fLaneTipInfoList.Add((CLane.ELaneType)iLane, gridTipInfoList);
                }
            }

            private CTipInfoInBar() { }
            ~CTipInfoInBar()
            {
                for (int iLane = 0; iLane < (int)CLane.ELaneType.numOfLane; iLane++)
                {
                    List<string> l = fLaneTipInfoList[(CLane.ELaneType)iLane];
                    l.Clear();
                }
                fLaneTipInfoList.Clear();
            }

        }

        private static CScoreToRmsFileConverter myInstance = new CScoreToRmsFileConverter();
        /// <summary>
        /// Digit table for base-62 encoding: positions 0 to 61 map to 0-9, a-z, then A-Z.
        /// </summary>
        private const string kBase62DecimalStr = "0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";

        CScoreManager fScoreManager = CScoreManager.getInstance();
        CLaneManager fLaneManager = CLaneManager.getInstance();

        private CScoreToRmsFileConverter() { }

        public static CScoreToRmsFileConverter GetInstance()
        {
            return myInstance;
        }

        /// <summary>
        /// Returns false with data left empty when a bar is missing or a bar index or lane has no
        /// code; otherwise data holds the whole file and the result is true.
        /// </summary>
        public bool createRmsData(out string data)
        {
            string callerName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            CDebug.INFOLOG(callerName, "enter.");

            data = "";
            string scoreData = "";

            List<float> bpmData = new List<float>();
            // Index 0 holds 120 so the first BPM tip is numbered 1; the header loop starts at 1,
            // so this entry is never written.
            bpmData.Add(120f);
         
            Dictionary<int, float> barHeightMap = new Dictionary<int,float>(); //barIndex, rate
            int numOfBar = fScoreManager.getNumOfBar();
            for (int iBarIndex = 0; iBarIndex < numOfBar; iBarIndex++)
            {
                int barId = fScoreManager.getBarId(iBarIndex);
                CBar bar = fScoreManager.getBar(barId);
                if (bar == null)
                {
                    CDebug.WARNMESSAGE(callerName, "barId not found.id:" + barId);
                    return false;
                }

                int defaultNumOf1Bar = fScoreManager.getGridNumPerBar();
                // Integer arithmetic: if getGridNumPerBar returns 192, a 3/4 bar gets 192*3/4 =
                // 144 cells and a rate of 0.75 in barHeightMap.
                int defaultNumOfBar = defaultNumOf1Bar * bar.numeratorOfBeat / bar.denominatorOfBeat;
                barHeightMap.Add(iBarIndex, (float)defaultNumOfBar/(float)defaultNumOf1Bar);

                CTipInfoInBar tipInfoInBar = new CTipInfoInBar(defaultNumOfBar);

                // Tips are visited in the bar's list order, which also fixes the order in which
                // BPM values are numbered.
                List<int> tipIdList = bar.getTipIdList();
                for (int i = 0; i < tipIdList.Count; i++)
                {
                    int tipId = tipIdList.ElementAt<int>(i);
                    CTip tip = fScoreManager.getTip(tipId);
                    int gridIndex = tip.gridIndexWithinBar;
                    // Tips whose cell lies outside this bar's cell count are left out of the
                    // output.
                    if (gridIndex >= defaultNumOfBar || gridIndex < 0)
                    {
                        continue;
                    }

                    CLane.ELaneType laneType = tip.placeLane;
                    List<string> tipInfoList = tipInfoInBar.fLaneTipInfoList[laneType];
                    
                    string tipInfoStr = "";
                    // When getSetDataStr returns false the cell keeps "00", so the tip is dropped;
                    // for a BPM tip it also means nothing was added to bpmData.
                    if (getSetDataStr(tip, ref bpmData, out tipInfoStr))
                    {
                        tipInfoList[gridIndex] = tipInfoStr;
                    }
                }

                for (int iLane = 0; iLane <(int)CLane.ELaneType.numOfLane; iLane++)
                {
                    CLane.ELaneType laneType = (CLane.ELaneType)iLane;
                    string indexStr = "";
                    string laneStr = "";

                    // A bar index too large to encode aborts the whole conversion, even though the
                    // check repeats for every lane.
                    if (!getBarIndexString(iBarIndex, out indexStr))
                    {
                        CDebug.WARNMESSAGE(callerName, "getBarIndexString index:" + iBarIndex);
                        return false;
                    }

                    if (!getLaneString(laneType, out laneStr))
                    {
                        CDebug.WARNMESSAGE(callerName, "getLaneString placeLane:" + laneType);
                        return false;
                    }

                    List<string> tipInfo = tipInfoInBar.fLaneTipInfoList[laneType];
                    List<int> indexList = new List<int>();
                    // Gaps are measured from cell 0 whether or not it is filled; beforeIndex ends
                    // at the last filled cell after 0, or stays 0.
                    int beforeIndex = 0;
                    for (int i = 1; i < tipInfo.Count; i++)
                    {
                        if (tipInfo[i] != "00")
                        {
                            indexList.Add(i - beforeIndex);
                            beforeIndex = i;
                        }
                    }

                    // A lane with no filled cell at all writes no row.
                    if ((beforeIndex == 0) && (tipInfo[0] == "00"))
                    {
                        continue;
                    }
                    // Row format: "#", three-character bar index, two-character lane code, ": ",
                    // then the kept cells.
                    scoreData += ("#" + indexStr + laneStr + ": ");

                    // The closing gap runs from the last filled cell to the end of the bar; with
                    // only cell 0 filled among 144 cells the list is [144], the GCD is 144 and the
                    // row is that one cell.
                    indexList.Add(tipInfo.Count - beforeIndex);
                    // getGCD returns the GCD of the gaps. E.g. notes at 0, 48
                    // and 96 in 192 cells give gaps 48, 48 and 96, so the GCD is 48 and the output
                    // is "xx" "xx" "xx" "00" (4 cells instead of 192).
                    int gcd = getGCD(indexList); //compute divisible value for the number shifting
                    if (gcd == -1)
                    {
                        // Falling back to 1 keeps every cell.
                        gcd = 1;
                    }
                    for (int i = 0; i < tipInfo.Count; i++)
                    {
                        if (i % gcd != 0)
                        {
                            continue;
                        }
                        scoreData += tipInfo[i];
                    }
                    scoreData += "\n";
                }
                scoreData += "\n";
            }

            for (int i = 1; i < bpmData.Count; i++)
            {
                // BPM tips were numbered in the order met, so line i gives the value behind the
                // cell that shows i in base 62, e.g. "#BPM01: 150.000000".
                string indexStr = convTo2DigitBase62Decimal(i);
                if (indexStr.Count() != 2)
                {
                    CDebug.WARNMESSAGE(callerName, "str.Count() :" + indexStr.Count());
                    continue;
                }

                data += ("#BPM" + indexStr + ": " + bpmData[i].ToString("F6") + "\n");
            }

            // barHeightMap keys run from 0 to numOfBar-1 in order, so i is the bar index.
            for (int i = 0; i < barHeightMap.Count; i++)
            {
                float barHeight = barHeightMap[i];
                string indexStr;
                // Bars within 0.000001 of a whole bar need no #BAR line.
                if (Math.Abs(barHeight - 1.0) < 0.000001)
                {
                    continue;
                }
                if (!getBarIndexString(i, out indexStr))
                {
                    CDebug.WARNMESSAGE(callerName, "getBarIndexString index:" + i);
                    continue;
                }

                data += ("#BAR" + indexStr + ": " + barHeight.ToString("F6") + "\n");
            }
            // Header lines go ahead of all lane rows.
            data += scoreData;
            CDebug.INFOLOG(callerName, "exit.");
            return true;
        }

        /// <summary>
        /// Encodes the hundreds as one base-62 digit and the tens and units as decimal digits: 1234
        /// gives 12 -&gt; 'c' then "34", so "c34". From 6200 on it returns false and leaves "000".
        /// </summary>
        private bool getBarIndexString(int barIndex, out string indexString)
        {
            indexString = "000";
            string str = "";

            int iRet = barIndex / 100;
            if (iRet >= 62)
            {
                return false;
            }

            str = kBase62DecimalStr[iRet].ToString() + ((barIndex / 10) % 10).ToString() + ((barIndex) % 10).ToString();
            if (str.Count() != 3)
            {
                return false;
            }

            indexString = str;
            return true;
        }

        /// <summary>
        /// Maps each lane to its two-character channel code; a lane not listed returns false with
        /// "00", which stops createRmsData.
        /// </summary>
        private bool getLaneString(CLane.ELaneType laneType, out string str)
        {
            str = "00";
            switch (laneType)
            {
                case CLane.ELaneType.eBpm:
                    str = "08";
                    break;
                case CLane.ELaneType.eSpeed:
                    str = "09";
                    break;
                case CLane.ELaneType.eNoLinkRedBarObj:
                    str = "11";
                    break;
                case CLane.ELaneType.eRedTopLeft:
                    str = "12";
                    break;
                case CLane.ELaneType.eRedTopCenter:
                    str = "13";
                    break;
                case CLane.ELaneType.eRedTopRight:
                    str = "14";
                    break;
                case CLane.ELaneType.eLinkRedBarObj1:
                    str = "15";
                    break;
                case CLane.ELaneType.eLinkRedBarObj2:
                    str = "16";
                    break;
                case CLane.ELaneType.eLinkRedBarObj3:
                    str = "17";
                    break;
                case CLane.ELaneType.eLinkRedBarObj4:
                    str = "18";
                    break;
                case CLane.ELaneType.eLinkRedBarObj5:
                    str = "19";
                    break;
                case CLane.ELaneType.eLinkRedBarObj6:
                    str = "1A";
                    break;
                case CLane.ELaneType.eLinkRedBarObj7:
                    str = "1B";
                    break;
                case CLane.ELaneType.eNoLinkBlueBarObj:
                    str = "21";
                    break;
                case CLane.ELaneType.eBlueTopLeft:
                    str = "22";
                    break;
                case CLane.ELaneType.eBlueTopCenter:
                    str = "23";
                    break;
                case CLane.ELaneType.eBlueTopRight:
                    str = "24";
                    break;
                case CLane.ELaneType.eLinkBlueBarObj1:
                    str = "25";
                    break;
                case CLane.ELaneType.eLinkBlueBarObj2:
                    str = "26";
                    break;
                case CLane.ELaneType.eLinkBlueBarObj3:
                    str = "27";
                    break;
                case CLane.ELaneType.eLinkBlueBarObj4:
                    str = "28";
                    break;
                case CLane.ELaneType.eLinkBlueBarObj5:
                    str = "29";
                    break;
                case CLane.ELaneType.eLinkBlueBarObj6:
                    str = "2A";
                    break;
                case CLane.ELaneType.eLinkBlueBarObj7:
                    str = "2B";
                    break;
                case CLane.ELaneType.eBGM:
                    str = "01";
                    break;
                default:
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Produces the cell code for one tip; true means write it, false means skip the tip even
        /// where setDataStr was already set.
        /// </summary>
        private bool getSetDataStr(CTip tip, ref List<float> bpmData, out string setDataStr)
        {
            string callerName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            setDataStr = "";

            CLane.ELaneType placeLaneType = tip.placeLane;
            if ((placeLaneType == CLane.ELaneType.numOfLane) ||
                 (placeLaneType == CLane.ELaneType.eNone))
            {
                // This case is BUG.
                return false;
            }

            if (placeLaneType == CLane.ELaneType.eBGM)
            {
                setDataStr = "01";
                return true;
            }

            if (placeLaneType == CLane.ELaneType.eBpm)
            {
                // The cell holds the position the BPM value is about to take in bpmData, and the
                // value is added only once that code is accepted.
                setDataStr = convTo2DigitBase62Decimal(bpmData.Count);
                if (setDataStr.Count() != 2)
                {
                    CDebug.WARNMESSAGE(callerName, "error. convertToBase62(bpm)");
                    setDataStr = "00";
                    return false;
                }
                bpmData.Add(tip.getBpm());
                return true;
            }

            if (placeLaneType == CLane.ELaneType.eSpeed)
            {
                // The speed value itself is written as two base-62 digits.
                setDataStr = convTo2DigitBase62Decimal(tip.getSpeed());
                if (setDataStr.Count() != 2)
                {
                    MessageBox.Show("error. convertToBase62(speed)");
                    setDataStr = "00";
                    return false;
                }
                return true;
            }

            if (placeLaneType == CLane.ELaneType.eNoLinkRedBarObj || placeLaneType == CLane.ELaneType.eNoLinkBlueBarObj)
            {
                // Unlinked bar-object lanes write the tip's object count the same way.
                setDataStr = convTo2DigitBase62Decimal(tip.getNumOfObj());
                if (setDataStr.Count() != 2)
                {
                    CDebug.WARNMESSAGE(callerName, "error. convertToBase62(speed)");
                    setDataStr = "00";
                    return false;
                }
                return true;
            }

            // Vertical tips use codes 11/12/13 and other tips use 01/02/03: unlinked, chain link,
            // long link, judged by the tip's backLinkId.
            if (tip.isVertical)
            {
                int backLinkId = tip.backLinkId;
                if (backLinkId == -1)
                {
                    setDataStr = "11";
                    return true;
                }

                // A backLinkId that names no existing link counts as failure, so the tip is left
                // out.
                CTipLink backTipLink = fScoreManager.getTipLink(backLinkId);
                if (backTipLink == null)
                {
                    setDataStr = "11";
                    return false;
                }

                if (backTipLink.linkType == CTipLink.ELinkType.eChain)
                {
                    setDataStr = "12";
                    return true;
                }

                setDataStr = "13";
                return true;
            }

            int linkId = tip.backLinkId;
            if (linkId == -1)
            {
                setDataStr = "01";
                return true;
            }

            CTipLink tipLink = fScoreManager.getTipLink(linkId);
            if (tipLink == null)
            {
                setDataStr = "01";
                return false;
            }

            // Any linkType other than eChain falls through to "03", as "13" does for vertical
            // tips.
            if (tipLink.linkType == CTipLink.ELinkType.eChain)
            {
                setDataStr = "02";
                return true;
            }

            setDataStr = "03";
            return true;
        }

        /// <summary>
        /// Low digit is number % 62 and high digit is (number / 62) % 62: 63 gives "11" and 125
        /// gives "21"; from 3844 on the value wraps, so 3844 gives "00".
        /// </summary>
        private string convTo2DigitBase62Decimal(int number)
        {
            string str = "";
            int iRet;
            char c;

            iRet = number % 62;
            c = kBase62DecimalStr[iRet];
            str = c.ToString();

            iRet = ((number / 62) % 62);
            str = kBase62DecimalStr[iRet].ToString() + str;

            return str;
        }

        /// <summary>
        /// Folds euclid across the list starting from its first value; an empty list returns -1.
        /// </summary>
        private int getGCD(List<int> list)
        {
            if (list.Count == 0)
            {
                return -1;
            }
            int gcd = list[0];
            for (int i = 1; i < list.Count; i++)
            {
                gcd = euclid(gcd, list[i]);
            }
            return gcd;
        }

        /// <summary>
        /// Orders the pair so a &gt;= b, returns -1 when the smaller one is below 1, else recurses
        /// on (b, a % b): (48, 96) swaps to (96, 48), 96 % 48 is 0, so the result is 48.
        /// </summary>
        private int euclid(int a, int b)
        {
            if (a < b)
            {
                int temp = a;
                a = b;
                b = temp;
            }

            if (b < 1)
            {
                return -1;
            }

            if (a % b == 0)
            {
                return b;
            }

            return euclid(b, (a % b));
        }
    }
}
