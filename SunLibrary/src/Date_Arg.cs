/*
 * Holds the report date as year, month and day set together by SetDate, and turns a date given as
 * arguments into its day-of-year number.
 */
using System;

namespace SunLibrary
{
  /// <summary>
  /// 計算する日付（年・月・日）
  /// </summary>
  public class Date_Arg
  {
    private int m_year;
    private int m_month;
    private int m_day;

    public Date_Arg()
    {
    }

    public void SetDate(int yr, int mn, int id)
    {
      m_year = yr;
      m_month = mn;
      m_day = id;
    }

    public int GetYear()
    {
      return m_year;
    }

    public int GetMonth()
    {
      return m_month;
    }

    public int GetDay()
    {
      return m_day;
    }

    /// <summary>
    /// 通日を求める
    /// </summary>
    /// <param name="yr">年</param>
    /// <param name="mn">月</param>
    /// <param name="id">日</param>
    /// <returns>
    /// 通日（1月1日が1、閏年は3月1日が61）
    /// </returns>
    public int DaysCal(int yr, int mn, int id)
    {
      // DayOfYear follows Gregorian leap rules, so 1900/3/1 gives 60 but 2000/3/1 gives 61; the
      // DateTime constructor throws on an impossible date.
      return new DateTime(yr, mn, id).DayOfYear;
    }
  }
}
