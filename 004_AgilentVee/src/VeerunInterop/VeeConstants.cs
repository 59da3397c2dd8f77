using System;
using Agilent.Vee.ObjectModel;

namespace Agilent.Vee.VeerunInterop
{
	/// <summary>
	/// Numbers that the engine and the managed side share: library kinds, program explorer
	/// kinds, the kinds of object that appCreateDeviceConfigPinout creates, and the engine's
	/// codes for the execution mode and the product flavor.
	/// </summary>
	public static class VeeConstants
	{
		#region Library kinds (rootCtxGetLibrariesOfType, RaiseLibraryLoadedEvent)
		public const int def_USER_FUNC_LOCAL = 0;
		public const int def_USER_FUNC_EXTERNAL = 1;
		public const int def_USER_FUNC_RPC = 2;
		public const int def_USER_FUNC_DLL = 3;
		#endregion

		#region Program explorer kinds (appPrintFromPETYPEstartContext and its kin)
		public const int PE_TYPE_LOCALLIB = 1;
		public const int PE_TYPE_EXTERNALLIB = 2;
		public const int PE_TYPE_EXTERNALLIBALL = 3;
		#endregion

		#region Object kinds (appCreateDeviceConfigPinout)
		public const short def_OPERATOR = 1;
		public const short def_IF_THEN_ELSE = 2;
		public const short def_GET_VARIABLE = 3;
		public const short def_SET_VARIABLE = 4;
		#endregion

		#region Execution mode codes (slnGetCompatMode, slnSetCompatMode)
		private const short c_compatVee3 = 3;
		private const short c_compatVee4 = 4;
		private const short c_compatVee5 = 5;
		private const short c_compatVee67 = 6;
		private const short c_compatVee8 = 8;
		private const short c_compatVee85 = 85;

		/// <summary>
		/// Turns the engine's compatibility code into the execution mode; a code it does not
		/// know (0 when no program has set one) is the current mode, VEE85.
		/// </summary>
		public static ExecutionMode ConvertShortToExecutionMode(short compatMode)
		{
			switch (compatMode)
			{
				case c_compatVee3: return ExecutionMode.VEE3;
				case c_compatVee4: return ExecutionMode.VEE4;
				case c_compatVee5: return ExecutionMode.VEE5;
				case c_compatVee67: return ExecutionMode.VEE67;
				case c_compatVee8: return ExecutionMode.VEE8;
				default: return ExecutionMode.VEE85;
			}
		}

		/// <summary>
		/// Turns an execution mode into the engine's compatibility code.
		/// </summary>
		public static short ConvertExecutionModeToShort(ExecutionMode mode)
		{
			switch (mode)
			{
				case ExecutionMode.VEE3: return c_compatVee3;
				case ExecutionMode.VEE4: return c_compatVee4;
				case ExecutionMode.VEE5: return c_compatVee5;
				case ExecutionMode.VEE67: return c_compatVee67;
				case ExecutionMode.VEE8: return c_compatVee8;
				default: return c_compatVee85;
			}
		}
		#endregion

		#region Flavor codes (veerunApplyFlavor, appGetVeeFlavor)
		private const int c_flavorVeePro = 0;
		private const int c_flavorVeeClassic = 1;
		private const int c_flavorVeeExpress = 2;
		private const int c_flavorVeeRunOnly = 3;
		private const int c_flavorVeeStudent = 4;

		/// <summary>
		/// Turns the engine's flavor code into the product edition; the classic and any unknown
		/// flavor are the professional edition.
		/// </summary>
		public static ProductEdition ConvertIntToProductEdition(int flavor)
		{
			switch (flavor)
			{
				case c_flavorVeeExpress: return ProductEdition.Express;
				case c_flavorVeeRunOnly: return ProductEdition.VeeRun;
				case c_flavorVeeStudent: return ProductEdition.VeeStudent;
				default: return ProductEdition.VeePro;
			}
		}
		#endregion
	}
}
