/*
 * COM interface joining IMotion calls and axis events; new creates MotionMdlExtClass.
 */
namespace Interop.PSMotionIO
{
  using System.Runtime.InteropServices;

  [ComImport, Guid("98D83E94-79F2-414A-80E2-9390F087EC9B"), CoClass(typeof(MotionMdlExtClass))]
  public interface MotionMdlExt : IMotion, _IMotionEvents_Event
  {
  }
}
