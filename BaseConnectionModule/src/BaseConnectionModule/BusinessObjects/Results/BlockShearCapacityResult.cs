/*
 * Holds the figures of one block-shear capacity check and decides whether it passes. Every setter
 * stores its value through ValidateValue. Setting N or FbsRd also re-runs VerifyResult and raises
 * a change notification, so Result follows the latest pair whichever is set first. wBlockShear is
 * recomputed from N and FbsRd on each read, and GetWspolczynnikWytezenia returns it.
 * PrepareReportParameters turns the stored figures into display strings and writes them into the
 * report parser.
 */
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.Enums;
using BIMCommonUtils;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportingServices;
using System;
using System.Runtime.CompilerServices;

namespace BaseConnectionModule.BusinessObjects.Results
{
  public class BlockShearCapacityResult : AbstractCapacityResult
  {
    /// <summary>
    /// The backing fields hold values already passed through ValidateValue. Only _n and _fbsRd feed
    /// the verdict, and both start at the double default of 0 until set.
    /// </summary>
    private double _lnetT;
    private double _lnetV;
    private double _anetT;
    private double _anetV;
    private double _tef;
    private double _fbsRk;
    private double _fbsRd;
    private double _n;

    public double LnetT
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this._lnetT;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        // This setter, like the other plain ones, neither re-runs VerifyResult nor notifies,
        // because the verdict reads only N and FbsRd.
        this._lnetT = this.ValidateValue(value);
      }
    }

    public double LnetV
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this._lnetV;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        this._lnetV = this.ValidateValue(value);
      }
    }

    public double AnetT
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this._anetT;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        this._anetT = this.ValidateValue(value);
      }
    }

    public double AnetV
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this._anetV;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        this._anetV = this.ValidateValue(value);
      }
    }

    public double tef
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this._tef;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        this._tef = this.ValidateValue(value);
      }
    }

    public double FbsRk
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this._fbsRk;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        this._fbsRk = this.ValidateValue(value);
      }
    }

    public double wBlockShear
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // The ratio has no backing field, so it never goes stale and needs no notification.
        // Math.Abs drops the sign of N: N = 120 with FbsRd = 200 gives 0.6, and N = -150 with
        // FbsRd = 100 gives 1.5. A zero FbsRd makes the division return infinity, or NaN when N is
        // also 0, before ValidateValue sees it.
        return this.ValidateValue(Math.Abs(this.N / this.FbsRd));
      }
    }

    public double FbsRd
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this._fbsRd;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        // The value is stored before VerifyResult runs so the check compares against the new
        // resistance, and the notification comes last, after Result is already updated.
        this._fbsRd = this.ValidateValue(value);
        this.VerifyResult();
        this.NotifyPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3294));
      }
    }

    public double N
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this._n;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        // As with FbsRd, the store, then the check, then the notification keep Result consistent
        // with the force listeners are told about.
        this._n = this.ValidateValue(value);
        this.VerifyResult();
        this.NotifyPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3308));
      }
    }

    /// <summary>
    /// The index is handed to the base class and takes no further part in this constructor.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public BlockShearCapacityResult(string index)
      : base(index)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void PrepareReportParameters(IParserParameters parser, string paramer)
    {
      // Each key joins a fixed prefix, this item's _index and a fixed suffix, so several results
      // can share one parser without overwriting each other. Lengths use ElementSectionUnit, areas
      // use ElementSectionAreaUnit and forces use ForceUnit.
      parser[string.Concat(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3314), this._index, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3334))] = UnitsHelper.GetDisplay(this.LnetT, this.S.ElementSectionUnit).ToString();
      parser[string.Concat(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3340), this._index, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3360))] = UnitsHelper.GetDisplay(this.LnetV, this.S.ElementSectionUnit).ToString();
      parser[string.Concat(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3366), this._index, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3386))] = UnitsHelper.GetDisplay(this.AnetT, this.S.ElementSectionAreaUnit).ToString();
      parser[string.Concat(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3392), this._index, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3412))] = UnitsHelper.GetDisplay(this.AnetV, this.S.ElementSectionAreaUnit).ToString();
      parser[string.Concat(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3418), this._index, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3434))] = UnitsHelper.GetDisplay(this.tef, this.S.ElementSectionUnit).ToString();
      parser[string.Concat(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3440), this._index, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3460))] = UnitsHelper.GetDisplay(this.FbsRk, this.S.ForceUnit).ToString();
      parser[string.Concat(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3466), this._index, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3486))] = UnitsHelper.GetDisplay(this.FbsRd, this.S.ForceUnit).ToString();
      // The ratio is dimensionless, so it is formatted with NoUnit. Reading wBlockShear here
      // recomputes it from the current N and FbsRd.
      parser[string.Concat(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3492), this._index, OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(3524))] = UnitsHelper.GetDisplay(this.wBlockShear, this.S.NoUnit).ToString();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override double GetWspolczynnikWytezenia()
    {
      // Callers that work through AbstractCapacityResult get the same recomputed ratio as
      // wBlockShear.
      return this.wBlockShear;
    }

    /// <summary>
    /// Both setters call this. While one of N and FbsRd is still unset, the check runs against that
    /// value's default of 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void VerifyResult()
    {
      // Passes only when ComplexLt reports N below FbsRd; an acting force equal to the design
      // resistance is marked NOT_VERIFIED.
      this.Result = !ValueConversionUtils.ComplexLt(this.N, this.FbsRd) ? ConnectionResultEnum.NOT_VERIFIED : ConnectionResultEnum.VERIFIED;
    }
  }
}
