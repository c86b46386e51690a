using CytaVik.Scripting;
using CytaVik.Toolkit.Command;
using CytaVik.Toolkit.Command.CommandData;
using CytaVik.Toolkit.Exceptions;
using CytaVik.Toolkit.Execution;
using CytaVik.Toolkit.Graphics;
using CytaVik.Toolkit.MathTools;
using CytaVik.Toolkit.MathTools.Reshaper;
using CytaVik.Toolkit.MathTools.Reshaper.VWMM;

namespace CytaVik.QuataBex
{
	/// <summary>
	/// Class <c>ExecScanRoundslot</c> contains ESF's commando description, parameters and behaviors.
	/// </summary>
	/// <remarks>
	/// <para><c>ExecScanRoundslot</c> implements the interface <c>IExecutionToolkitCommand</c>, <c>IAfterExecutableToolkitCommand</c>, <c>IScriptingCommand</c> and <c>ICommandMoveProbe</c></para>
	/// </remarks>
	public class ExecScanRoundslot : IExecutionToolkitCommand, IAfterExecutableToolkitCommand, IScriptingCommand, ICommandMoveProbe
	{
		/// <summary>
		/// Holds the part-program names of the slot's theoretical and measured values; the actual
		/// values are read through Command when needed.
		/// </summary>
		RoundSlotInfo m_slot; 
		/// <summary>
		/// Each string is a parameter name, and DoExecute resolves it when it runs; FromAbove and
		/// FromBelow are extra offsets that the sibling command without offsets does not have.
		/// </summary>
		private string m_PointCloudName, m_SmoothingFactor, m_MaxDistBetweenPoints, m_MaxAvgDistance, m_ForceComputation, m_Cylinder1, m_Cylinder2, m_FromAbove, m_FromBelow;
		private double length;
		private double width;
		/// <summary>
		/// xyz, ijk, i2j2k2, length and width are seeded with the theoretical values, refined in
		/// place by the fit and read in DoAfterExecute, so DoExecute must run first.
		/// </summary>
		private Point3 xyz = new Point3();
		private Point3 ijk = new Point3();
		private Point3 i2j2k2 = new Point3();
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
		/// Initializes a new instance of the <see cref="ExecScanRoundslot"/> class.
		/// </summary>
		/// <param name="slot"><c>RoundSlotInfo</c> Measurments infromations.</param>
		/// <param name="PointCloudName"><c>string</c> PointCloudName indicate the name of the fonction.</param>
		/// <param name="SmoothingFactor"><c>string</c> SmoothingFactor</param>
		/// <param name="MaxDistBetweenPoints"><c>string</c> MaxDistBetweenPoints label</param>
		/// <param name="MaxAvgDistance"><c>string</c> MaxAvgDistance label</param>
		/// <param name="ForceComputation"><c>string</c> Force Computation label</param>
		/// <param name="Cylinder1"><c>string</c> The name of Cylinder1.</param>
		/// <param name="Cylinder2"><c>string</c> The name of Cylinder2.</param>
		/// <param name="FromAbove"><c>string</c> Offset from above</param>
		/// <param name="FromBelow"><c>string</c> Offset from below</param>
		public ExecScanRoundslot(RoundSlotInfo slot, string PointCloudName, string SmoothingFactor, string MaxDistBetweenPoints, string MaxAvgDistance, string ForceComputation, string Cylinder1, string Cylinder2, string FromAbove, string FromBelow )
		{
			this.m_slot = slot;
			this.m_PointCloudName = PointCloudName;
			this.m_SmoothingFactor = SmoothingFactor;
			this.m_MaxDistBetweenPoints = MaxDistBetweenPoints;
			this.m_MaxAvgDistance = MaxAvgDistance;
			this.m_ForceComputation = ForceComputation;
			this.m_Cylinder1 = Cylinder1;
			this.m_Cylinder2 = Cylinder2;
			this.m_FromAbove = FromAbove;
			this.m_FromBelow = FromBelow;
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
			string PointCloudName = Command.Get<string>(m_PointCloudName);
			double SmoothingFactor = Command.Get<double>( m_SmoothingFactor );
			double MaxDistBetweenPoints = Command.Get<double>( m_MaxDistBetweenPoints );
			double MaxAvgDistance = Command.Get<double>( this.m_MaxAvgDistance );
			bool ForceComputation = Command.Get<bool>( this.m_ForceComputation );
			double Cylinder1 = Command.Get<double>( this.m_Cylinder1 );
			double Cylinder2 = Command.Get<double>( this.m_Cylinder2 );
			double FromAbove = Command.Get<double>( this.m_FromAbove );
			double FromBelow = Command.Get<double>( this.m_FromBelow );

			// The start values are global target coordinates, since the fit works on the point
			// cloud in that frame.
			this.xyz = LocalizeCoordinates.GetGlobalTargetCoord( Command, this.m_slot.TheoCoord );
			this.ijk = LocalizeCoordinates.GetGlobalTargetVector( Command, this.m_slot.TheoVector );
			// The nominal position is moved by the material thickness along ijk before fitting,
			// and DoAfterExecute reverses this with RemoveThickness.
			this.xyz = ActualThicknessExtension.ApplyThickness( this.m_slot, this.Command, this.xyz, this.ijk );
			this.i2j2k2 = LocalizeCoordinates.GetGlobalTargetVector( Command, this.m_slot.TheoAxisVector );
			this.length = Command.Get<double>( this.m_slot.TheoLength );
			this.width = Command.Get<double>( this.m_slot.TheoWidth );

			// This builds the processing request with the offset variant and passes the two
			// offsets; the fit call below is still computeMeasuredRoundslotFeature.
			InputParameters Ip = new InputParameters( ProcessingName.ComputeMeasuredRoundslotWithOffset );
			Ip.SetValue( InputParameterId.CylinderLength1, Cylinder1 );
			Ip.SetValue( InputParameterId.CylinderLength2, Cylinder2 );
			Ip.SetValue( InputParameterId.OffsetFromAbove, FromAbove );
			Ip.SetValue( InputParameterId.OffsetFromBelow, FromBelow );
			Ip.SetValue( InputParameterId.MaxAvgDistance, MaxAvgDistance );
			Ip.SetValue( InputParameterId.MaxPointToPointDistance, MaxDistBetweenPoints );
			Ip.SetValue( InputParameterId.ForceComputation, ForceComputation );
			Ip.SetValue( InputParameterId.SmoothingFactor, SmoothingFactor );
			if( Command.AppDefaults.EnableLoggingOpticalMeasurement && System.IO.Directory.Exists( Command.AppDefaults.LoggingOpticalMeasurementPath ) )
			{
				Ip.SetValue( InputParameterId.EnableLogging, true );
				Ip.SetValue( InputParameterId.LoggingPath, Command.AppDefaults.LoggingOpticalMeasurementPath );
			}

			// Cylinder2 + 5 and 5 are passed as two extra bounds around the fit; all five ref
			// values go in as start guesses and come back fitted.
			ExitCode status = Command.CommandManager.PartProgramManager.MathToolsManager.computeMeasuredRoundslotFeature( PointCloudName, Ip, Cylinder2 + 5, 5, ref this.xyz, ref this.ijk, ref this.i2j2k2, ref this.length, ref this.width );

			// When ForceComputation is set, IsResultValid may accept a status that would otherwise
			// fail, so the fitted values can still be stored.
			if( !ResharperSDK.IsResultValid( status, ForceComputation ) )
				throw new ExecutionException( Command.ID + ": " + ResharperSDK.GetErrorString( status ) );

			// Unlike the NM variant, no ActlThickness shift is made here, so the position keeps
			// only the ApplyThickness and RemoveThickness pair.
			return true;
		}

