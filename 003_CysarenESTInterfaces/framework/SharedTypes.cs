// The event log helper that part 003 calls in Cysaren.Diagnostics is the one 011 holds.
global using SimpleWindowsEventLog = Cysaren.EST.Interfaces.Shared.CysarenUtilsReplacement.Diagnostics.SimpleWindowsEventLog;
