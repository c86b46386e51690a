/*
 * Fills a measured-feature point definition from a PCDMIS command by reading numbered text fields
 * and parsing them as numbers. The constructor chooses which command to read and sets Type from
 * the base command's data dictionary. Get uses Type and two hit-count fields to choose the vector
 * path, the surface-vector path or neither. Every Parse method writes the shared _theo and _meas
 * scratch points, so Get must hand a vector result to pointDefinition before ParseCoord overwrites
 * them with point coordinates.
 */
using System;
using CytaVik.Toolkit.Command.CreationInfo.PCDMIS;
using CytaVik.Toolkit.Command;
using CytaVik.PCDMIS;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.MathTools;

namespace CytaVik.QuataBex
{
    public class LegacyRMeasFeature : RMeasFeature
    {
        /// <summary>
        /// Command whose text fields are read: the given command if it implements IPCDMISCommand,
        /// otherwise the base command that the manager resolves for it.
        /// </summary>
        IPCDMISCommand _pcdmisCommand;
        IToolkitCommand _baseCommand;

        /// <summary>
        /// Scratch theoretical and measured values shared by every Parse method; each call
        /// overwrites them, and a failed call replaces both with new default points.
        /// </summary>
        Point3 _theo = new Point3();
        Point3 _meas = new Point3();

        public LegacyRMeasFeature(IToolkitCommand cmd) : base(cmd)
        {
            // The command manager must be an IPCDMISCommandManager, otherwise cmdMgr is null and
            // the GetBaseCommand call below throws.
            IPCDMISCommandManager cmdMgr = cmd.CommandManager as IPCDMISCommandManager;
            _pcdmisCommand = cmd as IPCDMISCommand;
            _baseCommand = cmdMgr.GetBaseCommand(cmd);
            // Falls back to the base command only when the given command cannot be read directly.
            if( _pcdmisCommand == null && _baseCommand != null )
            {
                _pcdmisCommand = _baseCommand as IPCDMISCommand;
            }

            // Runs last because it reads _baseCommand, which is set above.
            SetFeatureType();
        }

        void SetFeatureType()
        {
            // Type stays 0 when there is no base command or its dictionary has no PCDMISType
            // entry.
            Type = 0;
            if (_baseCommand != null && ((IDataDictionary)_baseCommand).Contains("PCDMISType"))
            {
                Type = (DescendableCommandTypes)((IDataDictionary)_baseCommand).Get("PCDMISType");
            }
        }

        bool ParseCoord()
        {
            // Any exception from reading or parsing a field discards all six values: if X parsed
            // but Y failed, both points are reset and false is returned, so no half-filled point
            // survives.
            try
            {
                _theo.X = Double.Parse(_pcdmisCommand.GetText(7));
                _theo.Y = Double.Parse(_pcdmisCommand.GetText(8));
                _theo.Z = Double.Parse(_pcdmisCommand.GetText(9));
                _meas.X = Double.Parse(_pcdmisCommand.GetText(22));
                _meas.Y = Double.Parse(_pcdmisCommand.GetText(23));
                _meas.Z = Double.Parse(_pcdmisCommand.GetText(24));
            }
            catch (Exception)
            {
                _theo = new Point3();
                _meas = new Point3();
                return false;
            }
            return true;
        }
        
        bool ParseVector()
        {
            // Same all-or-nothing rule as ParseCoord, reading a different set of fields.
            try
            {
                _theo.X = Double.Parse(_pcdmisCommand.GetText(16));
                _theo.Y = Double.Parse(_pcdmisCommand.GetText(17));
                _theo.Z = Double.Parse(_pcdmisCommand.GetText(18));
                _meas.X = Double.Parse(_pcdmisCommand.GetText(25));
                _meas.Y = Double.Parse(_pcdmisCommand.GetText(26));
                _meas.Z = Double.Parse(_pcdmisCommand.GetText(27));
            }
            catch(Exception)
            {
                _theo = new Point3();
                _meas = new Point3();
                return false;
            }
            return true;
        }

