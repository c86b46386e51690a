/*
 * Derives a square slot from five nominal points with vectors. When the math tools manager
 * supports best fits, a nominal plane is fitted through all five points; otherwise the plane falls
 * back to a default-constructed point and Point1's vector. The normal is turned toward the
 * reference vector and the points are projected onto the plane. The line P1 to P2 gives the slot
 * direction: the distance between the feet of P3 and P5 on that line is the length, and the
 * distance of P4 from it is the width. The center, axis, normal and sizes are stored as equal
 * nominal and measured values, unless the width exceeds the length.
 */
namespace CytaVik.QuataBex
{
    using System;
    using CytaVik.Toolkit;
    using CytaVik.Toolkit.Features;
    using CytaVik.Toolkit.Managers;
    using CytaVik.Toolkit.MathTools;

    public class CADSelectPoints2SquareSlot : CADSelectionCommand
    {
        private BasicPointInfo Point1 { get; set; }

        private BasicPointInfo Point2 { get; set; }

        private BasicPointInfo Point3 { get; set; }

        private BasicPointInfo Point4 { get; set; }

        private BasicPointInfo Point5 { get; set; }

        private string TheoVector { get; set; }

        private SquareSlotInfo Info { get; set; }

        public CADSelectPoints2SquareSlot(SquareSlotInfo info, string TheoVector, BasicPointInfo Point1, BasicPointInfo Point2, BasicPointInfo Point3, BasicPointInfo Point4, BasicPointInfo Point5, string ErrorMessage)
            : base(ErrorMessage)
        {
            this.Info = info;
            this.TheoVector = TheoVector;
            this.Point1 = Point1;
            this.Point2 = Point2;
            this.Point3 = Point3;
            this.Point4 = Point4;
            this.Point5 = Point5;
        }

        public override void Init()
        {
        }

        public override bool DoExecute()
        {
            // gets the points of DML
            Point3 P1 = Command.Get<Point3>(this.Point1.TheoCoord);
            Point3 Pv1 = Command.Get<Point3>(this.Point1.TheoVector);
            Point3 P2 = Command.Get<Point3>(this.Point2.TheoCoord);
            Point3 Pv2 = Command.Get<Point3>(this.Point2.TheoVector);
            Point3 P3 = Command.Get<Point3>(this.Point3.TheoCoord);
            Point3 Pv3 = Command.Get<Point3>(this.Point3.TheoVector);
            Point3 P4 = Command.Get<Point3>(this.Point4.TheoCoord);
            Point3 Pv4 = Command.Get<Point3>(this.Point4.TheoVector);
            Point3 P5 = Command.Get<Point3>(this.Point5.TheoCoord);
            Point3 Pv5 = Command.Get<Point3>(this.Point5.TheoVector);
            //// gets the vector User Direction
            Point3 Pv = new Point3(Pv1);
            Point3 centroid = new Point3();

            var mathToolsManager = ((IToolkitManager)this.Command.CommandManager).PartProgramManager.MathToolsManager;
            if (mathToolsManager is IPCDMISMathToolsManager)
            {
                System.Collections.Generic.List<IPoint> ipoints = new System.Collections.Generic.List<IPoint>();
                ipoints.Add(CreateIPoint(P1, Pv1));
                ipoints.Add(CreateIPoint(P2, Pv2));
                ipoints.Add(CreateIPoint(P3, Pv3));
                ipoints.Add(CreateIPoint(P4, Pv4));
                ipoints.Add(CreateIPoint(P5, Pv5));

                IBestfitPlane plane = (mathToolsManager as IPCDMISMathToolsManager).CreateBestfit(CytaVik.Toolkit.MathTools.FEATTYPE.PLANE) as IBestfitPlane;
                plane.Initialize(ipoints, MATHCALC.NOMINAL, Pv);
                plane.DoMath();
                centroid = plane.TheoCentroid;
                Pv = plane.TheoVector;
            }

            Point3 RefVector = Command.Get<Point3>(this.TheoVector);

            // Flips the normal so it never points away from the reference vector, which keeps the
            // stored orientation consistent whatever the fit returns.
            if (CytaVik.Toolkit.MathTools.Point3.DotProduct(Pv, RefVector) < 0)
            {
                Pv = -Pv;
            }

            P1 = VectorMath.ProjectPointOnPlane(centroid, Pv, P1);
            P2 = VectorMath.ProjectPointOnPlane(centroid, Pv, P2);
            P3 = VectorMath.ProjectPointOnPlane(centroid, Pv, P3);
            P4 = VectorMath.ProjectPointOnPlane(centroid, Pv, P4);
            P5 = VectorMath.ProjectPointOnPlane(centroid, Pv, P5);
            // The slot line runs through P1 along the unit direction from P1 to P2.
            Point3 A = P1;
            Point3 B = P2 - P1;
            B.Normalize();
            Point3 newP3 = VectorMath.ProjectPointOnLine(P3, A, B);
            Point3 newP4 = VectorMath.ProjectPointOnLine(P4, A, B);
            Point3 newP5 = VectorMath.ProjectPointOnLine(P5, A, B);
            // Example with the line on the X axis: P3 = (0,0,0), P5 = (10,0,0) and P4 = (5,3,0)
            // give L1 = 10, L2 = 3, C = (0,1,0) and a center of (5,0,0) + 1.5 * C = (5,1.5,0).
            double L1 = (newP5 - newP3).Norm();
            double L2 = (P4 - newP4).Norm();
            // Punto medio de L1 y laterales
            Point3 C = P4 - newP4;
            C.Normalize();
            Point3 newP5b = (newP5 + newP3) * 0.5 + 0.5 * L2 * C;

            // The axis points from P2 toward P1.
            Point3 newV = new Point3(P1 - P2);
            newV.Normalize();

            // A width larger than the length is rejected and nothing is written to the dictionary.
            if (L2 > L1)
            {
                return false; // error
            }

            this.CADSelectionManager.SetDictionaryValue(this.Info.TheoCoord, newP5b);
            this.CADSelectionManager.SetDictionaryValue(this.Info.MeasCoord, newP5b); // son iguales
            this.CADSelectionManager.SetDictionaryValue(this.Info.TheoVector, Pv);
            this.CADSelectionManager.SetDictionaryValue(this.Info.MeasVector, Pv);
            this.CADSelectionManager.SetDictionaryValue(this.Info.ReportVector, Pv);
            this.CADSelectionManager.SetDictionaryValue(this.Info.TheoAxisVector, newV);
            this.CADSelectionManager.SetDictionaryValue(this.Info.TheoWidth, L2);
            this.CADSelectionManager.SetDictionaryValue(this.Info.MeasWidth, L2);
            this.CADSelectionManager.SetDictionaryValue(this.Info.TheoLength, L1);
            this.CADSelectionManager.SetDictionaryValue(this.Info.MeasLength, L1);

            return true;
        }

        /// <summary>
        /// Wraps a coordinate and vector as a nominal contact point for the plane fit.
        /// </summary>
        private static IPoint CreateIPoint(Point3 center, Point3 vector)
        {
            IPoint plr = ToolkitFactory.GetInstance().CreateIPoint("CONTACT");
            plr.TheoCentroid = center;
            plr.TheoVector = vector;
            return plr;
        }

        public override XmlAddToList ToSerializable()
        {
            // Serialized by the ids of the slot, the reference vector and the five points.
            return new XmlCADSelectPoints2SquareSlot(this.Info.Id, this.TheoVector, this.Point1.Id, this.Point2.Id, this.Point3.Id, this.Point4.Id, this.Point5.Id, this.ErrorMessage);
        }
    }
}
