using System;
using SunLibrary;
using Xunit;

namespace SunTests
{
  public class SpaceTests
  {
    private const double Deg = Math.PI / 180;
    // Tokyo: 35°41'N 139°46'E, standard meridian 135°E (td = 0)
    private readonly double m_ido = (35 + 41 / 60.0) * Deg;
    private readonly double m_keido = (139 + 46 / 60.0) * Deg;

    private SpaceData PreCal(int yr, int mn, int id)
    {
      Date_Arg ymd = new Date_Arg();
      ymd.SetDate(yr, mn, id);
      return new Space().PreCal(m_ido, m_keido, 0, ymd);
    }

    [Fact]
    public void DaysCalCountsLeapDays()
    {
      Date_Arg ymd = new Date_Arg();
      Assert.Equal(1, ymd.DaysCal(2015, 1, 1));
      Assert.Equal(60, ymd.DaysCal(2015, 3, 1));
      Assert.Equal(61, ymd.DaysCal(2016, 3, 1));
      Assert.Equal(365, ymd.DaysCal(2015, 12, 31));
      Assert.Equal(366, ymd.DaysCal(2016, 12, 31));
      Assert.Equal(60, ymd.DaysCal(1900, 3, 1));
      Assert.Equal(61, ymd.DaysCal(2000, 3, 1));
    }

    [Fact]
    public void PreCalOnTheSolstices()
    {
      SpaceData june = PreCal(2015, 6, 21);
      SpaceData december = PreCal(2015, 12, 22);

      Assert.InRange(june.m_seki / Deg, 23.0, 23.6);
      Assert.InRange(december.m_seki / Deg, -23.6, -23.0);
      Assert.True(june.m_sr < december.m_sr);
      Assert.True(june.m_ss > december.m_ss);
      // Sunrise and sunset lie symmetric about noon less the longitude shift.
      double noon = 12 - (139 + 46 / 60.0 - 135) / 15;
      Assert.Equal(noon, (june.m_sr + june.m_ss) / 2, 9);
      Assert.Equal(noon, (december.m_sr + december.m_ss) / 2, 9);
      // Equation of time: the sun is about 14 minutes late in mid-February and 16 early in
      // early November, as hours.
      Assert.InRange(PreCal(2015, 2, 11).m_kj, -0.27, -0.2);
      Assert.InRange(PreCal(2015, 11, 3).m_kj, 0.23, 0.3);
      // The sun is nearest in early January, so the corrected solar constant is largest then.
      Assert.True(PreCal(2015, 1, 3).m_izero > PreCal(2015, 7, 4).m_izero);
    }

    [Fact]
    public void RadiationIsZeroAtNightAndZonesSelectTheirTables()
    {
      Space space = new Space();
      double ajst = space.Ajst_altitude(40);
      double izero = PreCal(2015, 6, 21).m_izero;

      Assert.Equal(0.0, space.IdnSun(0.0, 6, 3, ajst, izero, 0));
      Assert.Equal(0.0, space.IshSun(0.0, 6, 3, ajst, izero, 0));

      double idn0 = space.IdnSun(0.5, 6, 10, ajst, izero, 0);
      double ish0 = space.IshSun(0.5, 6, 10, ajst, izero, 0);
      Assert.True(idn0 > 0);
      Assert.True(ish0 > 0);
      // June: Tokyo 0.68, Osaka 0.6, Fukuoka 0.77 at noon.
      Assert.True(space.IdnSun(0.5, 6, 10, ajst, izero, 1) < idn0);
      Assert.True(space.IdnSun(0.5, 6, 10, ajst, izero, 2) > idn0);
      Assert.NotEqual(ish0, space.IshSun(0.5, 6, 10, ajst, izero, 1));
      Assert.NotEqual(ish0, space.IshSun(0.5, 6, 10, ajst, izero, 2));
      // An unknown zone falls back to Tokyo's table.
      Assert.Equal(idn0, space.IdnSun(0.5, 6, 10, ajst, izero, 7));
      // Thinner air on a mountain lets more direct radiation through.
      Assert.True(space.IdnSun(0.5, 6, 10, space.Ajst_altitude(3000), izero, 0) > idn0);
    }

    [Fact]
    public void RadiationAtALowSun()
    {
      // sin h = 0.1 (5.7°), June noon in Tokyo (P = 0.68), sea level, I0 = 1000: the air mass
      // takes the height in degrees, and the sky factor is 0.5 + (0.4 - 0.3·P)·sin h.
      Space space = new Space();
      Assert.Equal(28.87, space.IdnSun(0.1, 6, 12, 1.0, 1000, 0), 2);
      Assert.Equal(31.69, space.IshSun(0.1, 6, 12, 1.0, 1000, 0), 2);
    }
  }
}
