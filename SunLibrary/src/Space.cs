using System;

/// <summary>
/// SUNの計算関数ライブラリ
/// ver 1.0.1
/// </summary>
/// <remarks>
/// 
/// ver 1.0.1
/// 
/// 太陽放射量の計算中、太陽高度が正の値なら太陽放射量の計算を行うように変更
/// </remarks>
/// 
namespace SunLibrary
{
  /// <summary>
  /// Sun-position and clear-sky radiation routines; angles passed between methods are in radians
  /// unless a parameter says degrees.
  /// </summary>
  public class Space
  {
    public Space() 
    { 
    }

    /// <summary>
    /// 天文計算ループ前処理
    /// 
    /// 第1月はじめの条件が与えられたもの。その条件から、SunRise,SunSetが決まる。
    /// キーとして保存する引数は、太陽赤緯・均時差・日の出・日の入
    /// また、時間ステップと経緯度、時間帯は固定で、ループ中はこの値を利用する
    /// </summary>
    /// <param name="ido">
    /// 緯度 [度]
    /// </param>
    /// <param name="keido">
    /// 経度 [度]
    /// </param>
    /// <param name="td">
    /// 標準時経度差 [時]
    /// </param>
    /// <param name="ymd">
    /// Date_Argクラス米
    /// </param>
    /// <returns>
    /// SpaceData型で太陽赤緯・均時差・太陽定数・日の出・日の入を返す
    /// </returns> 
    public SpaceData PreCal(double ido, double keido, double td, Date_Arg ymd)
    {
      // Computed once per date; the loop reuses declination, time correction, izero, sunrise and
      // sunset from here.
      SpaceData spc_pre_data = new SpaceData();
      int mn = 0, id = 0, yr = 0;
      int countday = 0;
      double saval = 0.0;

      yr = ymd.GetYear();
      mn = ymd.GetMonth();
      id = ymd.GetDay();
      countday = ymd.DaysCal(yr, mn, id);
      //太陽赤緯
      saval = SekiCal(yr, countday);
      spc_pre_data.m_seki = saval;
      //均時差
      spc_pre_data.m_kj = Kinjisa(yr, countday);
      //IZEROの計算
      spc_pre_data.m_izero = SpcSun(yr, countday);
      //SunRise/SunSetの計算
      spc_pre_data.m_sr = SunRise(ido, keido, saval, td);
      spc_pre_data.m_ss = SunSet(ido, keido, saval, td);

      return spc_pre_data;
    }

    /// <summary>
    /// 太陽定数の補正
    /// </summary>
    /// <param name="yr"></param>
    /// <param name="acc"></param>
    /// <returns></returns>
    private double SpcSun(int yr, int acc)
    {
      double R = 0.0;//Rは、日躯差の太陽の距離
      R = Doukei(yr, acc);
      // Scales the constant by the distance factor from Doukei, so izero varies through the year.
      return 1188.520713112428 / R;
    }


    /// <summary>
    /// 日の出時刻の計算
    /// </summary>
    /// <remarks>
    /// 地方標準時で求める。赤緯(rad)を入れる
    /// Δhourangはラジアンで
    /// </remarks>
    /// <param name="ido">緯度</param>
    /// <param name="keido">経度</param>
    /// <param name="seki">太陽赤緯</param>
    /// <param name="td">標準時経度差</param>
    /// <returns></returns>
    private double SunRise(double ido, double keido, double seki, double td)
    {

      double dt;//経過時間
      double Δhourang;

      // ido and seki must be in radians. Acos returns NaN when |tan(ido)·tan(seki)| > 1, where the
      // sun never rises or never sets. Dividing by 15 degrees in radians turns the half day angle
      // into hours.
      Δhourang = System.Math.Acos(-System.Math.Tan(ido) * System.Math.Tan(seki)) / (15 * System.Math.PI / 180.0);
      // keido arrives in radians and is turned back into degrees; 135 + 15·td is the standard
      // meridian. For keido = 139.77°, td = 0: (139.77 - 135) / 15 ≈ 0.318 h earlier than the
      // meridian time.
      dt = (keido * (180 / System.Math.PI) - (135.0 + td * 15.0)) / 15.0;

      return (12 - Δhourang - dt);
    }

