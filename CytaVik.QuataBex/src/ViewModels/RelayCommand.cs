using System;
using System.Windows.Input;

namespace CytaVik.QuataBex.ViewModels
{
    /// <summary>
    /// A command whose sole purpose is to 
    /// relay its functionality to other
    /// objects by invoking delegates. The
    /// default return value for the CanExecute
    /// method is 'true'.
    /// </summary>
    public class RelayCommand : ICommand
    {
        #region Fields

        /// <summary>
        /// Must not be null; the constructor throws when it is.
        /// </summary>
        private readonly Action<object> _execute;
        /// <summary>
        /// Null means the command can always run.
        /// </summary>
        private readonly Predicate<object> _canExecute;

        #endregion // Fields

        #region Constructors

        /// <summary>
        /// Creates a new command that can always execute.
        /// </summary>
        /// <param name="execute">The execution logic.</param>
        public RelayCommand( Action<object> execute ) : this( execute, null ) { }

        /// <summary>
        /// Creates a new command.
        /// </summary>
        /// <param name="execute">The execution logic.</param>
        /// <param name="canExecute">The execution status logic.</param>
        public RelayCommand( Action<object> execute, Predicate<object> canExecute )
        {
            if( execute == null ) { throw new ArgumentNullException( "execute" ); }
            _execute = execute;
            _canExecute = canExecute;
        }
        #endregion // Constructors

        #region ICommand Members

        public bool CanExecute( object parameter )
        {
            return _canExecute == null ? true : _canExecute( parameter );
        }

        /// <summary>
        /// Handlers hook the WPF CommandManager, so CanExecute is queried again on its requery
        /// events rather than on a raise from this class.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        /// <summary>
        /// Runs with no CanExecute check; callers rely on WPF checking first.
        /// </summary>
        public void Execute( object parameter )
        {
            _execute( parameter );
        }
        #endregion // ICommand Members
    }
}
