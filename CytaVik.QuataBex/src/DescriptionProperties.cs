using System;
using System.Collections.Generic;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Case-insensitive registry of property names and their types, with a separate upper-case list
    /// of the boolean ones.
    /// </summary>
    public class DescriptionProperties : IDescriptionProperties
    {
        /// <summary>
        /// Keys match without regard to case, so "Depth" and "DEPTH" are the same property.
        /// </summary>
        private Dictionary<string, Type> _propertyList = new Dictionary<string, Type>(StringComparer.InvariantCultureIgnoreCase);
        private List<string> _propertyListBoolean = new List<string>();

        #region IDescriptionProperties Members


        /// <summary>
        /// Add a property to AddDialogProperties
        /// </summary>
        /// <param name="s">variable name</param>
        /// <param name="t">object type</param>
        public void Add(string s, Type t)
        {
            // A repeated name is ignored, so the type from the first Add wins.
            if (!_propertyList.ContainsKey(s))
            {
                _propertyList.Add(s, t);
                if (t == typeof(bool) || t == typeof(Boolean))
                {
                    // Stored in upper case so IsBoolean can match without regard to case.
                    _propertyListBoolean.Add(s.ToUpper());
                }
            }
        }

        /// <summary>
        /// Reset AddDialogProperties
        /// </summary>
        public void Clear()
        {
            _propertyList.Clear();
            _propertyListBoolean.Clear();
        }

        /// <summary>
        /// return True if AddDialogProperties have a particular variable and its object type is boolean
        /// </summary>
        /// <param name="key">variable name to search</param>
        public bool IsBoolean(string key)
        {
            // A null key throws.
            return (_propertyListBoolean.Contains(key.ToUpper()));
        }
        #endregion

        /// <summary>
        /// Get AddDialogProperties
        /// </summary>
        public Dictionary<string, Type> Properties
        {
            // This is the live dictionary. Entries added through it are not recorded in the
            // boolean list.
            get { return _propertyList; }
        }
    }
}