    /// <summary>
    /// 日の入時刻の計算
    /// </summary>
    /// <param name="ido"></param>
    /// <param name="keido"></param>
    /// <param name="seki"></param>
    /// <param name="td"></param>
    /// <returns></returns>
    private double SunSet(double ido, double keido, double seki, double td)
    {

      double dt;//経過時間
      double Δhourang;

      Δhourang = System.Math.Acos(-System.Math.Tan(ido) * System.Math.Tan(seki)) / (15 * System.Math.PI / 180.0);
      // Same longitude shift as SunRise, so sunrise and sunset stay symmetric about 12 - dt.
      dt = (keido * (180 / System.Math.PI) - (135.0 + td * 15.0)) / 15.0;

      return (12 + Δhourang - dt);
    }

    /// <summary>
    /// 太陽赤緯計算クラス
    /// </summary>
    /// <remarks>
    /// 3次までのべき級数
    /// </remarks>
    /// <param name="yr">観測年</param>
    /// <param name="acc">通日</param>
    /// <returns>
    /// 東向き正の赤道座標上での黄道角度
    /// </returns>
    public double SekiCal(int yr, int acc)
    {
      //3次までのべき級数
      double vm, omega, ue, shitaA, shitaB;
      double kd = -23.4422;

      vm = VmCal(yr, acc);
      double v = VCal(vm);//真近点離角
      // Same perihelion longitude formula as omega in Kinjisa; both must stay in step.
      omega = 12.3901 + 0.0172 * (yr - 1968) + 0.0172 * vm / 360.0;
      ue = System.Math.Cos(v * System.Math.PI / 180) * System.Math.Cos(omega * System.Math.PI / 180);
      shitaA = System.Math.Sin(v * System.Math.PI / 180) * System.Math.Sin(omega * System.Math.PI / 180);
      shitaB = System.Math.Sin(kd * System.Math.PI / 180);

      // Result is the declination in radians, as SunRise, SunSet and Sin_h expect.
      return System.Math.Asin((ue - shitaA) * shitaB);
    }
    /// <summary>
    /// 均時差を求める
    /// </summary>
    /// <param name="yr">観測年</param>
    /// <param name="acc">通日</param>
    /// <returns>
    /// 均時差 [時]
    /// </returns>
    public double Kinjisa(int yr, int acc)
    {
      //3次
      double e,vm,v,omega,kd,ueA,ueB,grd;
      double shitaA,shitaB,shitaC,shitaD;
      e = 0.016719;
      kd = -23.4422;
      vm = VmCal(yr, acc);
      v = VCal(vm);
      omega = 12.3901 + 0.0172 * (yr - 1968) + 0.0172 * vm / 360.0;
      ueA = System.Math.Cos(kd * System.Math.PI / 180);//cos(ε)
      ueB = (1 - ueA) / (1 + ueA);
      ueA = 2.0 * e * System.Math.Sin(vm * System.Math.PI / 180);
      grd = 1.25 * System.Math.Pow(e, 2) * System.Math.Sin(2 * vm * System.Math.PI / 180);
      shitaA = ueB * System.Math.Sin(2 * (v * System.Math.PI / 180 + omega * System.Math.PI / 180));
      shitaB = 1 - ueB * System.Math.Cos(2 * (v * System.Math.PI / 180 + omega * System.Math.PI / 180));
      shitaC = -System.Math.Asin(ueA + grd);
      shitaD = -System.Math.Atan(shitaA / shitaB);
      return (shitaC + shitaD) * 4.0;
    }
    /// <summary>
    /// 太陽の日躯差計算クラス
    /// </summary>
    /// <param name="yr">観測年</param>
    /// <param name="acc">通日</param>
    /// <returns></returns>
    private double Doukei(int yr, int acc)
    {
      double e = 0.016719;
      double vm,v;

      vm = VmCal(yr, acc);
      v = VCal(vm);
      // Distance factor from eccentricity 0.016719 and the true anomaly in degrees.
      return System.Math.Pow(1 - System.Math.Pow(e, 2), 0.75) / (1 + (e * System.Math.Cos(v * System.Math.PI / 180)));
    }
    /// <summary>
    /// 法線面直達日射量の計算関数クラス
    /// </summary>
    /// <param name="sh">太陽高度</param>
    /// <param name="mn">月</param>
    /// <param name="time">時間</param>
    /// <param name="ajst">気圧補正値</param>
    /// <param name="izero">太陽定数</param>
    /// <param name="zone">時間帯</param>
    /// <returns>
    /// 法線面直達日射量
    /// </returns>
    public double IdnSun(double sh, int mn, double time, double ajst,double izero, int zone)
    {
      double TR, INval,S;      
      TR = TaikiToka(mn, time, zone);
      // Density is evaluated before the altitude test, so a NaN from it is discarded when sh <= 0.
      S = Density(sh, ajst);
      // The sun is at or below the horizon, so no direct radiation.
      if (sh <= 0.0) { INval = 0.0; }
      else {INval = izero * System.Math.Pow(TR, S); }
      return INval;
    }
    /// <summary>
    /// 水平面天空日射量の計算関数クラス
    /// </summary>
    /// <param name="sh">太陽高度</param>
    /// <param name="mn">月</param>
    /// <param name="time">時間</param>
    /// <param name="ajst">気圧補正値</param>
    /// <param name="izero">太陽定数</param>
    /// <param name="zone">時間帯</param>
    /// <returns>
    /// 水平面天空日射量
    /// </returns>
    public double IshSun(double sh, int mn, double time, double ajst, double izero, int zone)
    {
      double TR, S, HA, INval;
      
      TR = TaikiToka(mn, time, zone);
      S = Density(sh, ajst);
      if (sh <= 0.0) { INval = 0.0;}
      else { HA = 1 - System.Math.Pow(TR, S);
        // Clamps HA to zero so a transmittance term of 1 or more cannot yield negative diffuse
        // radiation.
        if (HA <= 0.0) { HA = 0.0; }
        INval = (0.66 - 0.32 * sh) * (0.5 + (0.4 - 0.3 * TR) * sh);
        INval = izero * sh * HA * INval;
      }
      return INval;
    }

