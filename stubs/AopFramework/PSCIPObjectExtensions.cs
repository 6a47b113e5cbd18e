// Stand-in for Interop.PSCIPObjectExtensions, the host's interop of a module's CIP object, which
// can't be had here: the IxnoVel helpers only cast a module to it.
namespace Interop.PSCIPObjectExtensions
{
    public interface ICIPObject
    {
    }
}
