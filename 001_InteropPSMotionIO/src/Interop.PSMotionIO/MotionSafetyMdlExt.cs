/*
 * COM interface exposing IMotionSafetyAdvanced; constructing it with new creates a
 * MotionSafetyMdlExtClass instance.
 */
namespace Interop.PSMotionIO
{
  using System.Runtime.InteropServices;

  [ComImport, Guid("F4713AF2-830A-4E5C-9C3D-09D2920CFB0E"), CoClass(typeof(MotionSafetyMdlExtClass))]
  public interface MotionSafetyMdlExt : IMotionSafetyAdvanced
  {
  }
}
