/*
 * Turns a command and its SdkParams into Reshaper input parameters for one flush-and-gap
 * processing type, and supplies the gap threshold that goes with them. The command's VWMP name
 * picks the processing type. Smoothing, force and threshold values are always set, while gap
 * strategy values are added only for VWMA and VWNA. Logging is switched on only when it is enabled
 * and the configured directory exists.
 */
using System.IO;

using CytaVik.Toolkit.MathTools;
using Reshaper = CytaVik.Toolkit.MathTools.Reshaper;

using VM = CytaVik.Toolkit.MathTools.Reshaper.VWMM.ProcessingName;
using Ip = CytaVik.Toolkit.MathTools.Reshaper.VWMM.InputParameterId;
using CytaVik.QuataBex;

namespace QuataBex.Utils
{
    public class SdkParams
    {
        public double SmoothingFactor { get; set; }

        public bool ForceComputation { get; set; }

        public bool ComputeActualOnMesh { get; set; }

        public int Strategy { get; set; }

        public double Distance { get; set; }

        /// <summary>
        /// Distance is read only when Strategy is Distance, so the 0.0 default has no effect under
        /// the Symmetric default.
        /// </summary>
        public SdkParams()
        {
            SmoothingFactor = DefaultSdkParamValue.SMOOTHINGFACTOR;
            ForceComputation = false;
            ComputeActualOnMesh = true;

            Strategy = (int)Strategies.Symmetric;

            Distance = 0.0;
        }
    }

    public class FlushAndGapSdkParams : IFlushAndGapSdkParams
    {
        /// <summary>
        /// Builds the input for the processing type chosen by the command's DALSARIX name. An
        /// unknown name leaves the type UNKNOWN but still fills the common values.
        /// </summary>
        public Reshaper.InputParameters obtainInputParameters(IQuataBex cmd, SdkParams sdkParams, double maxDistanceExplode = 0.5)
        {
            // Define the VWMM to process
            var dalsarixName = cmd.VWMP;

            VM vwmm = VM.UNKNOWN;
            // The names are compared exactly, unlike the Contains test on VWMP in
            // obtainGapToContourMaxDistanceExplode.
            if (dalsarixName == "VWMA")
            {
                vwmm = VM.TWO_CLOUDS_THIN_GAP;
            }

            if (dalsarixName == "VWMB")
            {
                vwmm = VM.CLOUD_TO_CONTOUR_GAP_OR_FLUSH;
            }

            if (dalsarixName == "VWMC")
            {
                vwmm = VM.CLOUD_PLANE_GAP;
            }

            if (dalsarixName == "VWMD")
            {
                vwmm = VM.MULTIPLE_CLOUDS_TO_CONTOUR_GAP_FLUSH;
            }

            if (dalsarixName == "VWNA")
            {
                vwmm = VM.TWO_VISIBLE_CLOUDS_THIN_GAP;
            }

            // Parameter initialization
            Reshaper.InputParameters input = new Reshaper.InputParameters(vwmm);
            input.SetValue(Ip.PartToMachineTransformStatus, sdkParams.ComputeActualOnMesh);
            // The smoothing method is fixed at 2.0 whatever sdkParams holds.
            input.SetValue(Ip.SmoothingMethod, 2.0);
            input.SetValue(Ip.L0CM, sdkParams.SmoothingFactor);
            input.SetValue(Ip.ForceComputation, sdkParams.ForceComputation);
            // The 0.5 default applies when the caller passes no threshold.
            // obtainGapToContourMaxDistanceExplode computes a value a caller can pass here.
            input.SetValue(Ip.GapThreshold, maxDistanceExplode);

            // VWMA and VWNA write the same strategy and distance under different parameter ids,
            // and only VWMA also sets a normal search cone angle of 5.0.
            if (dalsarixName == "VWMA")
            {
                input.SetValue(Ip.GapComputationStrategy, sdkParams.Strategy);
                if (sdkParams.Strategy == (int)Strategies.Distance)
                {
                    input.SetValue(Ip.GapComputationDistance, sdkParams.Distance);
                }

                var normal_search_coneangle = 5.0;
                input.SetValue(Ip.NormalSearchConeAngle, normal_search_coneangle);
            }
            else if (dalsarixName == "VWNA")
            {
                input.SetValue(Ip.GapComputationStrategy2Clouds, sdkParams.Strategy);
                if (sdkParams.Strategy == (int)Strategies.Distance)
                {
                    input.SetValue(Ip.GapComputationDistance2Clouds, sdkParams.Distance);
                }
            }

            // Both the enable flag and the directory's existence are required, so a missing
            // directory leaves logging off without any error.
            if (cmd.AppDefaults.EnableLoggingOpticalMeasurement && Directory.Exists(cmd.AppDefaults.LoggingOpticalMeasurementPath))
            {
                input.SetValue(Ip.ReshaperLoggingActivator, true);
                input.SetValue(Ip.ReshaperLoggingDirectory, cmd.AppDefaults.LoggingOpticalMeasurementPath);
            }

            return input;
        }

        /// <summary>
        /// Returns half of the theoretical gap, read from the command under the gap's TheoGap key.
        /// For VWNA it returns the p1-to-p4 distance divided by 2.5 instead, so a distance of 10.0
        /// gives 4.0. A null command keeps the value at 0.5.
        /// </summary>
        public double obtainGapToContourMaxDistanceExplode(IQuataBex cmd, FlushAndGapInfo gap, Point3 p1, Point3 p4)
        {
            var maxDistanceExplode = 0.5;

            if (cmd != null)
            {
                maxDistanceExplode = cmd.Get<double>(gap.TheoGap) / 2.0;
                if (cmd.VWMP.Contains("VWNA"))
                {
                    maxDistanceExplode = (p1 - p4).Norm() / 2.5;
                }
            }

            return maxDistanceExplode;
        }
    }
}
