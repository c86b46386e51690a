/*
 * Reads the current value and applies a new one through the setter at construction, then restores
 * the read value on Dispose.
 */
using System;

namespace Utils
{
    class ScopedReset<T> : IDisposable
    {
        T originalValue;
        Action<T> _setter;

        public ScopedReset(Func<T> getter, Action<T> setter, T v)
        {
            originalValue = getter();
            setter(v);
            _setter = setter;
        }

        public void Dispose()
        {
            _setter(originalValue);
        }
    }
}
