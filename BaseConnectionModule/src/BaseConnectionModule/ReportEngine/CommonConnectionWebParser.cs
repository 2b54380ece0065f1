/*
 * Builds a connection report by filling a template stream through the inherited BaseParser.
 * ProcessReport runs its steps in a fixed order. First, report parameters are bound on a worker
 * thread whose culture follows the requested language. Next, the section keys to drop are
 * collected into toRemoveSections from connection settings and verification results. Then the
 * connection's controls are rendered to PNG streams in imagesToReplace. Only after that is the
 * stream parsed into the destination folder. The worker thread reads the connection through fields
 * set just before it starts, and derived classes can override each step.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Windows;
using BaseConnectionModule.BusinessObjects;
using BaseConnectionModule.BusinessObjects.Connectors;
using BaseConnectionModule.BusinessObjects.Elements;
using BaseConnectionModule.BusinessObjects.Results;
using BaseConnectionModule.Converters;
using BaseConnectionModule.Enums;
using BIMCommonUtils;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportingServices;
using StringTable = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG;

namespace BaseConnectionModule.ReportEngine
{
	public abstract class CommonConnectionWebParser : BaseParser
	{
		protected ConnectionData _connectionData;
		protected Stream _reportStream;
		protected string _destinationFolder;
		/// <summary>
		/// Assigned by BindParametersThread just before the worker starts, and read only by
		/// BindParameters; calling BindParameters without it set leaves this null.
		/// </summary>
		private ConnectionData _threadConnectionData;
		private string _threadLanguageCode;

		public CommonConnectionWebParser(ConnectionData connectionData, Stream reportStream, String destinationFolder)
		{
			_connectionData = connectionData;
			_reportStream = reportStream;
			this._destinationFolder = destinationFolder;
		}

		/// <summary>
		/// Steps run in order: parameters first, then section removals and images, and only then
		/// Parse, which consumes the collected parameters, toRemoveSections and imagesToReplace.
		/// </summary>
		public String ProcessReport(bool isShort, String languageCode)
		{
			String report = string.Empty;
			BindParametersThread(_connectionData, languageCode);
			PrepareConditions();
			if (true)
			{
				PrepareImages(isShort, languageCode);
			}

			if (true)
			{
				report = base.Parse(_reportStream, _destinationFolder);
			}

			return report;
		}

		/// <summary>
		/// Runs BindParameters synchronously on a separate thread so that any culture-sensitive
		/// formatting inside it follows languageCode, without changing the caller's thread culture.
		/// </summary>
		protected virtual void BindParametersThread(ConnectionData data, string languageCode){
			ExceptionDispatchInfo bindError = null;
			// Exceptions cannot cross thread boundaries, so any failure in BindParameters is
			// captured here and rethrown on the calling thread after Join.
			Thread thread = new Thread(() => { try { BindParameters(); } catch (Exception ex) { bindError = ExceptionDispatchInfo.Capture(ex); } });
			// An unknown languageCode makes the CultureInfo constructor throw here, before the
			// worker ever starts.
			thread.CurrentCulture = new CultureInfo(languageCode);
			thread.CurrentUICulture = new CultureInfo(languageCode);
			// These fields must be set before Start, because BindParameters reads the connection
			// only from them.
			_threadConnectionData = data;
			_threadLanguageCode = languageCode;
			thread.Start();
			// Blocks until binding finishes, so ProcessReport never continues with half-bound
			// parameters.
			thread.Join();
			if (bindError != null)
			{
				// Rethrows with the original stack trace rather than one starting here.
				bindError.Throw();
			}
		}
		
		/// <summary>
		/// Bind parameters
		/// </summary>
		protected virtual void BindParameters()
		{
			// Each part of the connection writes its own parameters into this parser. After that,
			// combined values, the norm and the unit labels are set through the indexer.
			PrepareConditions();
			_threadConnectionData.Forces.PrepareReportParameters(this, null);
			_threadConnectionData.ConnectionGeneral.PrepareReportParameters(this, null);
			_threadConnectionData.ConnectionType.PrepareReportParameters(this, null);
			_threadConnectionData.GeneralElementInformation.PrepareReportParameters(this, null);
			
			foreach (ConnectorGeometry connectorGeometry in _threadConnectionData.ConnectionGeometry)
			{
				connectorGeometry.PrepareReportParameters(this, null);
			}
			
			foreach (Element element in _threadConnectionData.Elements)
			{
				element.PrepareReportParameters(this, null);
			}
			
			// Results must be a GeneralResults; otherwise the as-casts below yield null and the
			// calls throw NullReferenceException.
			_threadConnectionData.ConnectionResults.PrepareReportParameters(this, null);
			(_threadConnectionData.Results as GeneralResults).Common.PrepareReportParameters(this, null);
			(_threadConnectionData.Results as GeneralResults).Element1.PrepareReportParameters(this, null);
			(_threadConnectionData.Results as GeneralResults).Element2.PrepareReportParameters(this, null);
			_threadConnectionData.Details.PrepareReportParameters(this, null);
			
			// The format string from the string table combines the connection's menu name and
			// name. ParentConnection must be a BaseConnection, or the cast throws
			// InvalidCastException.
			this["ConnectionTypeValues"] = string.Format(StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(29412), ((BaseConnection)_threadConnectionData.ParentConnection).GetConnectionMenuName(), ((BaseConnection)_threadConnectionData.ParentConnection).GetConnectionName());
			
			NormEnumElementConverter norm = new NormEnumElementConverter();
			// Converts the norm selected in the settings to its display text before storing it.
			this["norm"] = norm.Convert(new Settings().SelectedNorm, typeof(Norm), null, null).ToString();
			this[StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(29454)] = _threadConnectionData.Details.ConnectionCustomName;
			
			var settings = new Settings();
			
			// Each unit parameter takes the shortName attribute of the matching unit setting;
			// Format returns it unchanged.
			this[StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(29494)] = Format(settings.ElementSectionUnit.Attribute(UnitAttributes.shortName.ToString()).Value);
			this["BookmarkLengthUnit"] = Format(settings.BookmarkLengthUnit.Attribute(UnitAttributes.shortName.ToString()).Value);
			this["ConnectorDimensionUnit"] = Format((settings.ConnectorDimensionUnit.Attribute(UnitAttributes.shortName.ToString()).Value));
			this["ElementSectionAreaUnit"] = Format(settings.ElementSectionAreaUnit.Attribute(UnitAttributes.shortName.ToString()).Value);
			this["ForceUnit"] = Format(settings.ForceUnit.Attribute(UnitAttributes.shortName.ToString()).Value);
			this["TorqueUnit"] = Format(settings.TorqueUnit.Attribute(UnitAttributes.shortName.ToString()).Value);
			this["StressUnit"] = Format(settings.StressUnit.Attribute(UnitAttributes.shortName.ToString()).Value);
			this["WoodDensityUnit"] = Format(settings.WoodDensityUnit.Attribute(UnitAttributes.shortName.ToString()).Value);
			this["AngleUnit"] = Format(settings.AngleUnit.Attribute(UnitAttributes.shortName.ToString()).Value);
		}

		private string Format(string value)
		{
			return value;
		}

		/// <summary>
		/// Przygotowanie warunkow wykluczajacych w zaleznosci od wybranego polaczenia
		/// </summary>
		protected virtual void PrepareConditions()
		{
			// Exactly one of the two sections is removed, depending on whether the work type is
			// the enum's default value.
			if (_connectionData.ConnectionGeneral.WorkType == default(ConnectorWorkTypeEnum))
			{
				toRemoveSections.Add(StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(29644));
			}
			else
			{
				toRemoveSections.Add(StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(29660));
			}

			// The section is dropped when N1 equals 1 under ComplexEq's comparison, not exact
			// floating-point equality.
			if (ValueConversionUtils.ComplexEq(_connectionData.ConnectionGeneral.N1.Value, 1d))
			{
				toRemoveSections.Add(StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(29676));
			}

			if (ValueConversionUtils.ComplexEq(_connectionData.ConnectionGeneral.N2.Value, 1d))
			{
				toRemoveSections.Add(StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(29694));
			}

			// Expects at least two elements. An element that is not a BaseTimberElement becomes
			// null, and its material check below is skipped.
			BaseTimberElement elementBase = _connectionData.Elements[0] as BaseTimberElement;
			BaseTimberElement elementBase1 = _connectionData.Elements[1] as BaseTimberElement;

			// When TSwitched is set, the elements trade places, so each material check and its
			// section key apply to the other element.
			if (_connectionData.ConnectionGeneral.TSwitched)
			{
				elementBase = _connectionData.Elements[1] as BaseTimberElement;
				elementBase1 = _connectionData.Elements[0] as BaseTimberElement;
			}

			if (elementBase != null)
			{
				// A section is removed only for a category that is neither Wood nor the enum
				// default; both of those keep it.
				if (elementBase.MaterialCategory != TimberMaterialEnum.Wood && elementBase.MaterialCategory != default(TimberMaterialEnum))
				{
					toRemoveSections.Add(StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(29712));
				}
			}

			if (elementBase1 != null)
			{
				if (elementBase1.MaterialCategory != TimberMaterialEnum.Wood && elementBase1.MaterialCategory != default(TimberMaterialEnum))
				{
					toRemoveSections.Add(StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(29732));
				}
			}

			// As with the work type, exactly one of the two set-type sections is removed.
			if (_connectionData.ConnectionGeneral.SetType == default(ConnectionSetTypeEnum))
			{
				toRemoveSections.Add(StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(29752));
			}
			else
			{
				toRemoveSections.Add(StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(29770));
			}

			// Drops the section for whichever verification outcome did not happen; with NA, both
			// sections go.
			AddVerificationRule(toRemoveSections, (_connectionData.Results as GeneralResults).Common.ObciazeniePodKatemDoWlokien,
				StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(29788), StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(29806));
			AddVerificationRule(toRemoveSections, (_connectionData.Results as GeneralResults).Common.ObciazenieWzdlozWlokien,
				StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(29826), StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(29846));

			// Element-level results are processed last, so an override of PrepareElementConditions
			// adds to the same toRemoveSections list.
			PrepareElementConditions();
		}

		protected virtual void PrepareElementConditions()
		{
			// The third key is removed along with both outcome sections only when the result is
			// NA.
			AddVerificationRule(toRemoveSections, (_connectionData.Results as GeneralResults).Element1.stretchCapacityResult.Result, StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(29870), StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(29888), StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(29908));
			AddVerificationRule(toRemoveSections, (_connectionData.Results as GeneralResults).Element1.shearCapacityResult.Result, StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(29926), StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(29944), StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(29964));
			AddVerificationRule(toRemoveSections, (_connectionData.Results as GeneralResults).Element2.stretchCapacityResult.Result, StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(29982), StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(30000), StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(30020));
			AddVerificationRule(toRemoveSections, (_connectionData.Results as GeneralResults).Element2.shearCapacityResult.Result, StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(30038), StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(30056), StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(30076));
			// These two-key calls remove no extra section for NA.
			AddVerificationRule(toRemoveSections, (_connectionData.Results as GeneralResults).Element1.blockShearCapacityResult.Result, StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(30094), StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(30120));
			AddVerificationRule(toRemoveSections, (_connectionData.Results as GeneralResults).Element2.blockShearCapacityResult.Result, StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(30148), StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(30174));
			AddVerificationRule(toRemoveSections, (_connectionData.Results as GeneralResults).Element1.bendingCapacityResult.Result, StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(30202), StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(30226));
			AddVerificationRule(toRemoveSections, (_connectionData.Results as GeneralResults).Element2.bendingCapacityResult.Result, StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(30252), StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(30276));
			AddVerificationRule(toRemoveSections, (_connectionData.Results as GeneralResults).Element1.compressiveCapacityResult.Result, StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(30302), StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(30326), StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(30352));
			AddVerificationRule(toRemoveSections, (_connectionData.Results as GeneralResults).Element2.compressiveCapacityResult.Result, StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(30372), StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(30396), StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(30422));
			AddVerificationRule(toRemoveSections, (_connectionData.Results as GeneralResults).Element1.crackCapacityResult.Result, StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(30442), StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(30464), StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(30488));
			AddVerificationRule(toRemoveSections, (_connectionData.Results as GeneralResults).Element2.crackCapacityResult.Result, StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(30504), StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(30526), StringTable.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(30550));
		}

		/// <summary>
		/// Przygotowanie obrazow 
		/// </summary>
		protected virtual void PrepareImages(bool isShort, String languageCode)
		{
			// Asks the parent connection for the controls to render, keyed by code;
			// ParentConnection must be a BaseConnection.
			Dictionary<string, FrameworkElement> connectionControls = ((BaseConnection)_connectionData.ParentConnection).PrepareReportControls(isShort, languageCode);

			foreach (string controlCode in connectionControls.Keys)
			{
				try
				{
					// A control that fails to render or store is skipped, and the report simply
					// gets no image for its code.
					Stream imageStream = RenderUtils.ExportToPng(connectionControls[controlCode]);
					imagesToReplace.Add(controlCode, imageStream);
				}
				catch (Exception)
				{
				}
			}
		}


		/// <summary>
		/// Okresla co należy usunąc
		/// </summary>
		/// <param name="filters">lista kodow do usuniecia</param>
		/// <param name="result">wynik weryfikacij</param>
		/// <param name="keyVerified">nazwa wycinka do usuniecia, jesli nosnosc</param>
		/// <param name="keyNotVerified">nazwa wycinka do usuniecia, jesli nie nosnosc</param>
		protected void AddVerificationRule(List<string> filters, ConnectionResultEnum result, string keyVerified, string keyNotVerified)
		{
			this.AddVerificationRule(filters, result, keyVerified, keyNotVerified, String.Empty);
		}

		/// <summary>
		/// Adds the section keys that are not wanted for this result. For example, VERIFIED removes
		/// the not-verified section, so only the verified text remains. NA removes both outcome
		/// sections plus removeCode.
		/// </summary>
		protected void AddVerificationRule(List<string> filters, ConnectionResultEnum result, string keyVerified, string keyNotVerified, string removeCode)
		{
			switch (result)
			{
				// Any other enum value adds nothing, so both sections stay in the report.
				default:
					break;
				case ConnectionResultEnum.VERIFIED:
					filters.Add(keyNotVerified);
					break;
				case ConnectionResultEnum.NOT_VERIFIED:
					filters.Add(keyVerified);
					break;
				case ConnectionResultEnum.NA:
					filters.Add(keyVerified);
					filters.Add(keyNotVerified);

					// An empty string means there is no extra code; the four-argument overload
					// passes String.Empty for this reason.
					if (removeCode != string.Empty)
					{
						filters.Add(removeCode);
					}
					break;
			}
		}

		/// <summary>
		/// Same rules as the single-code overload, but with NA it removes every code in
		/// removeCodes; a null list adds no extra codes.
		/// </summary>
		protected void AddVerificationRule(List<string> filters, ConnectionResultEnum result, string keyVerified, string keyNotVerified, List<string> removeCodes)
		{
			switch (result)
			{
				default:
					break;
				case ConnectionResultEnum.VERIFIED:
					filters.Add(keyNotVerified);
					break;
				case ConnectionResultEnum.NOT_VERIFIED:
					filters.Add(keyVerified);
					break;
				case ConnectionResultEnum.NA:
					filters.Add(keyVerified);
					filters.Add(keyNotVerified);

					if (removeCodes != null)
					{
						foreach (string removeCode in removeCodes)
						{
							filters.Add(removeCode);
						}
					}
					break;
			}
		}
	}
}
