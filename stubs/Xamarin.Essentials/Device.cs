// Device stand-in: takes the place of the Xamarin.Essentials package's assembly at run time, as a
// phone's own build of Xamarin.Essentials does, with only the members that the app calls. The
// package's assembly for .NET only throws NotImplementedInReferenceAssemblyException.
// Settings: DEVICE_PHOTO names the file that the camera takes and the photo library gives (with
// none, both answer null, as when the user cancels); DEVICE_PERMISSION=denied makes both fail, as
// when the user denies the permission; DEVICE_STORAGE names the file that holds what SecureStorage
// keeps (secure-storage.json beside the program by default).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public class MediaPickerOptions
    {
    }

    public class FileBase
    {
        private readonly string _fullPath;

        public FileBase(string fullPath)
        {
            _fullPath = fullPath;
        }

        public Task<Stream> OpenReadAsync()
        {
            return Task.FromResult<Stream>(File.OpenRead(_fullPath));
        }
    }

    public class FileResult : FileBase
    {
        public FileResult(string fullPath) : base(fullPath)
        {
        }
    }

    public class FeatureNotSupportedException : NotSupportedException
    {
    }

    public class PermissionException : UnauthorizedAccessException
    {
    }

    public static class MediaPicker
    {
        public static Task<FileResult> PickPhotoAsync(MediaPickerOptions options = null) => Photo();

        public static Task<FileResult> CapturePhotoAsync(MediaPickerOptions options = null) => Photo();

        private static Task<FileResult> Photo()
        {
            if (Environment.GetEnvironmentVariable("DEVICE_PERMISSION") == "denied")
            {
                return Task.FromException<FileResult>(new PermissionException());
            }
            string photo = Environment.GetEnvironmentVariable("DEVICE_PHOTO");
            return Task.FromResult(string.IsNullOrEmpty(photo) ? null : new FileResult(photo));
        }
    }

    /// <summary>
    /// Answers with completed tasks: the app waits on Read().Result on its UI thread.
    /// </summary>
    public static class SecureStorage
    {
        private static string StorageFile => Environment.GetEnvironmentVariable("DEVICE_STORAGE")
                                             ?? Path.Combine(AppContext.BaseDirectory, "secure-storage.json");

        public static Task<string> GetAsync(string key)
        {
            return Task.FromResult(Read().GetValueOrDefault(key));
        }

        public static Task SetAsync(string key, string value)
        {
            var values = Read();
            values[key] = value;
            File.WriteAllText(StorageFile, JsonSerializer.Serialize(values));
            return Task.CompletedTask;
        }

        private static Dictionary<string, string> Read()
        {
            return File.Exists(StorageFile)
                ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(StorageFile))
                : new Dictionary<string, string>();
        }
    }

    /// <summary>
    /// There is no browser here: the address that the app opens is printed.
    /// </summary>
    public static class Browser
    {
        public static Task OpenAsync(string uri)
        {
            Console.WriteLine($"[browser] opens {uri}");
            return Task.CompletedTask;
        }
    }
}
