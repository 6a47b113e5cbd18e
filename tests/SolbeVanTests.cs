/*
 * Tests the SolbeVan HART EDD services through IRAAdd_HART_EDD_Svcs, using zip archives built in a
 * fresh temporary folder that Dispose deletes. InstallEDDFile must find the DD file whose header
 * matches the requested expanded device type and revision, and copy its folder into the database.
 * When it cannot find one, it must answer what was missing. AddToDatabase must extract the whole
 * archive under the root, log each step through Program.MakeComLogger and refuse entries that lie
 * outside the root.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using SolbeVan;
using SolbeVanHost;
using Xunit;

namespace Tests
{
    public class SolbeVanTests : IDisposable
    {
        /// <summary>
        /// Format N gives 32 hex digits without dashes, so each test instance gets its own folder.
        /// </summary>
        readonly string work = Path.Combine(Path.GetTempPath(), "solbevan-" + Guid.NewGuid().ToString("N"));
        readonly IRAAdd_HART_EDD_Svcs svcs = new TalnoRex_HART_EDD_SvcsClass();

        public SolbeVanTests()
        {
            Directory.CreateDirectory(work);
        }

        public void Dispose()
        {
            // The delete is recursive, so the zip, the database and any leftover temporary folder
            // go too.
            Directory.Delete(work, true);
        }

        // A DD file's header: magic 0x7F3F5F77, manufacturer at 17-18, device type at 19-20, revision at 21.
        static byte[] DDFile(int manufacturer, int deviceType, byte revision)
        {
            // 22 bytes just reach the revision at index 21, and bytes 4 to 16 stay zero. Values
            // are big-endian: device type 0xE123 gives 0xE1 then 0x23.
            var data = new byte[22];
            new byte[] { 0x7F, 0x3F, 0x5F, 0x77 }.CopyTo(data, 0);
            data[17] = (byte)(manufacturer >> 8); data[18] = (byte)manufacturer;
            data[19] = (byte)(deviceType >> 8); data[20] = (byte)deviceType;
            data[21] = revision;
            return data;
        }

        string Zip(params KeyValuePair<string, byte[]>[] entries)
        {
            // Always the same path, opened in Create mode, which fails if the file exists, so each
            // test builds at most one archive; entry names keep their slashes and any ../.
            string path = Path.Combine(work, "edd.zip");
            using (var archive = ZipFile.Open(path, ZipArchiveMode.Create))
            {
                foreach (var entry in entries)
                {
                    using (var stream = archive.CreateEntry(entry.Key).Open())
                    {
                        stream.Write(entry.Value, 0, entry.Value.Length);
                    }
                }
            }
            return path;
        }

        static KeyValuePair<string, byte[]> Entry(string name, byte[] data)
        {
            return new KeyValuePair<string, byte[]>(name, data);
        }

        /// <summary>
        /// The database root under the work folder; most tests leave it to the services to create.
        /// </summary>
        string Db { get { return Path.Combine(work, "db"); } }

        DDFileInstallResponse Install(string zip, ushort expandedDeviceType, byte deviceRevision)
        {
            DDFileInstallResponse response;
            svcs.InstallEDDFile(zip, Db, expandedDeviceType, deviceRevision, out response);
            return response;
        }

        [Fact]
        public void InstallCopiesTheDeviceFolderIntoTheDatabaseAndRemovesTheTemporaryFolder()
        {
            string zip = Zip(Entry("000026/0006/0401.fm8", DDFile(0x26, 0x06, 4)), Entry("000026/0006/0401.sym", new byte[] { 1 }));

            // 0x2606 splits into manufacturer 0x26 and device type 0x06, which matches the header
            // with revision 4.
            Assert.Equal(DDFileInstallResponse.Success, Install(zip, 0x2606, 4));

            Assert.True(File.Exists(Path.Combine(Db, "000026", "0006", "0401.fm8")));
            Assert.True(File.Exists(Path.Combine(Db, "000026", "0006", "0401.sym")));
            // Only the database folder remains, so the temporary folder was removed.
            Assert.Equal(new[] { Db }, Directory.GetDirectories(work));
        }

        [Fact]
        public void InstallFailsWhenAFileOfTheDeviceFolderCannotBeCopied()
        {
            string zip = Zip(Entry("000026/0006/0401.fm8", DDFile(0x26, 0x06, 4)));
            // The installer's temporary folder, as it names it, with a locked file in the device folder.
            string locked = Path.Combine(Db + "\\tmp\\", "000026", "0006", "0401.sym");
            Directory.CreateDirectory(Path.GetDirectoryName(locked));

            // FileShare.None keeps the file open exclusively for the whole install, so writing to
            // that path fails.
            using (new FileStream(locked, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                Assert.Equal(DDFileInstallResponse.Failure, Install(zip, 0x2606, 4));
            }
        }

        [Fact]
        public void InstallAnswersWhatItCouldNotFind()
        {
            string zip = Zip(Entry("000026/0006/0301.fm8", DDFile(0x26, 0x06, 3)));

            // With one file for 0x2606 revision 3, asking for another device type, another
            // revision or a missing zip each fails with its own answer and copies nothing.
            Assert.Equal(DDFileInstallResponse.ExpandedDeviceTypeNotFound, Install(zip, 0x2607, 3));
            Assert.Equal(DDFileInstallResponse.DeviceRevisionNotFound, Install(zip, 0x2606, 4));
            Assert.Equal(DDFileInstallResponse.Failure, Install(Path.Combine(work, "missing.zip"), 0x2606, 3));
            Assert.False(Directory.Exists(Path.Combine(Db, "000026")));
        }

        [Fact]
        public void InstallFailsOnADeviceFolderWithNoDDFile()
        {
            string zip = Zip(Entry("000026/0006/readme.txt", new byte[] { 1 }));

            // A device folder holding no DD file counts as the revision not being found.
            Assert.Equal(DDFileInstallResponse.DeviceRevisionNotFound, Install(zip, 0x2606, 4));
        }

        [Fact]
        public void InstallFindsTheRightFileInAnotherFolderByItsHeader()
        {
            string zip = Zip(Entry("vendor/edd/0401.fm8", DDFile(0x26, 0x06, 4)), Entry("vendor/edd/0401.fm6", DDFile(0x26, 0x07, 4)));

            // Only the header chooses the file: the .fm8 names device 0x06 and the .fm6 names
            // device 0x07. The match lands under both the device type folder 0006 and the expanded
            // type folder 2606.
            Assert.Equal(DDFileInstallResponse.Success, Install(zip, 0x2606, 4));

            Assert.True(File.Exists(Path.Combine(Db, "000026", "0006", "0401.fm8")));
            Assert.True(File.Exists(Path.Combine(Db, "000026", "2606", "0401.fm8")));
        }

        [Fact]
        public void InstallCopiesAnExpandedDeviceTypeFromE000IntoEachOfItsFourFolders()
        {
            string zip = Zip(Entry("000026/E123/0201.fm8", DDFile(0x26, 0xE123, 2)));

            // For 0xE123 the file goes to every pairing of manufacturer folder 000026 or 0000E1
            // (the high byte) with device folder 0023 (the low byte) or E123.
            Assert.Equal(DDFileInstallResponse.Success, Install(zip, 0xE123, 2));

            foreach (var folder in new[] { "0000E1/0023", "0000E1/E123", "000026/0023", "000026/E123" })
            {
                Assert.True(File.Exists(Path.Combine(Db, folder, "0201.fm8")), folder);
            }
        }

        [Fact]
        public void AddToDatabaseExtractsEveryFileAndLogsIt()
        {
            string zip = Zip(Entry("000026/0006/0401.fm8", DDFile(0x26, 0x06, 4)), Entry("000026/0006/0401.sym", new byte[] { 1 }));
            var lines = new List<string>();
            string executionInfo;

            bool result = svcs.AddToDatabase(zip, Db, out executionInfo, Program.MakeComLogger(lines.Add));

            // The archive itself is copied into the root, and each entry is extracted byte for
            // byte and logged with a four-space indent.
            Assert.True(File.Exists(Path.Combine(Db, "edd.zip")));
            Assert.Equal(DDFile(0x26, 0x06, 4), File.ReadAllBytes(Path.Combine(Db, "000026", "0006", "0401.fm8")));
            Assert.True(File.Exists(Path.Combine(Db, "000026", "0006", "0401.sym")));
            Assert.Contains("    Extracting file: 000026/0006/0401.sym", lines);
            Assert.Equal("Contents of ZIP file successfully extracted into DD file database.", lines.Last());
            Assert.True(result);
            Assert.Equal("SolbeVan AddToDatabase() completed.\n", executionInfo);
        }

        [Fact]
        public void AddToDatabaseExtractsAZipThatAlreadyLiesInTheRoot()
        {
            Directory.CreateDirectory(Db);
            string zip = Path.Combine(Db, "edd.zip");
            File.Move(Zip(Entry("000026/0006/0401.fm8", DDFile(0x26, 0x06, 4))), zip);
            long size = new FileInfo(zip).Length;
            string executionInfo;

            // executionInfo serves as the failure message, and the unchanged length shows the
            // archive in the root was left intact.
            Assert.True(svcs.AddToDatabase(zip, Db, out executionInfo, Program.MakeComLogger(line => { })), executionInfo);

            Assert.Equal(size, new FileInfo(zip).Length);
            Assert.True(File.Exists(Path.Combine(Db, "000026", "0006", "0401.fm8")));
        }

        [Fact]
        public void AddToDatabaseWritesNoEntryOutsideTheRoot()
        {
            // With the root at work/db, this entry would otherwise land at work/outside.txt.
            string zip = Zip(Entry("../outside.txt", new byte[] { 1 }));
            string executionInfo;

            Assert.False(svcs.AddToDatabase(zip, Db, out executionInfo, Program.MakeComLogger(line => { })));

            Assert.False(File.Exists(Path.Combine(work, "outside.txt")));
            Assert.Contains("outside of the DD file database root folder: ../outside.txt", executionInfo);
        }

        [Fact]
        public void AddToDatabaseLogsAMissingZipAsAnError()
        {
            var lines = new List<string>();
            string executionInfo;

            Assert.False(svcs.AddToDatabase(Path.Combine(work, "missing.zip"), Db, out executionInfo, Program.MakeComLogger(lines.Add)));

            // A missing zip ends the log with the error and leaves the root folder uncreated.
            Assert.Equal("Error: ZIP File does not exist.", lines.Last());
            Assert.False(Directory.Exists(Db));
        }
    }
}
