/*
 * Builds a dimension block for one measured feature from the flags and tolerances in the command's
 * data dictionary, and can reset that feature's measured values to its theoretical ones.
 * AddCommandToInternalList decides which axes and sizes to report from the feature's ERule string
 * and its stored flags. It writes those choices back as "ShowDim" keys, adds a start line, one
 * line per chosen dimension and an end line through InternalCommandCreator, then gives each
 * dimension its nominal and tolerances and evaluates it in the feature's alignment. For
 * flush-and-gap features it may also create a dimension-info command, whose graphic Draw and
 * ClearGraphicObject track through Command.DimensionInfoGraphicId. The injected properties must be
 * set before any of these methods run.
 */
using System;
using CytaVik.Scripting;
using CytaVik.PCDMIS;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.Command.Dimensions;
using CytaVik.Toolkit.Graphics;

namespace CytaVik.QuataBex
{
    internal class ExecDimension : IExecutionToolkitCommand, IScriptingCommand, IResetFeatureMeasToTheo, IDrawableToolkitCommand
    {
        /// <summary>
        /// Set by the host after construction. Command is both the data dictionary read throughout
        /// and the source of ID, naming rule and alignments.
        /// </summary>
        public IQuataBex Command { private get; set; }
        public IExecutionManager ExecutionManager { private get; set; }
        public IInternalCommandListCreator InternalCommandCreator { private get; set; }
        public IGraphicsManager GraphicsMgr { private get; set; }

        /// <summary>
        /// m_Reference is the feature whose keys are looked up. m_Reference1 is read only for
        /// flush-and-gap features, where its Id value replaces the reference feature named in the
        /// start line.
        /// </summary>
        private MeasurePointInfo m_Reference;
        private string FeatureID { get; set; }
        private IToolkitCommand DimInfoCommand { get; set; }
        private MeasurePointInfo m_Reference1;

        /// <summary>
        /// FeatureID takes m_Reference.Id itself, which AddCommandToInternalList also uses as a
        /// dictionary key. So the ShowDim keys and the DIM_ name are built from the key string, not
        /// from the value stored under it.
        /// </summary>
        public ExecDimension(MeasurePointInfo Reference) 
        {
            m_Reference = Reference;
            FeatureID = m_Reference.Id;
            DimInfoCommand = null;
        }
        /// <summary>
        /// Lets the caller choose the FeatureID used in the ShowDim keys and the shared dimension
        /// name.
        /// </summary>
        public ExecDimension(MeasurePointInfo Reference,string FeatureID)
        {
            m_Reference = Reference;
            this.FeatureID = FeatureID;
            DimInfoCommand = null;
        }
        /// <summary>
        /// Pairs the feature with a second reference, which is read only when the first is a
        /// flush-and-gap feature.
        /// </summary>
        public ExecDimension(MeasurePointInfo Reference,MeasurePointInfo Reference1)
        {
            m_Reference = Reference;
            m_Reference1 = Reference1;
            FeatureID = m_Reference.Id;
            DimInfoCommand = null;
        }
        /// <summary>
        /// Returns true without doing anything; the dimension work happens in
        /// AddCommandToInternalList.
        /// </summary>
        public bool DoExecute()
        {
            return true;
        }
        
