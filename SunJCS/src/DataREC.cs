/*
 * Builds HTML text for a solar radiation report from arrays that the caller fills beforehand. The
 * arrays hold per-direction hourly values by month, hourly solar altitude, and monthly sunrise and
 * sunset times. Each method only returns a string fragment, so the caller joins them in order:
 * Write_HeadTop first, which opens the head and body, then Cal_Condition for place and date, then
 * a heading with its rows. Write_Title pairs with Write_Data, and Write_Title_A pairs with
 * Write_Cid. The month index mn picks one slice of the arrays for every table.
 */
using System;

namespace SunJ_CS
{
    /// <summary>
    /// Holds the computed values as public fields and only formats them; nothing here calculates or
    /// converts a value, whatever unit_flag says.
    /// </summary>
    class DataREC
    {
        /// <summary>
        /// Indexed [column 0–8, hour slot 0–23, month 0–11]. Write_Data adds it cell by cell to
        /// m_ivs, and Write_Cid prints it alone for columns 0–7.
        /// </summary>
        public double[, ,] m_ivd = new double[9, 24, 12];
        /// <summary>
        /// Same indexing as m_ivd; each cell Write_Data prints is m_ivd plus this array at the same
        /// index.
        /// </summary>
        public double[, ,] m_ivs = new double[9, 24, 12];
        public double[, ,] m_cid = new double[9,24, 12];
        public double[, ,] m_tang = new double[9, 24, 12];
        public double[, ,] m_tanp = new double[9, 24, 12];

        /// <summary>
        /// One value per hour slot 0–23, in radians: Write_Cid divides by π/180, so π/6 prints as
        /// 30.0000. It has no month index, so the same altitudes appear whatever mn is.
        /// </summary>
        public double[] m_sh = new double[24];
        /// <summary>
        /// Sunrise hour per month 0–11, paired with m_msr for the minutes; Cal_Condition prints
        /// m_hsr[mn]:m_msr[mn], so 6 and 5 give 06:05. m_hss and m_mss work the same way for
        /// sunset.
        /// </summary>
        public int[] m_hsr = new int[12];
        public int[] m_msr = new int[12];
        public int[] m_hss = new int[12];
        public int[] m_mss = new int[12];

        /// <summary>
        /// Supplies the year, month and day for both the page title and the calendar table.
        /// </summary>
        public SunLibrary.Date_Arg m_ymd = new SunLibrary.Date_Arg();
        /// <summary>
        /// Source of the location name, coordinates and altitude that Cal_Condition prints.
        /// </summary>
        public SunLibrary.Items it = new SunLibrary.Items();
        /// <summary>
        /// Sets only the unit label in Write_Title and Write_Title_A: true shows kW (SI) and false
        /// shows Kcal/㎡. The numbers print unchanged either way.
        /// </summary>
        public bool unit_flag;
        /*
        ------------------------------------------------------------
           Write HTML Header
        ------------------------------------------------------------
        */
        /// <summary>
        /// markup language の先頭
        /// </summary>
        public string Write_HeadTop()
        {
            // The text leaves the body open, so fragments from the other methods that are appended
            // afterwards fall inside it.
            string s = "<Html>\n"
                     + "<head>\n"
                     + "<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\"  \" http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd \"> \n"
                     + "<html xmlns= \"http://www.w3.org/1999/xhtml\">\n"
                     + "<head>\n"
                     + "<meta content= \"ja\" http-equiv= \"Content-Language\" />\n"
                     + "<meta content= \"text/html; charset=shift-jis\" http-equiv= \"Content-Type\" />\n";
            string s1;
            int day, month, year;

            day = m_ymd.GetDay();
            month = m_ymd.GetMonth();
            year = m_ymd.GetYear();

            // Alignment 4 with an empty format pads the year to four characters, and :00 pads
            // month and day, so 2015, 9, 5 gives 2015/09/05.
            s1 = string.Format("<title> SunJ Program [Dated on {0, 4:}/{1, 2:00}/{2, 2:00}] </title>\n", 
                                year, month, day);

            // The other methods' cells use the classes defined here: auto-style1 for bold blue
            // centred headings and hour labels, auto-style2 for left-aligned labels, and
            // auto-style3 for the centred numbers.
            s += s1
               + "<style type= \"text/css\">\n"
               + ".auto-style1 { text-align: center; color: #0000FF; font-weight:bold; }\n"
               + ".auto-style2 { text-align: left; font-weight:normal; }\n"
               + ".auto-style3 { text-align: center; font-weight:normqal; }\n"
               + ".auto-style4 { text-align: right; font-weight:bold; }\n"
               + "</style>\n"
               + "</head>\n"
               + "<body>\n" ;
            return s;
        }

