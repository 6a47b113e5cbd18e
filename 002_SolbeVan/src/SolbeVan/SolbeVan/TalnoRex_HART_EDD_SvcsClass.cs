/*
 * Exposes two COM entry points that put device description packages into a database folder.
 * AddToDatabase copies the zip into the database root and extracts every file there directly. It
 * logs progress through a caller-supplied callback and returns a bool with a message.
 * InstallEDDFile hands the work to DDFileInstaller, which extracts into a temporary folder, picks
 * the folders for one device type and revision, and copies them in; the outcome comes back as a
 * DDFileInstallResponse.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;

namespace SolbeVan
{
    [ComVisible(true)]
    [Guid("31DF911D-6F76-4FD2-B90E-BF8BA512EB40")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRAAdd_HART_EDD_SvcsCallback
    {
        /// <summary>
        /// Receives one line of progress text per call from AddToDatabase.
        /// </summary>
        void WriteLogLine(string Line);
    }

    [ComVisible(true)]
    [Guid("21E1D6D7-CD7D-4344-A81D-202D88A02EA2")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRAAdd_HART_EDD_Svcs
    {
        [DispId(1)]
        bool AddToDatabase(string zipFilePathName, string databaseRoot, out string executionInfo, IRAAdd_HART_EDD_SvcsCallback logger);

        [DispId(2)]
        void InstallEDDFile(string zipFilePathName, string databaseRoot, ushort expandedDeviceType, byte deviceRevision, out DDFileInstallResponse response);
    }

    /// <summary>
    /// These numeric values are what COM callers of InstallEDDFile receive.
    /// </summary>
    [ComVisible(true)]
    public enum DDFileInstallResponse
    {
        Success = 0,
        ExpandedDeviceTypeNotFound = 1,
        DeviceRevisionNotFound = 2,
        Failure = 3
    };

    [Guid("7F4757E3-9451-4274-A03A-130ED0B1FA59")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("SolbeVan.TalnoRex_HART_EDD_SvcsClass")]
    [ComVisible(true)]
    public class TalnoRex_HART_EDD_SvcsClass : IRAAdd_HART_EDD_Svcs
    {
        /// <summary>
        /// Returns false with an "Error:" message in executionInfo when any step throws. When the
        /// zip is missing it logs, then returns false with executionInfo still holding the
        /// completed message. The logger's runtime wrapper is released on each return path.
        /// </summary>
        [DispId(1)]
        public bool AddToDatabase(string zipFilePathName, string databaseRoot, out string executionInfo, IRAAdd_HART_EDD_SvcsCallback logger)
        {
            string LogInfo = "";
            bool Successful = true;

            executionInfo = "SolbeVan AddToDatabase() completed.\n";

            try
            {
                logger.WriteLogLine("SolbeVan AddToDatabase() invoked.");

                LogInfo = "Input parameter zipFilePathName = " + zipFilePathName;
                logger.WriteLogLine(LogInfo);

                LogInfo = "Input parameter databaseRoot = " + databaseRoot;
                logger.WriteLogLine(LogInfo);

                FileInfo ZipFileInfo = new FileInfo(zipFilePathName);

                if (!ZipFileInfo.Exists)
                {
                    logger.WriteLogLine("Error: ZIP File does not exist.");
                    Marshal.ReleaseComObject(logger);
                    return false;
                }

                // make sure there's a closing "\\" at the end
                DirectoryInfo ZipDirInfo = new DirectoryInfo(ZipFileInfo.DirectoryName + "\\");

                LogInfo = "Folder containing ZIP file: " + ZipDirInfo.FullName;
                logger.WriteLogLine(LogInfo);

                DirectoryInfo DatabaseRootDirInfo = new DirectoryInfo(databaseRoot);

                LogInfo = "DD file database root folder: " + DatabaseRootDirInfo.FullName;
                logger.WriteLogLine(LogInfo);

                if (!DatabaseRootDirInfo.Exists)
                {
                    logger.WriteLogLine("DD file Database root folder does not exist... creating...");

                    DatabaseRootDirInfo.Create();

                    logger.WriteLogLine("DD file Database root folder successfully created.");
                }

                string ZipFileInRootDirPathName = Path.Combine(DatabaseRootDirInfo.FullName, ZipFileInfo.Name);

                LogInfo = "Path of ZIP file in root folder = " + ZipFileInRootDirPathName;
                logger.WriteLogLine(LogInfo);

                FileInfo ZipFileInRootDirInfo = new FileInfo(ZipFileInRootDirPathName);

                // Compared upper-cased, so a zip already in the root folder under different letter
                // case is not copied onto itself. The copied zip stays in the root folder after
                // extraction.
                if (ZipFileInfo.FullName.ToUpper() != ZipFileInRootDirInfo.FullName.ToUpper())
                {
                    logger.WriteLogLine("Copying ZIP file to database root folder...");

                    if (ZipFileInRootDirInfo.Exists)
                    {
                        logger.WriteLogLine("ZIP file already exists in database root folder... overwriting...");
                    }

                    ZipFileInRootDirInfo = ZipFileInfo.CopyTo(ZipFileInRootDirPathName, true);

                    logger.WriteLogLine("ZIP file successfully copied.");
                }

                logger.WriteLogLine("Starting to extract contents of ZIP file into DD file database...");

                string DatabaseRootPath = DatabaseRootDirInfo.FullName;
                // The trailing separator makes the prefix check below exact. With root C:\db, a
                // resolved path C:\db2\a.txt fails because it does not start with C:\db\.
                if (!DatabaseRootPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    DatabaseRootPath += Path.DirectorySeparatorChar;
                }

                using (ZipArchive Archive = ZipFile.OpenRead(ZipFileInRootDirInfo.FullName))
                {
                    foreach (ZipArchiveEntry Entry in Archive.Entries)
                    {
                        // Entries with attribute bit 0x10 set are skipped as directories; the
                        // folders that files need are created from each file's own path instead.
                        if ((Entry.ExternalAttributes & 0x10) == 0)
                        {
                            LogInfo = "    Extracting file: " + Entry.FullName;
                            logger.WriteLogLine(LogInfo);

                            // FullName normalizes the path
                            string fileName = Path.GetFullPath(Path.Combine(DatabaseRootDirInfo.FullName, Entry.FullName));

                            // GetFullPath resolves ".." segments, so an entry such as ..\x.txt
                            // resolves outside the root and fails this check. That aborts the
                            // whole extraction through the catch below, and files already
                            // extracted stay in place.
                            if (!fileName.StartsWith(DatabaseRootPath, StringComparison.OrdinalIgnoreCase))
                            {
                                throw new IOException("ZIP entry would be extracted outside of the DD file database root folder: " + Entry.FullName);
                            }

                            DirectoryInfo FileDirInfo = new DirectoryInfo(Path.GetDirectoryName(fileName));

                            if (!FileDirInfo.Exists)
                            {
                                FileDirInfo.Create();
                            }

                            // OK to overwrite destfile if it already exists
                            ZipFileExtensions.ExtractToFile(Entry, fileName, true);

                            LogInfo = "        ... Extracted to " + fileName;
                            logger.WriteLogLine(LogInfo);
                        }
                        else
                        {
                            // skip directories since we created them as we went
                        }
                    }
                }

                logger.WriteLogLine("Contents of ZIP file successfully extracted into DD file database.");
            }
            catch (Exception executionException)
            {
                // HResult is printed in hex, so a negative code shows as eight hex digits. This
                // replaces the completed message.
                executionInfo = "Error: Exception occurred: (" + executionException.HResult.ToString("X") + ") " + executionException.Message + "\n";
                Successful = false;
            }

            try
            {
                // Released in its own try, so a failure here still produces a result: it
                // overwrites executionInfo and turns the result to false.
                Marshal.ReleaseComObject(logger);
            }
            catch (Exception executionException)
            {
                executionInfo = "Error: Exception occurred: (" + executionException.HResult.ToString("X") + ") " + executionException.Message + "\n";
                Successful = false;
            }

            return (Successful);
        }

        /// <summary>
        /// The steps run in a fixed order because each one uses the previous result: extraction
        /// fills tmp, validation reads tmp and sets the folder pairs, and copying uses those pairs.
        /// The two not-found exceptions map to their own responses, and any other exception gives
        /// Failure.
        /// </summary>
        [DispId(2)]
        public void InstallEDDFile(string zipFilePathName, string databaseRoot, ushort expandedDeviceType, byte deviceRevision, out DDFileInstallResponse response)
        {
            DDFileInstaller installer = null;
            try
            {
                installer = new DDFileInstaller(new FileInfo(zipFilePathName), new DirectoryInfo(databaseRoot), expandedDeviceType, deviceRevision);
                installer.Unzip();
                installer.Validate();
                installer.CopyToDatabase();

                response = DDFileInstallResponse.Success;
            } catch (ExpandedDeviceTypeNotFoundException)
            {
                response = DDFileInstallResponse.ExpandedDeviceTypeNotFound;
            } catch (DeviceRevisionNotFoundException)
            {
                response = DDFileInstallResponse.DeviceRevisionNotFound;
            } catch (Exception)
            {
                response = DDFileInstallResponse.Failure;
            } finally
            {
                // installer is null when construction threw, for example on a missing zip, which
                // is checked before tmp is created. Otherwise Dispose removes tmp whether or not
                // the install succeeded.
                installer?.Dispose();
            }
        }
    }
}
