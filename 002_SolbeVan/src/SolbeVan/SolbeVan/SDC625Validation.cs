/*
 * Finds the extracted folder that holds the files for a requested expanded device type and device
 * revision, and returns source and destination folder pairs for the copy. A file matches only when
 * the hex byte that leads its name equals the revision and its header carries the expected magic
 * value, device type and revision. Types below 0xE000 are looked up under a manufacturer folder;
 * other types are found by searching every subfolder for the full type. If neither search
 * succeeds, any matching file under the extracted folder is accepted before the stored exception
 * is thrown.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace SolbeVan
{
    public class SDC625Validation : EDDValidationIfc
    {
        public List<(string, string)> Validate(EDDValidationInfo info)
        {
            Exception de = null;
            // The high byte is the manufacturer and the low byte the device id. For 0x1234 this
            // gives folders 000012/0034 and 000012/1234, under both the extracted folder and the
            // database root.
            byte manufacturerId = (byte)(info.ExpandedDeviceId >> 8);
            byte eddId = (byte)(info.ExpandedDeviceId & 0xff);

            string srcForManufacturer = Path.Combine(info.PathToFile, manufacturerId.ToString("X6"));
            string srcForEddId = Path.Combine(srcForManufacturer, eddId.ToString("X4"));
            string srcForStndEDD = Path.Combine(srcForManufacturer, info.ExpandedDeviceId.ToString("X4"));

            string dstForManufacturer = Path.Combine(info.DatabaseRootDir.FullName, manufacturerId.ToString("X6"));
            string dstForEddId = Path.Combine(dstForManufacturer, eddId.ToString("X4"));

            string dstForStndEDD = Path.Combine(dstForManufacturer, info.ExpandedDeviceId.ToString("X4"));

            if (info.ExpandedDeviceId < 0xE000)
            {
                if (!Directory.Exists(srcForEddId) && !Directory.Exists(srcForStndEDD))
                {
                    de = new ExpandedDeviceTypeNotFoundException("Couldn't find directories corresponding to the right Expanded Device Type!");
                } else if (Directory.Exists(srcForEddId) && Directory.Exists(srcForStndEDD))
                {
                    if (HasRightFile(info, srcForEddId))
                    {
                        return new List<(string, string)> { (srcForEddId, dstForEddId) };
                    } else
                    {
                        de = new DeviceRevisionNotFoundException("Couldn't find files corresponding to the right Device Revision!");
                    }
                } else {
                    // When only one folder exists, the full-id folder is tried first.
                    if (Directory.Exists(srcForStndEDD) && HasRightFile(info, srcForStndEDD))
                    {
                        info.PathToFile = srcForStndEDD;
                        return new List<(string, string)> { (srcForStndEDD, dstForStndEDD) };
                    }
                    else if (Directory.Exists(srcForEddId) && HasRightFile(info,srcForEddId))
                    {
                        return new List<(string, string)> { (srcForEddId, dstForEddId) };
                    }
                    else
                    {
                        de = new DeviceRevisionNotFoundException("Couldn't find files corresponding to the right Device Revision!");
                    }

                }

            }
            else
            {
                // Folder names that don't parse as hex count as non-matching, so for type 0xE123
                // only a folder named E123 is selected.
                var allSubdirsInPath = info.Directory.GetDirectoriesRecursively(info.PathToFile);
                var subdirEddIds = allSubdirsInPath.Where(it =>
                {
                    try
                    {
                        var value = int.Parse(it.Name, NumberStyles.HexNumber);
                        return value == info.ExpandedDeviceId;
                    } catch(Exception)
                    {
                        return false;
                    }
                    
                });

                if (subdirEddIds.Count() > 0)
                {
                    // Set before the loop, so folders that match the type but hold no revision
                    // file end in a revision error.
                    de = new DeviceRevisionNotFoundException("Couldn't find files corresponding to the right Device Revision!");

                    foreach (var dirEddId in subdirEddIds)
                    {
                        if (HasRightFile(info, dirEddId.FullName))
                        {
                            // info.Manufacturer was just set from the header of the matching file.
                            // The same source is therefore copied under both the type's high byte
                            // and the header's manufacturer, each with the short and the full id.
                            // For 0xE123 and header manufacturer 0x26 the destinations are
                            // 0000E1/0023, 0000E1/E123, 000026/0023 and 000026/E123.
                            string dstForEncodedManufacturer = Path.Combine(info.DatabaseRootDir.FullName, info.Manufacturer.ToString("X6"));
                            string dstForEncodedManufacturerAndEddId = Path.Combine(dstForEncodedManufacturer, eddId.ToString("X4"));
                            string dstForEncodedManufacturerAndExpEddId = Path.Combine(dstForEncodedManufacturer, info.ExpandedDeviceId.ToString("X4"));
                            return new List<(string, string)> { (dirEddId.FullName, dstForEddId), (dirEddId.FullName, dstForStndEDD), (dirEddId.FullName, dstForEncodedManufacturerAndEddId), (dirEddId.FullName, dstForEncodedManufacturerAndExpEddId) };
                        }
                    }
                }
                else
                {
                    de = new ExpandedDeviceTypeNotFoundException("Couldn't find directories corresponding to the right Expanded Device Type!");
                }
            }

            // Fallback over every file under PathToFile. The folder of the first matching file is
            // returned for both the short-id and the full-id destinations.
            var files = info.Directory.GetFilesRecursively(info.PathToFile);
            foreach (var file in files)
            {
                if (HasRightFileName(info, file) && HasRightFileHeader(info, file))
                {
                    return new List<(string, string)> { (file.DirectoryName, dstForEddId), (file.DirectoryName, dstForStndEDD) };
                }
            }

            // Each branch that reaches this point has set de, so the caller gets the type or
            // revision error found above.
            throw de;
        }

        private bool HasRightFile(EDDValidationInfo info, string pathToDir)
        {
            var files = info.Directory.GetFiles(pathToDir);

            foreach (var file in files)
            {
                if (HasRightFileName(info, file) && HasRightFileHeader(info, file))
                {
                    return true;
                }
            }
            return false;
        }

        private bool HasRightFileName(EDDValidationInfo info, FileInfo file)
        {
            string[] fileNameSplit = file.Name.Split('.');
            if (fileNameSplit.Count() == 0)
            {
                throw new Exception("File has malformed name!");
            }

            // The part of the name before the first dot is parsed as hex, and its high byte is the
            // revision: 0301.sym gives 0x0301, which is revision 3. Names that don't parse are
            // rejected.
            if (!short.TryParse(fileNameSplit[0], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out short fileName))
            {
                return false;
            }
            byte fileDeviceRevision = (byte)(fileName >> 8);

            return fileDeviceRevision == info.DeviceRevision;
        }

        private bool HasRightFileHeader(EDDValidationInfo info, FileInfo file)
        {
            byte[] data = File.ReadAllBytes(file.FullName);

            // A shorter file cannot hold the fields read at offsets 0 to 21.
            if (data.Length < 22)
            {
                return false;
            }

            // Each field is byte-reversed before BitConverter reads it, which gives a big-endian
            // reading on a little-endian machine. The layout is magic in bytes 0–3, manufacturer
            // in 17–18, device id in 19–20 and revision in byte 21.
            Array.Reverse(data, 0, 4);
            uint magicHeader = BitConverter.ToUInt32(data, 0);
            Array.Reverse(data, 17, 2);
            // Stored on info as a side effect, and Validate reads it when it builds destinations.
            info.Manufacturer = BitConverter.ToUInt16(data, 17);
            Array.Reverse(data, 19, 2);
            uint eddId = BitConverter.ToUInt16(data, 19);
            byte fileDeviceRevision = data[21];

            // Ids below 0xE000 are prefixed with the manufacturer so they compare with the
            // expanded type: manufacturer 0x12 and id 0x34 give 0x1234.
            if (eddId < 0xE000)
            {
                eddId = info.Manufacturer << 8 | eddId;
            }

            return magicHeader == 0x7F3F5F77 && eddId == info.ExpandedDeviceId && fileDeviceRevision == info.DeviceRevision;
        }
    }
}
