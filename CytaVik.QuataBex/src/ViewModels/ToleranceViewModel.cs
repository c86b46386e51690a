using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace CytaVik.QuataBex.ViewModels
{
	public class ToleranceViewModel : ViewModelBase
	{
		/// <summary>
		/// Raw tolerance value; display rounds it to three decimals.
		/// </summary>
		public double d { get; private set; }	//	just a number

		public ToleranceViewModel(double d)
		{
			this.d = d;
		}
		public override string ToString()
		{ return string.Format("{0:F3}",d); }

		//	get the tolerance View Model used to populate the AdTolerance button
		public static ObservableCollection<ToleranceViewModel> GetTolerancesOC (List<double> listTolerances)
		{
			// Sorts a copy so the caller's list keeps its order; an empty list throws at the
			// first-element check.
			List<double> listTols = new List<double>(listTolerances);
			listTols.Sort();
			// A negative first value after sorting means minus tolerances, which are reversed so
			// the smallest magnitude comes first, e.g. -0.5,-0.2,-0.1 becomes -0.1,-0.2,-0.5.
			if (listTols[0]<0)
				listTols.Reverse();
			ObservableCollection<ToleranceViewModel> ocTolerances = new ObservableCollection<ToleranceViewModel>();
			foreach(double tol in listTols)
				ocTolerances.Add(new ToleranceViewModel(tol));
			return ocTolerances;
		}
		public static bool AddTolerance(List<double> listTolerances, ref ObservableCollection<ToleranceViewModel> ocTolerances, double tol)
		{
			// Exact double comparison; a value already present leaves both list and collection
			// untouched.
			if (listTolerances.FindIndex(item => item == tol) < 0)
			{
				// Caps the list at twelve entries before the add, dropping the seventh
				// sorted-or-inserted entry so the ends of the range stay.
				if (listTolerances.Count>11)
				{	listTolerances.RemoveAt(6);	}	//	remove at middle

				//	add + or - tolerance
				listTolerances.Add(tol);

				//	sort and adjust the items in the ObservableCollection
				ocTolerances = GetTolerancesOC(listTolerances);

				//	Property change notification is left to the calling code.
				return true;
			}
			return false;
		}
		//	add item to tool
		//	designed to be testable apart from the tool
		public static bool AddTolerancePlus(QuataBex Command, ref ObservableCollection<ToleranceViewModel> TolerancesPlus, double tol)
		{
			// Returns false without touching the collection when the command, its dialog or the
			// target list is null.
			if (Command != null && Command.VWDialog != null)
				if (Command.VWDialog.TolerancesPlus != null)
					return AddTolerance(Command.VWDialog.TolerancesPlus, ref TolerancesPlus, tol);
			return false;
		}
		//	designed to be testable apart from the tool
		public static bool AddToleranceMinus(QuataBex Command, ref ObservableCollection<ToleranceViewModel> TolerancesMinus, double tol)
		{
			if (Command != null && Command.VWDialog != null)
				if (Command.VWDialog.TolerancesMinus != null)
					return AddTolerance(Command.VWDialog.TolerancesMinus, ref TolerancesMinus, tol);
			return false;
		}
	}
}
