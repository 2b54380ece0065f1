/*
 * Combines the results of several connection parts into one CommonResults object. SetResults
 * stores the caller's list and relays each part's PropertyChanged events through the proxy. The
 * pass/fail verdicts and the Fd, FvRd, FdHmax and FvRdH forces all come from one governing part.
 * For the angle case that is the part with the largest w1, and along the grain it is the part with
 * the largest w2. Most other numeric properties take the maximum over all parts, and the report
 * step writes every part's values under numbered keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BaseConnectionModule.BusinessObjects.Results;
using BaseConnectionModule.Enums;
using BIMCommonUtils.ReportingServices;
using BIMCommonUtils.Converters.Units;

namespace TrussConnectionModule.BusinessObjects.Results
{
  [Serializable()]
  public class CommonResultsProxy : CommonResults
  {
    /// <summary>
    /// Holds the parts being combined. It starts empty, and while it is empty any getter that uses
    /// Last or Max throws InvalidOperationException.
    /// </summary>
    public List<CommonResults> resultsCollection = new List<CommonResults>();
    /// <summary>
    /// Keeps a reference to the caller's list, not a copy, so later changes to that list show up
    /// here. Only the items present at this call get a PropertyChanged subscription, so items added
    /// afterwards are not relayed.
    /// </summary>
    public void SetResults(List<CommonResults> results)
    {
      resultsCollection = results;
      foreach (CommonResults result in results)
      {
        result.PropertyChanged += result_PropertyChanged;
      }
    }
    /// <summary>
    /// Re-raises a part's change under the same property name, so anything bound to the proxy
    /// refreshes when any part changes.
    /// </summary>
    void result_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      NotifyPropertyChanged(e.PropertyName);
    }
    public override ConnectionResultEnum ObciazeniePodKatemDoWlokien
    {
      get
      {
        // The angle verdict comes from the part that has the largest w1.
        return GetValueFromOrderedComponentGroup(ActionType.pod_katem);
      }
      set
      {
        base.ObciazeniePodKatemDoWlokien = value;
      }
    }
    public override ConnectionResultEnum ObciazenieWzdlozWlokien
    {
      get
      {
        // The along-grain verdict comes from the part that has the largest w2.
        return GetValueFromOrderedComponentGroup(ActionType.wzdluz);
      }
      set
      {
        base.ObciazenieWzdlozWlokien = value;
      }
    }
    /// <summary>
    /// Picks the governing part for one action type and returns that part's verdict. It is the part
    /// with the largest w2 along the grain, or the largest w1 at an angle. Any other action type
    /// gives NA.
    /// </summary>
    ConnectionResultEnum GetValueFromOrderedComponentGroup(ActionType action)
    {
      ConnectionResultEnum res;
      switch (action)
      {
        case ActionType.wzdluz:
          // The list is sorted ascending, so Last picks the largest w2, and a tie goes to the
          // higher ComponentModeIndex. For example, with parts (w2 0.4, index 1), (0.7, index 1)
          // and (0.7, index 2), the last part is chosen.
          var orderedResult = resultsCollection.OrderBy(item => item.w2).ThenBy(item => item.ComponentModeIndex).Last();
          res = orderedResult.ObciazenieWzdlozWlokien; break;
        case ActionType.pod_katem:
          var orderedResult2 = resultsCollection.OrderBy(item => item.w1).ThenBy(item => item.ComponentModeIndex).Last();
          res = orderedResult2.ObciazeniePodKatemDoWlokien; break;
        default:
          res = ConnectionResultEnum.NA;
          break;
      }
      return res;
    }
    public override double Fd
    {
      get
      {
        // Uses the same w1 ordering as the angle verdict, so Fd comes from the same part as that
        // verdict and as FvRd.
        var orderedResult = resultsCollection.OrderBy(item => item.w1).ThenBy(item => item.ComponentModeIndex).Last();
        return orderedResult.Fd;
      }
      set
      {
        base.Fd = value;
        NotifyPropertyChanged("Fd");
        VerifyResult(ActionType.pod_katem);
      }
    }
    public override double nsp
    {
      get
      {
        // Returns the largest nsp of any part. Like the other Max-based getters, it picks each
        // property on its own, so these values may come from different parts.
        return resultsCollection.Max(item => item.nsp);
      }
      set
      {
        throw new NotFiniteNumberException();
      }
    }
    public override double FvRd
    {
      get
      {
        var orderedResult = resultsCollection.OrderBy(item => item.w1).ThenBy(item => item.ComponentModeIndex).Last();
        return orderedResult.FvRd;
      }
      set
      {
        base.FvRd = value;
        NotifyPropertyChanged("FvRd");
        VerifyResult(ActionType.pod_katem);
      }
    }
    public override double FdHmax
    {
      get
      {
        // Uses the w2 ordering, so FdHmax and FvRdH come from the same part as the along-grain
        // verdict.
        var orderedResult = resultsCollection.OrderBy(item => item.w2).ThenBy(item => item.ComponentModeIndex).Last();
        return orderedResult.FdHmax;
      }
      set
      {
        base.FdHmax = value;
        NotifyPropertyChanged("FdHmax");
        VerifyResult(ActionType.wzdluz);
      }
    }
    public override double FvRdH
    {
      get
      {
        var orderedResult = resultsCollection.OrderBy(item => item.w2).ThenBy(item => item.ComponentModeIndex).Last();
        return orderedResult.FvRdH;
      }
      set
      {
        base.FvRdH = value;
        NotifyPropertyChanged("FvRdH");
        VerifyResult(ActionType.wzdluz);
      }
    }
    public override double AlphaFd
    {
      get
      {
        // Returns the largest angle of any part, and the setter only writes the base value, which
        // this getter does not return.
        return resultsCollection.Max(item => item.AlphaFd);
      }
      set
      {
        base.AlphaFd = value;
      }
    }

    public override double Betta
    {
      get
      {
        return resultsCollection.Max(item => item.Betta);
      }
      set
      {
        base.Betta = value;
      }
    }
    public override double FaxRk
    {
      get
      {
        return resultsCollection.Max(item => item.FaxRk);
      }
      set
      {
        base.FaxRk = value;
      }
    }
    public override double fh01k
    {
      get
      {
        return resultsCollection.Max(item => item.fh01k);
      }
      set
      {
        base.fh01k = value;
      }
    }
    public override double fh02k
    {
      get
      {
        return resultsCollection.Max(item => item.fh02k);
      }
      set
      {
        base.fh02k = value;
      }
    }
    public override double fh1k
    {
      get
      {
        return resultsCollection.Max(item => item.fh1k);
      }
      set
      {
        base.fh1k = value;
      }
    }
    public override double fh2k
    {
      get
      {
        return resultsCollection.Max(item => item.fh2k);
      }
      set
      {
        base.fh2k = value;
      }
    }
    public override double Fhd
    {
      get
      {
        return resultsCollection.Max(item => item.Fhd);
      }
      set
      {
        base.Fhd = value;
      }
    }
    public override double Fmdmax
    {
      get
      {
        return resultsCollection.Max(item => item.Fmdmax);
      }
      set
      {
        base.Fmdmax = value;
      }
    }
    public override double Fvd
    {
      get
      {
        return resultsCollection.Max(item => item.Fvd);
      }
      set
      {
        base.Fvd = value;
      }
    }
    public override double FvRk
    {
      get
      {
        return resultsCollection.Max(item => item.FvRk);
      }
      set
      {
        base.FvRk = value;
      }
    }
    public override double FvRk1
    {
      get
      {
        return resultsCollection.Max(item => item.FvRk1);
      }
      set
      {
        base.FvRk1 = value;
      }
    }
    public override double FvRk2
    {
      get
      {
        return resultsCollection.Max(item => item.FvRk2);
      }
      set
      {
        base.FvRk2 = value;
      }
    }
    /// <summary>
    /// Returns the highest utilization ratio of any part. An empty collection gives
    /// double.MinValue, and a NaN from a part is skipped because comparisons with NaN are false.
    /// </summary>
    public override double GetWspolczynnikWytezenia()
    {
      double res = double.MinValue;
      double wytezenie;
      foreach (var item in resultsCollection)
      {
        wytezenie = item.GetWspolczynnikWytezenia();
        if (res < wytezenie) res = wytezenie;
      }
      return res;
    }

    public override void PrepareReportParameters(IParserParameters parser, string paramer)
    {
      // The base parameters are written first, so any key that the base call also sets is replaced
      // by the values written below.
      base.PrepareReportParameters(parser, paramer);

      // Keys are numbered from 1 in list order, so the second part's Fd goes under
      // "ContactAngle2_Fd".
      int i = 1;

      foreach (CommonResults result in this.resultsCollection)
      {
        parser["ContactAngle" + i.ToString() + "_Fhd"] = UnitsHelper.GetDisplay(result.Fhd, S.ForceUnit);
        parser["ContactAngle" + i.ToString() + "_Fmdmax"] = UnitsHelper.GetDisplay(result.Fmdmax, S.ForceUnit);
        parser["ContactAngle" + i.ToString() + "_rmax"] = UnitsHelper.GetDisplay(result.rmax, S.ElementSectionUnit);
        parser["ContactAngle" + i.ToString() + "_r2sum"] = UnitsHelper.GetDisplay(result.r2sum, S.ElementSectionAreaUnit);
        parser["ContactAngle" + i.ToString() + "_Fd"] = UnitsHelper.GetDisplay(result.Fd, S.ForceUnit);
        // Each angle goes through GetSharpAngle before it is formatted for display.
        parser["ContactAngle" + i.ToString() + "_AlphaFd"] = UnitsHelper.GetDisplay(UnitsHelper.GetSharpAngle(result.AlphaFd), S.AngleUnit);
        parser["ContactAngle" + i.ToString() + "_AlphaFd1"] = UnitsHelper.GetDisplay(UnitsHelper.GetSharpAngle(result.AlphaFd1), S.AngleUnit);
        parser["ContactAngle" + i.ToString() + "_AlphaFd2"] = UnitsHelper.GetDisplay(UnitsHelper.GetSharpAngle(result.AlphaFd2), S.AngleUnit);
        parser["ContactAngle" + i.ToString() + "_fh01k"] = UnitsHelper.GetDisplay(result.fh01k, S.StressUnit);
        parser["ContactAngle" + i.ToString() + "_fh1k"] = UnitsHelper.GetDisplay(result.fh1k, S.StressUnit);
        parser["ContactAngle" + i.ToString() + "_fh02k"] = UnitsHelper.GetDisplay(result.fh02k, S.StressUnit);
        parser["ContactAngle" + i.ToString() + "_fh2k"] = UnitsHelper.GetDisplay(result.fh2k, S.StressUnit);
        parser["ContactAngle" + i.ToString() + "_Betta"] = UnitsHelper.GetDisplay(result.Betta, S.NoUnit);

        // Each of the optional FvRk variants is written as the text "0" when it has no value, so
        // the report always finds every key for every part.
        if (result.FvRka.HasValue)
        {
          parser["ContactAngle" + i.ToString() + "_FvRka"] = UnitsHelper.GetDisplay(result.FvRka.Value, S.ForceUnit);
        }
        else
        {
          parser["ContactAngle" + i.ToString() + "_FvRka"] = 0.ToString();
        }

        if (result.FvRkb.HasValue)
        {
          parser["ContactAngle" + i.ToString() + "_FvRkb"] = UnitsHelper.GetDisplay(result.FvRkb.Value, S.ForceUnit);
        }
        else
        {
          parser["ContactAngle" + i.ToString() + "_FvRkb"] = 0.ToString();
        }
        if (result.FvRkc.HasValue)
        {
          parser["ContactAngle" + i.ToString() + "_FvRkc"] = UnitsHelper.GetDisplay(result.FvRkc.Value, S.ForceUnit);
        }
        else
        {
          parser["ContactAngle" + i.ToString() + "_FvRkc"] = 0.ToString();
        }
        if (result.FvRkd.HasValue)
        {
          parser["ContactAngle" + i.ToString() + "_FvRkd"] = UnitsHelper.GetDisplay(result.FvRkd.Value, S.ForceUnit);
        }
        else
        {
          parser["ContactAngle" + i.ToString() + "_FvRkd"] = 0.ToString();
        }
        if (result.FvRke.HasValue)
        {
          parser["ContactAngle" + i.ToString() + "_FvRke"] = UnitsHelper.GetDisplay(result.FvRke.Value, S.ForceUnit);
        }
        else
        {
          parser["ContactAngle" + i.ToString() + "_FvRke"] = 0.ToString();
        }
        if (result.FvRkf.HasValue)
        {
          parser["ContactAngle" + i.ToString() + "_FvRkf"] = UnitsHelper.GetDisplay(result.FvRkf.Value, S.ForceUnit);
        }
        else
        {
          parser["ContactAngle" + i.ToString() + "_FvRkf"] = 0.ToString();
        }
        if (result.FvRkg.HasValue)
        {
          parser["ContactAngle" + i.ToString() + "_FvRkg"] = UnitsHelper.GetDisplay(result.FvRkg.Value, S.ForceUnit);
        }
        else
        {
          parser["ContactAngle" + i.ToString() + "_FvRkg"] = 0.ToString();
        }
        if (result.FvRkh.HasValue)
        {
          parser["ContactAngle" + i.ToString() + "_FvRkh"] = UnitsHelper.GetDisplay(result.FvRkh.Value, S.ForceUnit);
        }
        else
        {
          parser["ContactAngle" + i.ToString() + "_FvRkh"] = 0.ToString();
        }
        if (result.FvRkj.HasValue)
        {
          parser["ContactAngle" + i.ToString() + "_FvRkj"] = UnitsHelper.GetDisplay(result.FvRkj.Value, S.ForceUnit);
        }
        else
        {
          parser["ContactAngle" + i.ToString() + "_FvRkj"] = 0.ToString();
        }
        if (result.FvRkk.HasValue)
        {
          parser["ContactAngle" + i.ToString() + "_FvRkk"] = UnitsHelper.GetDisplay(result.FvRkk.Value, S.ForceUnit);
        }
        else
        {
          parser["ContactAngle" + i.ToString() + "_FvRkk"] = 0.ToString();
        }
        parser["ContactAngle" + i.ToString() + "_FvRk"] = UnitsHelper.GetDisplay(result.FvRk, S.ForceUnit);
        parser["ContactAngle" + i.ToString() + "_FvRd"] = UnitsHelper.GetDisplay(result.FvRd, S.ForceUnit);
        parser["ContactAngle" + i.ToString() + "_z1"] = UnitsHelper.GetDisplay(result.z1, S.BookmarkLengthUnit);
        parser["ContactAngle" + i.ToString() + "_nb"] = UnitsHelper.GetDisplay(result.nb, S.NoUnitInt);
        parser["ContactAngle" + i.ToString() + "_FdHmax"] = UnitsHelper.GetDisplay(result.FdHmax, S.ForceUnit);
        // The FvRkhj key shows the FvRkh value, using the same null-to-"0" rule.
        if (result.FvRkh.HasValue)
        {
          parser["ContactAngle" + i.ToString() + "_FvRkhj"] = UnitsHelper.GetDisplay(result.FvRkh.Value, S.ForceUnit);
        }
        else
        {
          parser["ContactAngle" + i.ToString() + "_FvRkhj"] = 0.ToString();
        }
        parser["ContactAngle" + i.ToString() + "_nef"] = UnitsHelper.GetDisplay(result.nef, S.NoUnit);
        parser["ContactAngle" + i.ToString() + "_FvRk_H"] = UnitsHelper.GetDisplay(result.FvRkH, S.ForceUnit);
        parser["ContactAngle" + i.ToString() + "_FvRdH"] = UnitsHelper.GetDisplay(result.FvRdH, S.ForceUnit);

        // The "_s" key shows w1, the value that decides the governing part for the angle case.
        parser["ContactAngle" + i.ToString()+ "_s"] =UnitsHelper.GetDisplay(result.w1,S.NoUnit);
        parser["ContactAngle" + i.ToString() + "_w2"] = UnitsHelper.GetDisplay(result.w2, S.NoUnit);

        i++;
      }
      // The "AlphaFd" key shows k190 and "k290" shows k290, both taken only from the first part.
      // With an empty collection, the indexer throws ArgumentOutOfRangeException.
      parser["AlphaFd"] = UnitsHelper.GetDisplay(resultsCollection[0].k190, S.NoUnit);
      parser["k290"] = UnitsHelper.GetDisplay(resultsCollection[0].k290, S.NoUnit);
    }
    /// <summary>
    /// Leaves the collection empty, so SetResults must be called with at least one part before any
    /// aggregating getter or the report step is used.
    /// </summary>
    public CommonResultsProxy()
    {
    }
  }
}
