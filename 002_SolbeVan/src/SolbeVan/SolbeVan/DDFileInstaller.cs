/*
 * Installs a device description package in four steps: it copies the zip into a tmp folder under
 * the database root, extracts it there, asks a validator for source and destination folders, and
 * then replaces each destination folder with a flat copy of its source. The calls must run in the
 * order Unzip, Validate, CopyToDatabase, because Validate searches the extracted tmp folder and
 * CopyToDatabase reads the srcDstPaths list that Validate fills. Dispose deletes the tmp folder
 * and everything extracted into it. The validation step throws the two exception types below so
 * that a caller can tell a missing device type from a missing revision.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace SolbeVan
{
    public sealed class DDFileInstaller : IDisposable
    {
        /// <summary>
        /// Holds (source folder, destination folder) pairs. The list stays null until Validate
        /// runs, so calling CopyToDatabase first fails on the null list.
        /// </summary>
        public List<(string, string)> srcDstPaths;
        public FileInfo ZipFileInfo { get; private set; }
        public DirectoryInfo DatabaseRootDirInfo { get; private set; }
        public DirectoryInfo TmpDir { get; private set; }
        public FileInfo ZipFileInTmpDir { get; private set; }
        public EDDValidationInfo ValidationInfo { get; private set; }

        public ushort ExpandedDeviceType { get; private set; }

        public byte DeviceRevision { get; private set; }

        /// <summary>
        /// Copies the files of one folder into another and creates the destination if it is
        /// missing. It recurses into subfolders only when copySubDirs is true. CopyTo is called
        /// with overwrite false, so a file already present at the destination raises IOException.
        /// </summary>
        private static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            // Get the subdirectories for the specified directory.
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);

            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException(
                    "Source directory does not exist or could not be found: " + sourceDirName);
            }

            DirectoryInfo[] dirs = dir.GetDirectories();

            // If the destination directory doesn't exist, create it. 
            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }

            // Get the files in the directory and copy them to the new location.
            FileInfo[] files = dir.GetFiles();

            foreach (FileInfo file in files)
            {
                string tempPath = Path.Combine(destDirName, file.Name);
                file.CopyTo(tempPath, false);
            }

            // If copying subdirectories, copy them and their contents to new location.
            if (copySubDirs)
            {
                foreach (DirectoryInfo subdir in dirs)
                {
                    string tempPath = Path.Combine(destDirName, subdir.Name);
                    DirectoryCopy(subdir.FullName, tempPath, copySubDirs);
                }
            }
        }

        /// <summary>
        /// Throws before creating anything if the zip is missing. Otherwise it makes sure the tmp
        /// folder exists and points the validation info at it, so validation searches the extracted
        /// files while destinations are built from the database root.
        /// </summary>
        internal DDFileInstaller(FileInfo zipFileInfo, DirectoryInfo databaseRoot, ushort expandedDeviceType, byte deviceRevision)
        {
            ZipFileInfo = zipFileInfo;
            ExpandedDeviceType = expandedDeviceType;
            DeviceRevision = deviceRevision;

            if (!zipFileInfo.Exists)
            {
                throw new Exception("Zip doesn't exist!");
            }

            DatabaseRootDirInfo = new DirectoryInfo(databaseRoot.FullName);
            TmpDir = new DirectoryInfo(databaseRoot + "\\tmp\\");
            if (!TmpDir.Exists)
            {
                TmpDir.Create();
            }

            ValidationInfo = new EDDValidationInfo
            {
                ExpandedDeviceId = ExpandedDeviceType,
                DeviceRevision = DeviceRevision,
                PathToFile = TmpDir.FullName,
                Directory = new EDDDirectory(),
                DatabaseRootDir = DatabaseRootDirInfo
            };
        }

        /// <summary>
        /// The zip copy in tmp is deleted after extraction. When the caller's zip was already in
        /// tmp, the deleted file is the caller's own.
        /// </summary>
        internal void Unzip()
        {
            string zipFileInTmpDirPath = Path.Combine(TmpDir.FullName, ZipFileInfo.Name);
            var zipFileDirInfo = new DirectoryInfo(ZipFileInfo.DirectoryName + "\\");

            ZipFileInTmpDir = new FileInfo(zipFileInTmpDirPath);

            // Paths are compared upper-cased, so a zip already in tmp under different letter case
            // is not copied onto itself.
            if (zipFileDirInfo.FullName.ToUpper() != TmpDir.FullName.ToUpper())
            {
                //copy file
                ZipFileInTmpDir = ZipFileInfo.CopyTo(zipFileInTmpDirPath, true);
            }

            //extract the zip into the temporary folder
            ZipFile.ExtractToDirectory(ZipFileInTmpDir.FullName, TmpDir.FullName);
            //clean up
            ZipFileInTmpDir.Delete();
        }

        internal void CopyToDatabase()
        {
            // Each destination is deleted with its contents before the copy. This keeps files from
            // an earlier install out of the result and stops DirectoryCopy's no-overwrite copy
            // from failing; only files directly in each source folder are copied.
            srcDstPaths.ForEach((srcDst) =>
            {
                if (Directory.Exists(srcDst.Item2))
                {
                    Directory.Delete(srcDst.Item2, true);
                }
                DirectoryCopy(srcDst.Item1, srcDst.Item2, false);
            });
        }

        public void Dispose()
        {
            Directory.Delete(TmpDir.FullName, true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Validation runs inside the DDFileValidator constructor with SDC625Validation as the
        /// algorithm, and its exceptions reach the caller unchanged.
        /// </summary>
        internal void Validate()
        {
            DDFileValidator validator = new DDFileValidator(ValidationInfo, new SDC625Validation());
            srcDstPaths = validator.srcDstPaths;
        }
    }

    [Serializable]
    public class ExpandedDeviceTypeNotFoundException : Exception
    {
        public ExpandedDeviceTypeNotFoundException(string message) : base(message)
        {
        }
    }

    [Serializable]
    public class DeviceRevisionNotFoundException : Exception
    {
        public DeviceRevisionNotFoundException(string message) : base(message)
        {
        }
    }
}
