/*
 * Singleton that keeps a registry of rotary tables keyed by type, stores the selected type in an
 * INI settings section, and forwards commands and status reads to the selected table.
 * AddRotaryTable registers a table and subscribes to its angle events, which the controller
 * re-raises with that table as sender; RemoveRotaryTable unsubscribes it. RotaryTableChanged fires
 * when the selection is set or the settings manager loads a new file. The selection is re-read
 * from settings on every access, so each call goes to whatever type is stored at that moment.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using TalroLin.Utils.Log4Net;
using TalroLin.Utils.Settings;
using TalroLin.Utils.Settings.IniFiles;
using TalroLin.USB_Framework.Devices;

#endregion

namespace TalroLin.RotaryTable.RotaryTables {
	public class RotaryTableController
	{
		/// <summary>
		/// Built by the static initializer; the private constructor keeps this the only instance.
		/// </summary>
		private readonly static RotaryTableController m_Instance = new RotaryTableController();

		private ISettingsManager m_SettingsManager;

		private ILogService m_LogService;

		private Dictionary<RotaryTableType, IRotaryTable> m_RotaryTables;

		public static RotaryTableController Instance
		{
			get
			{
				return m_Instance;
			}
		}

		public RotaryTableType SelectedRotaryTableType
		{
			get
			{
				// Defaults to the simulated table when the settings file has no RotaryTableType
				// entry. The stored value is cast without checking that it is a registered type.
				return (RotaryTableType)m_SettingsManager.GetIntValue("RotaryTableType", (int)RotaryTableType.Simulation_Table);
			}
			set
			{
				// The event is raised even when the stored value does not change.
				m_SettingsManager.SetIntValue("RotaryTableType", (int)value);
				if (this.RotaryTableChanged != null)
				{
					this.RotaryTableChanged(this, new EventArgs());
				}
			}
		}

		public double CurrentAngle
		{
			get
			{
				return this.SelectedRotaryTable.CurrentAngle;
			}
		}

		public bool IsReady
		{
			get
			{
				return this.SelectedRotaryTable.IsReady;
			}
		}

		public PositioningStatusMotion Status
		{
			get
			{
				return this.SelectedRotaryTable.Status;
			}
		}

		public IList<RotaryTableType> AvailableRotaryTables
		{
			get
			{
				// Copies the keys into a new list, so callers cannot alter the registry through
				// it.
				return this.m_RotaryTables.Keys.ToList();
			}
		}

		/// <summary>
		/// Yields null when no table is registered under the stored type; the forwarding members
		/// use it unchecked, so register a table for the selected type first.
		/// </summary>
		private IRotaryTable SelectedRotaryTable
		{
			get
			{
				if (this.m_RotaryTables.ContainsKey(this.SelectedRotaryTableType))
				{
					return this.m_RotaryTables[this.SelectedRotaryTableType];
				}
				else
				{
					return null;
				}

			}
		}

		private RotaryTableController()
		{
			m_SettingsManager = new IniSettingsManager("Rotary Table", "Setup");
			m_SettingsManager.NewFileLoaded += new EventHandler<TalroLin.Utils.Events.SettingChangedEventArgs>(m_SettingsManager_NewFileLoaded);
			m_LogService = new FileLogService(typeof(RotaryTableController));
			m_RotaryTables = new Dictionary<RotaryTableType, IRotaryTable>();
		}

		public void SetAngleToZero()
		{
			this.SelectedRotaryTable.SetAngleToZero();
		}

		public void GotoAngle(double angle)
		{
			m_LogService.Info("Start moving to angle '" + angle.ToString() + "'");
			this.SelectedRotaryTable.Start(angle);
		}

		public void Stop()
		{
			this.SelectedRotaryTable.Stop();
		}

		public void AddRotaryTable(RotaryTableType type, IRotaryTable table)
		{
			// Add throws on a duplicate type before any handler is attached, leaving the first
			// table registered.
			m_RotaryTables.Add(type, table);
			table.ActualAngleChanged += new EventHandler(RotaryTable_ActualAngleChanged);
			table.AngleReached += new EventHandler(RotaryTable_AngleReached);
		}

		public void RemoveRotaryTable(RotaryTableType type)
		{
			if (m_RotaryTables.ContainsKey(type))
			{
				// A new delegate over the same method and target compares equal, so this detaches
				// the handler added in AddRotaryTable.
				m_RotaryTables[type].ActualAngleChanged -= new EventHandler(RotaryTable_ActualAngleChanged);
				m_RotaryTables[type].AngleReached -= new EventHandler(RotaryTable_AngleReached);

				m_RotaryTables.Remove(type);
			}
		}

		public event EventHandler RotaryTableChanged;

		public event EventHandler ActualAngleChanged;

		public event EventHandler AngleReached;

		private void m_SettingsManager_NewFileLoaded(object sender, TalroLin.Utils.Events.SettingChangedEventArgs e)
		{
			if (this.RotaryTableChanged != null)
			{
				this.RotaryTableChanged(this, new EventArgs());
			}
		}

		private void RotaryTable_AngleReached(object sender, EventArgs e)
		{
			// Logs the angle of the table that reached it, which need not be the selected one.
			m_LogService.Info("Angle reached:" + ((IRotaryTable)sender).CurrentAngle.ToString());

			if (this.AngleReached != null)
			{
				this.AngleReached(sender, e);
			}
		}

		private void RotaryTable_ActualAngleChanged(object sender, EventArgs e)
		{
			if (this.ActualAngleChanged != null)
			{
				this.ActualAngleChanged(sender, e);
			}
		}
	}
}
