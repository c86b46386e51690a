/*
 * Computes a probe approach point and then either moves the machine to it or records it as a move.
 * The point lies on a feature's plane, pushed off by retract plus probe radius, and next to a hole
 * or line. CommonPart holds all the geometry. DoExecute converts its result to global target
 * coordinates and moves at the manager's move speed. AddCommandToInternalList converts it to local
 * theoretical coordinates and queues a move, and ProbePosition returns it unconverted. Command
 * must be set before any of these runs, because every value is read through it.
 */
using System;
using System.Linq;
using CytaVik.Scripting;
using CytaVik.Toolkit;
using CytaVik.Toolkit.MathTools;
using System.Windows;

namespace CytaVik.QuataBex
{
    public class ExecMovePointBetweenPlaneAndHole : IExecutionToolkitCommand, IScriptingCommand, IShortListInternalToolkitCommand, ICommandMoveProbe
    {
        public IQuataBex Command { private get; set; }
        public CytaVik.Toolkit.Execution.IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }
        public ExecMovePointBetweenPlaneAndHole(BasicPointInfo plane, BasicPointInfo hole, BasicPointInfo line = null)
        {
            Plane = plane;
            Hole = hole;
            Line = line;
        }
        private BasicPointInfo Plane;
        private BasicPointInfo Hole;
        private BasicPointInfo Line;
        public bool DoExecute()
        {
            Point3 target = CommonPart();
            target = LocalizeCoordinates.GetGlobalTargetCoord(Command, target);
            this.ExecutionManager.MoveMachine(target, this.ExecutionManager.MoveSpeed);
            return true;
        }
        private Point3 CommonPart()
        {
            // Holds half of TheoDiameter, the radius, for circle and polygon holes; for any other
            // hole type it stays 0, which skips the shortcut below.
            double diameter = 0;
            if (this.Hole is CircleInfo)
            {
                CircleInfo hole = this.Hole as CircleInfo;
                diameter = Command.Get<double>(hole.TheoDiameter) / 2d;
            }
            if (this.Hole is PolygonInfo)
            {
                PolygonInfo hole = this.Hole as PolygonInfo;
                diameter = Command.Get<double>(hole.TheoDiameter) / 2d;
            }
            // When retract or prehit reaches the radius, the point is placed on the hole axis
            // instead. Radius 5 with retract 6 gives the hole TheoCoord plus (6 + probe radius)
            // along the hole vector.
            if (diameter > 0 && Math.Max(Command.Retract, Command.Prehit) >= diameter)
            {
                return Command.Get<Point3>(Hole.TheoCoord) + (Command.Retract + Command.ProbeRadius) * Command.Get<Point3>(Hole.TheoVector);
            }
            
            BaseHoleHits planeHits = new BaseHoleHits(Command, this.Plane.Id);

            Point3 planeV;
            Point3 planeP;
            // The last measured plane hit is used in place of the theoretical plane; with no hits,
            // the theoretical point and vector are used.
            if (planeHits.Hits.Count > 0)
            {
                planeV = planeHits.Hits[planeHits.Hits.Count - 1].Vector;
                planeP = planeHits.Hits[planeHits.Hits.Count - 1].Coord;
            }
            else
            {
                planeV = Command.Get<Point3>(this.Plane.TheoVector);
                planeP = Command.Get<Point3>(this.Plane.TheoCoord);
            }
            // Offsetting the plane point shifts the plane itself, so the result sits retract plus
            // probe radius off the surface.
            planeP = planeP + (Command.Retract + Command.ProbeRadius) * planeV;

            // A given Line supplies the point and direction in place of the hole, but the hole
            // still decides the radius shortcut and the slot cap. Here the first hit is used,
            // unlike the plane, which uses the last.
            BaseHoleHits hits = Line != null ? new BaseHoleHits(Command, Line.Id) : new BaseHoleHits(Command, this.Hole.Id);
            
            Point3 v;
            Point3 p0;

            if(hits.Hits.Count > 0)
            {
                v = hits.Hits[0].Vector;
                p0 = hits.Hits[0].Coord;
            }
            else
            {
                v = Line != null ? Command.Get<Point3>(Line.TheoVector) : Command.Get<Point3>(this.Hole.TheoVector);
                p0 = Line != null ? Command.Get<Point3>(Line.TheoCoord) : Command.Get<Point3>(this.Hole.TheoCoord);
            }

            double prehit = Command.Prehit + Command.ProbeRadius;

            // For slots, the prehit distance is capped at half the theoretical width.
            if (this.Hole is RoundSlotInfo)
            {
                RoundSlotInfo hole = this.Hole as RoundSlotInfo;
                prehit = Math.Min(Command.Get<double>(hole.TheoWidth) / 2d, prehit);
            }
            if (this.Hole is SquareSlotInfo)
            {
                SquareSlotInfo hole = this.Hole as SquareSlotInfo;
                prehit = Math.Min(Command.Get<double>(hole.TheoWidth) / 2d, prehit);
            }

            p0 = p0 + prehit * v;
            
            // w is perpendicular to both v and planeV. The result x solves x·planeV = d, x·v = i
            // and x·w = j, so it lies on the offset plane and differs from p0 only along v×w, that
            // is, perpendicular to v.
            Point3 w = Point3.CrossProduct(v, planeV);
            double d = Point3.DotProduct(planeV, planeP);
            double i = Point3.DotProduct(v, p0);
            double j = Point3.DotProduct(p0, w);

            Point3 eX = planeV;
            Point3 eY = v;
            Point3 eZ = w;
            // dX, dY and dZ form the dual basis of eX, eY and eZ, and f is one over their triple
            // product, which is zero when v and planeV are parallel. Example: planeV (0,0,1), d 5,
            // v (1,0,0) and p0 (2,3,0) give w (0,-1,0), f -1 and the result (2,3,5).
            Point3 dX = Point3.CrossProduct(eY, eZ);
            Point3 dY = Point3.CrossProduct(eZ, eX);
            Point3 dZ = Point3.CrossProduct(eX, eY);

            double f = 1 / Point3.DotProduct(eX, dX);

            return (d*dX + i*dY + j*dZ) * f;
        }
        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            if (CreatePCDCommand)
            {
                Point3 coord = CommonPart();
                coord = LocalizeCoordinates.GetLocalTheoCoord(Command, coord);
                this.InternalCommandCreator.AddMove(false, coord);
            }
        }

        public XmlAddToList ToSerializable()
        {
            return null;
        }

        /// <summary>
        /// Returns the point with no local or global conversion, unlike the other two callers.
        /// </summary>
        public Point3 ProbePosition()
        {
            return CommonPart();
        }
    }
}
