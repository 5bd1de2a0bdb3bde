/*
 * Reads eleven command-line arguments and, if any is missing or malformed, prints the usage line
 * and returns 1 before anything is written. Otherwise it copies the site and date into a DataREC
 * and lets Space compute the day's values once. It then works out direct and sky radiation for
 * each of 24 hours and splits them onto eight walls and the roof in this month's slot. Finally it
 * joins the DataREC writers' HTML, saves it in Shift JIS and prints the file's full path.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using SunLibrary;

namespace SunJ_CS
{
    /// <summary>
    /// Start of the report program: one place and one date in, one HTML page of the hourly
    /// radiation on the eight walls and the roof out.
    /// </summary>
    static class Program
    {
        const string Usage = "usage: SunJCS <country/city> <yyyy/mm/dd> <lat-deg> <lat-min> <lon-deg> <lon-min> <altitude-m> <td> <zone> <kcal|si> <out.html>";

        internal static int Main(string[] args)
        {
            DateTime date;
            int idod, idof, keidod, keidof, alt, zone;
            double td;
            CultureInfo inv = CultureInfo.InvariantCulture;

            // Any failed check short-circuits to the usage exit; the date pattern rejects
            // impossible days such as 2015/02/30, and the unit must be exactly kcal or si.
            if (args.Length != 11
                || !DateTime.TryParseExact(args[1], "yyyy/M/d", inv, DateTimeStyles.None, out date)
                || !int.TryParse(args[2], out idod) || !int.TryParse(args[3], out idof)
                || !int.TryParse(args[4], out keidod) || !int.TryParse(args[5], out keidof)
                || !int.TryParse(args[6], out alt)
                || !double.TryParse(args[7], NumberStyles.Float, inv, out td)
                || !int.TryParse(args[8], out zone)
                || (args[9] != "kcal" && args[9] != "si"))
            {
                Console.Error.WriteLine(Usage);
                return 1;
            }

            DataREC rec = new DataREC();
            rec.it.SetCountryName(args[0]);
            rec.it.SetIdod(idod);
            rec.it.SetIdof(idof);
            rec.it.SetKeidod(keidod);
            rec.it.SetKeidof(keidof);
            rec.it.SetAlt(alt);
            rec.m_ymd.SetDate(date.Year, date.Month, date.Day);
            rec.unit_flag = args[9] == "si";

            // Space takes radians; kcal/(m²·h) is stored as kW/m² when the SI label is chosen.
            double ido = (idod + idof / 60.0) * Math.PI / 180;
            double keido = (keidod + keidof / 60.0) * Math.PI / 180;
            // 1 kcal/h is 1.163 W, so for example 500 kcal becomes 0.5815 kW.
            double unit = rec.unit_flag ? 1.163 / 1000 : 1.0;
            // The per-month arrays are zero-based, so September fills slot 8, and only this
            // month's slot is written.
            int mn = date.Month - 1;

            Space space = new Space();
            double ajst = space.Ajst_altitude(alt);
            SpaceData spc = space.PreCal(ido, keido, td, rec.m_ymd);

            rec.m_hsr[mn] = (int)spc.m_sr;
            // Fractional hours are truncated into hour and minute: a sunrise of 5.75 gives hour 5
            // and (0.75·60) = 45 minutes.
            rec.m_msr[mn] = (int)((spc.m_sr - rec.m_hsr[mn]) * 60);
            rec.m_hss[mn] = (int)spc.m_ss;
            rec.m_mss[mn] = (int)((spc.m_ss - rec.m_hss[mn]) * 60);

            for (int i = 0; i < 24; i++)
            {
                // Row i is computed for time i+1, so the rows cover 1:00 to 24:00.
                double time = i + 1;
                double t = space.Jikaku(time, td, keido, spc.m_kj);
                double sh = space.Sin_h(spc.m_seki, t, ido);
                // The height is stored in radians, while its sine sh drives the radiation calls.
                rec.m_sh[i] = Math.Asin(sh);
                double idn = space.IdnSun(sh, date.Month, time, ajst, spc.m_izero, zone) * unit;
                double ish = space.IshSun(sh, date.Month, time, ajst, spc.m_izero, zone) * unit;

                // Sun direction: east and north parts of the unit vector towards the sun.
                double east = -Math.Cos(spc.m_seki) * Math.Sin(t);
                double north = Math.Sin(spc.m_seki) * Math.Cos(ido) - Math.Cos(spc.m_seki) * Math.Sin(ido) * Math.Cos(t);
                // Walls N, NE, E, SE, S, SW, W, NW: azimuth 45°·d clockwise from north.
                for (int d = 0; d < 8; d++)
                {
                    double az = d * Math.PI / 4;
                    // The factor projects the sun's horizontal direction onto the wall's outward
                    // normal, and Max clears walls facing away. With the sun due east (east 1,
                    // north 0), E gets 1 and N gets 0, while W gets −1, clamped to 0.
                    rec.m_ivd[d, i, mn] = idn * Math.Max(0.0, east * Math.Sin(az) + north * Math.Cos(az));
                    // Every vertical wall sees half the sky, so each gets half the sky radiation
                    // whatever its direction.
                    rec.m_ivs[d, i, mn] = ish / 2;
                }
                // Roof, H
                rec.m_ivd[8, i, mn] = idn * sh;
                rec.m_ivs[8, i, mn] = ish;
            }

            string page = rec.Write_HeadTop() + rec.Cal_Condition(mn) + rec.Write_Title() + rec.Write_Data(mn, 0, 24)
                        + rec.Write_Title_A() + rec.Write_Cid(mn, 0, 24) + "</body></html>\n";
            // Shift JIS is not among .NET Core's built-in encodings, so the provider must be
            // registered before GetEncoding looks it up.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            File.WriteAllText(args[10], page, Encoding.GetEncoding("shift_jis"));
            Console.WriteLine(Path.GetFullPath(args[10]));
            return 0;
        }
    }
}
