/*
 * Drives a servo axis over a USB board by planning a trapezoidal motion profile on the host and
 * streaming setpoints to the board. Start plans the acceleration, constant-speed and deceleration
 * phases from the target and the settings. UpdateMotionTraject then runs again from
 * BeforeOutputbufferUpdated on every board write and turns elapsed time into an intermediate
 * target. That target goes into the output buffer next to the final target, the PID factors and
 * the PWM limits. AfterInputBufferUpdated reads back status, the echoed command, motor power and
 * PID terms, clears the command once it is echoed, and raises PositionReached when a move ends.
 */
using System;
using TalroLin.Utils.Settings;

namespace TalroLin.USB_Framework.Devices
{
	/// <summary>
	/// Position source for the servo; Unscale maps a position in the encoder's units back to the
	/// raw value that is sent to the board as a 32-bit integer.
	/// </summary>
	public interface IEncoder
	{
		double Position { get; }
		string UnitPosition { get; }
		double ActualSpeed { get; }
		string UnitSpeed { get; }
		double Unscale( double ScaledPosition );
	}

	/// <summary>
	/// Written to Outputbuffer[0]; the board echoes it in Inputbuffer[1], and
	/// AfterInputBufferUpdated resets it to Idle once the echo matches.
	/// </summary>
	public enum PositioningCommandUSB
	{
		Idle = 0x00,
		Start = 0x01,
		Stop = 0x02,
	}
	/// <summary>
	/// Cast straight from Inputbuffer[0]; PositionReached together with an Idle echo ends a move.
	/// </summary>
	public enum PositioningStatusUSB
	{
		Idle = 0x00,
		Positioning = 0x01,
		Stopped = 0x02,
		PositionReached = 0x04,
	}

	/// <summary>
	/// Host-side phase of the planned profile; the shown code only ever sets Idle, RampingUp,
	/// ConstantSpeed and RampingDown.
	/// </summary>
	public enum PositioningStatusMotion
	{
		Idle = 0x00,
		RampingUp = 0x01,
		ConstantSpeed = 0x02,
		RampingDown = 0x03,
		PositionReached = 0x04,
		Positioning = 0x05,
		Stop = 0x06,
	}

	public class MotorServo : UsbDeveice, ISettingsEnabled
	{
		//Settings
		private double m_AccSpeed = 5;
		private double m_DeccSpeed = 5;
		private double m_Speed = 15;
		private int m_MinimumPWMPower = 10;
		private int m_MaximumPWMPower = 100;
		private byte m_P_Factor = 20;
		private byte m_I_Factor = 5;
		private byte m_D_Factor = 0;

		//Other members
		private IEncoder m_Encoder;
		private PositioningStatusUSB m_StatusUSB;
		private PositioningStatusMotion m_StatusMotion;

		/// <summary>
		/// Signed PID terms reported by the board, decoded from Inputbuffer[3] and Inputbuffer[4].
		/// </summary>
		private int m_PTermPIDController;
		private int m_ITermPIDController;

		/// <summary>
		/// The setters keep previous values; the intermediate pair feeds the speed estimate in
		/// UpdateMotionTraject.
		/// </summary>
		private double m_PrevTargetPosition;
		private double m_TargetPosition;

		private double m_PrevIntermediateTargetPosition;
		private double m_IntermediateTargetPosition;

		private int m_ActualMotorPower;
		private double m_CalculatedSpeed;

		private ISettingsManager m_SettingsManager;

		public MotorServo( byte command, int outputStartAddress, int inputStartAddress, IEncoder encoder )
			:
			base( command, inputStartAddress, 5, outputStartAddress, 14 )
		{
			m_Encoder = encoder;
			// Goes through the setter, but Idle equals the field's default value, so no
			// StatusUSBChanged is raised here.
			this.StatusUSB = PositioningStatusUSB.Idle;

		}

		#region ISettingsEnabled Members

		/// <summary>
		/// When set, every settings property below reads from and writes to it under its own key,
		/// using the private field only as the default; writes then no longer reach the field, so
		/// detaching the manager brings back the earlier field values.
		/// </summary>
		public ISettingsManager SettingsManager
		{
			get
			{
				return m_SettingsManager;
			}
			set
			{
				m_SettingsManager = value;
			}
		}


