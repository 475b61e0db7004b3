/*
 * Performs one-time agent setup: it names the Windows event log source and hooks assembly
 * resolution into the current AppDomain. Both public methods use double-checked locking on one
 * shared lock, so each setup runs at most once even with concurrent callers. The two methods are
 * independent of each other.
 */
using System;
using System.Diagnostics;
using Cysaren.EST.Interfaces.Shared.CysarenUtilsReplacement.Diagnostics;
using Cysaren.EST.Interfaces.Shared.CysarenUtilsReplacement.Utils;
using Cysaren.EST.Interfaces.Shared;
using Cysaren.EST.Exchange.Agent.Shared.Properties;

namespace Cysaren.EST.Exchange.Agent.Shared
{
	/// <summary>
	/// Initializes agent framework, e.g. log with correct name.
	/// </summary>
	public static class AgentInitializationHelper
	{
		/// <summary>
		/// Read outside the lock as a fast path. It is set only after the log name is assigned and
		/// the first entry is written.
		/// </summary>
		private static bool m_LogInitialized = false;

		private static bool m_AssemblyResolvedRegistered = false;

		/// <summary>
		/// Both initializers share this lock. One may briefly wait on the other, but neither takes
		/// it while already holding it.
		/// </summary>
		private static readonly object cInitializationLock = new object();

		/// <summary>
		/// Initlizes log framework
		/// </summary>
		public static void InitializeLog()
		{
			if (m_LogInitialized)
				return;
			lock (cInitializationLock)
			{
				// Checked again inside the lock because another thread may have finished
				// initializing between the first check and taking the lock.
				if (m_LogInitialized)
					return;

                SimpleWindowsEventLog.Name = Constants.AppVarExchangeServerToolbox;
                SimpleWindowsEventLog.AlternativeName = GeneralConstants.LogAlternativeName;
                SimpleWindowsEventLog.Write("EstAgent Log initialized!", EventLogEntryType.Information, true);

				// The flag is set last, so if Write throws it stays false and the next call tries
				// again.
				m_LogInitialized = true;
			}
		}


		/// <summary>
		/// Registers AssembleResolve event to resolver assemblies from gac
		/// </summary>
		public static void RegisterAssemblyResolveEvent()
		{
			if (m_AssemblyResolvedRegistered)
				return;

			lock (cInitializationLock)
			{
				// Without this flag, each call would subscribe the handler to AssemblyResolve
				// again.
				if (m_AssemblyResolvedRegistered)
					return;

				AssemblyResolver.OnAssemblyResolveFailedAction = (errorMessage) =>
				{
					SimpleWindowsEventLog.Write(errorMessage, EventLogEntryType.Error);
				};
				AppDomain.CurrentDomain.AssemblyResolve += AssemblyResolver.OnCurrentDomainEstAssemblyResolve;

				m_AssemblyResolvedRegistered = true;
			}
		}
	}
}