        public void AddCommandToInternalList(bool CreatePCDCommand)
        {
            // During a feature test outside edit mode nothing is rebuilt and no ShowDim keys are
            // written.
            if (Command.ExecutingFeatureTest && !Command.IsEdit)
            {
                return;
            }
            IDataDictionaryBase data = Command;
            
                
            
            // The ERule is parsed as a hole rule for circles and both slot kinds and as a point
            // rule otherwise. Its IsDimensionIn answers are OR-ed with the stored flags below.
            ERule dr;
            if (m_Reference is CircleInfo || m_Reference is RoundSlotInfo || m_Reference is SquareSlotInfo)
            {
                dr = new ERule(data.Get<string>(m_Reference.ERule), ERuleType.Hole);
            }
            else
            {
                dr = new ERule(data.Get<string>(m_Reference.ERule), ERuleType.Point);
            }

            // A dimension is reported when either the rule asks for it or its stored flag is set.
            // For example, a rule asking only for X plus a stored Y flag makes both bx and by
            // true. These results are written back to the stored flags later, so a rule-requested
            // dimension ends up as a set flag.
            bool bx = dr.IsDimensionInX() || data.Get<bool>(m_Reference.IsDimensionX);
            bool by = dr.IsDimensionInY() || data.Get<bool>(m_Reference.IsDimensionY);
            bool bz = dr.IsDimensionInZ() || data.Get<bool>(m_Reference.IsDimensionZ);
            bool brt = dr.IsDimensionInRT() || data.Get<bool>(m_Reference.IsDimensionRT);
            bool bd = false;
            bool bw = false;
            bool bl = false;
            // anyDimInfo can only become true for flush-and-gap features.
            bool anyDimInfo = false;
            bool IsVWNA = Command.VWMP == "VWNA";
            if (m_Reference is CircleInfo)
            {
                CircleInfo m = m_Reference as CircleInfo;
                bd = dr.IsDimensionInD() || data.Get<bool>(m.IsDimensionD);
            }
            else if (m_Reference is RoundSlotInfo)
            {
                RoundSlotInfo m = m_Reference as RoundSlotInfo;
                bw = dr.IsDimensionInW() || data.Get<bool>(m.IsDimensionW);
                bl = dr.IsDimensionInL() || data.Get<bool>(m.IsDimensionL);

            }
            else if (m_Reference is SquareSlotInfo)
            {
                SquareSlotInfo m = m_Reference as SquareSlotInfo;
                bw = dr.IsDimensionInW() || data.Get<bool>(m.IsDimensionW);
                bl = dr.IsDimensionInL() || data.Get<bool>(m.IsDimensionL);
            }
            else if (m_Reference is FlushAndGapInfo)
            {
                // Flush-and-gap reports only the L dimension and, optionally, a dimension-info
                // command. The axis flags from the rule are discarded, and the previous
                // dimension-info command and graphic id are dropped before anything is rebuilt.
                FlushAndGapInfo m = m_Reference as FlushAndGapInfo;
                bl = data.Get<bool>(m.IsDimensionL);
                bx = false;
                by = false;
                bz = false;
                brt = false;
                anyDimInfo = data.Get<bool>(m.IsDimInfo);
                DimInfoCommand = null;
                Command.DimensionInfoGraphicId = 0;
            }

            // anyDim gates the whole block. When it is false, or the rule is invalid, no commands
            // are added and only the Any key is written; FeatureID "F1" gives the key
            // "ShowDimF1Any".
            bool anyDim = bx || by || bz || brt || bd || bw || bl|| anyDimInfo;
            data.Set("ShowDim" + FeatureID + "Any", anyDim);
            if (dr.IsValid() && anyDim)
            {
                Point3 terminalTheoPosition = data.Get<Point3>(m_Reference.TheoCoord);
                string name = data.Get<string>(m_Reference.DimensionName);
                // Every dimension line in the block shares this name, e.g. "DIM_F1", while the
                // block itself takes the DimensionName value.
                string staticName = "DIM_" + FeatureID;

                //Yeah this is a lot of code however this creates the following PARINT line
                //DIM/START,LOC,[TRUE],NAME = 'BLAH'
                //[DIM/X,LOC,TRUE],NAME = 'DIM_F1'
                //ENDDIM

                IDimension dimx = null;
                IDimension dimy = null;
                IDimension dimz = null;
                IDimension dimrt = null;
                IDimension dimcir = null;
                IDimension dimw = null;
                IDimension diml = null;
                // The start line is requested before the per-dimension lines and AddEndDimension
                // after them, matching the block layout shown above. The start command is kept as
                // blankdim so that its Feature1, ID and Units can be set after all lines exist.
                IDimension blankdim = (IDimension)InternalCommandCreator.AddStartDimension(true, name);
                // Each axis stores its final flag and ShowDim key whether it is on or off, so a
                // cleared flag is saved as false. The dimension line is added only when the flag
                // is on.
                data.Set(m_Reference.IsDimensionX, bx);
                data.Set("ShowDim" + FeatureID + "X", bx);
                if (bx)
                {
                    dimx = (IDimension)InternalCommandCreator.AddDimensionX(true, staticName);

                }
                data.Set(m_Reference.IsDimensionY, by);
                data.Set("ShowDim" + FeatureID + "Y", by);
                if (by)
                {
                    dimy = (IDimension)InternalCommandCreator.AddDimensionY(true, staticName);

                }
                data.Set(m_Reference.IsDimensionZ, bz);
                data.Set("ShowDim" + FeatureID + "Z", bz);
                if (bz)
                {
                    dimz = (IDimension)InternalCommandCreator.AddDimensionZ(true, staticName);

                }
                data.Set(m_Reference.IsDimensionRT, brt);
                data.Set("ShowDim" + FeatureID + "RT", brt);
                if (brt)
                {
                    dimrt = (IDimension)InternalCommandCreator.AddDimensionRT(true, staticName);

                }
                // Size dimensions depend on the feature kind: D for circles, and W and L for both
                // slot kinds. Other kinds add none here.
                if (m_Reference is CircleInfo)
                {
                    // Dimension D
                    CircleInfo m = m_Reference as CircleInfo;
                    data.Set(m.IsDimensionD, bd);
                    data.Set("ShowDim" + FeatureID + "D", bd);

                    if (bd)
                    {
                        dimcir = (IDimension)InternalCommandCreator.AddDimensionD(true, staticName);
                    }
                }
                else if (m_Reference is RoundSlotInfo)
                {
                    //W and L Dimension
                    RoundSlotInfo m = m_Reference as RoundSlotInfo;
                    data.Set(m.IsDimensionW, bw);
                    data.Set("ShowDim" + FeatureID + "W", bw);
                    if (bw)
                    {
                        dimw = (IDimension)InternalCommandCreator.AddDimensionW(true, staticName);

                    }
                    data.Set(m.IsDimensionL, bl);
                    data.Set("ShowDim" + FeatureID + "L", bl);
                    if (bl)
                    {

                        diml = (IDimension)InternalCommandCreator.AddDimensionL(true, staticName);

                    }
                }
                else if (m_Reference is SquareSlotInfo)
                {
                    //W and L Dimension
                    SquareSlotInfo m = m_Reference as SquareSlotInfo;
                    data.Set(m.IsDimensionW, bw);
                    data.Set("ShowDim" + FeatureID + "W", bw);
                    if (bw)
                    {
                        dimw = (IDimension)InternalCommandCreator.AddDimensionW(true, staticName);

                    }
                    data.Set(m.IsDimensionL, bl);
                    data.Set("ShowDim" + FeatureID + "L", bl);
                    if (bl)
                    {

                        diml = (IDimension)InternalCommandCreator.AddDimensionL(true, staticName);

                    }
                }

                // The flush-and-gap L line uses its own creator method, which also receives the
                // IsVWNA flag.
                if (m_Reference is FlushAndGapInfo)
                {
                    FlushAndGapInfo m = m_Reference as FlushAndGapInfo;

                    data.Set(m.IsDimensionL, bl);
                    data.Set("ShowDim" + FeatureID + "L", bl);
                    if (bl)
                    {

                        diml = (IDimension)InternalCommandCreator.AddDimensionForFlushAngGap(true, staticName, IsVWNA);

                    }
                }

                InternalCommandCreator.AddEndDimension(true, name);
                // The start line's feature is normally the value stored under the reference's Id
                // key. For flush-and-gap with a second reference, it is the second reference's
                // value instead. It is wrapped as Command.ID + ".ITEM[...]", so ID "Q1" and value
                // "P3" give "Q1.ITEM[P3]".
                String referenceFeature = data.Get<string>(m_Reference.Id);
                if (m_Reference is FlushAndGapInfo && m_Reference1 != null)
                {
                    referenceFeature = data.Get<string>(m_Reference1.Id);
                }

                string referenceFeatureId = Command.ID + ".ITEM[" + referenceFeature + "]";
                // All three branches set the same Feature1, ID and Units and differ only in which
                // toggle setting they pick. With naming type "N", the first setting is used when
                // any axis or size dimension is on. Flush-and-gap always uses it. Otherwise it is
                // used when the ERule string is not "_".
                if (Command.NamingRule.MeasurementType == "N")
                {
                    bool value = bx || by || bz || bd || bl || brt || bw;
                    blankdim.Set("Feature1", referenceFeatureId);
                    blankdim.Set("ID", name);
                    blankdim.Set("Units", 1);
                    if (value)
                        ((IPCDMISCommand)blankdim).SetToggleString(3, 165, 0);
                    else
                        ((IPCDMISCommand)blankdim).SetToggleString(2, 165, 0);
                }
                else if (m_Reference is FlushAndGapInfo)
                {
                    bool value = true;
                    blankdim.Set("Feature1", referenceFeatureId);
                    blankdim.Set("ID", name);
                    blankdim.Set("Units", 1);
                    if (value)
                        ((IPCDMISCommand)blankdim).SetToggleString(3, 165, 0);
                    else
                        ((IPCDMISCommand)blankdim).SetToggleString(2, 165, 0);
                }
                else
                {
                    bool value = data.Get<string>(m_Reference.ERule) != "_";
                    blankdim.Set("Feature1", referenceFeatureId);
                    blankdim.Set("ID", name);
                    blankdim.Set("Units", 1);
                    if (value)
                        ((IPCDMISCommand)blankdim).SetToggleString(3, 165, 0);
                    else
                        ((IPCDMISCommand)blankdim).SetToggleString(2, 165, 0);
                }



                    // Each added dimension gets its nominal and tolerances and is evaluated in the
                    // alignment found for the value under the reference's Id key. The X, Y and Z
                    // nominals come from the theoretical coordinate.
                    String alignment = data.Get<string>(m_Reference.Id);
                    if (dimx != null)
                    {
                        Evaluate(dimx, terminalTheoPosition.X, data.Get<double>(m_Reference.LowerToleranceX), data.Get<double>(m_Reference.UpperToleranceX), alignment);
                    }
                    if (dimy != null)
                    {
                        Evaluate(dimy, terminalTheoPosition.Y, data.Get<double>(m_Reference.LowerToleranceY), data.Get<double>(m_Reference.UpperToleranceY), alignment);
                    }
                    if (dimz != null)
                    {
                        Evaluate(dimz, terminalTheoPosition.Z, data.Get<double>(m_Reference.LowerToleranceZ), data.Get<double>(m_Reference.UpperToleranceZ), data.Get<string>(m_Reference.Id));
                    }
                    // The null checks matter because each dimension variable is assigned only when
                    // its flag was on.
                    if (dimcir != null && m_Reference is CircleInfo)
                    {
                        CircleInfo m = m_Reference as CircleInfo;
                        Evaluate(dimcir, data.Get<double>(m.TheoDiameter), data.Get<double>(m.LowerToleranceD), data.Get<double>(m.UpperToleranceD), alignment);

                    }
                    // The flush-and-gap L dimension gets nominal, measured gap and tolerances
                    // without an alignment evaluation. The dimension-info command is created only
                    // inside this branch, so it needs the L dimension on as well as the dim-info
                    // flag. It points at the block by name, e.g. "Q1.ITEM[name]"; without dim
                    // info, DimInfoCommand is left null.
                    if (diml != null && m_Reference is FlushAndGapInfo)
                    {
                        FlushAndGapInfo m = m_Reference as FlushAndGapInfo;
                        EvaluateFlushAndGap(diml, data.Get<double>(m.TheoGap), data.Get<double>(m.MeasGap), data.Get<double>(m.LowerToleranceL), data.Get<double>(m.UpperToleranceL));
                    if (anyDimInfo)
                    {
                        DimInfoCommand = InternalCommandCreator.AddDimInfoForFlushAngGap(true, name, IsVWNA);
                        IDimInfo dimInfo = (IDimInfo)DimInfoCommand;
                        string referenceFeatureId1 = Command.ID + ".ITEM[" + name + "]";
                        dimInfo.Set("Feature1", referenceFeatureId1);
                        ((IPCDMISCommand)dimInfo).SetToggleString(3, 458, 0);
                    }
                    else
                    {
                        ClearGraphicObject();
                        DimInfoCommand = null;
                    }
                    }
                    // For both slot kinds, the W and L nominals come from the theoretical width
                    // and length.
                    if (m_Reference is RoundSlotInfo)
                {
                    if (dimw != null)
                    {

                        RoundSlotInfo m = m_Reference as RoundSlotInfo;
                        Evaluate(dimw, data.Get<double>(m.TheoWidth), data.Get<double>(m.LowerToleranceW), data.Get<double>(m.UpperToleranceW), alignment);
                    }
                    if (diml != null)
                    {
                        RoundSlotInfo m = m_Reference as RoundSlotInfo;
                        Evaluate(diml, data.Get<double>(m.TheoLength), data.Get<double>(m.LowerToleranceL), data.Get<double>(m.UpperToleranceL), alignment);
                    }
                }
                    else if (m_Reference is SquareSlotInfo)
                {
                    if (dimw != null)
                    {

                        SquareSlotInfo m = m_Reference as SquareSlotInfo;
                        Evaluate(dimw, data.Get<double>(m.TheoWidth), data.Get<double>(m.LowerToleranceW), data.Get<double>(m.UpperToleranceW), alignment);
                    }
                    if (diml != null)
                    {
                        SquareSlotInfo m = m_Reference as SquareSlotInfo;
                        Evaluate(diml, data.Get<double>(m.TheoLength), data.Get<double>(m.LowerToleranceL), data.Get<double>(m.UpperToleranceL), alignment);
                    }
                }
                // RT is evaluated against a nominal of 0 with its own tolerances.
                if (dimrt != null)
                {
                    Evaluate(dimrt, 0, data.Get<double>(m_Reference.LowerToleranceRT), data.Get<double>(m_Reference.UpperToleranceRT), alignment);
                }

            }
            
        }
        /// <summary>
        /// Removes the dimension-info graphic only when a graphic id is recorded and a
        /// dimension-info command exists. It then zeroes the id, so a second call does nothing.
        /// </summary>
        public void ClearGraphicObject()
        {
            if (Command.DimensionInfoGraphicId != 0 && DimInfoCommand != null)
            {
                GraphicsMgr.ClearCommandGraphics(DimInfoCommand);
                Command.DimensionInfoGraphicId = 0;
            }
        }

