/*
 * Base for view models that raises PropertyChanged by property name so bound views refresh;
 * derived setters call OnPropertyChanged after storing a value.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace CytaVik.QuataBex.ViewModels
{
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged( string PropertyName )
        {
            // A null or empty name throws instead of raising a whole-object refresh notice.
            if( string.IsNullOrEmpty( PropertyName ) )
                throw new ArgumentNullException( "PropertyName" );

            if( PropertyChanged != null )
                PropertyChanged( this, new PropertyChangedEventArgs( PropertyName ) );
        }

        /// <summary>
        /// Calls to this method compile only when DEBUG is defined; it looks the name up among this
        /// object's properties through TypeDescriptor.
        /// </summary>
        [Conditional( "DEBUG" ), DebuggerStepThrough]
        private void VerifyPropertyName( string propertyName )
        {
            // Verify that the property name matches a real,  
            // public, instance property on this object.
            if( TypeDescriptor.GetProperties( this )[ propertyName ] == null )
            {
                string msg = "Invalid property name: " + propertyName;
            }
        }
    }
}
