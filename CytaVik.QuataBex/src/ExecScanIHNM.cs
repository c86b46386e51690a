/*
 * Measures a round slot from a named point cloud and writes position, normal, axis, length and
 * width back into the command's data. DoExecute resolves the stored keys, puts the two component
 * sizes in ascending order, and converts the slot's theoretical position, normal and axis into
 * global target coordinates. It also builds an axis direction guess from the plane's vector,
 * passed back through the rotation of the machine-to-part transform. The math tools manager then
 * refines the position, vectors, length and width in place. DoAfterExecute reads those fields, so
 * it depends on a successful DoExecute; it removes the thickness offset and stores them.
 * AddCommandToInternalList builds the internal measure-roundslot command and its hits.
 */
using System.IO;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools;
using static CytaVik.Toolkit.MathTools.Transform;
using CytaVik.Toolkit.MathTools.Reshaper;
using CytaVik.Toolkit.MathTools.Reshaper.VWMM;
using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.Exceptions;
using CytaVik.QuataBex;

namespace CytaVik.QuataBex
{
	public class ExecScanIHNM : IExecutionToolkitCommand, CytaVik.Scripting.IScriptingCommand, IAfterExecutableToolkitCommand, ICommandMoveProbe
	{
		public IQuataBex Command { private get; set; }
		public IExecutionManager ExecutionManager { private get; set; }
		public IInternalCommandListCreator InternalCommandCreator { private get; set; }
		public IGraphicsManager GraphicsMgr { private get; set; }
		public IToolkitCommand InternalCommand { get; private set; }

		private RoundSlotInfo m_slot;
		/// <summary>
		/// Only the plane's theoretical vector is used, as the source of the axis direction guess.
		/// </summary>
		private PlaneInfo m_plane;
		private string m_PointCloudName;
		private string m_SmoothingFactor;
		private string m_MaxDistBetweenPoints;
		private string m_MaxAvgDistance;
		private string m_ForceComputation;
		private string m_Cylinder1;
		private string m_Cylinder2;


		/// <summary>
		/// Fields passed by ref to the round-slot computation and stored by DoAfterExecute; i2j2k2
		/// carries the slot axis, while dir only feeds the direction guess.
		/// </summary>
		private Point3 xyz = new Point3();
		private Point3 ijk = new Point3();
		private Point3 i2j2k2 = new Point3();
		private Point3 dir = new Point3();
		private double length;
		private double width;
        public ExecScanIHNM(RoundSlotInfo slot, PlaneInfo plane, string PointCloudName, string SmoothingFactor, string MaxDistBetweenPoints, string MaxAvgDistance, string ForceComputation, string Cylinder1, string Cylinder2)
		{
			m_slot = slot;
			m_PointCloudName = PointCloudName;
			m_SmoothingFactor = SmoothingFactor;
			m_MaxDistBetweenPoints = MaxDistBetweenPoints;
			m_MaxAvgDistance = MaxAvgDistance;
			m_ForceComputation = ForceComputation;
			m_Cylinder1 = Cylinder1;
			m_Cylinder2 = Cylinder2;
			m_plane = plane;
		}

        public bool DoExecute()
		{
			var pointCloudName = Command.Get<string>(m_PointCloudName);
			var smoothingFactor = Command.Get<double>(m_SmoothingFactor);
			var maxDistBetweenPoints = Command.Get<double>(m_MaxDistBetweenPoints);
			var maxAvgDistance = Command.Get<double>(m_MaxAvgDistance);
			var forceComputation = Command.Get<bool>(m_ForceComputation);
			var cylinder1 = Command.Get<double>(m_Cylinder1);
			var cylinder2 = Command.Get<double>(m_Cylinder2);
			var ActualThickness = Command.Get<double>(m_slot.ActualThickness.Id);
			// Given sizes 4 and 2 they are swapped to 2 and 4, so cylinder2, which feeds the
			// search sizes below, is the larger one.
			if (cylinder2 < cylinder1)
			{
				double temp = cylinder1;
				cylinder1 = cylinder2;
				cylinder2 = temp;
			}

			xyz = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_slot.TheoCoord);
			ijk = LocalizeCoordinates.GetGlobalTargetVector(Command, m_slot.TheoVector);
			// The offset uses the theoretical normal here and is reversed in DoAfterExecute before
			// storing.
			xyz = ActualThicknessExtension.ApplyThickness(m_slot, Command, xyz, ijk);
			i2j2k2 = LocalizeCoordinates.GetGlobalTargetVector(Command, m_slot.TheoAxisVector);
			dir = LocalizeCoordinates.GetGlobalTargetVector(Command, m_plane.TheoVector);
			// Only the rotation is applied, back through the machine-to-part transform and in
			// place, so a translation in that transform cannot shift this direction vector.
			Command.GetMachineToPartTransform().TransformPointBack( TransformOptions.Rotation, dir, ref dir );


