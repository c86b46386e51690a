using CytaVik.Scripting;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Exceptions;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.MathTools.Reshaper;
using CytaVik.Toolkit.MathTools.Reshaper.VWMM;

namespace CytaVik.QuataBex
{
	/// <summary>
	/// Class <c>ExecScanCircleNM</c> contains ESF's commando description, parameters and behaviors.
	/// </summary>
	/// <remarks>
	/// <para><c>ExecScanCircleNM</c> implements the interface <c>IExecutionToolkitCommand</c>, <c>IAfterExecutableToolkitCommand</c>, <c>IScriptingCommand</c> and <c>ICommandMoveProbe</c></para>
	/// </remarks>
	public class ExecScanCircleNM : IExecutionToolkitCommand, IAfterExecutableToolkitCommand, IScriptingCommand, ICommandMoveProbe
	{
		/// <summary>
		/// Holds the part-program names of the circle's theoretical and measured values; the actual
		/// values are read through Command when needed.
		/// </summary>
		CircleInfo m_circle;
		private string m_PointCloudName, m_SmoothingFactor, m_MaxDistBetweenPoints, m_MaxAvgDistance, m_ForceComputation, m_Cylinder1, m_Cylinder2;
		/// <summary>
		/// The fit works with a radius while the part program stores diameters, so the value is
		/// halved in DoExecute and doubled again when stored.
		/// </summary>
		private double radius;
		private Point3 xyz = new Point3();
		private Point3 ijk = new Point3();
		/// <summary>
		/// Gets the <c>IQuataBex</c> interface that contains the informations defined in part program.
		/// </summary>
		public IQuataBex Command { private get; set;}
		/// <summary> 
		/// Gets or sets the Execution Manager object.
		/// </summary> 
		public IExecutionManager ExecutionManager { private get; set; }
		/// <summary> 
		/// Creator of the list of sub-command.
		/// </summary> 
		public IInternalCommandListCreator InternalCommandCreator { private get; set; }
		/// <summary> 
		/// Gets the value of the graphics manager to handle the attachment of the graphic representation of this command to the graphic tree.
		/// </summary> 
		public IGraphicsManager GraphicsMgr { private get; set; }
		/// <summary>
		/// Gets the Toolkit command (generally a GOTO) that will actually execute the measurement.
		/// </summary>
		public IToolkitCommand InternalCommand { get; private set; }

			/// <summary>
		/// Initializes a new instance of the <see cref="ExecScanCircleNM"/> class.
		/// </summary>
		/// <param name="circle"><c>CircleInfo</c> Measurments infromations.</param>
		/// <param name="PointCloudName"><c>string</c> PointCloudName indicate the name of the fonction.</param>
		/// <param name="SmoothingFactor"><c>string</c> SmoothingFactor</param>
		/// <param name="MaxDistBetweenPoints"><c>string</c> MaxDistBetweenPoints label</param>
		/// <param name="MaxAvgDistance"><c>string</c> MaxAvgDistance label</param>
		/// <param name="ForceComputation"><c>string</c> Force Computation label</param>
		/// <param name="Cylinder1"><c>string</c> The name of Cylinder1.</param>
		/// <param name="Cylinder2"><c>string</c> The name of Cylinder2.</param>
		public ExecScanCircleNM(CircleInfo circle, string PointCloudName, string SmoothingFactor, string MaxDistBetweenPoints, string MaxAvgDistance, string ForceComputation, string Cylinder1, string Cylinder2 )
		{
			this.m_circle = circle;
			this.m_PointCloudName = PointCloudName;
			this.m_SmoothingFactor = SmoothingFactor;
			this.m_MaxDistBetweenPoints = MaxDistBetweenPoints;
			this.m_MaxAvgDistance = MaxAvgDistance;
			this.m_ForceComputation = ForceComputation;
			this.m_Cylinder1 = Cylinder1;
			this.m_Cylinder2 = Cylinder2;
		}