                    /// <summary>
                    /// Does nothing when no dimension-info command exists. Otherwise the old
                    /// graphic is cleared first so that only one is recorded, then the command is
                    /// evaluated and drawn, and its new graphic id is stored on Command and
                    /// labelled.
                    /// </summary>
                    public void Draw()
                    {
                        if (DimInfoCommand != null)
                        {
                            ClearGraphicObject();
                            IDimInfo di = (IDimInfo)DimInfoCommand;
                            Evaluate(di);
            }
        }
                    private void Evaluate(IDimInfo dimInfo)
        {

            int GraphicsID = dimInfo.EvaluateAndDraw();
            Command.DimensionInfoGraphicId = GraphicsID;
            GraphicsMgr.AddDiminfoLabel(Command, GraphicsID);
        }

        /// <summary>
        /// The minus side is stored as a magnitude: lower -0.2 and upper 0.3 give MinusTolerance
        /// 0.2 and PlusTolerance 0.3. The upper value is stored as given, so a negative upper stays
        /// negative. The dimension is then evaluated in the alignment Command.InternalAligns
        /// returns for ReferenceFeature.
        /// </summary>
        private void Evaluate(IDimension dim, double Nominal, double LowerTolerance, double UpperTolerance, string ReferenceFeature)
        {
            dim.Set("Nominal", Nominal);
            dim.Set("MinusTolerance", Math.Abs(LowerTolerance));
            dim.Set("PlusTolerance", UpperTolerance);
            dim.Evaluate(Command.InternalAligns.GetAlignmentForFeature(ReferenceFeature));

            
        }

