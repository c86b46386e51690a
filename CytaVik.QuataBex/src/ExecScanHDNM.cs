/*
 * Measures a circle feature from a named point cloud and writes the result back into the command's
 * data. The constructor only stores keys. DoExecute resolves those keys through Command and moves
 * the theoretical position and vector into global target coordinates. It then applies the
 * thickness offset and lets the math tools manager refine position, vector and radius in place.
 * DoAfterExecute reads those refined fields, so it depends on a successful DoExecute running
 * first; it removes the offset and stores the measured coordinate, vector and diameter.
 * AddCommandToInternalList then builds an internal measure-circle command with its hits from the
 * theoretical and stored measured values.
 */
using System.IO;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.MathTools.Reshaper;
using CytaVik.Toolkit.MathTools.Reshaper.VWMM;
using CytaVik.Toolkit.Managers;
using CytaVik.Toolkit.Exceptions;
using CytaVik.QuataBex;

namespace CytaVik.QuataBex
{
	public class ExecScanHDNM : IExecutionToolkitCommand, CytaVik.Scripting.IScriptingCommand, IAfterExecutableToolkitCommand, ICommandMoveProbe
	{
		public IQuataBex Command { private get; set; }
		public IExecutionManager ExecutionManager { private get; set; }
		public IInternalCommandListCreator InternalCommandCreator { private get; set; }
		public IGraphicsManager GraphicsMgr { private get; set; }
		public IToolkitCommand InternalCommand { get; private set; }

		private CircleInfo m_circle;
		/// <summary>
		/// Each string is a key that Command.Get resolves when DoExecute runs, so the values are
		/// read at execution time, not when the object is built.
		/// </summary>
		private string m_PointCloudName;
		private string m_SmoothingFactor;
		private string m_MaxDistBetweenPoints;
		private string m_MaxAvgDistance;
		private string m_ForceComputation;
		private string m_Cylinder1;
		private string m_Cylinder2;

		/// <summary>
		/// State shared between DoExecute, which passes these by ref to the circle computation, and
		/// DoAfterExecute, which stores them; before DoExecute runs they hold their defaults and
		/// radius is zero.
		/// </summary>
		private Point3 xyz = new Point3();
		private Point3 ijk = new Point3();
		private double radius;
        public ExecScanHDNM(CircleInfo circle, string PointCloudName, string SmoothingFactor, string MaxDistBetweenPoints, string MaxAvgDistance, string ForceComputation, string Cylinder1, string Cylinder2)
		{
			m_circle = circle;
			m_PointCloudName = PointCloudName;
			m_SmoothingFactor = SmoothingFactor;
			m_MaxDistBetweenPoints = MaxDistBetweenPoints;
			m_MaxAvgDistance = MaxAvgDistance;
			m_ForceComputation = ForceComputation;
			m_Cylinder1 = Cylinder1;
			m_Cylinder2 = Cylinder2;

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

			xyz = LocalizeCoordinates.GetGlobalTargetCoord(Command, m_circle.TheoCoord);
			ijk = LocalizeCoordinates.GetGlobalTargetVector(Command, m_circle.TheoVector);

			// The offset is reversed by RemoveThickness in DoAfterExecute before the coordinate is
			// stored.
			xyz = ActualThicknessExtension.ApplyThickness(m_circle, Command, xyz, ijk);

			// The stored value is a diameter, so a theoretical diameter of 10 starts the fit at
			// radius 5, and DoAfterExecute doubles the refined radius back into a diameter.
			radius = Command.Get<double>(m_circle.TheoDiameter) / 2;

			var inputParams = new InputParameters( ProcessingName.MeasureCylinderFromPoints );
			inputParams.SetValue( InputParameterId.FirstComponentSize, cylinder1 );
			inputParams.SetValue( InputParameterId.SecondComponentSize, cylinder2 );
			inputParams.SetValue( InputParameterId.MaxAverageDistance, maxAvgDistance );
			inputParams.SetValue( InputParameterId.MaxDistanceBetweenPoints, maxDistBetweenPoints );
			inputParams.SetValue( InputParameterId.ForceComputation, forceComputation );
			inputParams.SetValue( InputParameterId.Smoothing, smoothingFactor );

			var setPath = Command.AppDefaults.EnableLoggingOpticalMeasurement;
			// Logging is requested only when it is enabled and the folder already exists;
			// otherwise the logging parameters stay unset.
			if ( setPath && Directory.Exists( Command.AppDefaults.LoggingOpticalMeasurementPath ) )
			{
				inputParams.SetValue( InputParameterId.EnableLogging, true );
				inputParams.SetValue( InputParameterId.LoggingPath, Command.AppDefaults.LoggingOpticalMeasurementPath );
			}

			// The two size arguments are derived, so with cylinder2 at 3 the call gets 8 and 5;
			// xyz, ijk and radius are overwritten through ref with the fitted values.
			ExitCode res = ( (IReshaperSDK)Command.CommandManager.PartProgramManager.MathToolsManager).computeMeasuredCircleFeature( pointCloudName, inputParams, cylinder2 + 5, 5, ref xyz, ref ijk, ref radius );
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
			xyz = ActualThicknessExtension.RemoveThickness( m_circle, Command, xyz, ijk );

			Command.Set(m_circle.MeasCoord, xyz);
			Command.Set(m_circle.MeasVector,     ijk);
			Command.Set(m_circle.MeasDiameter,   2 * radius);
		}

		public void AddCommandToInternalList( bool CreatePCDCommand )
		{
			var cmd = Command;
			var name = cmd.Get<string>( m_circle.Id );

			var TCoord = LocalizeCoordinates.GetLocalTheoCoord( Command, m_circle.TheoCoord );
			var TVector = LocalizeCoordinates.GetLocalTheoVector( Command, m_circle.TheoVector );
			var TDiameter = cmd.Get<double>( m_circle.TheoDiameter );

			var MCoord = LocalizeCoordinates.GetLocalTargetCoord( Command, m_circle.MeasCoord );
			var MVector = LocalizeCoordinates.GetLocalTargetVector( Command, m_circle.MeasVector );
			var MDiameter = cmd.Get<double>( m_circle.MeasDiameter );

			var NPoints = cmd.Get<int>( m_circle.NumberOfPoints.Id );

			// Theoretical values go through the theoretical localizers and measured ones through
			// the target localizers, reading what DoAfterExecute stored.
			InternalCommand = InternalCommandCreator.AddMeasureCircle( m_circle.IsVisibleInDialog, name, TCoord, TVector, TDiameter, MCoord, MVector, MDiameter, NPoints );

			var baseHoleHit = new BaseHoleHits( Command, m_circle.Id );
			// The loop locals xyz and ijk shadow the fields, so the fitted result fields are
			// untouched; each hit passes the same localized point and vector in both argument
			// pairs.
			foreach ( var item in baseHoleHit.Hits )
			{
				var xyz = Command.TheoAlign.GetLocalizedPoint( item.Coord );
				var ijk = Command.TheoAlign.GetLocalizedVector( item.Vector );

				InternalCommandCreator.AddBasicHit( m_circle.IsVisibleInDialog, xyz, ijk, xyz, ijk );
			}

			// Ends the feature started by AddMeasureCircle once all hits are added, after which
			// the feature is registered by name and linked to InternalCommand.
			InternalCommandCreator.EndMeasureFeature( m_circle.IsVisibleInDialog );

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
			return Command.Get<Point3>( m_circle.TheoCoord );
		}
	}
}