    /// <summary>
    /// 光路の大気層の相対密度を計算する
    /// </summary>
    /// <param name="sh">太陽高度</param>
    /// <param name="ajst">気圧補正値</param>
    /// <returns></returns>
    private double Density(double sh, double ajst)
    {
      double THETA, S;

      // sh is the sine of the solar altitude; the air-mass term takes the altitude in degrees.
      // sh outside [-1, 1] gives NaN.
      THETA = System.Math.Asin(sh) * 180 / System.Math.PI;//角度は度になおす
      // Relative air mass along the light path. It grows steeply as sh nears zero, which is why
      // callers zero the result for sh <= 0.
      S = 1 / (sh + 0.15 * System.Math.Pow((THETA + 3.885), -1.253));
      return ajst * S;
    }
    /// <summary>
    /// 時刻と月によって異なる大気混濁度を求める
    /// </summary>
    /// <param name="mn"></param>
    /// <param name="time"></param>
    /// <param name="zone">東京=0,大阪=1,福岡=2</param>
    /// <returns></returns>
    private double TaikiToka(int mn, double time, int zone)
    {
      double[] tk = new double[] { 0.0055, 0.005, 0.0045, 0.004,0.004,0.004,
                                 0.004,0.0045,0.0045,0.0045,0.005,0.0055};
      double[] tg = new double[]{ 0.76,0.74,0.71,0.69,0.69,0.68,0.67,0.68,0.71,0.74,0.75,0.77};

      double[] otk = new double[]{0.0045,0.0045,0.0045,0.004,0.004,0.004,0.004,0.0045,0.0045,0.0045,0.0045,0.0045};
      double[] otg = new double[]{0.7,0.7,0.69,0.69,0.65,0.6,0.62,0.625,0.69,0.69,0.7,0.7};

      double[] ftk = new double[]{0.004,0.004,0.004,0.0045,0.005,0.0055,0.0055,0.005,0.0045,0.0045,0.0045,0.004};
      double[] ftg = new double[]{0.6,0.695,0.72,0.74,0.785,0.77,0.76,0.74,0.71,0.7,0.625,0.68};

      double[] zTK = new double[12];
      double[] zTG = new double[12];

      double TR;//大気混濁度特性式

      switch (zone)
      {
        case 1:
          // mn must be 1 to 12, or the array index throws. Any zone other than 1 or 2 uses the
          // first table set.
          zTK[mn - 1] = otk[mn - 1];
          zTG[mn - 1] = otg[mn - 1];
          break;
        case 2:
          zTK[mn - 1] = ftk[mn - 1];
          zTG[mn - 1] = ftg[mn - 1];
          break;
        default:
          zTK[mn - 1] = tk[mn - 1];
          zTG[mn - 1] = tg[mn - 1];
          break;
      }

      // Turbidity rises quadratically away from noon; for mn = 1, zone 0, time = 15: 0.76 + 0.0055
      // · 9 = 0.8095.
      TR = zTG[mn - 1] + zTK[mn - 1] * System.Math.Pow((time - 12), 2);

      return TR;
    }
    /// <summary>
    /// 太陽高度を求める
    /// </summary>
    /// <param name="seki">赤緯[rad]</param>
    /// <param name="jku">時角</param>
    /// <param name="ido">緯度[rad]</param>
    /// <returns></returns>
    public double Sin_h(double seki, double jku, double ido)
    {
      double A, B, H;
      A = System.Math.Sin(seki) * System.Math.Sin(ido);
      B = System.Math.Cos(seki) * System.Math.Cos(ido) * System.Math.Cos(jku);
      H = A + B;
      return H;
    }
    /// <summary>
    /// 時角を計算する
    /// </summary>
    /// <param name="time"></param>
    /// <param name="td"></param>
    /// <param name="keido"></param>
    /// <param name="kj"></param>
    /// <returns></returns>
    public double Jikaku(double time, double td, double keido, double kj)
    {
      // PI / 12 converts hours to radians (15 degrees per hour); time, the longitude shift and kj
      // must all be in hours.
      return (time - 12 + Time_a(keido, td) + kj) * System.Math.PI / 12;
    }
    /// <remarks>
    /// 時差分を修正しているので東へ行けば+、西へ行くと-になる
    /// </remarks>
    /// <param name="keido"></param>
    /// <param name="td"></param>
    /// <returns></returns>
    private double Time_a(double keido, double td)
    {
      // Longitude shift in hours, the same expression used inside SunRise and SunSet.
      return ((keido * (180 / System.Math.PI) - (135.0 + td * 15.0)) / 15);
    }
    /// <summary>
    /// 標高による大気補正値の計算
    /// </summary>
    /// <param name="alt"></param>
    /// <returns>
    /// S補正値
    /// </returns>
    public double Ajst_altitude(int alt)
    {
      // alt is in metres, and 44308.0 forces floating division; for alt = 1000, (1 -
      // 0.02257)^5.257 ≈ 0.887.
      return System.Math.Pow(1 - (alt / 44308.0), 5.257);
    }
    /// <summary>
    /// 真近点離角を計算するクラス
    /// </summary>
    /// <param name="vm">平均近点離角[度]</param>
    /// <returns>
    /// 真近点離角[度]
    /// </returns>
    private double VCal(double vm)
    {
      double e = 0.016719;
      double a=0.0;
      double b=0.0;
      double c=0.0;

      a = (2 * e - 0.25 * System.Math.Pow(e, 3)) * System.Math.Sin(System.Math.PI / 180 * vm);
      b = 1.25 * System.Math.Pow(e, 2) * System.Math.Sin(2 * System.Math.PI / 180 * vm);
      c = (13.0 / 12.0) * System.Math.Pow(e, 3) * System.Math.Sin(3 * System.Math.PI / 180 * vm);
      // Adds the series correction, converted from radians back to degrees, to the mean anomaly.
      return vm + (a + b + c) / (System.Math.PI / 180.0);
    }
    /// <summary>
    /// 平均近点離角を計算するクラス
    /// </summary>
    /// <param name="yr"></param>
    /// <param name="acc"></param>
    /// <returns></returns>
    private double VmCal(int yr, int acc)
    {
      double zz = 0.0;
      double wo = 0.0;

      zz = (yr - 1968);
      // Floor((zz + 3) / 4) counts the leap days since 1968; for yr = 1968, wo = 3.71.
      wo = 3.71 + 0.2596 * zz - System.Math.Floor((zz + 3) / 4);
      // 1440/1461 equals 360/365.25 and turns days into degrees; for yr = 1968 and acc = 100, (100
      // - 3.71) * 0.9856 ≈ 94.90 degrees.
      return (acc - wo) * 1440.0 / 1461.0;
    }
    /// <summary>
    /// 太陽の角速度
    /// </summary>
    /// <param name="acc"></param>
    /// <returns></returns>
    private double W_Cal(int acc)
    {
      return 2 * System.Math.PI * acc / 366;
    }
    
  }
}
