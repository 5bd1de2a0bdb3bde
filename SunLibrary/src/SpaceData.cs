using System;

namespace SunLibrary
{
  /// <summary>
  /// 天文計算ループ前処理の結果
  /// </summary>
  /// <remarks>
  /// Space.PreCal fills it once per date; the hourly loop reads it.
  /// </remarks>
  public class SpaceData
  {
    /// <summary>太陽赤緯 [rad]</summary>
    public double m_seki;
    /// <summary>均時差 [時]</summary>
    public double m_kj;
    /// <summary>補正した太陽定数</summary>
    public double m_izero;
    /// <summary>日の出 [時]</summary>
    public double m_sr;
    /// <summary>日の入 [時]</summary>
    public double m_ss;
  }
}