        /*
        ------------------------------------------------------------
           Write Calendar
           input     mn   month index  0--11
        ------------------------------------------------------------
        */
        /// <summary>
        /// 2015/09/25 カレンダの付加情報  日の出／日没の時間　を追加
        /// </summary>
        public string Cal_Condition(int mn)
        {
            // mn must be 0–11; any other value makes m_hsr[mn] throw IndexOutOfRangeException
            // before any text is returned.
            string s;
            int day, month, year;
 
            day = m_ymd.GetDay();
            month = m_ymd.GetMonth();
            year = m_ymd.GetYear();

            // The date row prints year/month/day with :00 padding, so month 9 becomes 09. Sunrise
            // and sunset use the same padding for hours and minutes.
            s = "<table width= \"370px\" border= \"0\">\n"   // テーブル開始
              + "<tr>\n"
              + "<td style= \"width: 170px\" class= \"auto-style2\">国/都市</td>\n"
              + string.Format("<td style= \"width: 160px\" class= \"auto-style2\">{0,-0}</td>\n", it.GetCountryName())
              + "</tr>\n"
              + "<tr>\n"
              + "<td style= \"width: 170px\" class= \"auto-style2\">日付（日・月・年）</td>\n"
              + string.Format("<td style= \"width: 160px\" class= \"auto-style2\">{0,-4}/{1,-2:00}/{2,-2:00}</td>\n", 
                                year, month, day)
              + "</tr>\n"
              + "<tr>\n"
              + "<td style= \"width: 170px\" class= \"auto-style2\">日の出予想時間</td>\n"
              + string.Format("<td style= \"width: 160px\" class= \"auto-style2\">{0,-2:00}:{1,-2:00}</td>\n", m_hsr[mn], m_msr[mn])
              + "</tr>\n"
              + "<tr>\n"
              + "<td style= \"width: 170px\" class= \"auto-style2\">日没予想時間</td>\n"
              + string.Format("<td style= \"width: 160px\" class= \"auto-style2\">{0,-2:00}:{1,-2:00}</td>\n", m_hss[mn], m_mss[mn])
              + "</tr>\n"
              + "<tr>\n"
              + "<td style= \"width: 170px\" class= \"auto-style2\">緯度/経度</td>\n";
 
            // Each of these four integers prints as at least two digits after N= and E=, so 35, 4,
            // 139, 45 gives N= 35:04 / E= 139:45.
            int iod, iof, keidod, keidof;
            iod = it.GetIdod();
            iof = it.GetIdof();
            keidod = it.GetKeidod();
            keidof = it.GetKeidof();
            // Altitude shows one decimal, so 12.34 prints as 12.3 (m).
            s += string.Format("<td style= \"width: 160px\" class= \"auto-style2\">N= {0,-2:00}:{1,-2:00} / E= {2,-2:00}:{3,-2:00}</td>\n", iod, iof, keidod, keidof)
              + "</tr>\n"
              + "<tr>\n"
              + "<td style= \"width: 170px\" class= \"auto-style2\">海抜</td>\n"
              + string.Format("<td style= \"width: 160px\" class= \"auto-style2\">{0,-4:0.0} (m) </td>\n", it.GetAlt())
              + "</tr>\n"
              + "<tr>\n"
              + "</tr></table>\n"   // テーブル終わり
              + "<br/>";  // 改行
            return s;
        }

