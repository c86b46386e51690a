/*
 * Collects measured points and shifts them by a material thickness along their vectors. AddConv
 * moves the measured position back by Thickness along the measured vector before storing the
 * point. Adjust moves a point's theoretical centroid forward along the theoretical vector. With
 * the default Thickness of 0, neither method moves a point.
 */
using System.Collections.Generic;
using CytaVik.Toolkit;
using CytaVik.Toolkit.Features;

namespace CytaVik.QuataBex
{
    public class MeasuredPointList : List<IPoint>
    {
        const double epsilon = .0001;
        double Thickness;
        double ProbeRadius; //not yet used

        public MeasuredPointList(double ProbeRadius, double Thickness=0)
        {
            this.ProbeRadius = ProbeRadius; //not yet used
            this.Thickness = Thickness;
        }

        public IPoint Adjust(IPoint iPoint)
        {
            // This changes the passed point itself and returns that same point. For example,
            // Thickness 2 with TheoVector (0,0,1) raises TheoCentroid by 2 in Z.
            iPoint.TheoCentroid += Thickness * iPoint.TheoVector;
            return iPoint;
        }

        public void AddConv(IPoint item)
        {
            IPoint candidate = item;

            // A measured vector no longer than epsilon counts as missing and is replaced by the
            // theoretical one, so the shift below has a direction.
            if (candidate.MeasVector.Norm() <= epsilon)
            {
                candidate.MeasVector = candidate.TheoVector;
            }

            // Contact points shift their ball center and other points shift their centroid.
            // Because candidate and item are the same object, the stored item carries the shift.
            if (candidate is IContactPoint)
            {
                (candidate as IContactPoint).MeasBallCenter -= Thickness * candidate.MeasVector;
            }
            else
            {
                candidate.MeasCentroid -= Thickness * candidate.MeasVector;
            }

            this.Add(item);
        }
    }
}
