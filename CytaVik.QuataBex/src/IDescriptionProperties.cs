/*
 * Registry of property names mapped to their Type, with a boolean check by key.
 */
using System;
using System.Collections.Generic;

namespace CytaVik.QuataBex
{
    public interface IDescriptionProperties
    {
        void Add(string s, Type t);
        void Clear();
        bool IsBoolean(string key);

        Dictionary<string, Type> Properties { get; }
    }
}