		/// <summary>	
		/// Method which computes the measurement.
		/// </summary>	
		/// <returns><c>true</c> if everything went fine; <c>false</c> if not.
		/// </returns>	
		/// <exception cref="ExecutionException">raised if there is an error in the measuring sequence.
		/// </exception>
		public bool DoExecute()
		{
			// Each parameter name is resolved now, at execution time, not when the command was
			// built.
			string PointCloudName = Command.Get<string>(m_PointCloudName);
			double SmoothingFactor = Command.Get<double>( m_SmoothingFactor );
			double MaxDistBetweenPoints = Command.Get<double>( m_MaxDistBetweenPoints );
			double MaxAvgDistance = Command.Get<double>( this.m_MaxAvgDistance );
			bool ForceComputation = Command.Get<bool>( this.m_ForceComputation );
			double Cylinder1 = Command.Get<double>( this.m_Cylinder1 );
			double Cylinder2 = Command.Get<double>( this.m_Cylinder2 );

			this.xyz = LocalizeCoordinates.GetGlobalTargetCoord( Command, this.m_circle.TheoCoord );
			this.ijk = LocalizeCoordinates.GetGlobalTargetVector( Command, this.m_circle.TheoVector );
			// The nominal centre is moved by the material thickness along ijk before fitting, and
			// DoAfterExecute reverses this with RemoveThickness.
			this.xyz = ActualThicknessExtension.ApplyThickness( this.m_circle, this.Command, this.xyz, this.ijk );
			// The radius is half the diameter, so a theoretical diameter of 10 gives a start
			// radius of 5.
			this.radius = Command.Get<double>( this.m_circle.TheoDiameter ) / 2;

			InputParameters Ip = new InputParameters( ProcessingName.ComputeMeasuredCircleFeature );
			Ip.SetValue( InputParameterId.CylinderLength1, Cylinder1 );
			Ip.SetValue( InputParameterId.CylinderLength2, Cylinder2 );
			Ip.SetValue( InputParameterId.MaxAvgDistance, MaxAvgDistance );
			Ip.SetValue( InputParameterId.MaxPointToPointDistance, MaxDistBetweenPoints );
			Ip.SetValue( InputParameterId.ForceComputation, ForceComputation );
			Ip.SetValue( InputParameterId.SmoothingFactor, SmoothingFactor );
			// Only the circle request sets this flag, and it asks for one result from the cloud.
			Ip.SetValue( InputParameterId.FeatureMultipleMeasurements, false );
			if( Command.AppDefaults.EnableLoggingOpticalMeasurement && System.IO.Directory.Exists( Command.AppDefaults.LoggingOpticalMeasurementPath ) )
			{
				Ip.SetValue( InputParameterId.EnableLogging, true );
				Ip.SetValue( InputParameterId.LoggingPath, Command.AppDefaults.LoggingOpticalMeasurementPath );
			}

			// Cylinder2 + 5 and 5 are passed as two extra bounds around the fit; xyz, ijk and
			// radius go in as start guesses and come back fitted.
			ExitCode status = Command.CommandManager.PartProgramManager.MathToolsManager.computeMeasuredCircleFeature( PointCloudName, Ip, Cylinder2 + 5, 5, ref this.xyz, ref this.ijk, ref this.radius );

			// When ForceComputation is set, IsResultValid may accept a status that would otherwise
			// fail.
			if( !ResharperSDK.IsResultValid( status, ForceComputation ) )
				throw new ExecutionException( Command.ID + ": " + ResharperSDK.GetErrorString( status ) );

			// This parameter is read by its literal name, and the centre is moved back along the
			// fitted normal; for example, 0.5 with ijk = (0,0,1) lowers z by 0.5.
			double CalypsoThickness = Command.Get<double>( "ActlThickness" );
			this.xyz -= CalypsoThickness*this.ijk;
			return true;
		}

