/*
 * Reads an rms chart file as Shift_JIS text and writes its bars and tips into the shared
 * CScoreManager. Lines before a "<DATA>" line are ignored. After it, "#BPM" lines fill a table of
 * tempos keyed by a two-character base-62 id, "#BAR" lines set a bar's length ratio and reduced
 * beat, and other "#" lines place tips across a bar on one lane. Each lane keeps a pending link
 * state (chain, long or none) that carries over from one tip to the next, even across lines, so
 * the order of object lines decides how tips link. The base-62 and Euclid helpers turn ids and bar
 * lengths into numbers and reduced beat fractions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace RmsCreator.scoreManagement
{
    /// <summary>
    /// rmsファイルから譜面データへコンバートするクラス
    /// </summary>
    class CRmsFileToScoreInfoConverter
    {
        /// <summary>
        /// Target of every bar and tip created while parsing; it is a shared instance, so the
        /// parsed score lands in whatever state it already holds.
        /// </summary>
        private CScoreManager fScoreManager = CScoreManager.getInstance();
        private CLaneManager fLaneManager = CLaneManager.getInstance();

        /// <summary>
        /// 終了時の未解決のタップを管理するクラス
        /// </summary>
        private class CNotLinkedTipInfo
        {
            /// <summary>
            /// 終了時の未解決のタップを管理するクラス
            /// </summary>
            public CNotLinkedTipInfo()
            {
                // -1 with eNone is the starting state: the first tip on each lane is added without
                // a link.
                tipId = -1;
                linkType = ELinkType.eNone;
            }

            /// <summary>
            /// リンクの種類
            /// </summary>
            public enum ELinkType
            {
                /// <summary>
                /// The next tip on this lane is added with eAddChain.
                /// </summary>
                eChain,
                /// <summary>
                /// The next tip on this lane is added with eAddLong.
                /// </summary>
                eLong,
                /// <summary>
                /// The next tip on this lane is added alone with eAddTipOnly.
                /// </summary>
                eNone,
            }

            /// <summary>
            /// rmsデータリストのIndex
            /// </summary>
            public int tipId;
            /// <summary>
            /// リンクの種類
            /// </summary>
            public ELinkType linkType;

        }

        /// <summary>
        /// Private, so GetInstance is the only way to get the converter.
        /// </summary>
        private CRmsFileToScoreInfoConverter()
        {
        }


        /// <summary>
        /// インスタンスを呼び出す関数
        /// </summary>
        /// <returns></returns>
        public static CRmsFileToScoreInfoConverter GetInstance()
        {
            return myInstance;
        }

        private static CRmsFileToScoreInfoConverter myInstance = new CRmsFileToScoreInfoConverter();

        /// <summary>
        /// rmsファイルから譜面データを作成する
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns>true:処理成功</returns>
        public bool createScoreData(string fileName)
        {
            //BPM情報
            Dictionary<int, float> bpmData = new Dictionary<int, float>();

            //小節情報
            Dictionary<int, float> barData = new Dictionary<int, float>();

            //終了時にlinkの末端がないタップ情報
            Dictionary<CLane.ELaneType, CNotLinkedTipInfo> notEndNotes = new Dictionary<CLane.ELaneType, CNotLinkedTipInfo>();
            // One pending-link entry for each lane index from 0 up to numOfLane, so the per-lane
            // lookup while placing tips finds an entry for every lane below numOfLane.
            for (int iLaneIndex = 0; iLaneIndex < (int)CLane.ELaneType.numOfLane; iLaneIndex++ )
            {
                CLane.ELaneType laneType = (CLane.ELaneType)iLaneIndex;
                notEndNotes.Add(laneType, new CNotLinkedTipInfo());
            }

          
            string line = "";
            // Stays false until the "<DATA>" line; that line itself is skipped, and every later
            // line is treated as data.
            bool isDataHeadRead = false;
            using (StreamReader sr = new StreamReader(fileName, Encoding.GetEncoding("Shift_JIS")))
            {
                while ((line = sr.ReadLine()) != null)
                {
                    string findPart;
               
                    // In the data part, the "#BPM" and "#BAR" tests must come before the bare "#"
                    // test, because "#" would also match those lines and treat them as objects.
                    if (!isDataHeadRead)
                    {
                        //IDタグ探し
                        if (findData(line, "<DATA>", out findPart))
                        {
                            isDataHeadRead = true;
                            continue;
                        }
                    }
                    else
                    {
                        //BPM取得
                        if (findData(line, "#BPM", out findPart))
                        {
                            if (findPart.Count() >= 4)
                            {
                                int bpmIndex = conv2DigitBase62DecimalToBase10Decimal(findPart.Substring(0,2));
                                if (bpmIndex == -1)
                                {
                                    MessageBox.Show("error. conv2DigitBase62DecimalToBase10Decimal.data" + findPart.Substring(0, 2));
                                    continue;
                                }

                                float bpm;
                                // The value starts four characters after "#BPM", past the
                                // two-character id and the two characters that follow it. If
                                // parsing fails, the line is skipped and no tempo is stored.
                                if (!float.TryParse(findPart.Substring(4), out bpm))
                                {
                                    MessageBox.Show("error. TryParse.data" + findPart.Substring(4));
                                    continue;
                                }

                                // Dictionary.Add throws on a key already present, so a second #BPM
                                // line with the same id ends the whole load with an exception.
                                bpmData.Add(bpmIndex, bpm);
                            }
                        }
                        //小節情報取得
                        else if (findData(line, "#BAR", out findPart))
                        {
                            // Layout after "#BAR" is a three-character bar index, two more
                            // characters, then the length ratio from index 5 on.
                            if (findPart.Count() >= 3)
                            {
                                int barIndex;
                                if (!getBarIndexString(findPart.Substring(0, 3), out barIndex))
                                {
                                    MessageBox.Show("error. getBarIndexString.data" + findPart.Substring(0, 3));
                                    continue;
                                }


                                float heightRate;
                                if (!float.TryParse(findPart.Substring(5), out heightRate))
                                {
                                    MessageBox.Show("error. TryParse.data" + findPart.Substring(5));
                                    continue;
                                }

                                // A ratio stored here is used again by later object lines of the
                                // same bar, so a #BAR line has to come before that bar's object
                                // lines to affect tip spacing.
                                barData.Add(barIndex, heightRate);

                                //1小節の中のビートを分割する数
                                int barSlideNum = (int)(heightRate * fScoreManager.getGridNumPerBar() + 0.5f);
                                // Bars are appended through addBar until a bar with this index
                                // exists, so a high index creates every bar before it.
                                while (fScoreManager.getNumOfBar() <= barIndex)
                                {
                                    fScoreManager.addBar(10);
                                }
                                // Reduces barSlideNum/gridPerBar to lowest terms for setBeat: with
                                // 144 and 192, euclid gives 48 and the beat becomes 3/4.
                                int gcd = euclid(barSlideNum, fScoreManager.getGridNumPerBar());
                                int barId = fScoreManager.getBarId(barIndex);
                                fScoreManager.setBeat(barId, barSlideNum / gcd, fScoreManager.getGridNumPerBar() / gcd, false);
                            }
                        }
                        //オブジェクト取得
                        else if (findData(line, "#", out findPart))
                        {
                            // Object line layout: three-character bar index, two-character lane
                            // code, one more character, then the tip pattern from index 6 on.
                            if (findPart.Count() >= 6)
                            {
                                int barIndex;
                                if (!getBarIndexString(findPart.Substring(0, 3), out barIndex))
                                {
                                    MessageBox.Show("error. getBarIndexString..data" + findPart.Substring(0, 3));
                                    continue;
                                }

                                CLane.ELaneType laneType;
                                // The return value is not checked; an unknown lane code leaves
                                // laneType as eNone.
                                getLane(findPart.Substring(3, 2), out laneType);

                                // A bar with no #BAR line seen so far counts as one full bar
                                // (ratio 1.0).
                                float heightRate = 1.0f;
                                if (barData.ContainsKey(barIndex))
                                {
                                    heightRate = barData[barIndex];
                                }

                                //1小節の中のビートを分割する数
                                int barSlideNum = (int)(heightRate * fScoreManager.getGridNumPerBar() + 0.5f);
                                while (fScoreManager.getNumOfBar() <= barIndex)
                                {
                                    fScoreManager.addBar(10);
                                }
                                int gcd = euclid(barSlideNum, fScoreManager.getGridNumPerBar());
                                int barId = fScoreManager.getBarId(barIndex);
                                fScoreManager.setBeat(barId, barSlideNum / gcd, fScoreManager.getGridNumPerBar() / gcd, false);


                                // Each two characters of the pattern is one slot spread evenly
                                // over the bar; with an odd length the last character is dropped
                                // by the integer division below.
                                string objPattern = findPart.Substring(6).Trim();
                                //1小節あたりのオブジェクト数が自由なので，
                                //小節の高さを1小節が表すタップ数で割って間隔を決める
                                if (objPattern.Count() < 2 || barSlideNum % (objPattern.Count() / 2) != 0)
                                {
                                    // The line is skipped when it holds no whole slot or when the
                                    // bar's grid count is not an exact multiple of the slot count.
                                    MessageBox.Show("error. barHeight:" + barSlideNum + " objDataCount:" + objPattern.Count() / 2 );
                                    continue;
                                }

                                // A reference to the lane's shared entry, so link-state changes
                                // made below persist for this lane's later lines.
                                CNotLinkedTipInfo linkInfo = notEndNotes[laneType];

                                // Slot spacing in grid steps: 192 steps and an 8-character pattern
                                // (4 slots) give 48, so slots sit at 0, 48, 96 and 144.
                                int tipInterval = barSlideNum / (objPattern.Count() / 2);
                                for (int tip = 0; tip < objPattern.Count() / 2; tip++)
                                {
                                    string objData = objPattern.Substring(tip * 2, 2);
                                    // "00" is an empty slot; the position still advances because
                                    // it is taken from the slot index.
                                    if (objData == "00")
                                    {
                                        continue;
                                    }

                                    bool isVertical = false;
                                    // Codes 11, 12 and 13 mark vertical tips; they set the same
                                    // link state as 01, 02 and 03.
                                    if (objData == "11" || objData == "12" || objData == "13")
                                    {
                                        isVertical = true;
                                    }

                                    // The mode comes from the state left by the previous tip on
                                    // this lane, before this tip's own code updates it below.
                                    CScoreManager.EAddTipMode addMode = CScoreManager.EAddTipMode.eAddTipOnly;
                                    if (linkInfo.linkType == CNotLinkedTipInfo.ELinkType.eChain)
                                    {
                                        addMode = CScoreManager.EAddTipMode.eAddChain;
                                    }
                                    else if (linkInfo.linkType == CNotLinkedTipInfo.ELinkType.eLong)
                                    {
                                        addMode = CScoreManager.EAddTipMode.eAddLong;
                                    }

                                    int tipId = fScoreManager.addTip(laneType, barId, tip * tipInterval, isVertical,addMode);
                                    // A failed add is reported, and processing of this slot goes
                                    // on with the returned id.
                                    if (tipId == -1)
                                    {
                                        MessageBox.Show("error. addTip..laneType:" + laneType + " barId:" + barId + " pos:" + tip * tipInterval + " vertical:" + isVertical + " addMode:" + addMode);
                                    }

                                    CTip tipData = fScoreManager.getTip(tipId);
                                    // Value lanes read the slot code as a base-62 number; the
                                    // default branch reads it as a link code for the next tip on
                                    // this lane.
                                    switch (laneType)
                                    {
                                        case CLane.ELaneType.eBGM:
                                        case CLane.ELaneType.numOfLane:
                                        case CLane.ELaneType.eNone:
                                            break;
                                        case CLane.ELaneType.eBpm:
                                            {
                                                // On the BPM lane the code is an id into bpmData,
                                                // not the tempo itself: "1A" is 1*62 + 36 = 98, so
                                                // the tempo comes from bpmData[98].
                                                int value = conv2DigitBase62DecimalToBase10Decimal(objData);
                                                if (!bpmData.ContainsKey(value))
                                                {
                                                    MessageBox.Show("error. bpmData.ContainsKey(bpmId):" + value);
                                                    break;
                                                }
                                                tipData.bpmValue = bpmData[value];
                                            }
                                            break;
                                        case CLane.ELaneType.eSpeed:
                                            {
                                                int value = conv2DigitBase62DecimalToBase10Decimal(objData);
                                                // The decoded number is stored directly as the
                                                // speed: "10" gives 62.
                                                tipData.speedValue = value;
                                            }
                                            break;
                                        case CLane.ELaneType.eNoLinkRedBarObj:
                                        case CLane.ELaneType.eNoLinkBlueBarObj:
                                            {
                                                int value = conv2DigitBase62DecimalToBase10Decimal(objData);
                                                // The decoded number is stored as this tip's object
                                                // count.
                                                tipData.setNumOfObj(value);
                                            }
                                            break;
                                        // 01/11 end linking, 02/12 chain the next tip, 03/13 make
                                        // the next tip long; any other code leaves the lane's link
                                        // state unchanged.
                                        default:
                                            //--- リンク情報取得
                                            if (objData == "01" || objData =="11")
                                            {
                                                ///チェイン以外のLinkの終了判定
                                                linkInfo.linkType = CNotLinkedTipInfo.ELinkType.eNone;
                                            }
                                            else if (objData == "02" || objData == "12")
                                            {
                                                ///Linkの終了判定
                                                linkInfo.linkType = CNotLinkedTipInfo.ELinkType.eChain;
                                            }
                                            else if (objData == "03" || objData == "13")
                                            {
                                                ///Linkの終了判定
                                                linkInfo.linkType = CNotLinkedTipInfo.ELinkType.eLong;
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
                // This is the method's only return, so it gives true whenever no exception
                // escapes; skipped lines are reported only through message boxes.
                return true;
            }
        }
        /// <summary>
        /// 文字列内に指定の文字が存在するか判定
        /// </summary>
        /// <param name="subject">検査対象の文字列</param>
        /// <param name="search">検索したい文字</param>
        /// <param name="data">検索したい文字列の後ろに続く文字列</param>
        /// <returns></returns>
        private bool findData(string subject, string search, out string data)
        {
            // Returns everything after the first occurrence of search anywhere in the line:
            // "#BPM01 x" with "#BPM" gives "01 x".
            data = "";
            int findIndex = subject.IndexOf(search);
            if (findIndex == -1)
            {
                return false;
            }

            data = subject.Substring(findIndex + search.Count());
            return true;
        }

        /// <summary>
        /// CLane型のタイプを取得
        /// </summary>
        /// <param name="str"></param>
        /// <param name="laneType"></param>
        /// <returns></returns>
        private bool getLane(string str, out CLane.ELaneType laneType)
        {
            // Matching is exact and case-sensitive, so "1a" is not "1A"; any unlisted code leaves
            // eNone and returns false.
            laneType = CLane.ELaneType.eNone;
            switch (str)
            {
                case "08":
                    laneType = CLane.ELaneType.eBpm;
                    break;
                case "09":
                    laneType = CLane.ELaneType.eSpeed;
                    break;
                case "11":
                    laneType = CLane.ELaneType.eNoLinkRedBarObj;
                    break;
                case "12":
                    laneType = CLane.ELaneType.eRedTopLeft;
                    break;
                case "13":
                    laneType = CLane.ELaneType.eRedTopCenter;
                    break;
                case "14":
                    laneType = CLane.ELaneType.eRedTopRight;
                    break;
                case "15":
                    laneType = CLane.ELaneType.eLinkRedBarObj1;
                    break;
                case "16":
                    laneType = CLane.ELaneType.eLinkRedBarObj2;
                    break;
                case "17":
                    laneType = CLane.ELaneType.eLinkRedBarObj3;
                    break;
                case "18":
                    laneType = CLane.ELaneType.eLinkRedBarObj4;
                    break;
                case "19":
                    laneType = CLane.ELaneType.eLinkRedBarObj5;
                    break;
                case "1A":
                    laneType = CLane.ELaneType.eLinkRedBarObj6;
                    break;
                case "1B":
                    laneType = CLane.ELaneType.eLinkRedBarObj7;
                    break;
                case "21":
                    laneType = CLane.ELaneType.eNoLinkBlueBarObj;
                    break;
                case "22":
                    laneType = CLane.ELaneType.eBlueTopLeft;
                    break;
                case "23":
                    laneType = CLane.ELaneType.eBlueTopCenter;
                    break;
                case "24":
                    laneType = CLane.ELaneType.eBlueTopRight;
                    break;
                case "25":
                    laneType = CLane.ELaneType.eLinkBlueBarObj1;
                    break;
                case "26":
                    laneType = CLane.ELaneType.eLinkBlueBarObj2;
                    break;
                case "27":
                    laneType = CLane.ELaneType.eLinkBlueBarObj3;
                    break;
                case "28":
                    laneType = CLane.ELaneType.eLinkBlueBarObj4;
                    break;
                case "29":
                    laneType = CLane.ELaneType.eLinkBlueBarObj5;
                    break;
                case "2A":
                    laneType = CLane.ELaneType.eLinkBlueBarObj6;
                    break;
                case "2B":
                    laneType = CLane.ELaneType.eLinkBlueBarObj7;
                    break;
                case "01":
                    laneType = CLane.ELaneType.eBGM;
                    break;
                default:
                    return false;
            }
            return true;
        }

        /// <summary>
        /// rms内の小節の数を3桁Base62数値で表したものをBase10整数に変換して返す
        /// </summary>
        /// <param name="barIndexString"></param>
        /// <param name="barIndex"></param>
        /// <returns></returns>
        private bool getBarIndexString(string barIndexString, out int barIndex)
        {
            // The first character is read as a base-62 digit worth hundreds, and the other two as
            // decimal digits: "123" gives 123, "a05" gives 10*100 + 0*10 + 5 = 1005.
            barIndex = 0;
            //読み込んだ文字列が3桁でなければ解析終了
            if (barIndexString.Count() != 3)
            {
                return false;
            }

            //1桁目はBase62を数値として扱われているかBase10を数値として扱われているか
            int hundredsDigit = kBase62DecimalStr.IndexOf(barIndexString[0]);
            barIndex = hundredsDigit * 100 + (barIndexString[1] - '0') * 10 + barIndexString[2] - '0';
            return true;
        }

        /// <summary>
        /// 2桁のBase62整数を整数に変換して返す
        /// </summary>
        /// <param name="number">2桁のBase62整数</param>
        /// <returns></returns>
        private int conv2DigitBase62DecimalToBase10Decimal(string number)
        {
            // Both characters are looked up in kBase62DecimalStr, digits first, then lowercase,
            // then uppercase: "0a" gives 0*62 + 10 = 10.
            if (number.Count() < 2)
            {
                return -1;
            }

            return kBase62DecimalStr.IndexOf(number[0]) * 62 + kBase62DecimalStr.IndexOf(number[1]);
        }

        /// <summary>
        /// 1小節の中のビートを分割する最大数を求める
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private int getGCD(List<int> list)
        {
            //リストの長さが0なら-1を返す
            if (list.Count == 0)
            {
                // An empty list gives -1; otherwise euclid is folded over the list: [192, 144, 96]
                // gives euclid(192,144) = 48, then euclid(48,96) = 48.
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
        /// ユークリッドの互除法で最大公約数を求める
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        private int euclid(int a, int b)
        {
            // After the swap a is the larger value, so the modulo steps run on (larger, smaller):
            // euclid(144,192) becomes euclid(192,144), then 192 % 144 = 48 leads to
            // euclid(144,48), and 144 % 48 = 0 returns 48.
            if (a < b)
            {
                int tmp = a;
                a = b;
                b = tmp;
            }

            //-1なら0で割ったということ
            if (b < 1)
            {
                // Any b below 1, zero or negative, returns -1 instead of taking a modulo by zero.
                return -1;
            }

            if (a % b == 0)
            {
                return b;
            }
            return euclid(b, a % b);
        }


        /// <summary>
        /// 2桁のBase62の整数用定数
        /// </summary>
        private const string kBase62DecimalStr = "0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";
    }
}
