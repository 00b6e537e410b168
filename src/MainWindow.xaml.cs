/*
 * Loads a history of draws from a CSV file into a fixed Int16 grid and answers each button with
 * text written to Msg. Read_HistFile fills Hist and sets HistNum, the column count DataMax, the
 * per-draw count Numbers and the range RangeMin..RangeMax. The radio handlers set MaxNo and
 * reload, so every analysis reads the shared fields they leave behind. Frequency views count into
 * NmbCnt, entry checks parse the text boxes into Nmb through GetNumbers, and the combination
 * search scores candidates against the draws with CntMatchNum. Sorting reorders Hist in memory
 * until the next reload.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace LT_Hunter_beta
{
    /// <summary>
    /// LOTO6 Analyzer のメイン ウィンドウ
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Row capacity of Hist; Read_HistFile stops reading at this many lines.
        /// </summary>
        private const int HIST_MAX = 5000;
        /// <summary>
        /// Column capacity of Hist, enough for DataMax of either mode (8 or 10).
        /// </summary>
        private const int NUMS_MAX = 10;

        /// <summary>
        /// One draw per row: column 0 is the draw number, columns 1..Numbers are its numbers, and
        /// any further columns up to DataMax are kept and printed but never analysed.
        /// </summary>
        private Int16[,] Hist;
        /// <summary>
        /// Per-number counters indexed by the number itself, so index 0 is unused by GetMaxFreqNo
        /// and entries above MaxNo stay 0.
        /// </summary>
        private Int16[] NmbCnt;
        /// <summary>
        /// Working set of numbers: filled from the text boxes, sorted in place, or filled by the
        /// search helpers; only the first Numbers entries are used by most methods.
        /// </summary>
        private Int16[] Nmb;
        /// <summary>
        /// RangeMin..RangeMax is a half-open row range; Read_HistFile resets it to all rows read.
        /// </summary>
        private int HistNum, RangeMin, RangeMax;
        /// <summary>
        /// Fields per CSV line: 8 for ロト6 and 10 for ロト7; lines with fewer fields end the read.
        /// </summary>
        private int DataMax;
        /// <summary>
        /// Numbers per draw: 6 or 7, set together with DataMax when a file is found.
        /// </summary>
        private int Numbers;
        /// <summary>
        /// Highest valid number, 43 or 37, used for input checks and for the search bounds.
        /// </summary>
        private int MaxNo;
        /// <summary>
        /// The seven entry boxes in order, so handlers can address them by index.
        /// </summary>
        private TextBox[] NumBox;


        public MainWindow()
        {
            // Hist and Nmb are created after this, so any handler that fires here must not touch
            // them; the checked handlers guard with IsInitialized.
            InitializeComponent();

            this.Hist = new Int16[HIST_MAX, NUMS_MAX];
            this.NmbCnt = new Int16[50];
            this.Nmb = new Int16[7];
            // Read_HistFile picks its file from LT6.IsChecked, so this must be set before the read
            // below.
            this.LT6.IsChecked = true;
            this.MaxNo = 43;
            this.NumRange.Text = "1 ～ 43";
            this.HistNum = this.RangeMin = this.RangeMax = 0;

            // Called directly rather than relying on LT6_Checked, which returns early while the
            // control is not initialized.
            Read_HistFile();

            this.NumBox = new TextBox[7];
            this.NumBox[0] = Num1Box;
            this.NumBox[1] = Num2Box;
            this.NumBox[2] = Num3Box;
            this.NumBox[3] = Num4Box;
            this.NumBox[4] = Num5Box;
            this.NumBox[5] = Num6Box;
            this.NumBox[6] = Num7Box;
        }

        /// <summary>
        /// One handler for three buttons, told apart by comparing sender with each button.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (sender == this.ClrNumBtn)
            {
                Msg.Text = "";
                for (int i = 0; i < this.NumBox.Length; i++)
                    this.NumBox[i].Text = "";
            }
            else if (sender == this.ClrMsgBtn)
            {
                Msg.Text = "";
            }
            else if (sender == this.SortNumBtn)
            {
                Msg.Text = "";
                int tmp = GetNumbers();
                // -2 means an out-of-range number, for which GetNumbers has already written its
                // own message.
                if(tmp == -2)
                {
                    return;
                }
                else if (tmp != -1)
                {
                    Msg.Text = "ナンバー未入力です。";
                    return;
                }
                Msg.Text = "";
                // Only the first Numbers entries are sorted, so for ロト6 the unused Nmb[6] is left
                // in place.
                Array.Sort(this.Nmb, 0, this.Numbers);
                SetNumbers();
            }
        }

        private void LT6_Checked(object sender, RoutedEventArgs e)
        {
            // Guards against the event firing before the control is ready.
            if (!this.LT6.IsInitialized)
                return;
            this.MaxNo = 43;
            this.NumRange.Text = "1 ～ 43";
            Msg.Text = "";
            // Reloading also resets DataMax, Numbers and the row range for the chosen mode.
            Read_HistFile();
        }

        private void LT7_Checked(object sender, RoutedEventArgs e)
        {
            if (!this.LT7.IsInitialized)
                return;
            this.MaxNo = 37;
            this.NumRange.Text = "1 ～ 37";
            Msg.Text = "";
            Read_HistFile();
        }



        /// <summary>
        /// Returns false when no file is found or no rows were read. A missing file leaves HistNum
        /// at 0, and every display method then reports the absence of data. A non-numeric field
        /// drops every row read, so it returns false too.
        /// </summary>
        private bool Read_HistFile()
        {
            // Cleared first so a failed or missing file leaves every analysis with no rows.
            this.HistNum = 0;

            // 履歴データ配列を初期化
            int m, n;
            // Zeroes all of Hist so rows left over from a longer earlier file cannot be read back.
            for (m = 0; m < HIST_MAX; m++)
            {
                for (n = 0; n < NUMS_MAX; n++)
                {
                    this.Hist[m, n] = 0;
                }
            }

            // 履歴データファイル読み込み
            string fName;
            string line;
            string[] sep = { "," };
            string[] splits;

            fName = (bool)this.LT6.IsChecked ? "LT6.csv" : "LT7.csv";
            if (!System.IO.File.Exists(fName))
            {
                // Falls back to a fixed directory when the file is not beside the working
                // directory.
                fName = "F:\\Projects\\LT6Analyzer\\" + fName;
                if (!System.IO.File.Exists(fName))
                {
                    return false;
                }
            }
            // Set only after a file is found, so a missing file keeps the previous mode's counts.
            this.DataMax = (bool)this.LT6.IsChecked ? 8 : 10;
            this.Numbers = (bool)this.LT6.IsChecked ? 6 : 7;
            System.IO.StreamReader file = new System.IO.StreamReader(fName);
            this.HistNum = 0;
            try
            {
                // At most HIST_MAX rows are read; lines beyond that are ignored.
                while (this.HistNum < HIST_MAX)
                {
                    line = file.ReadLine();
                    if (line == null)
                        break;

                    // Splits into at most 20 pieces; fields past DataMax are ignored.
                    splits = line.Split(sep, 20, StringSplitOptions.None);
                    // A short line (for example a blank last line) ends the read and keeps the
                    // rows read so far.
                    if (splits.Length < this.DataMax)
                        break;
                    for (n = 0; n < DataMax && n < splits.Length; n++)
                    {
                        // A field of exactly two spaces is read as 0. Any other non-numeric text makes
                        // Convert.ToInt16 throw, and the catch below drops the whole read.
                        if (splits[n] == "  ")
                            Hist[HistNum, n] = 0;
                        else
                            Hist[this.HistNum, n] = System.Convert.ToInt16(splits[n]);
                    }
                    this.HistNum++;
                }
            }
            catch (FormatException)
            {
                // A non-numeric field leaves no data, as an empty file does.
                this.HistNum = 0;
            }
            finally
            {
                file.Close();
            }

            if (this.HistNum == 0)
            {
                Msg.Text = "履歴データがありません。";
                return false;
            }
            // Analyses cover every row read until something narrows this range.
            this.RangeMin = 0;
            this.RangeMax = this.HistNum;

            return true;
        }

        /// <summary>
        /// Counts how often each number appears in columns 1..Numbers of rows RangeMin..RangeMax-1;
        /// returns false with a message when no rows are loaded. Example: if 7 appears in three
        /// draws, NmbCnt[7] ends at 3.
        /// </summary>
        private bool GetFreqAll()
        {
            int nmb;

            if (this.HistNum == 0)
            {
                Msg.Text = "履歴データがありません。";
                return false;
            }
            Array.Clear(NmbCnt, 0, NmbCnt.Length);
            for (int m = this.RangeMin; m < this.RangeMax; m++)
            {
                for (int n = 0; n < Numbers; n++)
                {
                    nmb = Hist[m, n + 1];
                    // Values above MaxNo are skipped so they never index past the counters in use.
                    if (nmb <= this.MaxNo)
                        this.NmbCnt[nmb]++;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the lowest number with the highest count, since only a strictly larger count
        /// replaces the current best. With every counter at -1 it returns 0.
        /// </summary>
        private Int16 GetMaxFreqNo()
        {
            Int16 MaxFreq = -1;
            Int16 No = 0;

            // Scans from 1, so index 0 is never chosen.
            for (int no = 1; no < NmbCnt.Length; no++)
            {
                if (NmbCnt[no] > MaxFreq)
                {
                    MaxFreq = NmbCnt[no];
                    No = (Int16)no;
                }
            }
            return No;
        }

        /// <summary>
        /// Lists numbers 1..MaxNo from most to least frequent, ties in ascending order. Each chosen
        /// number is set to -1 so it is not picked again; because entries above MaxNo hold 0 and
        /// lose ties to lower indices, each of the MaxNo passes picks an unused number in range.
        /// NmbCnt is spent afterwards.
        /// </summary>
        private void DispFreq()
        {
            int No;
            string str;

            str = "No : 発生回数\r\n";
            str += "==============\r\n";
            for (int m = 1; m < this.MaxNo + 1; m++)
            {
                No = GetMaxFreqNo();
                str += No.ToString("D2") + " : " + NmbCnt[No].ToString().PadLeft(3) + " 回\r\n";
                this.NmbCnt[No] = -1;
            }

            Msg.Text += str;
        }

        /// <summary>
        /// Parses the first Numbers boxes into Nmb. Returns -2 at the first parsed number outside
        /// 1..MaxNo, otherwise the index of the first box that did not parse, or -1 when all
        /// parsed. Example with MaxNo 43: "5", "", "7" gives 1; "5", "", "50" gives -2. A failed
        /// parse writes 0 into that entry.
        /// </summary>
        private int GetNumbers()
        {
            int ret = -1;

            for (int i = 0; i < Numbers; i++)
            {
                bool b = Int16.TryParse(this.NumBox[i].Text, out this.Nmb[i]);
                if (!b)
                {
                    if (ret == -1)
                        ret = i;
                }
                if (b && (this.Nmb[i] < 1 || this.MaxNo < this.Nmb[i]))
                {
                    Msg.Text = "ナンバーが範囲外です。";
                    return -2;
                }
            }
            return ret;
        }

        private void SetNumbers()
        {
            for (int i = 0; i < Numbers; i++)
            {
                this.NumBox[i].Text = System.Convert.ToString(this.Nmb[i]);
            }
        }

        /// <summary>
        /// Builds "[ 03, 12, ... ]" from the first Numbers entries of Nmb, then the suffix and a
        /// line break, and appends it to Msg.
        /// </summary>
        private void DispNumbers(string AddStr)
        {
            string str;

            str = "\r\n[ ";
            for (int i = 0; ; )
            {
                str += this.Nmb[i].ToString("D2");
                if (++i >= Numbers)
                    break;
                str += ", ";
            }
            str += " ]";
            str += AddStr;
            str += "\r\n";
            Msg.Text += str;
        }

        /// <summary>
        /// Same format as DispNumbers for any array, with no suffix or trailing line break; the
        /// array must hold at least Numbers entries.
        /// </summary>
        private void DispAry(Int16[] ary)
        {
            string str;

            str = "\r\n[ ";
            for (int i = 0; ; )
            {
                str += ary[i].ToString("D2");
                if (++i >= Numbers)
                    break;
                str += ", ";
            }
            str += " ]";
            Msg.Text += str;
        }

        /// <summary>
        /// Counts companion numbers in draws that contain every one of Nmb[0..nmb-1], then stores
        /// the most frequent companion in Nmb[nmb]; nmb must be below 7. Example, nmb 2 and Nmb {5,
        /// 12}: draw {5, 8, 12, 20, 30, 41} has both, so 8, 20, 30 and 41 are counted.
        /// </summary>
        private void NumSrch_Sub(int nmb)
        {
            int n, j, hitCnt = 0;
            Int16[] PatNum = new Int16[7];

            Array.Clear(this.NmbCnt, 0, this.NmbCnt.Length);
            for (int i = RangeMin; i < RangeMax; i++)
            {
                for (n = 0; n < Numbers; n++)
                {
                    PatNum[n] = this.Hist[i, n + 1];
                }
                hitCnt = 0;
                for (n = 0; n < Numbers; n++)
                {
                    for (j = 0; j < nmb; j++)
                    {
                        if (PatNum[n] == this.Nmb[j])
                        {
                            // Zeroing a hit means it is counted under index 0, which GetMaxFreqNo
                            // skips, so the entered numbers never win.
                            PatNum[n] = 0;
                            hitCnt++;
                        }
                    }
                }
                if (hitCnt >= nmb)
                {
                    for (n = 0; n < Numbers; n++)
                    {
                        if (PatNum[n] <= this.MaxNo)
                            this.NmbCnt[PatNum[n]]++;
                    }
                }
            }
            // If no draw qualified, every counter is 0 and the result is 1.
            this.Nmb[nmb] = GetMaxFreqNo();
        }

        private void DispFreq_Click(object sender, RoutedEventArgs e)
        {
            Msg.Text = "";
            if (!GetFreqAll())
                return;
            DispFreq();
        }

        /// <summary>
        /// Same counts as DispFreq_Click but listed in number order, leaving NmbCnt intact.
        /// </summary>
        private void DispFreqNoBtn_Click(object sender, RoutedEventArgs e)
        {
            Msg.Text = "";
            if (!GetFreqAll())
                return;

            string str;

            str = "No : 発生回数\r\n";
            str += "==============\r\n";
            for (int No = 1; No < this.MaxNo+1; No++)
            {
                str += No.ToString("D2") + " : " + NmbCnt[No].ToString().PadLeft(3) + " 回\r\n";
            }

            Msg.Text += str;
        }

        /// <summary>
        /// Prints rows RangeMin..RangeMax-1 as "第 NNN回, " followed by columns 1..DataMax-1,
        /// replacing Msg.
        /// </summary>
        private void DispHis()
        {
            if (this.HistNum == 0)
            {
                Msg.Text = "履歴データがありません。";
                return;
            }

            string line = "";
            for (int i = RangeMin; i < RangeMax; i++)
            {
                line += "第" + Hist[i, 0].ToString().PadLeft(4) + "回, ";
                for (int j = 1; j < DataMax; j++)
                {
                    line += Hist[i, j].ToString().PadLeft(2) + ", ";
                }
                line += "\r\n";
            }
            Msg.Text = line;
        }

        private void DispHis_Click(object sender, RoutedEventArgs e)
        {
            Msg.Text = "";
            // Reloading first discards any in-memory reordering made by HistSortBtn_Click.
            Read_HistFile();
            DispHis();
        }

        /// <summary>
        /// Counts entries of ary1 found anywhere in ary2, both taken to Numbers entries; the break
        /// counts each ary1 entry once. Example: {1,2,3,4,5,6} and {2,4,6,8,10,12} give 3.
        /// </summary>
        private int CntMatchNum(Int16[]ary1, Int16[]ary2)
        {
            int okNo = 0;

            for (int i = 0; i < Numbers; i++)
            {
                for (int j = 0; j < Numbers; j++)
                {
                    if (ary1[i] == ary2[j])
                    {
                        okNo++;
                        break;
                    }
                }
            }
            return okNo;
        }

        /// <summary>
        /// Returns the first row, searching all HistNum rows regardless of the range, whose numbers
        /// all appear in Nmb, or -1.
        /// </summary>
        private int MatchHis()
        {
            int his;
            Int16[] hisAry = new Int16[Numbers];

            for (his = 0; his < this.HistNum; his++)
            {
                for (int i = 0; i < Numbers; i++)
                {
                    hisAry[i] = Hist[his, i + 1];
                }
                if (CntMatchNum(hisAry, this.Nmb) == Numbers)
                {
                    return his;
                }
            }
            return -1;
        }

        private void NumHistCkBtn_Click(object sender, RoutedEventArgs e)
        {
            Msg.Text = "";

            int tmp = GetNumbers();
            if(tmp == -2)
            {
                return;
            }
            else if (tmp != -1)
            {
                Msg.Text = "ナンバー未入力です。";
                return;
            }

            string str = "▽ 既出確認 開始\r\n\r\n";

            // Nmb holds the parsed entries here, since GetNumbers returned -1.
            int his = MatchHis();
            if (his != -1)
            {
                str += "  第" + Hist[his, 0].ToString().PadLeft(4) + "回, ";
                for (int j = 1; j < DataMax; j++)
                {
                    str += Hist[his, j].ToString().PadLeft(2) + ", ";
                }
                str += "\r\n";
            }
            else
                str += "  既出番号ではありません。\r\n";
            str += "\r\n△ 既出確認 終了\r\n";

            Msg.Text = str;
        }

        /// <summary>
        /// Compares every pair of rows position by position, so it finds draws with equal numbers
        /// in the same column order. A row equal to several others is printed once per pair.
        /// </summary>
        private void DispSameBtn_Click(object sender, RoutedEventArgs e)
        {
            int i, j, k, same;
            int ansCnt = 0;

            string str = "▽ 同一番号確認 開始\r\n\r\n";
            Msg.Text = str;

            for (i = 0; i < HistNum - 1; i++)
            {
                for (j = i + 1; j < HistNum; j++)
                {
                    same = 0;
                    for (k = 0; k < Numbers; k++)
                    {
                        if (Hist[i, k + 1] == Hist[j, k + 1])
                            same++;
                    }
                    if (same == Numbers)
                    {
                        ansCnt++;
                        str += "第" + Hist[i, 0].ToString().PadLeft(4) + "回, ";
                        for (k = 1; k < DataMax; k++)
                        {
                            str += Hist[i, k].ToString().PadLeft(2) + ", ";
                        }
                        str += "\r\n";
                        str += "第" + Hist[j, 0].ToString().PadLeft(4) + "回, ";
                        for (k = 1; k < DataMax; k++)
                        {
                            str += Hist[j, k].ToString().PadLeft(2) + ", ";
                        }
                        str += "\r\n";
                        str += "\r\n";
                    }
                }
            }
            if (ansCnt == 0)
                str += "  同一番号はありません。\r\n";
            str += "\r\n△ 同一番号確認 終了\r\n";

            Msg.Text = str;
        }

        /// <summary>
        /// True when any two of the first Numbers entries are equal.
        /// </summary>
        private bool CkSameNum(Int16[]Ary)
        {
            for (int i = 0; i < this.Numbers - 1; i++)
            {
                for (int j = i + 1; j < this.Numbers; j++)
                {
                    if (Ary[i] == Ary[j])
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Walks every ascending combination of Numbers numbers in 1..MaxNo; for MaxNo 43 that is
        /// C(43,6) = 6,096,454, and for ロト7 C(37,7) = 10,295,472. Each combination is scored
        /// against every draw in the range, so one call is very slow.
        /// </summary>
        private void DispMatchNumberMax(int MatchNum)
        {
            // Each candidate combination is scored by how many draws in the range share exactly
            // MatchNum numbers with it; the highest such count wins.
            int i, j;
            // ロト7 has a seventh position, so every bound below moves down by ext.
            int ext = Numbers - 6;
            // selAry[6] is walked only for ロト7; CntMatchNum reads just the first Numbers entries.
            Int16[] selAry = new Int16[7];
            Int16[] hisAry = new Int16[Numbers];
            // Holds up to 1000 combinations tied at the best count; later ties beyond that are
            // dropped.
            Int16[,] ansary = new Int16[1000, Numbers];
            int max = 0, tmpCnt, ansMax = 0;

            string msg = "\r\n";

            selAry[0] = 1;
            while(selAry[0] <= this.MaxNo-4-ext)
            {
                selAry[1] = (Int16)(selAry[0] + 1);
                while (selAry[1] < this.MaxNo - 3 - ext)
                {
                    selAry[2] = (Int16)(selAry[1] + 1);
                    while (selAry[2] < this.MaxNo - 2 - ext)
                    {
                        selAry[3] = (Int16)(selAry[2] + 1);
                        while (selAry[3] < this.MaxNo - 1 - ext)
                        {
                            selAry[4] = (Int16)(selAry[3] + 1);
                            while (selAry[4] < this.MaxNo-0-ext)
                            {
                                selAry[5] = (Int16)(selAry[4] + 1);
                                selAry[6] = (Int16)(selAry[5] + 1);
                                while (selAry[5] <= this.MaxNo - ext)
                                {
                                    tmpCnt = 0;
                                    for (i = RangeMin; i < RangeMax; i++)
                                    {
                                        for(j=0;j<Numbers; j++)
                                        {
                                            hisAry[j] = Hist[i, j+1];
                                        }
                                        if (CntMatchNum(hisAry, selAry) == MatchNum)
                                        {
                                            // マッチしていれば加算
                                            tmpCnt++;
                                        }
                                    }
                                    // A new best resets the list to this one combination.
                                    if (tmpCnt > max)
                                    {
                                        ansMax = 1;
                                        max = tmpCnt;
                                        for (j = 0; j < Numbers; j++)
                                        {
                                            ansary[0, j] = selAry[j];
                                        }
                                    }
                                    else if (tmpCnt == max && ansMax < 1000)
                                    {
                                        for (j = 0; j < Numbers; j++)
                                        {
                                            ansary[ansMax, j] = selAry[j];
                                        }
                                        ansMax++;
                                    }
                                    // ロト7 では 7 番目を先に進める
                                    if (ext == 1 && ++selAry[6] <= this.MaxNo)
                                        continue;
                                    selAry[5]++;
                                    // Restarts the seventh position just above the new sixth.
                                    selAry[6] = (Int16)(selAry[5] + 1);
                                }
                                selAry[4]++;
                            }
                            selAry[3]++;
                        }
                        selAry[2]++;
                    }
                    selAry[1]++;
                }
                selAry[0]++;
            }
            msg = "\r\n\r\n";
            msg += MatchNum.ToString("D");
            msg += "個マッチするパターンの最頻出数：";
            msg += max.ToString("D2");
            msg += "回";
            Msg.Text += msg;
            // Each stored combination is copied out to fit DispAry, which prints only Numbers
            // entries.
            for (i = 0; i < ansMax; i++)
            {
                for (j = 0; j < Numbers; j++)
                {
                    hisAry[j] = ansary[i, j];
                }
                DispAry(hisAry);
            }
        }

        /// <summary>
        /// Sets Nmb to the first ascending combination; GetNextNumber then steps through the
        /// others.
        /// </summary>
        private void SetFirstNumber()
        {
            Nmb[0] = 1;
            Nmb[1] = 2;
            Nmb[2] = 3;
            Nmb[3] = 4;
            Nmb[4] = 5;
            Nmb[5] = 6;
            Nmb[6] = 7;
        }

        /// <summary>
        /// Moves the first six entries of Nmb to the next ascending combination, leaving Nmb[6]
        /// alone, and returns false after the last. Position k may reach MaxNo-(5-k); after a bump,
        /// all later positions restart one above each other. Example, MaxNo 43: {1,2,3,4,5,43}
        /// becomes {1,2,3,4,6,7}.
        /// </summary>
        private bool GetNextNumber()
        {
            // 末尾インクリメント
            if (++Nmb[5] <= MaxNo)
                return true;

            // ２番目をインクリメント
            if (++Nmb[4] <= MaxNo - 1)
            {
                Nmb[5] = (Int16)(Nmb[4] + 1);
                return true;
            }

            // 3番目をインクリメント
            if (++Nmb[3] <= MaxNo - 2)
            {
                Nmb[4] = (Int16)(Nmb[3] + 1);
                Nmb[5] = (Int16)(Nmb[4] + 1);
                return true;
            }

            // 4番目をインクリメント
            if (++Nmb[2] <= MaxNo - 3)
            {
                Nmb[3] = (Int16)(Nmb[2] + 1);
                Nmb[4] = (Int16)(Nmb[3] + 1);
                Nmb[5] = (Int16)(Nmb[4] + 1);
                return true;
            }

            // 5番目をインクリメント
            if (++Nmb[1] <= MaxNo - 4)
            {
                Nmb[2] = (Int16)(Nmb[1] + 1);
                Nmb[3] = (Int16)(Nmb[2] + 1);
                Nmb[4] = (Int16)(Nmb[3] + 1);
                Nmb[5] = (Int16)(Nmb[4] + 1);
                return true;
            }

            // 先頭をインクリメント
            if (++Nmb[0] <= MaxNo - 5)
            {
                Nmb[1] = (Int16)(Nmb[0] + 1);
                Nmb[2] = (Int16)(Nmb[1] + 1);
                Nmb[3] = (Int16)(Nmb[2] + 1);
                Nmb[4] = (Int16)(Nmb[3] + 1);
                Nmb[5] = (Int16)(Nmb[4] + 1);
                return true;
            }
            return false;
        }

        private void DispMaxAllBtn_Click(object sender, RoutedEventArgs e)
        {
            // Runs the full search six times, for match counts 5 down to 0, appending each result
            // to Msg without clearing it.
            for (int maxcnt = 5; maxcnt >= 0; maxcnt--)
            {
                DispMatchNumberMax(maxcnt);
            }
        }

        private void Num1Box_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Text of up to two characters is a single number typed normally and is left alone.
            if (NumBox[0].Text.Length <= 2)
                return;
            string str = NumBox[0].Text;
            string[] sep = { "," };
            string[] splits;
            splits = str.Split(sep, 20, StringSplitOptions.None);
            if (splits.Length < 2)
                return;
            // Spreads comma-separated input across the boxes, e.g. "3,12,25,31,38,41" fills six
            // boxes. Writing the first piece back into this box raises this event again, and that
            // piece has no comma, so the second pass stops.
            for (int n = 0; n < Numbers && n < splits.Length; n++)
            {
                NumBox[n].Text = splits[n];
            }
        }

        /// <summary>
        /// True when row jj's numbers, compared column by column from column 1, are greater than
        /// row ii's; equal rows give false.
        /// </summary>
        private bool CompHis(int jj, int ii)
        {
            for (int n = 1; n <= Numbers; n++)
            {
                if (Hist[jj, n] < Hist[ii, n])
                    return false;
                if (Hist[jj, n] > Hist[ii, n])
                    return true;
            }
            return false;
        }


        private void HistSortBtn_Click(object sender, RoutedEventArgs e)
        {
            Int16 tmp;

            Msg.Text = "";
            // Exchange sort into ascending order of the numbers; whole rows are swapped, up to
            // DataMax columns, so the draw number stays with its numbers.
            for (int i = 0; i < HistNum - 1; i++)
            {
                for (int j = i + 1; j < HistNum; j++)
                {
                    if (CompHis(i, j))
                    {
                        for (int n = 0; n < DataMax; n++)
                        {
                            tmp = Hist[i, n];
                            Hist[i, n] = Hist[j, n];
                            Hist[j, n] = tmp;
                        }
                    }
                }
            }
            // The sorted order stays in Hist, so later analyses that scan rows in order see it
            // until the file is reloaded.
            DispHis();
        }

    }
}
