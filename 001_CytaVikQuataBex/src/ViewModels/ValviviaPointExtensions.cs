using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex.ViewModels {
	public static class ValviviaPointExtensions {
		public static ObservableCollection<DistanceViewModel> GetPerimeterDistanceOC(this VWDialog vwDialog) {
			var distanceOC = new ObservableCollection<DistanceViewModel>();

			var pointsList = new List<double>(vwDialog.PerimeterDistances);
			// Sorted ascending on a copy, so the dialog's own distance order is left unchanged.
			pointsList.Sort();

			foreach (var distance in pointsList) {
				distanceOC.Add(new DistanceViewModel(distance));
			}

			return distanceOC;
		}
	}

}
