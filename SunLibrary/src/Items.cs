/*
 * Stores a site's name, latitude and longitude as separate whole degrees and minutes, and its
 * altitude in metres, exactly as set. No range or sign is checked, and Program does its own
 * conversion to radians.
 */
using System;

namespace SunLibrary
{
  /// <summary>
  /// 計算地点の条件：国/都市、緯度・経度（度と分）、海抜 [m]
  /// </summary>
  public class Items
  {
    private string m_countryName = "";
    /// <summary>
    /// Minutes are kept apart from degrees, so 35 and 41 stand for 35 + 41/60 ≈ 35.683°.
    /// </summary>
    private int m_idod;
    private int m_idof;
    private int m_keidod;
    private int m_keidof;
    private int m_alt;

    public Items()
    {
    }

    public string GetCountryName() { return m_countryName; }
    public void SetCountryName(string name) { m_countryName = name; }

    /// <summary>緯度 [度]</summary>
    public int GetIdod() { return m_idod; }
    public void SetIdod(int idod) { m_idod = idod; }

    /// <summary>緯度 [分]</summary>
    public int GetIdof() { return m_idof; }
    public void SetIdof(int idof) { m_idof = idof; }

    /// <summary>経度 [度]</summary>
    public int GetKeidod() { return m_keidod; }
    public void SetKeidod(int keidod) { m_keidod = keidod; }

    /// <summary>経度 [分]</summary>
    public int GetKeidof() { return m_keidof; }
    public void SetKeidof(int keidof) { m_keidof = keidof; }

    /// <summary>海抜 [m]</summary>
    public int GetAlt() { return m_alt; }
    public void SetAlt(int alt) { m_alt = alt; }
  }
}