		public double AccSpeed
		{
			get
			{
				if ( this.SettingsManager != null )
				{
					return SettingsManager.GetDoubleValue( "AccSpeed", m_AccSpeed );
				}
				else
				{
					return m_AccSpeed;
				}
			}
			set
			{
				if ( this.SettingsManager != null )
				{
					SettingsManager.SetDoubleValue( "AccSpeed", value );
				}
				else
				{
					m_AccSpeed = value;
				}
			}
		}
		public double DeccSpeed
		{
			get
			{
				if ( this.SettingsManager != null )
				{
					return SettingsManager.GetDoubleValue( "DeccSpeed", m_DeccSpeed );
				}
				else
				{
					return m_DeccSpeed;
				}
			}
			set
			{
				if ( this.SettingsManager != null )
				{
					SettingsManager.SetDoubleValue( "DeccSpeed", value );
				}
				else
				{
					m_DeccSpeed = value;
				}
			}
		}
		public double Speed
		{
			get
			{
				if ( this.SettingsManager != null )
				{
					return SettingsManager.GetDoubleValue( "Speed", m_Speed );
				}
				else
				{
					return m_Speed;
				}
			}
			set
			{
				if ( this.SettingsManager != null )
				{
					SettingsManager.SetDoubleValue( "Speed", value );
				}
				else
				{
					m_Speed = value;
				}
			}
		}
		public int MinimumPWMPower
		{
			get
			{
				if ( this.SettingsManager != null )
				{
					return SettingsManager.GetIntValue( "MinimumPWMPower", m_MinimumPWMPower );
				}
				else
				{
					return m_MinimumPWMPower;
				}
			}
			set
			{
				// Clamped to 0–100 before storing, e.g. 150 becomes 100 and -5 becomes 0, so it
				// fits the single byte sent to the board.
				if ( value > 100 )
				{
					value = 100;
				}
				if ( value < 0 )
				{
					value = 0;
				}
				if ( this.SettingsManager != null )
				{
					SettingsManager.SetIntValue( "MinimumPWMPower", value );
				}
				else
				{
					m_MinimumPWMPower = value;
				}
			}
		}
		public int MaximumPWMPower
		{
			get
			{
				if ( this.SettingsManager != null )
				{
					return SettingsManager.GetIntValue( "MaximumPWMPower", m_MaximumPWMPower );
				}
				else
				{
					return m_MaximumPWMPower;
				}
			}
			set
			{
				if ( value > 100 )
				{
					value = 100;
				}
				if ( value < 0 )
				{
					value = 0;
				}
				if ( this.SettingsManager != null )
				{
					SettingsManager.SetIntValue( "MaximumPWMPower", value );
				}
				else
				{
					m_MaximumPWMPower = value;
				}
			}
		}

		public byte P_Factor
		{
			get
			{
				if ( this.SettingsManager != null )
				{
					return SettingsManager.GetByteValue( "P_Factor", m_P_Factor );
				}
				else
				{
					return m_P_Factor;
				}
			}
			set
			{
				if ( this.SettingsManager != null )
				{
					SettingsManager.SetByteValue( "P_Factor", value );
				}
				else
				{
					m_P_Factor = value;
				}
			}
		}
		public byte I_Factor
		{
			get
			{
				if ( this.SettingsManager != null )
				{
					return SettingsManager.GetByteValue( "I_Factor", m_I_Factor );
				}
				else
				{
					return m_I_Factor;
				}
			}
			set
			{
				if ( this.SettingsManager != null )
				{
					SettingsManager.SetByteValue( "I_Factor", value );
				}
				else
				{
					m_I_Factor = value;
				}
			}
		}
		public byte D_Factor
		{
			get
			{
				if ( this.SettingsManager != null )
				{
					return SettingsManager.GetByteValue( "D_Factor", m_D_Factor );
				}
				else
				{
					return m_D_Factor;
				}
			}
			set
			{
				if ( this.SettingsManager != null )
				{
					SettingsManager.SetByteValue( "D_Factor", value );
				}
				else
				{
					m_D_Factor = value;
				}
			}
		}

		#endregion

		#region Other properties
		public PositioningStatusUSB StatusUSB
		{
			get { return m_StatusUSB; }
			private set
			{
				if ( m_StatusUSB != value )
				{
					m_StatusUSB = value;
					if ( StatusUSBChanged != null )
					{
						StatusUSBChanged( this, new EventArgs() );
					}
				}
			}
		}
		public PositioningStatusMotion StatusMotion
		{
			get { return m_StatusMotion; }
			private set
			{
				if ( m_StatusMotion != value )
				{
					m_StatusMotion = value;
					if ( StatusMotionChanged != null )
					{
						StatusMotionChanged( this, new EventArgs() );
					}
				}
			}
		}