        /*
        ------------------------------------------------------------
            Write_Title       見出し行
        ------------------------------------------------------------
        */
        /// <summary>
        /// 全天日射量 見出し行
        /// </summary>
        public string Write_Title()
        {
            // 2015/08/10 強調の開始
            string s = "<strong>[太陽輻射熱の計算]</strong>";

            string ss = "";
            // Only the label text depends on the flag; the values in the rows are not scaled here.
            if (unit_flag)
            {
                ss = "kW (SI)";
            }
            else
            {
                ss = "Kcal/㎡";
            }

            // The unit cell comes before the table tag, and the headings make a complete table of
            // their own. Write_Data then opens a separate table of the same 800px width with 100px
            // cells, so its numbers sit under these headings.
            s += string.Format("<td style= \"width: 200px\" class= \"auto-style2\">  単位- {0,-0}</td>\n", ss)   // 見出し行に単位表示／移動
              + "<table width= \"800px\" border= \"0\">\n"   // テーブル開始
              + "<tr>\n"
              + "<td style= \"width: 100px\" class= \"auto-style1\">Time</td>\n"
              + "<td style= \"width: 100px\" class= \"auto-style1\">N</td>\n"
              + "<td style= \"width: 100px\" class= \"auto-style1\">NE</td>\n"
              + "<td style= \"width: 100px\" class= \"auto-style1\">E</td>\n"
              + "<td style= \"width: 100px\" class= \"auto-style1\">SE</td>\n"
              + "<td style= \"width: 100px\" class= \"auto-style1\">S</td>\n"
              + "<td style= \"width: 100px\" class= \"auto-style1\">SW</td>\n"
              + "<td style= \"width: 100px\" class= \"auto-style1\">W</td>\n"
              + "<td style= \"width: 100px\" class= \"auto-style1\">NW</td>\n"
              + "<td style= \"width: 100px\" class= \"auto-style1\">H</td>\n\n"
              + "</tr></table>\n";    // テーブル終わり

            return s;
        }

        /*
        ------------------------------------------------------------
           Write Data
        ------------------------------------------------------------
        */  
        public string Write_Data(int mn, int st, int et)
        {
            // Rows cover hour slots from st up to, but not including, et for month mn. If st >= et
            // the table is empty; st below 0, et above 24 or mn outside 0–11 throws
            // IndexOutOfRangeException.
            string s = "<table width= \"800px\" border= \"0\">\n";

            for (int i = st; i < et; i++)
            {
                // Slot i is labelled i+1, so slot 0 prints 1:00 and slot 23 prints 24:00.
                s += string.Format("<td style= \"width: 100px\" class= \"auto-style1\">{0,0}:00</td>\n", i + 1);
                // Each cell adds the two arrays at the same index and shows one decimal, so 120.25
                // and 30.1 print 150.4. Index 8 fills the ninth column, under the H heading.
                s += string.Format("<td style= \"width: 100px\" class= \"auto-style3\">{0,0:0.0}</td>\n", m_ivd[0, i, mn] + m_ivs[0, i, mn]);
                s += string.Format("<td style= \"width: 100px\" class= \"auto-style3\">{0,0:0.0}</td>\n", m_ivd[1, i, mn] + m_ivs[1, i, mn]);
                s += string.Format("<td style= \"width: 100px\" class= \"auto-style3\">{0,0:0.0}</td>\n", m_ivd[2, i, mn] + m_ivs[2, i, mn]);
                s += string.Format("<td style= \"width: 100px\" class= \"auto-style3\">{0,0:0.0}</td>\n", m_ivd[3, i, mn] + m_ivs[3, i, mn]);
                s += string.Format("<td style= \"width: 100px\" class= \"auto-style3\">{0,0:0.0}</td>\n", m_ivd[4, i, mn] + m_ivs[4, i, mn]);
                s += string.Format("<td style= \"width: 100px\" class= \"auto-style3\">{0,0:0.0}</td>\n", m_ivd[5, i, mn] + m_ivs[5, i, mn]);
                s += string.Format("<td style= \"width: 100px\" class= \"auto-style3\">{0,0:0.0}</td>\n", m_ivd[6, i, mn] + m_ivs[6, i, mn]);
                s += string.Format("<td style= \"width: 100px\" class= \"auto-style3\">{0,0:0.0}</td>\n", m_ivd[7, i, mn] + m_ivs[7, i, mn]);
                s += string.Format("<td style= \"width: 100px\" class= \"auto-style3\">{0,0:0.0}</td>\n", m_ivd[8, i, mn] + m_ivs[8, i, mn]);
                s += "</tr>\n";
            }
            s += "</table>\n";
            // The line break separates this table from whatever the caller appends next.
            s += "<br/>";
            return s;
        }

