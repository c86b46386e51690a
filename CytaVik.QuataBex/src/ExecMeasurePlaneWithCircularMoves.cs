using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Exceptions;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Execution;
using CytaVik.Scripting;

namespace CytaVik.QuataBex
{
    /// <summary>
    /// Measures a plane, moving circularly between the hits.
    /// </summary>
    public class ExecMeasurePlaneWithCircularMoves : ExecMeasurePlane
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExecMeasurePlaneWithCircularMoves"/> class.
        /// </summary>
        /// <param name="plane">The plane.</param>
        public ExecMeasurePlaneWithCircularMoves(PlaneInfo plane)
            : base(plane)
        {
        }

        /// <summary>
        /// Adds a new hit to the measurement.
        /// </summary>
        /// <param name="index">The index of the hit relative to the order in which they were measured.</param>
        /// <param name="measurePoint">The point to measure.</param>
        protected override void ExecuteMeasurePoint(int index, IPoint measurePoint)
        {
            // Every hit after the first is reached with a circular move from the previous one.
            // Index 0 is approached normally.
            if (index != 0 && ExecutionManager is IDCCMeasurePoint)
            {
                ((IDCCMeasurePoint)ExecutionManager).NextMeasurePointWithCircularMoves();
            }
            base.ExecuteMeasurePoint(index, measurePoint);
        }

        /// <summary>
        /// Adds a measure point to internal list.
        /// </summary>
        /// <param name="index">The index of the hit.</param>
        /// <param name="theoCoord">The theo coord.</param>
        /// <param name="theoVector">The theo vector.</param>
        /// <param name="measCoord">The meas coord.</param>
        /// <param name="measVector">The meas vector.</param>
        protected override void AddMeasurePoint(int index, Point3 theoCoord, Point3 theoVector, Point3 measCoord, Point3 measVector)
        {
            // This matches ExecuteMeasurePoint so that the generated list has a circular move
            // before each hit except the first, without dialog visibility.
            if(index!=0)
                InternalCommandCreator.AddMoveCircular(false);
                
            base.AddMeasurePoint(index, theoCoord, theoVector, measCoord, measVector);
        }
        #region Serializable
        ///<summary>
        ///</summary>
        ///<returns></returns>
        public override XmlAddToList ToSerializable()
        {
            return new XmlExecMeasurePlaneWithCircularMoves(Plane.Id);
        }
        #endregion
    }
}