        bool ParseVectorSurface()
        {
            // Same all-or-nothing rule, reading the fields used by the surface-vector path.
            try
            {
                _theo.X = Double.Parse(_pcdmisCommand.GetText(112));
                _theo.Y = Double.Parse(_pcdmisCommand.GetText(113));
                _theo.Z = Double.Parse(_pcdmisCommand.GetText(114));
                _meas.X = Double.Parse(_pcdmisCommand.GetText(546));
                _meas.Y = Double.Parse(_pcdmisCommand.GetText(547));
                _meas.Z = Double.Parse(_pcdmisCommand.GetText(548));
            }
            catch (Exception)
            {
                _theo = new Point3();
                _meas = new Point3();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads one text field as an integer and falls back to 0: "12" gives 12, while an empty,
        /// null or non-integer value such as "abc" gives 0.
        /// </summary>
        int ParseHits(int hit_type)
        {
            string speeds = _pcdmisCommand.GetText(hit_type);
            int myspeed = 0;
            if (!string.IsNullOrEmpty(speeds))
            {
                if (!int.TryParse(speeds, out myspeed))
                    myspeed = 0;
            }
            return myspeed;
        }

        /// <summary>
        /// Types in the list count as vector types whatever their hit counts; any other type needs
        /// a positive count in field 55 or 56.
        /// </summary>
        bool IsLegacyVector(DescendableCommandTypes theType)
        {
            switch (theType)
            {
                case DescendableCommandTypes.CONE:
                case DescendableCommandTypes.CYLINDER:
                case DescendableCommandTypes.PLANE:
                case (DescendableCommandTypes)205:
                case (DescendableCommandTypes)206:
                case (DescendableCommandTypes)207:
                case (DescendableCommandTypes)241:
                case (DescendableCommandTypes)243:
                case (DescendableCommandTypes)244:
                case (DescendableCommandTypes)245:
                case (DescendableCommandTypes)246:
                case (DescendableCommandTypes)248:
                case (DescendableCommandTypes)249:
                case (DescendableCommandTypes)250:
                case (DescendableCommandTypes)251:
                case (DescendableCommandTypes)252:
                case (DescendableCommandTypes)270:
                case (DescendableCommandTypes)271:
                case (DescendableCommandTypes)272:
                case (DescendableCommandTypes)273:
                case (DescendableCommandTypes)278:
                case (DescendableCommandTypes)279:
                case (DescendableCommandTypes)524:
                case (DescendableCommandTypes)551:
                case (DescendableCommandTypes)552:
                case (DescendableCommandTypes)553:
                case (DescendableCommandTypes)554:
                case (DescendableCommandTypes)555:
                case (DescendableCommandTypes)560:
                case (DescendableCommandTypes)561:
                case (DescendableCommandTypes)562:
                case (DescendableCommandTypes)563:
                case (DescendableCommandTypes)564:
                case (DescendableCommandTypes)570:
                case (DescendableCommandTypes)571:
                case (DescendableCommandTypes)572:
                case (DescendableCommandTypes)573:
                case (DescendableCommandTypes)574:
                case (DescendableCommandTypes)575:
                case (DescendableCommandTypes)576:
                case (DescendableCommandTypes)577:
                case (DescendableCommandTypes)578:
                case (DescendableCommandTypes)579:
                case (DescendableCommandTypes)617:
                    return true;
            }
            int iNo2d = ParseHits(55);
            int iNoHits = ParseHits(56);
            // CURRENT_SURF_SURFACE is excluded here so that a type with positive counts takes
            // exactly one of the two hit-count branches; IsLegacySurfaceVector accepts that one
            // type.
            if ((iNo2d > 0 || iNoHits > 0) && theType != DescendableCommandTypes.CURRENT_SURF_SURFACE)
                return true;
            return false;
        }

        /// <summary>
        /// Get checks this only after IsLegacyVector fails, so ADV_SURFACE with 3 hits already
        /// returned true from IsLegacyVector and never reaches this method.
        /// </summary>
        bool IsLegacySurfaceVector(DescendableCommandTypes theType)
        {
            switch (theType)
            {
                case DescendableCommandTypes.ADV_SURFACE:
                case DescendableCommandTypes.CURRENT_THRD_CIRCLE:
                    return true;
            }
            int iNo2d = ParseHits(55);
            int iNoHits = ParseHits(56);
            if ((iNo2d > 0 || iNoHits > 0) && theType == DescendableCommandTypes.CURRENT_SURF_SURFACE)
                return true;
            return false;
        }

        /// <summary>
        /// base.Get fills pointDefinition first; this override then replaces vectorType, possibly
        /// the vectors, and always the two points.
        /// </summary>
        public override void Get(out RMeas_UseVectorType vectorType, out PointDefinition pointDefinition)
        {
            base.Get(out vectorType, out pointDefinition);
            // Starts at RMEAS_None so that a failed parse on either vector path reports no vector;
            // in that case the vectors keep what base.Get set.
            vectorType = RMeas_UseVectorType.RMEAS_None;
            
            if (IsLegacyVector(Type))
            {
                if (ParseVector())
                {
                    vectorType = RMeas_UseVectorType.RMEAS_Vector;
                    pointDefinition.TheoVector = new Point3(_theo);
                    pointDefinition.MeasVector = new Point3(_meas);
                }
            }
            else if (IsLegacySurfaceVector(Type))
            {
                if (ParseVectorSurface())
                {
                    vectorType = RMeas_UseVectorType.RMEAS_SurfaceVector;
                    pointDefinition.TheoVector = new Point3(_theo);
                    pointDefinition.MeasVector = new Point3(_meas);
                }
            }
            else
            {
                // Neither vector path applies, so both vectors are replaced with new default
                // points.
                pointDefinition.TheoVector = new Point3();
                pointDefinition.MeasVector = new Point3();
            }

            // Must come after the vector paths because it overwrites _theo and _meas; if it
            // failed, the points are built from new default values.
            ParseCoord();
            pointDefinition.TheoPoint = new Point3(_theo);
            pointDefinition.MeasPoint = new Point3(_meas);
        }
    }
}
