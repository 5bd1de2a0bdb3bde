/*
 * Runs Main end to end on Tokyo's site and reads the HTML back to check the header fields, sun
 * times, unit labels and the physical pattern of hourly wall and roof values. A second test checks
 * that bad arguments return 1 and leave no file behind.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace SunTests
{
  public class ProgramTests
  {
    // Tokyo, 35°41'N 139°46'E, 40 m, on 2015/09/25
    private static string[] Tokyo(string unit, string outFile)
    {
      // td and zone are both 0, the 135°E meridian and Tokyo's radiation table.
      return new[] { "日本/東京", "2015/09/25", "35", "41", "139", "46", "40", "0", "0", unit, outFile };
    }

    private static string Run(string[] args)
    {
      Assert.Equal(0, SunJ_CS.Program.Main(args));
      // Reading back relies on the Shift JIS provider that Main has just registered.
      string page = File.ReadAllText(args[10], Encoding.GetEncoding("shift_jis"));
      File.Delete(args[10]);
      return page;
    }

    // The cells of the first row printed for an hour: N, NE, E, SE, S, SW, W, NW, H.
    private static double[] Row(string page, int hour)
    {
      // Takes the first row whose cell reads hour:00, up to its closing tr. The regex keeps only
      // unsigned decimal cells, so the "12:00" cell is skipped.
      string row = page.Substring(page.IndexOf(">" + hour + ":00</td>"));
      row = row.Substring(0, row.IndexOf("</tr>"));
      return Regex.Matches(row, @">([0-9.]+)</td>").Select(m => double.Parse(m.Groups[1].Value)).ToArray();
    }

    [Fact]
    public void WritesTheDaysReport()
    {
      string page = Run(Tokyo("kcal", Path.GetTempFileName()));

      Assert.Contains("[Dated on 2015/09/25]", page);
      Assert.Contains("日本/東京", page);
      Assert.Contains("日の出予想時間</td>\n<td style= \"width: 160px\" class= \"auto-style2\">05:42</td>", page);
      Assert.Contains("日没予想時間</td>\n<td style= \"width: 160px\" class= \"auto-style2\">17:39</td>", page);
      Assert.Contains("単位- Kcal/㎡", page);

      double[] noon = Row(page, 12);
      Assert.Equal(9, noon.Length);
      Assert.True(noon[4] > noon[0]);
      Assert.True(noon[8] > 0);
      Assert.All(Row(page, 1), v => Assert.Equal(0.0, v));
      // Low morning sun shines on the east wall more than on the west one and the roof;
      // afternoon sun on the west one.
      double[] morning = Row(page, 8);
      Assert.True(morning[2] > morning[6]);
      Assert.True(morning[2] > morning[8]);
      Assert.True(Row(page, 16)[6] > Row(page, 16)[2]);

      string si = Run(Tokyo("si", Path.GetTempFileName()));
      Assert.Contains("単位- kW (SI)", si);
      // The expected SI roof value at noon is the kcal one times 1.163/1000, checked within ±0.05.
      Assert.InRange(Row(si, 12)[8], noon[8] * 1.163 / 1000 - 0.05, noon[8] * 1.163 / 1000 + 0.05);
    }

    [Fact]
    public void BadArgumentsWriteNoFile()
    {
      // A GUID name is used because GetTempFileName would create the file and defeat the existence
      // check.
      string outFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".html");
      string[] impossibleDate = Tokyo("kcal", outFile);
      impossibleDate[1] = "2015/02/30";
      string[] badUnit = Tokyo("W", outFile);

      Assert.Equal(1, SunJ_CS.Program.Main(new[] { "日本/東京", outFile }));
      Assert.Equal(1, SunJ_CS.Program.Main(impossibleDate));
      Assert.Equal(1, SunJ_CS.Program.Main(badUnit));
      Assert.False(File.Exists(outFile));
    }
  }
}
