/*
 * Picks the names of the settings that may be copied from one measurement command to others.
 * GetCopiableParams reads the probe type from the current part program settings: a laser stripe
 * probe goes to GetCopiableLaserParams, and every other probe type goes to
 * GetCopiableContactParams. Each path builds one or more view models over the command and returns
 * their ValidPropertiesList. The laser path picks between a flush-and-gap list and a
 * distance-plus-COP list. The contact path switches on the command's VWMP string, and a kind it
 * does not match yields an empty list.
 */
using System.Collections.Generic;

using CytaVik.QuataBex;

namespace QuataBex.CopyParams
{
	/// <summary>
	/// Picks which measurement settings may be copied from one feature to others, based on the
	/// probe type and the feature's DALSARIX kind.
	/// </summary>
	public class CopiableParameters : ICopiableParameters
	{
		private readonly List<string> ContactCommonParamsList = new List<string> { "" };

		public List<string> GetCopiableParams(IQuataBex command)
		{
			var list = new List<string>();
			// Only this exact probe type takes the laser path; any other value, including one not
			// known here, is treated as contact.
			if (command.CommandManager.PartProgramManager.CurrentSettings.ProbeType == CytaVik.PCDMIS.PCDMISProbeTypes.PT_NONCONTACT_LASER_STRIPE)
			{
				list = GetCopiableLaserParams(command);
			}
			else
			{
				list = GetCopiableContactParams(command);
			}
			return list;
		}

