/*
 * Builds an observable collection of distance view models from the dialog's perimeter distances,
 * in ascending order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex.ViewModels {
	public static class ValviviaPointExtensions {
		public static ObservableCollection<SafeDistanceViewModel> GetPerimeterDistanceOC(this VWDialog vwDialog) {
			var distanceOC = new ObservableCollection<SafeDistanceViewModel>();

			// Sorting a copy leaves the dialog's own sequence in its original order.
			var pointsList = new List<double>(vwDialog.PerimeterDistances);
			pointsList.Sort();

			foreach (var distance in pointsList) {
				distanceOC.Add(new SafeDistanceViewModel(distance));
			}

			return distanceOC;
		}
	}

}
