namespace CytaVik.QuataBex.ViewModels
{
	public class TRuleViewModel : ViewModelBase
	{
		private TRule _TRule = null;

		public TRuleViewModel(TRule rule)
		{
			this.TRule = rule;
		}
		//	combobox name for selected item and display in tool palette
		//	easier to bind to string
		public string Name
		{
			// Reads through to the wrapped rule, so a null rule throws here and in ToString.
			get { return TRule.Name; }
			set
			{ 
				TRule.Name = value;
				OnPropertyChanged("Name");
			}
		}
		public TRule TRule
		{
			get { return _TRule; }
			set
			{ 
				_TRule = value;
				OnPropertyChanged("TRule");
			}
		}
		public override string ToString()
		{ return Name; }
	}
}
