/*
 * Manages one DP2 distance parameter, offered as a choice from an ordered list of perimeter
 * distances kept on the command's dialog. Setting the distance writes it to the command and
 * inserts it into that list if it is new, then rebuilds the observable collection shown to the
 * view. When the CAD slice is valid, it re-runs the CAD selection commands, redraws and refreshes
 * the path lines. A selection command, a reset command and an empty apply command feed the same
 * setter, and data changes are checked against a single-entry valid-properties list.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Forms;

using CytaVik.Toolkit.Command.CommandData;
using QuataBex.Properties;
using System.Collections.ObjectModel;

namespace CytaVik.QuataBex.ViewModels
{
	public class ViewModel_VWMP_ParametersExtendedEdgePoint : ViewModel_VWMP_Base
	{
        /// <summary>
        /// Holds only "DP2DISTANCE"; it is handed both to the change check and to
        /// ValidPropertiesList.
        /// </summary>
        private List<string> ValidProperties = new List<string>() { "DP2DISTANCE", };

		public ViewModel_VWMP_ParametersExtendedEdgePoint( QuataBex Command ) : base( Command )
		{
            m_Command.Listener.Add(new DataChangedEvent(DataChangedEvent));
            // The collection is taken from the dialog once here and is replaced, not edited,
            // whenever a new distance is added.
            DistancesDP2 = m_Command.VWDialog.GetPerimeterDistanceOC();
        }
        public ObservableCollection<SafeDistanceViewModel> DistancesDP2 { get; private set; }

        public void DataChangedEvent(string i_Key, object i_Obj, Guid i_Guid)
        {
            // Passes the changed key together with the single-entry list to the inherited
            // DataChangedValidProperties.
            DataChangedValidProperties(i_Key, ValidProperties);
        }

        /// <summary>
        /// Uses exact double equality, so 2.0 and 2.0000001 are treated as different entries.
        /// </summary>
        private void AddDistanceDP2(double distance)
        {
            // Add distance to sorted list
            if (m_Command.VWDialog.PerimeterDistances.FindIndex(delegate (double item) { return item == distance; }) < 0)
            {
                // The insert point follows the last entry below the new value. For [1, 3, 5] and
                // 4, FindLastIndex gives 1, so 4 goes in at 2, giving [1, 3, 4, 5]. For 0 it gives
                // -1 and the value goes first. Order holds only if the list was already ascending.
                int index = m_Command.VWDialog.PerimeterDistances.FindLastIndex(delegate (double item) { return item < distance; });
                m_Command.VWDialog.PerimeterDistances.Insert(index + 1, distance);
                // The collection is rebuilt from the updated list and then announced, so the view
                // rebinds to the new instance.
                DistancesDP2 = m_Command.VWDialog.GetPerimeterDistanceOC();
                OnPropertyChanged("DP2DISTANCE");
                OnPropertyChanged("DistancesDP2");
            }
        }


        public ICommand SelectionChangedCommand_DP2Distance
		{
			get {
                return new RelayCommand(p => {
                    // A null selection is ignored, and the parameter is expected to be a
                    // SafeDistanceViewModel; its d value goes through the setter and so also redraws.
                    if (p != null) DP2DISTANCE = (p as SafeDistanceViewModel).d;
                });
			}
		}

        public double DP2DISTANCE
		{
			get {
				return m_Command.Get<double>( "DP2DISTANCE" );
			}
			set {
                // The value is stored before the list update and the redraw, so both see it;
                // adding it to the list also keeps the chosen value selectable.
                m_Command.Set( "DP2DISTANCE", value );
                AddDistanceDP2 (value);
                OnPropertyChanged("DP2DISTANCE");
                Refresh();
			}
		}

		public ICommand Apply
		{
			get
			{
				return new RelayCommand( p =>
				{
					DoApply();
				});
			}
		}

		private void DoApply()
		{

		}

		public ICommand ResetValues
		{
			get
			{
				return new RelayCommand( p =>
				{
					DoResetValues();
				});
			}
		}

		private void DoResetValues()
		{
			// The setter already refreshes, so Refresh runs a second time here with the same
			// value.
			DP2DISTANCE = m_Command.GetDefault<double>( "DP2DISTANCE" );
            Refresh();
		}

        private void Refresh()
        {
            // Nothing is redrawn unless the command reports a valid CAD slice.
            if(m_Command.IsValidSliceCAD)
            {
                // The DataOnly flag is passed with the command's selection list; Draw and
                // RefreshPathLines follow in that order.
                m_Command.CADSelectionManager.Execute(m_Command.CADSelectionCommands, CADSelectionManagerExecuteFlag.DataOnly);
                m_Command.CADSelectionManager.Draw();
                m_Command.RefreshPathLines();
            }
          
        }

		public override List<string> ValidPropertiesList
		{
			get
			{
                // Returns the same list instance that the change handler uses.
                return ValidProperties;
			}
		}		
	}
}