		public int PTermPIDController
		{
			get { return m_PTermPIDController; }
			private set { m_PTermPIDController = value; }
		}
		public int ITermPIDController
		{
			get { return m_ITermPIDController; }
			private set { m_ITermPIDController = value; }
		}

		public double TargetPosition
		{
			get { return m_TargetPosition; }
			private set
			{
				// Saves the old target in m_PrevTargetPosition and raises TargetPositionChanged
				// only when the value actually differs.
				if ( m_TargetPosition != value )
				{
					m_PrevTargetPosition = m_TargetPosition;
					m_TargetPosition = value;
					if ( this.TargetPositionChanged != null )
					{
						TargetPositionChanged( this, new EventArgs() );
					}
				}

			}
		}
		public double IntermediateTargetPosition
		{
			get { return m_IntermediateTargetPosition; }
			private set
			{
				// Unlike TargetPosition, this shifts the current value into the previous one on
				// every assignment, even an equal one; CalculatedSpeed depends on this pair.
				m_PrevIntermediateTargetPosition = m_IntermediateTargetPosition;
				m_IntermediateTargetPosition = value;
			}
		}

		public int ActualMotorPower
		{
			get { return m_ActualMotorPower; }
			set { m_ActualMotorPower = value; }
		}
		public double CalculatedSpeed
		{
			get { return m_CalculatedSpeed; }
			private set { m_CalculatedSpeed = value; }
		}

		public double SpeedError
		{
			get
			{
				return ( this.CalculatedSpeed - m_Encoder.ActualSpeed );
			}
		}
		/// <summary>
		/// Distance from the encoder to the moving profile setpoint, not to the final target.
		/// </summary>
		public double PositionError
		{
			get
			{
				return ( this.IntermediateTargetPosition - m_Encoder.Position );
			}
		}


		#endregion
		#region Events
		public event EventHandler StatusUSBChanged;
		public event EventHandler StatusMotionChanged;
		public event EventHandler TargetPositionChanged;
		/// <summary>
		/// Raised from AfterInputBufferUpdated when the board reports the move finished.
		/// </summary>
		public event EventHandler PositionReached;
		#endregion

		#region Other Implementation
		private DateTime m_StartTime;
		private DateTime m_PreviousUpdateTime;

		private TimeSpan m_AccelerationTime;
		private TimeSpan m_DecellerationTime;
		private TimeSpan m_ConstantSpeedTime;

		private double m_AccDistance;
		private double m_DeccDistance;
		private double m_ConstantSpeedDistance;
		private double m_TotalDistance;
		private double m_StartPosition;
		private double m_StartSpeedRampDown;

