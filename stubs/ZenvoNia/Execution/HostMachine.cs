// Stand-in for the ZenvoNia host SDK: a simulated machine on a perfect part.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CytaVik.Toolkit.Cad;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Exceptions;
using CytaVik.Toolkit.Features;
using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.MathTools.Reshaper;
using CytaVik.Toolkit.PartProgram;
using CytaVik.Toolkit.Sensors;

namespace CytaVik.Toolkit.Execution
{
    /// <summary>
    /// One thing the machine did: a move, a hit or a guarded move, with where the probe centre went.
    /// </summary>
    public class HostMove
    {
        public HostMove(string kind, Point3 position, Point3 vector, double speed)
        {
            Kind = kind;
            Position = new Point3(position);
            Vector = vector == null ? null : new Point3(vector);
            Speed = speed;
        }

        /// <summary>"move", "hit" or "circular hit" (with " missed" or " blocked" when it failed), "check hit", "check miss" or "scan".</summary>
        public string Kind { get; }

        /// <summary>Where the probe centre ended.</summary>
        public Point3 Position { get; }

        /// <summary>The hit's vector, or null for a move.</summary>
        public Point3 Vector { get; }

        public double Speed { get; }

        public override string ToString()
        {
            return Vector == null ? $"{Kind} to {Position} at {Speed}" : $"{Kind} at {Position} vector {Vector} at {Speed}";
        }
    }

    /// <summary>
    /// A machine on a perfect part, the CAD part: a hit moves the active tip's centre from the
    /// prehit distance before its target along its vector until the tip touches a CAD surface, at
    /// most the check distance past the target, and measures the point one tip radius from the
    /// centre there against the normal of the touch (a ball tip touches with its ball: the point
    /// touched; a shank tip with the shank, see Probe: the point at its centre's height); it fails
    /// when it touches nothing or when the tip touches the part already at the prehit point. A
    /// run that only creates the path lines touches nothing: its hits go to their targets. Every
    /// move and hit is recorded in Moves, and nothing waits, so callbacks run at once. Messages
    /// are printed to the console.
    /// </summary>
    public class HostMachine : IExecutionManager, IToolkitManager, IDCCMeasurePoint, IMoveMachine, ISearchMove,
        IReadMachinePosition, IGoDCCMode, IGoManualMode, ISetActiveTip, IExecuteDialog, IMessageBox, ICreatePathLines
    {
        private double? _checkDistance;
        private bool _missedPart;
        private bool _circularNext;

        public IPartProgramManager PartProgramManager { get; set; }

        public double MoveSpeed { get; set; } = 50;

        /// <summary>The probe: one ball tip T1A0B0 of 2 mm pointing up (+Z) at the start.</summary>
        public HostSensor Sensor { get; set; } = new HostSensor(new HostSensorTip("T1A0B0", 2.0, new Point3(0, 0, 1)));

        public ISensor ActiveSensor => Sensor;

        /// <summary>Radius of the active tip (a shank tip's: the shank's at its hotspot).</summary>
        public double ProbeRadius => (Sensor.ActiveTip?.Diameter ?? 0) / 2;

        /// <summary>
        /// What the active tip touches with, round its centre: a ball tip its ball; a shank tip
        /// the shank cylinders of the part program's "ActiveProbeComponent" ("cylinder x1 y1 z1 x2
        /// y2 z2 diameter", from the ball centre with z towards the probe head), its centre lying
        /// at the "hotspot x y z" there.
        /// </summary>
        public List<HostProbePart> Probe()
        {
            ISensorTip tip = Sensor.ActiveTip;
            if ((tip as HostSensorTip)?.Shank != true)
            {
                return new List<HostProbePart> { new HostProbePart(new Point3(), new Point3(), ProbeRadius) };
            }
            Point3 up = new Point3(tip.TipOrientation);
            up.Normalize();
            Point3 e1 = Math.Abs(up.X) < 0.9 ? new Point3(1, 0, 0) : new Point3(0, 1, 0);
            e1 = e1 - e1.Dot(up) * up;
            e1.Normalize();
            Point3 e2 = up.Cross(e1);
            Func<string[], int, Point3> at = (words, i) => double.Parse(words[i], CultureInfo.InvariantCulture) * e1
                + double.Parse(words[i + 1], CultureInfo.InvariantCulture) * e2 + double.Parse(words[i + 2], CultureInfo.InvariantCulture) * up;
            string[][] components = Convert.ToString(PartProgramManager.CurrentSettings.Get("ActiveProbeComponent"), CultureInfo.InvariantCulture)
                .Split('\n').Select(line => line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)).ToArray();
            string[] hotspot = components.FirstOrDefault(words => words.Length >= 4 && words[0] == "hotspot");
            Point3 ball = hotspot == null ? new Point3() : -at(hotspot, 1);
            return components.Where(words => words.Length >= 8 && words[0] == "cylinder")
                .Select(words => new HostProbePart(ball + at(words, 1), ball + at(words, 4), double.Parse(words[7], CultureInfo.InvariantCulture) / 2)).ToList();
        }

