/*
 * a few commands dealing with move points
 */
 
using System.Xml;
using System.Xml.Serialization;

namespace CytaVik.QuataBex {
	/// <summary>
	/// Move point into the execution command list's Exec command list
	/// </summary>
	public class XmlExecMovePoint : XmlAddToList {

		/// <summary>
		/// Move point data object id
		/// </summary>
		[XmlAttribute]
		public string MovePoint { get; set; }

		/// <summary>
		/// Empty constructor for serialization
		/// </summary>
		public XmlExecMovePoint() {}

		/// <param name="MovePoint">Move point data object id</param>
		public XmlExecMovePoint(string MovePoint) {
			this.MovePoint = MovePoint;
		}

		/// <param name="Command">Command to add data to</param>
		public override void Add(IQuataBex Command) {
			// The id is passed on as it stands; it is not resolved or checked at this point.
			Command.ExecutionCommands.Add(new ExecMovePoint(MovePoint));
		}
	}

	/// <summary>
	/// Move point into a vector art distance into the execution command list's Exec command list
	/// </summary>
	public class XmlExecMovePointInDistance : XmlAddToList {

		/// <summary>
		/// Point data object id
		/// </summary>
		[XmlAttribute]
		public string Point { get; set; }

		/// <summary>
		/// Vector data object id
		/// </summary>
		[XmlAttribute]
		public string Vector { get; set; }

		/// <summary>
		/// Thickness data object id
		/// </summary>
		[XmlAttribute]
		public string Thickness { get; set; }

		/// <summary>
		/// Distance data object id
		/// </summary>
		[XmlAttribute]
		public string Distance { get; set; }

		/// <summary>
		/// Empty constructor for serialization
		/// </summary>
		public XmlExecMovePointInDistance() {}

		/// <param name="Point">Point data object id</param>
		/// <param name="Vector">Vector data object id</param>
		/// <param name="Thickness">Thickness data object id</param>
		/// <param name="Distance">Distance data object id</param>
		public XmlExecMovePointInDistance(string Point, string Vector, string Thickness, string Distance) {
			this.Point = Point;
			this.Vector = Vector;
			this.Thickness = Thickness;
			this.Distance = Distance;
		}

		/// <param name="Command">Command to add the data</param>
		public override void Add(IQuataBex Command) {
			// Arguments keep the order point, vector, thickness, distance; swapping the string ids
			// would compile but pair the wrong data objects.
			Command.ExecutionCommands.Add(new ExecMovePointInDistance(Point, Vector, Thickness, Distance));
		}
	}

	/// <summary>
	/// Switch sensor to ball sensor into the execution command list's Exec command list
	/// </summary>
	public class XmlExecSensorSwitchToBall : XmlAddToList {

		/// <summary>
		/// Empty constructor for serialization
		/// </summary>
		public XmlExecSensorSwitchToBall() {}

		/// <param name="Command">Command to add the data</param>
		public override void Add(IQuataBex Command) {
			// Carries no data, so the XML element needs no attributes.
			Command.ExecutionCommands.Add(new ExecSensorSwitchToBall());
		}
	}

	/// <summary>
	/// Switch sensor to shank sensor into the execution command list's Exec command list
	/// </summary>
	public class XmlExecSensorSwitchToShank : XmlAddToList {

		/// <summary>
		/// Empty constructor for serialization
		/// </summary>
		public XmlExecSensorSwitchToShank() {}

		/// <param name="Command">Command to add the data</param>
		public override void Add(IQuataBex Command) {
			// Like the ball switch, this only queues the command; the switch happens when the
			// execution list runs.
			Command.ExecutionCommands.Add(new ExecSensorSwitchToShank());
		}
	}
}