        /// <summary>
        /// Applies the same tolerance handling as Evaluate and adds the measured gap as
        /// Dim_Measured. No alignment is applied and no evaluation happens here.
        /// </summary>
        private void EvaluateFlushAndGap(IDimension dim, double Nominal, double Measured, double LowerTolerance, double UpperTolerance)
        {
            dim.Set("Nominal", Nominal);
            dim.Set("MinusTolerance", Math.Abs(LowerTolerance));
            dim.Set("PlusTolerance", UpperTolerance);
            dim.Set("Dim_Measured", Measured);

        }

        /// <summary>
        /// Copies theoretical values into the measured slots for circles, both slot kinds and
        /// flush-and-gap; any other kind is left unchanged. Positions and vectors are converted
        /// through LocalizeCoordinates before they are stored. Circles and slots also pass the
        /// position through ApplyThickness with the vector, while flush-and-gap does not.
        /// </summary>
        public void ResetMeasToTheo()
        {
            Point3 MeasPosition = new Point3();
            Point3 MeasVector = new Point3();
            Point3 MeasAxisVector = new Point3();
            double MeasDiameter;
            double MeasLength;
            double MeasWidth;
            double MeasGap;

            if (m_Reference is CircleInfo)
            {
                CircleInfo m = m_Reference as CircleInfo;
                MeasPosition = LocalizeCoordinates.GetGlobalTargetCoord(Command, m.TheoCoord);
                MeasVector = LocalizeCoordinates.GetGlobalTargetVector(Command, m.TheoVector);
                MeasPosition = m.ApplyThickness(Command, MeasPosition, MeasVector);
                MeasDiameter = Command.Get<double>(m.TheoDiameter);


                Command.Set(m.MeasCoord, MeasPosition);
                Command.Set(m.MeasVector, MeasVector);
                Command.Set(m.MeasDiameter, MeasDiameter);
            }
            else if (m_Reference is RoundSlotInfo)
            {
                RoundSlotInfo m = m_Reference as RoundSlotInfo;
                MeasPosition = LocalizeCoordinates.GetGlobalTargetCoord(Command, m.TheoCoord);
                MeasVector = LocalizeCoordinates.GetGlobalTargetVector(Command, m.TheoVector);
                MeasPosition = m.ApplyThickness(Command, MeasPosition, MeasVector);
                MeasAxisVector = LocalizeCoordinates.GetGlobalTargetVector(Command, m.TheoAxisVector);
                MeasLength = Command.Get<double>(m.TheoLength);
                MeasWidth = Command.Get<double>(m.TheoWidth);

                Command.Set(m.MeasCoord, MeasPosition);
                Command.Set(m.MeasVector, MeasVector);
                Command.Set(m.MeasAxisVector, MeasAxisVector);
                Command.Set(m.MeasLength, MeasLength);
                Command.Set(m.MeasWidth, MeasWidth);

            }
            else if (m_Reference is SquareSlotInfo)
            {
                SquareSlotInfo m = m_Reference as SquareSlotInfo;
                MeasPosition = LocalizeCoordinates.GetGlobalTargetCoord(Command, m.TheoCoord);
                MeasVector = LocalizeCoordinates.GetGlobalTargetVector(Command, m.TheoVector);
                MeasPosition = m.ApplyThickness(Command, MeasPosition, MeasVector);
                MeasAxisVector = LocalizeCoordinates.GetGlobalTargetVector(Command, m.TheoAxisVector);
                MeasLength = Command.Get<double>(m.TheoLength);
                MeasWidth = Command.Get<double>(m.TheoWidth);

                Command.Set(m.MeasCoord, MeasPosition);
                Command.Set(m.MeasVector, MeasVector);
                Command.Set(m.MeasAxisVector, MeasAxisVector);
                Command.Set(m.MeasLength, MeasLength);
                Command.Set(m.MeasWidth, MeasWidth);
            }
            else if (m_Reference is FlushAndGapInfo)
            {
                FlushAndGapInfo m = m_Reference as FlushAndGapInfo;
                MeasPosition = LocalizeCoordinates.GetGlobalTargetCoord(Command, m.TheoCoord);
                MeasVector = LocalizeCoordinates.GetGlobalTargetVector(Command, m.TheoVector);
                MeasGap = Command.Get<double>(m.TheoGap);

                Command.Set(m.MeasCoord, MeasPosition);
                Command.Set(m.MeasVector, MeasVector);
                Command.Set(m.MeasGap, MeasGap);
            }


        }
        
        /// <summary>
        /// Only the reference's Id is serialized; a custom FeatureID and the second reference are
        /// not kept.
        /// </summary>
        public XmlAddToList ToSerializable()
        {
            return new XmlExecDimension(m_Reference.Id);
        }

    }
}