		/// <summary>
		/// This must run after DoExecute; it removes the thickness applied before the fit and
		/// writes all five fitted values to the measured parameters.
		/// </summary>
		void IAfterExecutableToolkitCommand.DoAfterExecute( object i_ExecutionData )
		{
			this.xyz = ActualThicknessExtension.RemoveThickness( this.m_slot, this.Command, this.xyz, this.ijk );
			Command.Set( m_slot.MeasCoord, this.xyz );
			Command.Set( m_slot.MeasVector, this.ijk );
			Command.Set( m_slot.MeasAxisVector, this.i2j2k2 );
			Command.Set( m_slot.MeasLength, length );
			Command.Set( m_slot.MeasWidth, width );
		}

		/// <summary>
		///	Creates the internal list of sub-commands that comprise the complete measuring action.
		/// </summary>	
		public void AddCommandToInternalList( bool CreatePCDCommand )
		{
			IQuataBex cmd = this.Command;
			string id = cmd.Get<string>( m_slot.Id );
			// Values for the internal command use local coordinates, unlike DoExecute, which uses
			// global coordinates.
			Point3 theoryCoord = LocalizeCoordinates.GetLocalTheoCoord( this.Command, this.m_slot.TheoCoord );
			Point3 theoryVector = LocalizeCoordinates.GetLocalTheoVector( this.Command, this.m_slot.TheoVector );
			Point3 theoryAxisVector = LocalizeCoordinates.GetLocalTheoVector( this.Command, this.m_slot.TheoAxisVector );
			double theoryLength = cmd.Get<double>( this.m_slot.TheoLength );
			double theoryWidth = cmd.Get<double>( this.m_slot.TheoWidth );
			Point3 measuredCoord = LocalizeCoordinates.GetLocalTargetCoord( this.Command, this.m_slot.MeasCoord );
			Point3 measuredVector = LocalizeCoordinates.GetLocalTargetVector( this.Command, this.m_slot.MeasVector );
			Point3 measuredAxisVector = LocalizeCoordinates.GetLocalTargetVector( this.Command, this.m_slot.MeasAxisVector );
			double measuredLength = cmd.Get<double>( this.m_slot.MeasLength );
			double measuredWidth = cmd.Get<double>( this.m_slot.MeasWidth );
			int nb = cmd.Get<int>( this.m_slot.NumberOfPoints.Id );
			this.InternalCommand = InternalCommandCreator.AddMeasureRoundslot( this.m_slot.IsVisibleInDialog, id,
				theoryCoord, theoryVector, theoryAxisVector, theoryLength, theoryWidth,
				measuredCoord, measuredVector, measuredAxisVector, measuredLength, measuredWidth,
				nb );
			// Each stored hit is localized with the theoretical alignment, and its position and
			// direction are passed both as nominal and as actual.
			BaseHoleHits hits = new BaseHoleHits( this.Command, this.m_slot.Id );
			foreach( BasicHit hit in hits.Hits )
			{
				Point3 coord = this.Command.TheoAlign.GetLocalizedPoint(hit.Coord);
				Point3 dir = this.Command.TheoAlign.GetLocalizedVector(hit.Vector);
				InternalCommandCreator.AddBasicHit( this.m_slot.IsVisibleInDialog, coord, dir, coord, dir );
			}

			// This closes the feature opened by AddMeasureRoundslot; the hits must be added
			// between the two calls.
			InternalCommandCreator.EndMeasureFeature( this.m_slot.IsVisibleInDialog );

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
			return Command.Get<Point3>( this.m_slot.TheoCoord );
		}

	}
}
