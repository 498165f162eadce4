namespace S71200Comm
{
	/// <summary>
	/// Operating states that Device.GetCPUState returns. STOP and RUN keep the values 4 and 8 that
	/// NetworkProperties compares with.
	/// </summary>
	internal class CPUStates
	{
		public const int TYPE_CPUSTATE_NOTSUPPORTED = 0;
		public const int TYPE_CPUSTATE_STOPFWUPDATE = 1;
		public const int TYPE_CPUSTATE_STOPSELFINITIALIZATION = 2;
		public const int TYPE_CPUSTATE_STOP = 4;
		public const int TYPE_CPUSTATE_STARTUP = 6;
		public const int TYPE_CPUSTATE_RUN = 8;
		public const int TYPE_CPUSTATE_RUNREDUNDANT = 9;
		public const int TYPE_CPUSTATE_HALT = 10;
		public const int TYPE_CPUSTATE_LINKUP = 11;
		public const int TYPE_CPUSTATE_UPDATE = 12;
		public const int TYPE_CPUSTATE_DEFECTIVE = 13;
		public const int TYPE_CPUSTATE_ERRORSEARCH = 14;
		public const int TYPE_CPUSTATE_NOPOWER = 15;
		public const int TYPE_CPUSTATE_CIR = 16;
		public const int TYPE_CPUSTATE_STOPWITHOUTODIS = 17;
		public const int TYPE_CPUSTATE_RUNODIS = 18;
	}
}
