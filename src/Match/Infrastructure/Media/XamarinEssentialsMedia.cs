/*
 * Takes a photo with the camera or picks one from the library through Xamarin.Essentials
 * MediaPicker, and returns its bytes as a Base64 string. Each public method first gets a
 * FileResult through a wrapper that maps platform errors to domain exceptions with localized
 * messages, then passes it to a shared loader. When the picker yields no file, the loader returns
 * null instead of a string, and callers read that as "no image".
 */
using System;
using System.IO;
using System.Threading.Tasks;

using galtatix.Match.Domain.Exceptions;
using galtatix.Match.Domain.Interfaces;
using galtatix.Shared.Infrastructure.Xamarin.Resources;

using Xamarin.Essentials;

namespace galtatix.Match.Infrastructure.Media
{
    public class XamarinEssentialsMedia : IMedia
    {
        public async Task<string> CapturePhoto()
        {
            // The inner await finishes before any stream is opened, so permission or support
            // failures surface before reading starts.
            return await LoadPhotoAsync(await CapturePhotoOrFail());
        }

        private static async Task<FileResult> CapturePhotoOrFail()
        {
            try
            {
                // Awaited here, so these catches also see what the task raises when it completes.
                return await MediaPicker.CapturePhotoAsync();
            }
            catch (FeatureNotSupportedException)
            {
                throw new MediaNotSupportedException(AppResources.Match_ErrorFeatureNotSupported);
            }
            catch (PermissionException)
            {
                throw new MediaPermissionsException(AppResources.Match_ErrorMediaCameraPermissions);
            }
            catch (Exception)
            {
                throw new MediaNotSupportedException(AppResources.Match_ErrorFeatureNotSupported);
            }
        }

        private static async Task<string> LoadPhotoAsync(FileResult photo)
        {
            // A null FileResult becomes a null string rather than an exception.
            if (photo == null)
            {
                return null;
            }

            // Both usings dispose their streams when the method returns, after the copy has
            // completed.
            using var stream = await photo.OpenReadAsync();
            using var memoryStream = new MemoryStream();
            // The file is buffered in memory because Convert.ToBase64String needs the whole byte
            // array at once.
            await stream.CopyToAsync(memoryStream);

            return Convert.ToBase64String(memoryStream.ToArray());
        }

        public async Task<string> PickPhoto()
        {
            return await LoadPhotoAsync(await PickPhotoOrFail());
        }

        private static async Task<FileResult> PickPhotoOrFail()
        {
            try
            {
                return await MediaPicker.PickPhotoAsync();
            }
            catch (FeatureNotSupportedException)
            {
                throw new MediaNotSupportedException(AppResources.Match_ErrorFeatureNotSupported);
            }
            catch (PermissionException)
            {
                // Same mapping as capture, except the permission message refers to the media
                // library rather than the camera.
                throw new MediaPermissionsException(AppResources.Match_ErrorMediaLibraryPermissions);
            }
            catch (Exception)
            {
                throw new MediaNotSupportedException(AppResources.Match_ErrorFeatureNotSupported);
            }
        }
    }
}
