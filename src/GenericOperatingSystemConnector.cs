/*
 * Copies user files and screenshots into folders named after the cloud platform, under the user's
 * Documents and Pictures directories. The disk work runs inside tasks started through the engine's
 * coroutine manager. Initialize stores the engine and subscribes to OperatingSystemSettings
 * changes, whose latest value is cached in _settings. NotifyOfScreenshot reads that cache, so
 * Initialize must run and settings must arrive before screenshots are saved. Both notification
 * methods create their target folder if needed and ask GetUniqueFilePath for a name that is not
 * yet taken.
 */
using System;
using System.Threading.Tasks;

using Elements.Core;
using Elements.Assets;
using System.IO;

namespace FenrefenEngine
{
    public abstract class GenericOperatingSystemConnector
    {
        /// <summary>
        /// Assigned by Initialize; both notification methods dereference it, so they need
        /// Initialize to have run first.
        /// </summary>
        public Engine engine { get; protected set; }

        /// <summary>
        /// Replaced whole by the change callback; it stays null until the first change notification
        /// is delivered.
        /// </summary>
        private OperatingSystemSettings _settings;

        public string Name
        {
            get { return "Settings.OperatingSystemSettings"; }
        }

        public void RegisterOperatingSystemSettings()
        {
            // After this call, each settings change overwrites _settings through
            // onSettingsChanged.
            Settings.RegisterComponentChanges<OperatingSystemSettings>(onSettingsChanged);
        }

        private void onSettingsChanged(OperatingSystemSettings settings)
        {
            _settings = settings;
        }

        private string GetUniqueFilePath(string fileName, string targetPath)
        {
            string targetFile;
            // The plain name is tried first, then name-2, name-3 and so on, so no -1 suffix is
            // ever produced. Example: if a.png and a-2.png exist, the loop checks a.png, then
            // a-2.png, and returns a-3.png.
            int i = 1;
            do
            {
                string ext = Path.GetExtension(fileName);
                string name = Path.GetFileNameWithoutExtension(fileName);
                if (i > 1)
                    name += "-" + i.ToString();

                targetFile = Path.Combine(targetPath, name + ext);
                ++i;
            } while (File.Exists(targetFile));

            return targetFile;
        }

        public void NotifyOfFile(string file, string name)
        {
            engine.GlobalCoroutineManager.StartTask( async ()=>
            {
                // The file work comes after the ToBackground await, so it does not run inline in
                // NotifyOfFile.
                await default(ToBackground);

                string path = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

                path = Path.Combine(path, engine.Cloud.Platform.Name);
                // CreateDirectory does nothing when the folder already exists.
                Directory.CreateDirectory(path);
                string targetFile = GetUniqueFilePath(name, path);

                File.Copy(file, targetFile);
                // Resets attributes such as read-only that the copy may carry over from the source
                // file.
                File.SetAttributes(targetFile, FileAttributes.Normal);
            });
        }

        public void NotifyOfScreenshot(World world, string file, ScreenshotType type, DateTime time)
        {
            engine.GlobalCoroutineManager.StartTask(async () =>
            {
                await default(ToBackground);
                // UTC times are turned into local time for the file name; Local and Unspecified
                // times are used as given.
                if(time.Kind == DateTimeKind.Utc)
                    time = time.ToLocalTime();

                string path = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);

                path = Path.Combine(path, engine.Cloud.Platform.Name);

                Directory.CreateDirectory(path);

                string name = time.ToString("yyyy-MM-dd HH.mm.ss");

                // Keeping the original format reuses the source extension; otherwise the output is
                // always .jpg.
                string ext = _settings.KeepOriginalScreenshotFormat.Value ? Path.GetExtension(file) : ".jpg";

                // Only reachable when the original format is kept and the source has no extension.
                // Content detection supplies one, and if detection fails the file is saved without
                // an extension.
                if (string.IsNullOrEmpty(ext))
                {
                    var fileType = MimeDetective.FileInfoExtensions.GetFileType(new FileInfo(file));
                    if (fileType != null)
                        ext = "." + fileType.Extension;
                }

                string fullName = name + ext;
                try
                {

                    // Name selection, copying and conversion share this try block, so any failure
                    // is logged instead of escaping the task.
                    string targetFile = GetUniqueFilePath(fullName, path);

                    if (_settings.KeepOriginalScreenshotFormat.Value)
                    {
                        File.Copy(file, targetFile);

                        File.SetAttributes(targetFile, FileAttributes.Normal);
                        return;
                    }

                    // Re-encodes the source image into JPG at the target path.
                    TextureEncoder.ConvertToJPG(file, targetFile);
                }
                catch (System.Exception ex)
                {
                    UniLog.Error($"Exception saving screenshot to Linux:\n {ex}", true);
                }
            });
        }

        /// <summary>
        /// Contains no awaits and always returns true after subscribing to settings.
        /// </summary>
        public async Task<bool> Initialize(PlatformInterface platformInterface)
        {
            engine = platformInterface.Engine;

            RegisterOperatingSystemSettings();

            return true;
        }
    }
}
