/*
 * Two exception types with no data; the selection manager throws the first when SliceCAD is null.
 */
using System;

namespace CytaVik.QuataBex {
    public class ExceptionSliceCADNotDefined : Exception {
        public ExceptionSliceCADNotDefined() { }
    }

    public class ExceptionEdgeReached : Exception {
        public ExceptionEdgeReached() { }
    }
}