        /// <summary>Where the probe centre is.</summary>
        public Point3 Position { get; private set; } = new Point3();

        /// <summary>Everything the machine did, oldest first.</summary>
        public List<HostMove> Moves { get; } = new List<HostMove>();

        /// <summary>Set by the host while the part program runs.</summary>
        public bool Executing { get; set; }

        /// <summary>Set by the host for a run that only creates the path lines.</summary>
        public bool CreatingPathLines { get; set; }

        /// <summary>True while the operator has the machine (jog box).</summary>
        public bool ManualMode { get; private set; }

        /// <summary>Set in the execution dialog.</summary>
        public bool BreakPoint { get; set; }

        /// <summary>Set when a command asked to skip the rest of its execution.</summary>
        public bool SkipRequested { get; set; }

        public bool IsExecuting()
        {
            return Executing;
        }

        public void WaitForAllObjectsToExecute()
        {
        }

        public void CallbackWhenAllObjectsExecuted(ExecutionCallback callback, object executionData)
        {
            callback(this, executionData);
        }

        public void MoveMachine(Point3 position, double speed)
        {
            Position = new Point3(position);
            Moves.Add(new HostMove("move", Position, null, speed));
        }

        public void DCCMeasurePoint(IPoint point, double speed, ExecutionAddIContactPointDelegate addPoint, IUpdateAlignments command)
        {
            Point3 vector = new Point3(point.TheoVector);
            vector.Normalize();
            // The ball centre touches the target one probe radius off it along the vector.
            Point3 target = point.TheoCentroid + ProbeRadius * vector;
            double prehit = Setting("Prehit");
            string kind = _circularNext ? "circular hit" : "hit";
            _circularNext = false;
            if (CreatingPathLines)
            {
                // Only the path is drawn: the probe goes to the target and touches nothing.
                Position = target;
                Moves.Add(new HostMove(kind, Position, vector, speed));
                point.MeasCentroid = new Point3(point.TheoCentroid);
                point.MeasVector = vector;
                if (point is IContactPoint planned)
                    planned.MeasBallCenter = new Point3(Position);
                addPoint?.Invoke(point);
                return;
            }
            HostCADHit touched = Cad.Touch(target + prehit * vector, -vector, prehit + CheckDistance, Probe(), out Point3 centre);
            if (touched == null)
            {
                Position = target - CheckDistance * vector;
                Moves.Add(new HostMove(kind + " missed", Position, vector, speed));
                throw new ExecutionException("Missed hit: the probe touched nothing within the check distance of " + point.TheoCentroid);
            }
            if (touched.Distance < 0)
            {
                Position = centre;
                Moves.Add(new HostMove(kind + " blocked", Position, vector, speed));
                throw new ExecutionException("Unexpected hit: the probe touches the part at the prehit point of " + point.TheoCentroid);
            }
            Position = centre;
            Moves.Add(new HostMove(kind, Position, vector, speed));

            point.MeasCentroid = centre - ProbeRadius * touched.Normal;
            point.MeasVector = touched.Normal;
            if (point is IContactPoint contact)
                contact.MeasBallCenter = new Point3(Position);
            if (point is HostContactPoint hostContact)
                hostContact.BallRadius = ProbeRadius;
            addPoint?.Invoke(point);
        }

