/*
 * Computes the DP1, DP4 and DP5 target points from a run-out point and draws the ones that were
 * found. DoExecute reads the run-out point from the CAD selection dictionary and asks
 * CADSelectionManager for DP1, asking the user whether to create it when it lies on the peg edge.
 * When DP1's code is not negative, it aligns the vectors, searches DP4 and up to two DP5
 * candidates, and picks DP5. Points and integer result codes are written back to the dictionary.
 * Draw relies only on those stored codes and two search flags, so it shows the outcome of the last
 * DoExecute.
 */
using System.Drawing;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    class CADSelectExtendedEdgePoint : CADSelectionDrawableCommand
    {
        /// <summary>
        /// Holds the keys of the run-out point's coordinate, surface vector and edge vector.
        /// </summary>
        EdgePoint RunOut;
        MeasurePointInfo Point1;
        MeasurePointInfo Point2;
        MeasurePointInfo Point4;
        MeasurePointInfo Point5;
        /// <summary>
        /// Keys of boolean flags; Draw only shows DP4 and DP5 when their flag is true.
        /// </summary>
        string SearchDP4ByRPEdgeVector;
        string SearchDP5ByRPSurfaceVector;
        MeasurePointInfo Point5_Result1;
        MeasurePointInfo Point5_Result2;
        /// <summary>
        /// Keys receiving integer result codes. A negative code means no usable point: -1 means not
        /// computed and -2 means rejected or declined.
        /// </summary>
        string ResultCodeDP1;
        string ResultCodeDP4;
        string ResultCodeDP5;
        string ResultCodeDP5_1;
        string ResultCodeDP5_2;
        Color ColorDP4;
        Color ColorDP5;

        /// <summary>
        /// Point2 comes before Point1 in the parameter list.
        /// </summary>
        public CADSelectExtendedEdgePoint(EdgePoint runOutPoint,
            MeasurePointInfo Point2,
            MeasurePointInfo Point1,
            MeasurePointInfo Point4,
            MeasurePointInfo Point5,
            string ResultCodeDP1,
            string ResultCodeDP4,
            string ResultCodeDP5,
            string SearchDP4ByRPEdgeVector,
            string SearchDP5ByRPSurfaceVector,
            MeasurePointInfo Point5_Result1,
            MeasurePointInfo Point5_Result2,
            string ResultCodeDP5_1,
            string ResultCodeDP5_2,
            string ErrorMessage,
            Color Color,
            Color ColorDP4,
            Color ColorDP5
            ) : base(ErrorMessage, Color)
        {
            this.RunOut = runOutPoint;
            this.Point1 = Point1;
            this.Point2 = Point2;
            this.Point4 = Point4;
            this.Point5 = Point5;
            this.Point5_Result1 = Point5_Result1;
            this.Point5_Result2 = Point5_Result2;
            this.SearchDP4ByRPEdgeVector = SearchDP4ByRPEdgeVector;
            this.SearchDP5ByRPSurfaceVector = SearchDP5ByRPSurfaceVector;
            this.ResultCodeDP1 = ResultCodeDP1;
            this.ResultCodeDP4 = ResultCodeDP4;
            this.ResultCodeDP5 = ResultCodeDP5;
            this.ResultCodeDP5_1 = ResultCodeDP5_1;
            this.ResultCodeDP5_2 = ResultCodeDP5_2;
            this.ColorDP4 = ColorDP4;
            this.ColorDP5 = ColorDP5;
        }

        /// <summary>
        /// Registers default colors: DP1 gets the base color, while DP4 and DP5 get their own
        /// colors.
        /// </summary>
        public override void Init()
        {
            Command.SetDefaultColor(Point1.Color, m_Color);
            Command.SetDefaultColor(Point4.Color, this.ColorDP4);
            Command.SetDefaultColor(Point5.Color, this.ColorDP5);
        }

        public override bool DoExecute()
        {
            RunOut RP = new RunOut(
                        this.CADSelectionManager.GetDictionaryValue<Point3>(this.RunOut.TheoCoord, true),
                        this.CADSelectionManager.GetDictionaryValue<Point3>(this.RunOut.TheoVector, true),
                        this.CADSelectionManager.GetDictionaryValue<Point3>(this.RunOut.TheoEdgeVector, true)
                );

            // rcDP1 stays -1 when EEP_CalculateDP1FromFirstRunOutPoint returns false. It becomes 0
            // for a normal result, 1 if the user accepts an on-edge result, and -2 if the user
            // declines one.
            int rcDP1 = -1;
            TargetPoint DP1;
            // The initial value is overwritten, because the out argument is assigned by the call.
            bool isOnPegEdge = true;
            if (this.CADSelectionManager.EEP_CalculateDP1FromFirstRunOutPoint(RP, out DP1, out isOnPegEdge))
            {

                //no result on peg edge
                rcDP1 = 0;

                if (isOnPegEdge)
                {
                    //result on peg edge
                    //let the user decide what to do
                    //ask user if create DP1
                    if (Command.ShowQuestion("DP1 found on the edge. Do you want to create DP1?", "Question") == true)
                    {
                        //if yes, create DP1
                        rcDP1 = 1;
                    }
                    else
                    {
                        //if not, calculate next iteration
                        rcDP1 = -2;
                    }
                }
            }
            else
            {
                // Fallback: DP1 copies the run-out point and vector. It is still stored under
                // Point1, but its code of -1 keeps Draw from showing it and skips the DP4 and DP5
                // search.
                DP1 = new TargetPoint(RP.Point, RP.Vector);
            }


            int rcDP4 = -1;
            // Starts from the stored code, so when the search below is skipped, the same value is
            // written back unchanged.
            int rcDP5_stg = Command.Get<int>(ResultCodeDP5);
            int rcDP5_1 = -1;
            int rcDP5_2 = -1;
            //search BP4
            if (rcDP1 >= 0)
            {
                // DP2 is read from the dictionary so the orientation step can adjust it together
                // with RP and DP1.
                TargetPoint DP2 = CADManagerUtils.GetDictionaryValue(this.CADSelectionManager, Point2);
                // When the orientation is adjusted, RP's and DP2's vectors are written back at
                // once; DP1's adjusted vector is saved with DP1 after this block.
                if (this.CADSelectionManager.EEP_Adjust_RP1_DP1_DP2_VectorOrientation(ref RP, ref DP1, ref DP2))
                {
                    this.CADSelectionManager.SetDictionaryValue(this.RunOut.TheoVector, RP.Vector);
                    //adjust DP2 vector according to RP1
                    this.CADSelectionManager.SetDictionaryValue(Point2.TheoVector, DP2.Vector);
                    this.CADSelectionManager.SetDictionaryValue(Point2.ReportVector, DP2.Vector);
                }
                // HighRP's vector is the build-up vector for the DP5 checks, and HighRPEdge's
                // vector serves the DP4 check.
                RunOut HighRP = this.CADSelectionManager.EEP_HighRunout(RP);
                RunOut HighRPEdge = this.CADSelectionManager.EEP_HighEdgeRunout(RP);

                TargetPoint DP4 = null;
                bool isOnPegEdgeDP4;
                bool searchBP3 = Command.Get<bool>(SearchDP4ByRPEdgeVector, false);
                isOnPegEdgeDP4 = true;
                // If the calculation fails, DP4 stays null and rcDP4 stays -1.
                if (this.CADSelectionManager.EEP_CalculateDP4FromFirstRunOutPoint(RP, DP1, out DP4, out isOnPegEdgeDP4))
                {
                    rcDP4 = CheckResultCode(RP, DP4, isOnPegEdgeDP4, HighRPEdge.Vector);
                }
                searchBP3 = Command.Get<bool>(SearchDP5ByRPSurfaceVector);
                TargetPoint DP5 = null;
                TargetPoint DP5_1 = null;
                TargetPoint DP5_2 = null;
                bool isOnPegEdgeDP5, isOnPegEdgeDP5_result2;

                isOnPegEdgeDP5 = false;
                if (this.CADSelectionManager.EEP_CalculateDP5FromFirstRunOutPointResult1(RP, DP1, out DP5_1, out isOnPegEdgeDP5))
                {
                    rcDP5_1 = CheckResultCode(RP, DP5_1, isOnPegEdgeDP5, HighRP.Vector);
                }
                // Result 2 is computed only when EEP_IsDP5Result2Needed says so; otherwise DP5_2
                // stays null and rcDP5_2 stays -1.
                if (this.CADSelectionManager.EEP_IsDP5Result2Needed(RP, DP1, DP4))
                {
                    isOnPegEdgeDP5_result2 = false;
                    if (this.CADSelectionManager.EEP_CalculateDP5FromFirstRunOutPointResult2(RP, DP1, out DP5_2, out isOnPegEdgeDP5_result2))
                    {
                        rcDP5_2 = CheckResultCode(RP, DP5_2, isOnPegEdgeDP5_result2, HighRP.Vector);
                    }
                }

                // These messages only inform the user and leave every code unchanged.
                if (rcDP4 == -2)
                {
                    Command.ShowCADMessage("The major direction of DP4 and build-up DP5 line vectors ais not the same. DP4 skip forced!");
                }
                if (rcDP5_1 == 1)
                {
                    Command.ShowCADMessage("DP5 tesult 1 is on the edge");
                }
                if (rcDP5_2 == 1)
                {
                    Command.ShowCADMessage("DP5 tesult 2 is on the edge");
                }
                if (rcDP5_1 == -2)
                {
                    Command.ShowCADMessage("The major direction of DP5 result 1 and build-up DP4 line vectors aren't the same");
                }
                if (rcDP5_2 == -2)
                {
                    Command.ShowCADMessage("The major direction of DP5 result 2 and build-up DP4 line vectors aren't the same");
                }

                //update DP5 target point according to DP5 result
                if (this.InvalidResultCode(rcDP5_1) && this.InvalidResultCode(rcDP5_2))
                {
                    // Neither candidate is usable, so DP5 stays null and the stored DP5 code
                    // becomes -2.
                    rcDP5_stg = -2;
                }
                else if (!this.InvalidResultCode(rcDP5_1) && this.InvalidResultCode(rcDP5_2))
                {
                    DP5 = DP5_1;
                    // The stored code records which candidate became DP5. For example, rcDP5_1 = 0
                    // with rcDP5_2 = -1 gives code 1.
                    rcDP5_stg = 1;
                }
                else if (this.InvalidResultCode(rcDP5_1) && !this.InvalidResultCode(rcDP5_2))
                {
                    DP5 = DP5_2;
                    // For example, rcDP5_1 = -2 with rcDP5_2 = 1 makes DP5 the second candidate,
                    // with code 2.
                    rcDP5_stg = 2;
                }
                else
                {
                    //both results are valid, use result1 as default
                    rcDP5_stg = 1;
                    // This happens whenever both codes are 0 or 1, regardless of which of the two
                    // is on the edge.
                    DP5 = DP5_1;
                }

                // These four points are written only on this branch; when rcDP1 is negative, their
                // stored values remain as they were.
                CADManagerUtils.SetDictionaryValue(this.CADSelectionManager, Point4, DP4);
                CADManagerUtils.SetDictionaryValue(this.CADSelectionManager, Point5, DP5);
                CADManagerUtils.SetDictionaryValue(this.CADSelectionManager, Point5_Result1, DP5_1);
                CADManagerUtils.SetDictionaryValue(this.CADSelectionManager, Point5_Result2, DP5_2);
            }

            // DP1 is written on every run, including the run-out fallback and any vector adjusted
            // by the orientation step.
            CADManagerUtils.SetDictionaryValue(this.CADSelectionManager, Point1, DP1);

            // All five codes are written on every run, and any search that did not run leaves its
            // code at -1.
            this.CADSelectionManager.SetDictionaryValue(this.ResultCodeDP1, rcDP1);
            this.CADSelectionManager.SetDictionaryValue(this.ResultCodeDP4, rcDP4);
            this.CADSelectionManager.SetDictionaryValue(this.ResultCodeDP5, rcDP5_stg);
            this.CADSelectionManager.SetDictionaryValue(this.ResultCodeDP5_1, rcDP5_1);
            this.CADSelectionManager.SetDictionaryValue(this.ResultCodeDP5_2, rcDP5_2);

            return true;
        }

        /// <summary>
        /// Clears the whole drawing first, so only this arrow remains, drawn in the color stored
        /// under Point5's color key.
        /// </summary>
        void DrawDP5Result(TargetPoint targetPoint)
        {
            Color baseColor = this.CADSelectionManager.GetDictionaryValue<Color>(this.Point5.Color, true);
            this.CADSelectionManager.ClearDrawing();

            this.CADSelectionManager.DrawArrow(baseColor, targetPoint.Point, targetPoint.Vector);
        }

        /// <summary>
        /// Negative codes (-1 and -2) are invalid, while 0 and 1 are usable.
        /// </summary>
        bool InvalidResultCode(int rc)
        {
            return (rc < 0);
        }

        /// <summary>
        /// Returns 0 when EEP_EnabledHighPoints is false, in which case isOnEdge is ignored. When
        /// it is true, the result is 1 if the major vector components of DP and BuildupVector match
        /// and the point is on the edge, 0 if they match but it is not, and -2 if they differ.
        /// </summary>
        int CheckResultCode(RunOut RP, TargetPoint DP, bool isOnEdge, Point3 BuildupVector)
        {
            int rcDP = 0;
            if (this.CADSelectionManager.EEP_EnabledHighPoints(RP))
            {
                if (VectorMath.MajorVectorComponent(DP.Vector) == VectorMath.MajorVectorComponent(BuildupVector))
                {
                    if (isOnEdge)
                    {
                        rcDP = 1;
                    }
                }
                else
                {
                    //skip DP4 for now and continue calculations
                    rcDP = -2;
                }
            }
            return rcDP;
        }

        /// <summary>
        /// Draws any target point as an arrow in the given color, without touching the dictionary.
        /// </summary>
        public void Draw(TargetPoint TargetPoint, Color Color)
        {
            this.CADSelectionManager.DrawArrow(Color, TargetPoint.Point, TargetPoint.Vector);
        }

        /// <summary>
        /// DP1 is shown when its code is not negative. DP4 and DP5 also need their search flag, and
        /// a DP5 code of 1 or 2 both lead to drawing Point5.
        /// </summary>
        public override void Draw()
        {
            //DP1
            if (Command.Get<int>(ResultCodeDP1) >= 0)
            {
                CADManagerUtils.Draw(CADSelectionManager, Point1);
            }

            //DP4
            if (Command.Get<bool>(SearchDP4ByRPEdgeVector))
            {
                if (Command.Get<int>(ResultCodeDP4) >= 0)
                {
                    CADManagerUtils.Draw(CADSelectionManager, Point4);
                }
            }

            //DP5
            if (Command.Get<bool>(SearchDP5ByRPSurfaceVector))
            {
                if (Command.Get<int>(ResultCodeDP5) >= 0)
                {
                    CADManagerUtils.Draw(CADSelectionManager, Point5);
                }
            }
        }

        public override XmlAddToList ToSerializable()
        {
            return null;
        }
    }
}
