/*
 * Keeps one compile-time constant: the title text for warning messages.
 */
namespace TELVEVIO.PRIVADOR.Conversion.Helper.Garvelia.Model
{
	public static class GarveliaAnalogResource
	{
		public const string MessageTitleWarning = "Warning";
	}
}