        /// <summary>
        /// Runs a point-cloud command (a laser scan): the laser looks against the command's
        /// "Vector" at the cube of side "Size" round "Center" and samples the part every "Spacing";
        /// what it sees becomes the point cloud named by the command's ID.
        /// </summary>
        public void Scan(IToolkitCommand cloud)
        {
            Point3 centre = cloud.Get<Point3>("Center"), vector = cloud.Get<Point3>("Vector");
            var cad = (HostCADManager)PartProgramManager.CADManager;
            HostPointClouds.Clouds[cloud.ID] = HostCADScan.Scan(cad.Objects, centre, vector, cloud.Get<double>("Size"), cloud.Get<double>("Spacing"));
            HostPointClouds.Views[cloud.ID] = new Point3(vector);
            Moves.Add(new HostMove("scan", centre, vector, MoveSpeed));
        }

        public void NextMeasurePointWithCircularMoves()
        {
            _circularNext = true;
        }

        /// <summary>How far past its target a hit or a guarded move searches: as SetCheckDistance left it, else the part program's "CheckDistance".</summary>
        public double CheckDistance => _checkDistance ?? Setting("CheckDistance");

        public double SetCheckDistance(double distance)
        {
            double old = CheckDistance;
            _checkDistance = distance;
            return old;
        }

        /// <summary>
        /// Moves the probe straight towards the point (its ball centre touching it), at most the
        /// check distance past it, and stops where the ball touches the part; it missed the part
        /// when it touched nothing.
        /// </summary>
        public void DCCMoveCheck(IPoint point)
        {
            Point3 vector = new Point3(point.TheoVector);
            vector.Normalize();
            Point3 end = point.TheoCentroid + (ProbeRadius - CheckDistance) * vector;
            double length = (end - Position).Norm();
            Point3 centre = null;
            HostCADHit touched = length > 0 && !CreatingPathLines ? Cad.Touch(Position, end - Position, length, Probe(), out centre) : null;
            _missedPart = touched == null && !CreatingPathLines;
            Position = touched != null ? centre : CreatingPathLines ? point.TheoCentroid + ProbeRadius * vector : end;
            Moves.Add(new HostMove(_missedPart ? "check miss" : "check hit", Position, vector, MoveSpeed));
        }

        public bool DCCMoveCheckResultMissedPart()
        {
            return _missedPart;
        }

        public void ReadMachinePosition(ref Point3 position, ref Point3 vector, ref Point3 traverse, ref Point3 jogSpeed)
        {
            position = new Point3(Position);
            vector = new Point3(Sensor.ActiveTip?.TipOrientation ?? new Point3(0, 0, 1));
            traverse = new Point3();
            jogSpeed = new Point3();
        }

        public void GoDCCMode()
        {
            ManualMode = false;
        }

        public void GoManualMode()
        {
            ManualMode = true;
        }

        public void SetActiveTip(string tipId)
        {
            ISensorTip tip = Sensor.Tips.Find(t => t.ID == tipId);
            if (tip == null)
                throw new ExecutionException("Tip " + tipId + " is not defined");
            Sensor.ActiveTip = tip;
        }

        public bool HaveBreakPoint()
        {
            return BreakPoint;
        }

        public void ExecuteSkip()
        {
            SkipRequested = true;
        }

        /// <summary>The operator's answer to a Yes/No question (type 4): yes unless the host says no.</summary>
        public bool AnswerYes { get; set; } = true;

        /// <summary>
        /// Prints the message and goes on (nobody has to press OK); a Yes/No question (type 4) gets
        /// the operator's answer, printed after it.
        /// </summary>
        public bool PCDMessageBox(string message, string title, int type)
        {
            string answer = type == 4 ? (AnswerYes ? " -> Yes" : " -> No") : "";
            Console.WriteLine((string.IsNullOrEmpty(title) ? "Message: " + message : "Message (" + title + "): " + message) + answer);
            return type != 4 || AnswerYes;
        }

        private HostCADManager Cad => (HostCADManager)PartProgramManager.CADManager;

        /// <summary>A distance setting of the part program (0 when it is not set).</summary>
        private double Setting(string name)
        {
            return Convert.ToDouble(PartProgramManager.CurrentSettings.Get(name) ?? 0.0);
        }

        public bool IsCreatePathLines()
        {
            return CreatingPathLines;
        }

        /// <summary>The path lines are the recorded moves.</summary>
        public void ClearPathLines()
        {
            Moves.Clear();
        }
    }
}
