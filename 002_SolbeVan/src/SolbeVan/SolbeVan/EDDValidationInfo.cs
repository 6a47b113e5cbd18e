/*
 * Bundles a validation check's inputs: device identifiers, file path, manufacturer, database root
 * and a replaceable directory helper.
 */
using System.IO;

namespace SolbeVan
{
    public class EDDValidationInfo
    {
        public ushort ExpandedDeviceId { get; set; }
        public byte DeviceRevision { get; set; }
        public string PathToFile { get; set; }
        public EDDDirectory Directory { get; set; }
        public uint Manufacturer { get; set; }
        public DirectoryInfo DatabaseRootDir { get; set; }
    }
}