		/// <summary>
		/// This must run after DoExecute; the diameter is stored as twice the fitted radius, so a
		/// radius of 5.02 is stored as 10.04.
		/// </summary>
		void IAfterExecutableToolkitCommand.DoAfterExecute( object i_ExecutionData )
		{
			this.xyz = ActualThicknessExtension.RemoveThickness( this.m_circle, this.Command, this.xyz, this.ijk );
			Command.Set( m_circle.MeasCoord, this.xyz );
			Command.Set( m_circle.MeasVector, this.ijk );
			Command.Set( m_circle.MeasDiameter, this.radius * 2 );
		}

		/// <summary>
		///	Creates the internal list of sub-commands that comprise the complete measuring action.
		/// </summary>	
		public void AddCommandToInternalList( bool CreatePCDCommand )
		{
			IQuataBex cmd = this.Command;
			string id = cmd.Get<string>( m_circle.Id );
			// Values for the internal command use local coordinates, unlike DoExecute, which uses
			// global coordinates.
			Point3 theoryCoord = LocalizeCoordinates.GetLocalTheoCoord( this.Command, this.m_circle.TheoCoord );
			Point3 theoryVector = LocalizeCoordinates.GetLocalTheoVector( this.Command, this.m_circle.TheoVector );
			double theoryDiameter = cmd.Get<double>( m_circle.TheoDiameter );
			Point3 measuredCoord = LocalizeCoordinates.GetLocalTargetCoord( this.Command, this.m_circle.MeasCoord );
			Point3 measuredVector = LocalizeCoordinates.GetLocalTargetVector( this.Command, this.m_circle.MeasVector );
			double measuredDiameter = cmd.Get<double>( this.m_circle.MeasDiameter );
			int nb = cmd.Get<int>( this.m_circle.NumberOfPoints.Id );
			this.InternalCommand = InternalCommandCreator.AddMeasureCircle( this.m_circle.IsVisibleInDialog, id,
				theoryCoord, theoryVector, theoryDiameter,
				measuredCoord, measuredVector, measuredDiameter,
				nb );
			// Each stored hit is localized with the theoretical alignment, and its position and
			// direction are passed both as nominal and as actual.
			BaseHoleHits hits = new BaseHoleHits( this.Command, this.m_circle.Id );
			foreach( BasicHit hit in hits.Hits )
			{
				Point3 coord = this.Command.TheoAlign.GetLocalizedPoint( hit.Coord );
				Point3 dir = this.Command.TheoAlign.GetLocalizedVector( hit.Vector );
				InternalCommandCreator.AddBasicHit( this.m_circle.IsVisibleInDialog, coord, dir, coord, dir );
			}

			// This closes the feature opened by AddMeasureCircle; the hits must be added between
			// the two calls.
			InternalCommandCreator.EndMeasureFeature( this.m_circle.IsVisibleInDialog );

			// The feature is registered under its resolved id before being linked to the internal
			// command.
			this.Command.InternalAligns.AddFeature( id );
			this.Command.InternalAligns.AddCommand( id, this.InternalCommand );
		}

		/// <summary>	
		/// Method that returns a serializable object that will be maintained in the ESF registry for future executions.
		/// Mandatory implementation. 
		/// </summary>	
		/// <returns>A serializable <c>XmlAddToList</c> object</returns>
		public XmlAddToList ToSerializable()
		{
			// Nothing is kept in the registry for this command.
			return null;
		}
		/// <summary>
		///	Used for clash detection in On-Line mode 
		/// </summary>	
		/// <returns>The theoretical coordinate XYZ</returns>	
		/// <remarks>
		/// <para>Used to enhance the clash detection: Standard clash detection use the command current location. Here we use the theoretical coordinate.</para>
		/// </remarks>
		public Point3 ProbePosition()
		{
			// This returns the stored theoretical coordinate without localization or thickness.
			return Command.Get<Point3>( this.m_circle.TheoCoord );
		}

	}
}