		public List<string> GetCopiableLaserParams(IQuataBex command)
		{
			var list = new List<string>();
			// A flush-and-gap feature gets only the COP_FG list, with no distance or plain COP
			// entries.
			if (command.IsFlushAndGapOpticalFeature())
			{
				// As on the contact path, the cast to the concrete QuataBex class throws
				// InvalidCastException for any other IQuataBex implementation.
				list = new CytaVik.QuataBex.ViewModels.ViewModel_DALSARIX_OpticalParameterCOP_FG((CytaVik.QuataBex.QuataBex)command).ValidPropertiesList;
			}
			else
			{
				// The distance names come first and the COP names are appended after them;
				// AddRange does not remove duplicates, so a name found in both lists appears
				// twice.
				list = new CytaVik.QuataBex.ViewModels.ViewModel_DALSARIX_OpticalParameterDistance((CytaVik.QuataBex.QuataBex)command).ValidPropertiesList;
				var vm=new CytaVik.QuataBex.ViewModels.ViewModel_DALSARIX_OpticalParameterCOP((CytaVik.QuataBex.QuataBex)command);
				list.AddRange(vm.ValidPropertiesList);
			}
			return list;
		}
		/// <summary>
		/// Each case builds a view model on the command and returns its ValidPropertiesList.
		/// Several kinds share one view model, for example VWBA, VWBD, VWBN and VWBM all use
		/// Distances2. The cast to the concrete QuataBex class throws if the command is some other
		/// implementation.
		/// </summary>
		public List<string> GetCopiableContactParams(IQuataBex command)
		{
			// The switch compares the string ordinally and case-sensitively, so "vwba" does not
			// match "VWBA". A null VWMP matches no case and falls through to default.
			var itemType = command.VWMP;	// get current item command parameter type
			// This empty list is what callers receive when no case matches, so they get an empty
			// list rather than null.
			var list = new List<string>();	// list of valid parameters for copy
			switch (itemType)
			{
				case "ZENLANOR":
					list = new CytaVik.QuataBex.ViewModels.ViewModel_VWMP_ParametersAC((CytaVik.QuataBex.QuataBex)command).ValidPropertiesList;
					break;

				case "VWBA":
				case "VWBD":
				case "VWBN":
				case "VWBM":
					list = new CytaVik.QuataBex.ViewModels.ViewModel_DALSARIX_ParametersDistances2((CytaVik.QuataBex.QuataBex)command).ValidPropertiesList;
					break;

				// VWBF uses the same AC view model as ZENLANOR.
				case "VWBF":
					list = new CytaVik.QuataBex.ViewModels.ViewModel_VWMP_ParametersAC((CytaVik.QuataBex.QuataBex)command).ValidPropertiesList;
					break;

				case "VWBP":
				case "VWBH":
					list = new CytaVik.QuataBex.ViewModels.ViewModel_DALSARIX_ParametersDistances1((CytaVik.QuataBex.QuataBex)command).ValidPropertiesList;
					break;

				case "VWBK":
					list = new CytaVik.QuataBex.ViewModels.ViewModel_DALSARIX_ParametersBK((CytaVik.QuataBex.QuataBex)command).ValidPropertiesList;
					break;

				case "VWCA":
					list = new CytaVik.QuataBex.ViewModels.ViewModel_VWMP_ParametersCA((CytaVik.QuataBex.QuataBex)command).ValidPropertiesList;
					break;

				case "VWCB":
					list = new CytaVik.QuataBex.ViewModels.ViewModel_VWMP_ParametersCB((CytaVik.QuataBex.QuataBex)command).ValidPropertiesList;
					break;

				case "VWCD":
				case "VWCK":
					list = new CytaVik.QuataBex.ViewModels.ViewModel_VWMP_ParametersCD((CytaVik.QuataBex.QuataBex)command).ValidPropertiesList;
					break;

				case "VWDG":
					list = new CytaVik.QuataBex.ViewModels.ViewModel_VWMP_ParametersDG((CytaVik.QuataBex.QuataBex)command).ValidPropertiesList;
					break;
				// VWEG, VWEI and VWEK all resolve to the same EG view model.
				case "VWEG":
					list = new CytaVik.QuataBex.ViewModels.ViewModel_VWMP_ParametersEG((CytaVik.QuataBex.QuataBex)command).ValidPropertiesList;
					break;
				case "VWEI":
				case "VWEK":
					list = new CytaVik.QuataBex.ViewModels.ViewModel_VWMP_ParametersEG((CytaVik.QuataBex.QuataBex)command).ValidPropertiesList;
					break;

				case "VWGA":
					list = new CytaVik.QuataBex.ViewModels.ViewModel_VWMP_ParametersGA((CytaVik.QuataBex.QuataBex)command).ValidPropertiesList;
					break;

				case "VWGB":
					list = new CytaVik.QuataBex.ViewModels.ViewModel_VWMP_ParametersGB((CytaVik.QuataBex.QuataBex)command).ValidPropertiesList;
					break;

				// VWGD and VWGK reuse the GA view model, the same one that VWGA uses.
				case "VWGD":
				case "VWGK":
					list = new CytaVik.QuataBex.ViewModels.ViewModel_VWMP_ParametersGA((CytaVik.QuataBex.QuataBex)command).ValidPropertiesList;
					break;

				case "VWHA":
					list = new CytaVik.QuataBex.ViewModels.ViewModel_VWMP_ParametersHA((CytaVik.QuataBex.QuataBex)command).ValidPropertiesList;
					break;

				case "VWHB":
					list = new CytaVik.QuataBex.ViewModels.ViewModel_VWMP_ParametersHB((CytaVik.QuataBex.QuataBex)command).ValidPropertiesList;
					break;

				case "VWHD":
				case "VWHK":
					list = new CytaVik.QuataBex.ViewModels.ViewModel_VWMP_ParametersHD((CytaVik.QuataBex.QuataBex)command).ValidPropertiesList;
					break;

				case "VWIG":
					list = new CytaVik.QuataBex.ViewModels.ViewModel_VWMP_ParametersIG((CytaVik.QuataBex.QuataBex)command).ValidPropertiesList;
					break;

				case "VWLE":
					list = new CytaVik.QuataBex.ViewModels.ViewModel_VWMP_ParametersLE((CytaVik.QuataBex.QuataBex)command).ValidPropertiesList;
					break;

				case "VWDH":
					list = new CytaVik.QuataBex.ViewModels.ViewModel_DALSARIX_ParametersDH((CytaVik.QuataBex.QuataBex)command).ValidPropertiesList;
					break;

				case "VWEH":
					list = new CytaVik.QuataBex.ViewModels.ViewModel_DALSARIX_ParametersEH((CytaVik.QuataBex.QuataBex)command).ValidPropertiesList;
					break;

				case "VWIH":
					list = new CytaVik.QuataBex.ViewModels.ViewModel_VWMP_ParametersIH((CytaVik.QuataBex.QuataBex)command).ValidPropertiesList;
					break;

				case "VWDI":
				case "VWDK":
					list = new CytaVik.QuataBex.ViewModels.ViewModel_VWMP_ParametersDI((CytaVik.QuataBex.QuataBex)command).ValidPropertiesList;
					break;

				case "VWII":
				case "VWIK":
					list = new CytaVik.QuataBex.ViewModels.ViewModel_VWMP_ParametersII((CytaVik.QuataBex.QuataBex)command).ValidPropertiesList;
					break;

#region Non-VW commands
				// These command names are matched verbatim, in the same case-sensitive way as the
				// VW codes.
				case "PerimeterPoint":
					list = new CytaVik.QuataBex.ViewModels.ViewModel_DALSARIX_ParametersPerimeterPoint((CytaVik.QuataBex.QuataBex)command).ValidPropertiesList;
					break;

				case "ExtendedEdgePoint":
					list = new CytaVik.QuataBex.ViewModels.ViewModel_VWMP_ParametersExtendedEdgePoint((CytaVik.QuataBex.QuataBex)command).ValidPropertiesList;
					break;
#endregion

				// Unknown kinds leave the list built at the top of the method unchanged.
				default:
					break;
			}
			return list;
		}
	}
}