		/// <summary>
		/// Guards Start against overlapping moves and gates setpoint generation in
		/// UpdateMotionTraject.
		/// </summary>
		private bool m_IsPositioning = false;
		public void Stop()
		{
			// Only queues the Stop command; it reaches the board on the next Send and is reset to
			// Idle once echoed.
			this.Outputbuffer[0] = (byte)PositioningCommandUSB.Stop;
			m_IsPositioning = false;
			// The setpoint holds from here on, so the calculated speed falls to zero.
			this.IntermediateTargetPosition = m_IntermediateTargetPosition;
		}
		public void Start( double position )
		{
			// A Start during a move is ignored without error; Stop or a reached position must
			// clear m_IsPositioning first.
			if( m_IsPositioning )
			{
				return;
			}
			this.TargetPosition = position;
			m_StartPosition = m_Encoder.Position;
			// Distance is unsigned; UpdateMotionTraject applies the direction later by comparing
			// start and target.
			m_TotalDistance = Math.Abs( m_StartPosition - this.TargetPosition );

			// Distance and time it takes to go from zero speed to full speed.
			m_AccelerationTime = new TimeSpan( Convert.ToInt32( ( ( this.Speed / this.AccSpeed ) ) * TimeSpan.TicksPerSecond ) );
			// With the defaults Speed 15 and AccSpeed 5 this gives 3 s and 5·3·3/2 = 22.5 units;
			// deceleration gives the same with DeccSpeed 5, so moves shorter than 45 units take
			// the branch below.
			m_AccDistance = this.AccSpeed * m_AccelerationTime.TotalSeconds * m_AccelerationTime.TotalSeconds / 2;

			// Distance and time it takes to go from full speed to zero speed.
			m_DecellerationTime = new TimeSpan( Convert.ToInt32( ( ( this.Speed / this.DeccSpeed ) ) * TimeSpan.TicksPerSecond ) );
			m_DeccDistance = this.DeccSpeed * m_DecellerationTime.TotalSeconds * m_DecellerationTime.TotalSeconds / 2;

			// We now know how much we will accelerate and deccelerate. The distance may be very short 
			// and we cannot actually reach the full constand speed. If this is the case we must adjust
			// the acc & deccelleration to match.
			if( m_AccDistance + m_DeccDistance >= m_TotalDistance )
			{
				// Computed acceleration time may be innacurate, but we will use this later:
				m_AccelerationTime = new TimeSpan( Convert.ToInt32( Math.Sqrt( 2 * m_TotalDistance / ( this.AccSpeed * ( ( this.AccSpeed / this.DeccSpeed ) + 1 ) ) ) * TimeSpan.TicksPerSecond ) );
				m_AccDistance = this.AccSpeed * m_AccelerationTime.TotalSeconds * m_AccelerationTime.TotalSeconds / 2;

				// Remember at what speed we will start deccelerating:
				m_StartSpeedRampDown = m_AccelerationTime.TotalSeconds * this.AccSpeed;
				// Now we can calculate the exact time we need to deccelerate:
				m_DecellerationTime = new TimeSpan( Convert.ToInt32( Math.Sqrt( 2 * m_TotalDistance / ( this.DeccSpeed * ( ( this.DeccSpeed / this.AccSpeed ) + 1 ) ) ) * TimeSpan.TicksPerSecond ) );
				m_DeccDistance = this.DeccSpeed * m_DecellerationTime.TotalSeconds * m_DecellerationTime.TotalSeconds / 2;
				// We skip the full speed part;
				m_ConstantSpeedDistance = 0;
				m_ConstantSpeedTime = new TimeSpan( 0 );
			}
			else
			{
				// Trapezoidal profile: e.g. 100 units with the defaults leaves 100 − 22.5 − 22.5 =
				// 55 units at speed 15, about 3.67 s.
				m_StartSpeedRampDown = this.Speed;
				m_ConstantSpeedDistance = m_TotalDistance - m_AccDistance - m_DeccDistance;
				m_ConstantSpeedTime = new TimeSpan( Convert.ToInt64( m_ConstantSpeedDistance / this.Speed * TimeSpan.TicksPerSecond ) );
			}

			// Final target in the encoder's raw units goes into bytes 1–4 in BitConverter's byte
			// order.
			byte[] temp = BitConverter.GetBytes( Convert.ToInt32( this.m_Encoder.Unscale( this.TargetPosition ) ) );
			for( int i = 0; i < 4; i++ )
			{
				this.Outputbuffer[1 + i] = temp[i];
			}
			// Order matters here. The flag and start time must be set before the first
			// UpdateMotionTraject so the first setpoint is computed at elapsed zero, and the Start
			// command byte is written last.
			m_IsPositioning = true;
			m_StartTime = DateTime.Now;
			UpdateMotionTraject();
			Outputbuffer[0] = (byte)PositioningCommandUSB.Start;
		}