        /*
        ------------------------------------------------------------
           Write_Title_A     直達日射量・太陽高度  の見出し行
        ------------------------------------------------------------
        */
        public string Write_Title_A()
        {
            // 2015/08/10 強調の開始
            string s = "<strong>[直達日射・太陽高度]</strong>\n";

            string ss = "";
            // Same label choice as Write_Title; only the label depends on the flag.
            if (unit_flag)
            {
                ss = "kW (SI)";
            }
            else
            {
                ss = "Kcal/㎡";
            }

            // The table is 850px here instead of 800px to fit the 150px altitude heading, and
            // Write_Cid uses the same widths so its columns line up.
            s += string.Format("<td style= \"width: 200px\" class= \"auto-style2\">  単位- {0,-0}</td>\n", ss)   // 見出し行に単位表示／移動
              + "<table width= \"850px\" border= \"0\">\n"  // テーブル開始
              + "<tr>\n"
              + "<td style= \"width: 100px\" class= \"auto-style1\">Time</td>\n"
              + "<td style= \"width: 100px\" class= \"auto-style1\">N</td>\n"
              + "<td style= \"width: 100px\" class= \"auto-style1\">NE</td>\n"
              + "<td style= \"width: 100px\" class= \"auto-style1\">E</td>\n"
              + "<td style= \"width: 100px\" class= \"auto-style1\">SE</td>\n"
              + "<td style= \"width: 100px\" class= \"auto-style1\">S</td>\n"
              + "<td style= \"width: 100px\" class= \"auto-style1\">SW</td>\n"
              + "<td style= \"width: 100px\" class= \"auto-style1\">W</td>\n"
              + "<td style= \"width: 100px\" class= \"auto-style1\">NW</td>\n"
              + "<td style= \"width: 150px\" class= \"auto-style1\">太陽高度(°)</td>\n\n"
              + "</tr></table>\n";    // テーブル終わり

            return s;
        }

        /*
        ------------------------------------------------------------
           Write Data as CID
        ------------------------------------------------------------
        */
        public string Write_Cid(int mn, int st, int et)
        {
            // Takes the same st, et and mn as Write_Data and follows the same bounds: st >= et
            // gives no rows, and out-of-range values throw.
            string s = "<table width= \"850px\" border= \"0\">\n";  // テーブル開始

            for (int i = st; i < et; i++)
            {
                s += string.Format("<td style= \"width: 100px\" class= \"auto-style1\">{0,0}:00</td>\n", i + 1);
                // Only m_ivd is printed, with indices 0–7 under the eight compass headings; the
                // ninth column is solar altitude instead.
                s += string.Format("<td style= \"width: 100px\" class= \"auto-style3\">{0,0:0.0}</td>\n", m_ivd[0, i, mn]);
                s += string.Format("<td style= \"width: 100px\" class= \"auto-style3\">{0,0:0.0}</td>\n", m_ivd[1, i, mn]);
                s += string.Format("<td style= \"width: 100px\" class= \"auto-style3\">{0,0:0.0}</td>\n", m_ivd[2, i, mn]);
                s += string.Format("<td style= \"width: 100px\" class= \"auto-style3\">{0,0:0.0}</td>\n", m_ivd[3, i, mn]);
                s += string.Format("<td style= \"width: 100px\" class= \"auto-style3\">{0,0:0.0}</td>\n", m_ivd[4, i, mn]);
                s += string.Format("<td style= \"width: 100px\" class= \"auto-style3\">{0,0:0.0}</td>\n", m_ivd[5, i, mn]);
                s += string.Format("<td style= \"width: 100px\" class= \"auto-style3\">{0,0:0.0}</td>\n", m_ivd[6, i, mn]);
                s += string.Format("<td style= \"width: 100px\" class= \"auto-style3\">{0,0:0.0}</td>\n", m_ivd[7, i, mn]);
                // Dividing radians by π/180 gives degrees, printed to four decimals; 0.5 rad
                // prints as 28.6479.
                s += string.Format("<td style= \"width: 150px\" class= \"auto-style3\">{0,0:0.0000}</td>\n", m_sh[i] / (Math.PI / 180));
                s += "</tr>\n";
            }
            s += "</table>\n";  // テーブル終わり

            return s;
        }
    }
}