			// length and width start at the theoretical values and are replaced by the fitted ones
			// through ref in the call below.
			length = Command.Get<double>(m_slot.TheoLength);
			width = Command.Get<double>(m_slot.TheoWidth);
			var inputParams = new InputParameters(ProcessingName.MeasureSlotFromPoints);
			inputParams.SetValue( InputParameterId.FirstComponentSize, cylinder1 );
			inputParams.SetValue( InputParameterId.SecondComponentSize, cylinder2 );
			inputParams.SetValue( InputParameterId.MaxAverageDistance, maxAvgDistance );
			inputParams.SetValue( InputParameterId.MaxDistanceBetweenPoints, maxDistBetweenPoints );
			inputParams.SetValue( InputParameterId.ForceComputation, forceComputation );
			inputParams.SetValue( InputParameterId.Smoothing, smoothingFactor );
			inputParams.SetValue(InputParameterId.AxisDirectionGuess, dir);
			// Logging is requested only when it is enabled and the folder already exists;
			// otherwise the logging parameters stay unset.
			var setPath = Command.AppDefaults.EnableLoggingOpticalMeasurement;
			if ( setPath && Directory.Exists( Command.AppDefaults.LoggingOpticalMeasurementPath ) )
			{
				inputParams.SetValue( InputParameterId.EnableLogging, true );
				inputParams.SetValue( InputParameterId.LoggingPath, Command.AppDefaults.LoggingOpticalMeasurementPath );
			}
			// Both size arguments grow with the theoretical dimensions, so with cylinder2 4,
			// length 20 and width 8 the call gets 29 and 17; xyz, ijk, i2j2k2, length and width
			// are overwritten through ref.
			ExitCode res = ( (IReshaperSDK)Command.CommandManager.PartProgramManager.MathToolsManager).computeMeasuredRoundslotFeature(
								pointCloudName,
								inputParams,                            
								cylinder2 + length +5,
								width + cylinder2 + 5,
								ref xyz, 
								ref ijk, 
								ref i2j2k2,
								ref length,
								ref width
								);
			// The validity check takes forceComputation into account; an invalid code aborts with
			// an exception carrying the command ID and error text, and otherwise DoExecute returns
			// true.
			if ( !ResharperSDK.IsResultValid( res, forceComputation ) )
			{
				throw new ExecutionException( Command.ID + ": " + ResharperSDK.GetErrorString( res ) );
			}

			return true;
		}

		void IAfterExecutableToolkitCommand.DoAfterExecute( object i_ExecutionData )
		{
			// ijk is the fitted normal at this point, not the theoretical one used when the offset
			// was applied in DoExecute.
			xyz = ActualThicknessExtension.RemoveThickness( m_slot, Command, xyz, ijk );
			Command.Set( m_slot.MeasCoord, xyz);
			Command.Set( m_slot.MeasVector, ijk);
			Command.Set( m_slot.MeasAxisVector, i2j2k2);
			Command.Set( m_slot.MeasLength, length);
			Command.Set( m_slot.MeasWidth, width);
		}

		public void AddCommandToInternalList( bool CreatePCDCommand )
		{
			var cmd = Command;
			var name = cmd.Get<string>( m_slot.Id );

			var TCoord = LocalizeCoordinates.GetLocalTheoCoord( Command, m_slot.TheoCoord );
			var TVector = LocalizeCoordinates.GetLocalTheoVector( Command, m_slot.TheoVector );
			var TAxisVector = LocalizeCoordinates.GetLocalTheoVector( Command, m_slot.TheoAxisVector );
			var TLength = cmd.Get<double>( m_slot.TheoLength );
			var TWidth = cmd.Get<double>( m_slot.TheoWidth );
			var MCoord = LocalizeCoordinates.GetLocalTargetCoord( Command, m_slot.MeasCoord );
			var MVector = LocalizeCoordinates.GetLocalTargetVector(Command, m_slot.MeasVector);
			var MAxisVector = LocalizeCoordinates.GetLocalTargetVector( Command, m_slot.MeasAxisVector );
			var MLength = cmd.Get<double>( m_slot.MeasLength );
			var MWidth = cmd.Get<double>( m_slot.MeasWidth );

			var NPoints = cmd.Get<int>( m_slot.NumberOfPoints.Id );

			// Theoretical values go through the theoretical localizers and measured ones through
			// the target localizers, reading what DoAfterExecute stored.
			InternalCommand = InternalCommandCreator.AddMeasureRoundslot
			( 
				m_slot.IsVisibleInDialog,	name, TCoord, TVector, TAxisVector, TLength, TWidth, MCoord, MVector, MAxisVector, MLength, MWidth, NPoints 
			);

			var baseHoleHit = new BaseHoleHits( Command, m_slot.Id );
			// The loop locals xyz and ijk shadow the fields, so the fitted result fields are
			// untouched; each hit passes the same localized point and vector in both argument
			// pairs.
			foreach ( var item in baseHoleHit.Hits )
			{
				var xyz = Command.TheoAlign.GetLocalizedPoint( item.Coord );
				var ijk = Command.TheoAlign.GetLocalizedVector( item.Vector );

				InternalCommandCreator.AddBasicHit( m_slot.IsVisibleInDialog, xyz, ijk, xyz, ijk );
			}

			// Ends the feature started by AddMeasureRoundslot once all hits are added, after which
			// the feature is registered by name and linked to InternalCommand.
			InternalCommandCreator.EndMeasureFeature( m_slot.IsVisibleInDialog );

			Command.InternalAligns.AddFeature( name );
			Command.InternalAligns.AddCommand( name, InternalCommand );
		}

		public XmlAddToList ToSerializable()
		{
			return null;
		}

		public Point3 ProbePosition()
		{
			// Returns the stored theoretical coordinate as is, without localizing it or applying
			// the thickness offset.
			return Command.Get<Point3>( m_slot.TheoCoord );
		}
	}
}
