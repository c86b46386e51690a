/*
 * Computes per-point deviations between a nominal and a measured section, each holding a list of
 * fitted points. InitDeviation resets both Deviations lists to zeros sized to the fitted counts.
 * ComputeDeviation calls it, aligns the two lists by a start offset into the longer one, and then
 * writes a value for each aligned pair into both lists. That value is the measured point's Z in a
 * frame built from the nominal point and its normal. Points outside the aligned run keep a
 * deviation of 0.
 */
namespace QuataBex.Utils
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using CytaVik.QuataBex;
    using CytaVik.Toolkit.MathTools;
    using System.Linq.Expressions;

    public class DesignLineUtils
    {
        /// <summary>
        /// Clears both lists before replacing them, so any caller still holding an old Deviations
        /// list sees it emptied. For example, 3 nominal fitted points give nom.Deviations = [0, 0,
        /// 0].
        /// </summary>
        public static void InitDeviation(SectionResult nom, SectionResult meas)
        {
            int N1 = nom.Fitted.Count;
            int N2 = meas.Fitted.Count;

            nom.Deviations.Clear();
            meas.Deviations.Clear();

            nom.Deviations = new List<double>();
            meas.Deviations = new List<double>();

            for (int i = 0; i < N1; i++)
            {
                nom.Deviations.Add(0);
            }

            for (int i = 0; i < N2; i++)
            {
                meas.Deviations.Add(0);
            }
        }

        public static void ComputeDeviation(SectionResult nom, SectionResult meas)
        {
            // A point of the longer list counts as matching the first point of the shorter list
            // when they are within this distance, in the units of the fitted points.
            var eps = 0.05;

            int n1_indx_start = 0;
            int n2_indx_start = 0;

            int n_equals = 0;

            var N1 = nom.Fitted.Count;
            var N2 = meas.Fitted.Count;

            InitDeviation(nom, meas);

            if (N1 == N2)
            {
                n1_indx_start = n2_indx_start = 0;
                n_equals = N1;
            }
            else
            {
                // The first point of the shorter list is searched for along the longer list, and
                // the first index within eps becomes that list's start offset. If no point
                // matches, the offset stays 0 and both lists are compared from their starts.
                if (N1 < N2)
                {
                    n_equals = N1;
                    var j = 0;
                    for (int i = 0; i < N2; i++)
                    {
                        var p1 = nom.Fitted[j];
                        var p2 = meas.Fitted[i];

                        var normPoints = Math.Abs((p1 - p2).Norm());

                        if (normPoints <= eps)
                        {
                            n2_indx_start = i;
                            break;
                        }
                    }
                }

                if (N1 > N2)
                {
                    n_equals = N2;
                    var j = 0;
                    for (int i = 0; i < N1; i++)
                    {
                        var p1 = nom.Fitted[i];
                        var p2 = meas.Fitted[j];

                        var normPoints = Math.Abs((p1 - p2).Norm());

                        if (normPoints <= eps)
                        {
                            n1_indx_start = i;
                            break;
                        }
                    }
                }
            }

            // Only the shorter count is compared. For example with N1 = 5, N2 = 8 and a match at
            // measured index 2, measured 2..6 pair with nominal 0..4; pairs that would run past
            // the end of either list are not compared.
            for (int i = 0; i < n_equals && n1_indx_start + i < N1 && n2_indx_start + i < N2; i++)
            {
                // comparable
                var p1 = nom.Fitted[n1_indx_start + i];
                var p2 = meas.Fitted[n2_indx_start + i];

                var normal1 = nom.Normals[n1_indx_start + i];

                // The measured point is mapped forward into the frame built from the nominal
                // normal and point, and its Z there is the deviation.
                var transform = new Transform(normal1, p1);

                transform.TransformPointForward(Transform.TransformOptions.None, p2, ref p2);
                var zValue = p2.Z;

                // The same value goes into both lists at each list's own index, so each Deviations
                // list stays aligned with its own Fitted list.
                meas.Deviations[n2_indx_start + i] = zValue;
                nom.Deviations[n1_indx_start + i] = zValue;
            }
        }
    }
}
