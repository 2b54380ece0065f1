/*
 * Chooses which named report sections to hide for a steel–timber connection by adding their keys
 * to the inherited toRemoveSections list. Each of the two overrides first runs the base
 * preparation and then adds its own keys. The choice rests on the first element's flags, the L
 * values of the first two elements, how B compares with the connector D, and the computed steel
 * and brittle-failure results. Sections whose keys never reach the list stay in the report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.BusinessObjects.Loading.Timbers.Overburdens;
using BaseConnectionModule.BusinessObjects.Materials;
using BaseConnectionModule.BusinessObjects.Results;
using BaseConnectionModule.BusinessObjects.Results.Timbers.Overburdens;
using BaseConnectionModule.BusinessObjects.Tools.Calculation_Options;
using BaseConnectionModule.Enums;
using BaseConnectionModule.Interfaces;
using ModulVyuzitiDrevo;
using BaseConnectionModule.ReportEngine;
using BaseConnectionModule.ModelProcessing;
using BaseConnectionModule.ResultProcessing;
using BIMCommonUtils.ReportingServices;
using BaseConnectionModule.Utilities;



namespace BoltedConnectionModule.Report
{
  /// <summary>
  /// Report parser for connections whose first element is a steel element; it only adds to the
  /// section-removal rules built by CommonConnectionWebParser.
  /// </summary>
  public class SteelTimberWebParser : CommonConnectionWebParser
  {
    /// <summary>
    /// Adds result-driven verification rules on top of the base ones, with each rule keyed by a
    /// caption and a result value.
    /// </summary>
    protected override void PrepareElementConditions()
    {
      base.PrepareElementConditions();
      SteelElementResults con = _connectionData.Results.Element1 as SteelElementResults;
      // Only steel results carry these capacity values, so these rules are skipped when Element1
      // holds any other result type.
      if (con != null)
      {
        // The stretch rule also lists the force, unit and cross-section area sections, which go
        // together with the stress caption.
        base.AddVerificationRule(this.toRemoveSections, con.stretchForcesCapacityResult.Result, "StressCaption", "Stretch", new List<String>() { "SteelElementForceCaption", "SteelElementForceCaptionUnit", "SteelCrossSectionArea" });
        // Both block shear rules read the same RVcRd1 value and differ only in caption and key.
        base.AddVerificationRule(this.toRemoveSections, con.steelShearCapacityResult.RVcRd1, "Block shear", "Rvcrd");
        base.AddVerificationRule(this.toRemoveSections, con.steelShearCapacityResult.RVcRd1, "Block shear net", "Rvcrd1");
      }
    }

    /// <summary>
    /// Keeps at most one caption from each pair of alternatives, so the report shows only the
    /// variant that matches the model.
    /// </summary>
    protected override void PrepareConditions()
    {
      base.PrepareConditions();

      var element = _connectionData.Elements[0] as SteelElement;
      // The IsKorozja flag selects between the capacity caption and the effective-area calculation
      // caption; whichever value it has, one of the two is removed.
      if (element.IsKorozja == false)
      {
        if (!this.toRemoveSections.Contains("SteelCapacityCaption")) this.toRemoveSections.Add("SteelCapacityCaption");
      }
      else
      {
        if (!this.toRemoveSections.Contains("SteelEffectiveAreaCalcCaption")) this.toRemoveSections.Add("SteelEffectiveAreaCalcCaption");
      }

      // TSwitched sets the element order of the connection caption: false hides TimberSteelCon and
      // true hides SteelTimberCon.
      if (_connectionData.ConnectionGeneral.TSwitched == false)
      {
        if (!this.toRemoveSections.Contains("TimberSteelCon")) this.toRemoveSections.Add("TimberSteelCon");
      }
      else
      {
        if (!this.toRemoveSections.Contains("SteelTimberCon")) this.toRemoveSections.Add("SteelTimberCon");
      }

      // When both L values are 1, B is compared with D in three ranges: B ≤ 0.5D, 0.5D < B < D and
      // B ≥ D. With D = 20 and B = 8, only TooSmallSteelCapacityCaptionKoloid is kept among these
      // three.
      if (!(_connectionData.Elements[0].L == 1 && _connectionData.Elements[1].L == 1
        && _connectionData.Elements[0].B <= 0.5 * _connectionData.ConnectionType.D))
      {
        if (!this.toRemoveSections.Contains("TooSmallSteelCapacityCaptionKoloid")) this.toRemoveSections.Add("TooSmallSteelCapacityCaptionKoloid");
      }

      if (!(_connectionData.Elements[0].L == 1 && _connectionData.Elements[1].L == 1
        && _connectionData.Elements[0].B < _connectionData.ConnectionType.D
        && _connectionData.Elements[0].B > 0.5 * _connectionData.ConnectionType.D))
      {
        if (!this.toRemoveSections.Contains("AreaOfWeakestSectionCaptionKoloid")) this.toRemoveSections.Add("AreaOfWeakestSectionCaptionKoloid");
      }

      if (!(_connectionData.Elements[0].L == 1 && _connectionData.Elements[1].L == 1
        && _connectionData.Elements[0].B >= _connectionData.ConnectionType.D))
      {
        if (!this.toRemoveSections.Contains("TensileCapacityOfEffectiveSectionCalcCaptionKoloid")) this.toRemoveSections.Add("TensileCapacityOfEffectiveSectionCalcCaptionKoloid");
      }

      // This section is kept only for the L pair (1, 2).
      if (!(_connectionData.Elements[0].L == 1 && _connectionData.Elements[1].L == 2))
      {
        if (!this.toRemoveSections.Contains("TensileCapacityOfEffectiveSectionCalc")) this.toRemoveSections.Add("TensileCapacityOfEffectiveSectionCalc");
      }

      // Applies the same three B ranges as above to the L pair (2, 1). With D = 20 and B = 15,
      // only SteelShearCapacityCaption remains.
      if (!(_connectionData.Elements[0].L == 2 && _connectionData.Elements[1].L == 1
        && _connectionData.Elements[0].B <= 0.5 * _connectionData.ConnectionType.D))
      {
        this.toRemoveSections.Add("SteelShearCapacityCaptionKoloid");
      }

      if (!(_connectionData.Elements[0].L == 2 && _connectionData.Elements[1].L == 1
        && _connectionData.Elements[0].B < _connectionData.ConnectionType.D
        && _connectionData.Elements[0].B > 0.5 * _connectionData.ConnectionType.D))
      {
        if (!this.toRemoveSections.Contains("SteelShearCapacityCaption")) this.toRemoveSections.Add("SteelShearCapacityCaption");
      }

      if (!(_connectionData.Elements[0].L == 2 && _connectionData.Elements[1].L == 1
        && _connectionData.Elements[0].B >= _connectionData.ConnectionType.D))
      {
        if (!this.toRemoveSections.Contains("BlockShearCapacityCaptionKoloid")) this.toRemoveSections.Add("BlockShearCapacityCaptionKoloid");
      }

      SteelElementResults con = _connectionData.Results.Element1 as SteelElementResults;
      if (con != null)
      {
        // A bending class of 3 or more hides the Koloid bearing caption, and a lower class hides
        // the plain one.
        if (con.bendingCapacityResult.BendingClass >= 3)
          this.toRemoveSections.Add("SteelBearingCaptionKoloid");
        else
          this.toRemoveSections.Add("SteelBearingCaption");
      }

      var brittleFailure = _connectionData.Results.Common.BrittleFailure;
      // The six net-section failure modes hide the plain block shear caption, and every other mode
      // hides Koloid1.
      if (brittleFailure == CommonResults.BrittleFailureEnum.NetTension
        || brittleFailure == CommonResults.BrittleFailureEnum.NetShear
        || brittleFailure == CommonResults.BrittleFailureEnum.NetTensionEnd
        || brittleFailure == CommonResults.BrittleFailureEnum.NetShearEnd
        || brittleFailure == CommonResults.BrittleFailureEnum.NetTensionEdge
        || brittleFailure == CommonResults.BrittleFailureEnum.NetShearEdge)
      {
        this.toRemoveSections.Add("BlockShearCapacityCaption");
      }
      else
      {
        this.toRemoveSections.Add("BlockShearCapacityCaptionKoloid1");
      }

      // Each principle check is kept only for its own failure mode, and any other mode hides all
      // four. For example, PlugShearTension keeps only Princip3CheckUnpriloze.
      if (brittleFailure != CommonResults.BrittleFailureEnum.Splitting)
        this.toRemoveSections.Add("Princip1CheckUnpriloze");

      if (brittleFailure != CommonResults.BrittleFailureEnum.RowShear)
        this.toRemoveSections.Add("Princip2CheckUnpriloze");

      if (brittleFailure != CommonResults.BrittleFailureEnum.PlugShear
        && brittleFailure != CommonResults.BrittleFailureEnum.PlugShearTension)
        this.toRemoveSections.Add("Princip3CheckUnpriloze");

      if (brittleFailure != CommonResults.BrittleFailureEnum.BlockShear
        && brittleFailure != CommonResults.BrittleFailureEnum.BlockShearTension)
        this.toRemoveSections.Add("Princip4CheckUnpriloze");
    }
  }
}