		protected void UpdateMotionTraject()
		{
			double distance = 0;
			// Elapsed time since Start picks the phase; the ranges are tested one after another,
			// so where boundaries overlap a later block overrides an earlier one.
			TimeSpan timeElapsed = DateTime.Now - m_StartTime;
			if( m_IsPositioning )
			{
				if( timeElapsed <= m_AccelerationTime )
				{
					distance = 0.5 * this.AccSpeed * timeElapsed.TotalSeconds * timeElapsed.TotalSeconds;
					StatusMotion = PositioningStatusMotion.RampingUp;
				}
				// With 100 units at the defaults, elapsed 5 s gives 22.5 + 2·15 = 52.5 units; in a
				// triangular move this range is empty because m_ConstantSpeedTime is zero.
				if( timeElapsed > m_AccelerationTime && timeElapsed < m_AccelerationTime + m_ConstantSpeedTime )
				{
					// Just constant:					
					distance = m_AccDistance + ( timeElapsed - m_AccelerationTime ).TotalSeconds * this.Speed;
					StatusMotion = PositioningStatusMotion.ConstantSpeed;
				}
				if( timeElapsed >= m_AccelerationTime + m_ConstantSpeedTime && timeElapsed < m_AccelerationTime + m_ConstantSpeedTime + m_DecellerationTime )
				{
					//Deceleration phase:					
					TimeSpan rampDownTime = timeElapsed - m_AccelerationTime - m_ConstantSpeedTime;
					// Starts from m_StartSpeedRampDown, the peak speed actually reached, and
					// subtracts the braking term; in the 20-unit example, 1 s into ramp-down gives
					// 10 + 10·1 − 2.5 = 17.5 units.
					distance = m_AccDistance + m_ConstantSpeedDistance + m_StartSpeedRampDown * rampDownTime.TotalSeconds - 0.5 * this.DeccSpeed * Math.Pow( rampDownTime.TotalSeconds, 2 );
					StatusMotion = PositioningStatusMotion.RampingDown;
				}
				if( timeElapsed >= m_AccelerationTime + m_ConstantSpeedTime + m_DecellerationTime )
				{
					// After the last phase the setpoint is pinned to the final target, and
					// StatusMotion keeps its value until the board reports the position reached.
					distance = Math.Abs( m_StartPosition - this.TargetPosition );
				}
				// Deduce target position from distance:
				if( m_StartPosition < this.TargetPosition )
				{
					// The distance is added or subtracted by direction, so the setpoint moves from
					// the start toward the target either way.
					this.IntermediateTargetPosition = m_StartPosition + distance;
				}
				else
				{
					this.IntermediateTargetPosition = m_StartPosition - distance;
				}

				// Intermediate setpoint in raw units goes into bytes 5–8 and is refreshed before
				// every write while positioning.
				byte[] temp = BitConverter.GetBytes( Convert.ToInt32( m_Encoder.Unscale( this.IntermediateTargetPosition ) ) );
				for( int i = 0; i < 4; i++ )
				{
					this.Outputbuffer[5 + i] = temp[i];
				}
			}
			// Calculate the speed: (difference position) / (difference time)
			TimeSpan deltaTime = DateTime.Now - m_PreviousUpdateTime;
			// Speed is the setpoint change since the last call divided by the real time between
			// calls. A zero interval keeps the old value rather than dividing by zero.
			// m_PreviousUpdateTime starts at DateTime.MinValue, so the first interval is very
			// large.
			if( deltaTime.TotalSeconds != 0 )
			{
				this.CalculatedSpeed = ( m_IntermediateTargetPosition - m_PrevIntermediateTargetPosition ) / deltaTime.TotalSeconds;
			}
			m_PreviousUpdateTime = DateTime.Now;
		}
		#endregion

		#region Override from UsbDevice
		/// <summary>
		/// Runs just before the board copies this device's buffer into the report, so the PID
		/// factors, PWM limits and setpoint reflect the current settings and elapsed time.
		/// </summary>
		internal override void BeforeOutputbufferUpdated( object sender, EventArgs e )
		{
			this.Outputbuffer[9] = this.P_Factor;
			this.Outputbuffer[10] = this.I_Factor;
			this.Outputbuffer[11] = this.D_Factor;
			this.Outputbuffer[12] = Convert.ToByte( this.MaximumPWMPower );
			this.Outputbuffer[13] = Convert.ToByte( this.MinimumPWMPower );
			UpdateMotionTraject();

		}
		internal override void AfterInputBufferUpdated( object sender, EventArgs e )
		{
			// Only a response that echoes the current command is accepted; any other response is
			// ignored until the board catches up.
			if( Inputbuffer[1] == Outputbuffer[0] )
			{
				// Clearing the command after its echo makes Start and Stop one-shot; the next echo
				// is then Idle.
				Outputbuffer[0] = Convert.ToByte( PositioningCommandUSB.Idle );
				StatusUSB = (PositioningStatusUSB)Inputbuffer[0];
				// Check position reached;
				if( m_IsPositioning && Inputbuffer[1] == Convert.ToByte( PositioningCommandUSB.Idle ) && this.StatusUSB == PositioningStatusUSB.PositionReached )
				{
					// This branch needs the Idle echo, so the reached status counts only after the
					// Start command has been acknowledged and cleared.
					m_IsPositioning = false;
					this.StatusMotion = PositioningStatusMotion.Idle;
					if( PositionReached != null )
					{
						PositionReached( this, new EventArgs() );
					}
				}

				this.ActualMotorPower = Inputbuffer[2];
				// Two's-complement decode of a signed byte: 0xFE becomes 254 − 256 = -2, while
				// 0x7F stays 127.
				if( Inputbuffer[3] > 0x7F )
				{
					this.PTermPIDController = Convert.ToSByte( Inputbuffer[3] - 0x0100 );
				}
				else
				{
					this.PTermPIDController = Convert.ToSByte( Inputbuffer[3] );
				}
				if( Inputbuffer[4] > 0x7F )
				{
					this.ITermPIDController = Convert.ToSByte( Inputbuffer[4] - 0x0100 );
				}
				else
				{
					this.ITermPIDController = Convert.ToSByte( Inputbuffer[4] );
				}
			}
		}




		#endregion

	}
}
