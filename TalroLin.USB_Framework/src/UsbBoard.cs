/*
 * Owns the HID report buffers for one board and groups attached devices by their command byte.
 * ReadWriteIO sends one output report per group, built from each device's Outputbuffer after its
 * BeforeOutputbufferUpdated hook. It then reads one report and copies slices into each device's
 * Inputbuffer before calling AfterInputBufferUpdated.
 */
using System;
using System.Text;
using System.Collections.Generic;
using usbGenericHidCommunications;
using TalroLin.Utils;
using TalroLin.USB_Framework.Devices;

namespace TalroLin.USB_Framework
{
	public class UsbBoard : usbGenericHidCommunication
	{
		private byte[] outputBuffer;
		private byte[] inputBuffer;

		/// <summary>
		/// Devices sharing a command are packed into the same report at their own start addresses.
		/// </summary>
		Dictionary<byte, List<UsbDeveice>> usbDeveices;

		public UsbBoard( int vid, int pid )
			: base( vid, pid )
		{
			usbDeveices = new Dictionary<byte, List<UsbDeveice>>();
			// 65 bytes with byte 0 kept at 0 and byte 1 holding the command, so device data at
			// address N sits at index N + 1.
			outputBuffer = new byte[65];
			inputBuffer = new byte[65];
		}

		public void ReadWriteIO()
		{
			foreach( KeyValuePair<byte, List<UsbDeveice>> commandGroup in usbDeveices )
			{
				// An exception from Receive ends the loop, so later groups are skipped for this
				// cycle.
				Send( commandGroup.Key );
				Receive( commandGroup.Key );
			}
		}

		public void AddUsbDeveice( UsbDeveice deveice )
		{
			if( usbDeveices.ContainsKey( deveice.Command ) )
			{
				usbDeveices[deveice.Command].Add( deveice );
			}
			else
			{
				usbDeveices.Add( deveice.Command, new List<UsbDeveice>() );
				usbDeveices[deveice.Command].Add( deveice );
			}
		}
		public void RemoveUsbDeveice( UsbDeveice deveice )
		{
			// A device whose command has no group makes the indexer throw KeyNotFoundException; an
			// emptied group is removed so ReadWriteIO stops sending it.
			usbDeveices[deveice.Command].Remove( deveice );
			if( usbDeveices[deveice.Command].Count == 0 )
			{
				usbDeveices.Remove( deveice.Command );
			}
		}

		private bool Send( byte command )
		{
			foreach( UsbDeveice deveice in usbDeveices[command] )
			{
				if( deveice.Outputbuffer != null )
				{
					deveice.BeforeOutputbufferUpdated( this, new EventArgs() );
					for( int i = 0; i < deveice.Outputbuffer.Length; i++ )
					{
						outputBuffer[deveice.OutputStartAddress + i + 1] = deveice.Outputbuffer[i];
					}
				}
			}
			// Written after the device copy, so the command byte wins even if a device range
			// overlaps index 1; the buffer is shared across groups, so bytes this group doesn't
			// write keep earlier values.
			outputBuffer[0] = 0;
			outputBuffer[1] = command;
			return base.writeRawReportToDevice( outputBuffer );
		}
		private bool Receive( byte command )
		{
			bool retVal = base.readSingleReportFromDevice( ref inputBuffer );
			// A report echoing a different command is raised as an error instead of being
			// dispatched.
			if( retVal && inputBuffer[1] != command )
			{
				throw new Exception( "Incorrect Responce Received from USB Board" );
			}
			if( retVal )
			{
				foreach( UsbDeveice deveice in usbDeveices[command] )
				{
					if( deveice.Inputbuffer != null )
					{
						for( int i = 0; i < deveice.Inputbuffer.Length; i++ )
						{
							deveice.Inputbuffer[i] = inputBuffer[deveice.InputStartAddress + i + 1];
						}
						deveice.AfterInputBufferUpdated( this, new EventArgs() );
					}
				}
			}
			return retVal;
		}

		public string collectDebug()
		{
			byte[] o = new byte[65];
			byte[] i = new byte[65];
			o[0] = 0;
			o[1] = 0x10;
			this.writeRawReportToDevice( o );
			this.readSingleReportFromDevice( ref i );
			// Byte 1 holds the text length and the ASCII text starts at byte 2; e.g. a length of 5
			// returns bytes 2–6.
			if( i[1] == 0 )
			{
				return String.Empty;
			}
			return Encoding.ASCII.GetString( i, 2, i[1] );
		}

	}
}
