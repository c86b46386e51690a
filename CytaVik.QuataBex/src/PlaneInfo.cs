/*
 * Adds plane values to the measure-point description: names for the start angle and direction and
 * a typed point count. Add, Copy and ToSerializable route it to the plane calls of the command's
 * data type.
 */
namespace CytaVik.QuataBex
{
    public class PlaneInfo : MeasurePointInfo
    {
        /// <summary>
        /// Unlike in CircleInfo, StartAngle and CounterClockwise here are plain names rather than
        /// Data items.
        /// </summary>
        public string StartAngle { get; set; }
        public string CounterClockwise { get; set; }
        public DataInteger NumberOfPoints { get; set; }

        public PlaneInfo()
        {
        }

        public PlaneInfo(XmlPlaneInfo NewVal)
           : base(NewVal)
        {
            StartAngle = NewVal.StartAngle;
            CounterClockwise = NewVal.CounterClockwise;
            NumberOfPoints = (DataInteger)NewVal.NumberOfPoints;
        }

        public PlaneInfo(string Name, string Prefix)
            : base(Name, Prefix)
        {
            StartAngle = Prefix + "StartAngle";
            CounterClockwise = Prefix + "CounterClockwise";
            // This Id has an underscore after the prefix, so "P1" gives "P1_NumberOfPoints" where
            // CircleInfo would use "P1NumberOfPoints". Its Value stays 0.
            NumberOfPoints = new DataInteger { Id = Prefix + "_NumberOfPoints" };
        }

        public override void Add(IQuataBex Command)
        {
            Command.DataType.AddPlaneInfo(this);
        }

        public override void Copy(IQuataBex CommandTo, IQuataBex CommandFrom)
        {
            CommandTo.DataType.CopyPlaneInfo(CommandFrom, this);
        }

        public override XmlAddToList ToSerializable()
        {
            return new XmlPlaneInfo(this);
        }

    }
}
