/*
 * Derives per-channel view values from module tags: a header label such as "Ch3", and
 * phase-correction limits that depend on the channel's LineFreq enum tag.
 */
using Interop.ModuleServicesInterfaces;
using TELVEVIO.PRIVADOR.Common.Exception;
using TELVEVIO.PRIVADOR.Conversion.Helper.Garvelia.Model;

namespace TELVEVIO.PRIVADOR.Conversion.Helper.IxnoVel
{
	public class RMS : HelperBase
	{
		#region Class member functions
		public string GetAlarmsViewHeaderLabel(int chNum)
		{
			return "Ch" + chNum;
		}

		public float GetPhaseCorrectionMiniMun(int chNum)
		{
			var tagName = string.Format("Ch{0}LineFreq", chNum);
			// For chNum 2 the tag is Ch2LineFreq. Enum index 0 gives limits of -9 to 9, and any
			// other index gives -7.5 to 7.5.
			if (GetEnumValue(tagName) == 0)
			{
				return -9;
			}
			return -7.5F;
		}

		public float GetPhaseCorrectionMaxMun(int chNum)
		{
			var tagName = string.Format("Ch{0}LineFreq", chNum);
			if (GetEnumValue(tagName) == 0)
			{
				return 9;
			}
			return 7.5F;
		}
		#endregion
	}

	public struct RangeTypeValue
	{
		public float HighSignal;
		public float LowSignal;
		public float HighEngineering;
		public float LowEngineering;
	}
}
