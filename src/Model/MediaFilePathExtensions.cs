/*
 * Classifies paths for the media model. The three extension lists drive case-insensitive checks on
 * a path's last extension, and IsFolder asks the file system whether the path is a directory. The
 * extension checks read only the string, while IsFolder needs the path to exist.
 */
using System.Collections.Generic;
using System.IO;

namespace Intel.Zenvovia.MediaShare.Client.Model
{
    public static class MediaFilePathExtensions
    {
        /// <summary>
        /// The readonly modifier stops reassignment but not Add or Remove. Entries must be
        /// lowercase with a leading dot to match.
        /// </summary>
        public static readonly List<string> VIDEO_EXTENSIONS = new List<string> 
                { 
                    ".mp4", ".wmv", ".avi", ".mov"
                };
        public static readonly List<string> MUSIC_EXTENSIONS = new List<string> 
                { 
                    ".mp3", ".wma"
                };
        public static readonly List<string> PICTURE_EXTENSIONS = new List<string> 
                { 
                    ".jpg", ".jpeg", ".png", ".bmp", ".gif"
                };

        public static bool IsImageFile(this string filePath)
        {
            // Lowercasing first makes "PHOTO.JPG" yield ".jpg". A path with no extension matches
            // no entry, and a null path throws NullReferenceException.
            string extension = Path.GetExtension(filePath.ToLower());
            return PICTURE_EXTENSIONS.Contains(extension);
        }

        public static bool IsAudioFile(this string filePath)
        {
            string extension = Path.GetExtension(filePath.ToLower());
            return MUSIC_EXTENSIONS.Contains(extension);
        }

        public static bool IsVideoFile(this string filePath)
        {
            string extension = Path.GetExtension(filePath.ToLower());
            return VIDEO_EXTENSIONS.Contains(extension);
        }

        public static bool IsFolder(this string path)
        {
            // File.GetAttributes throws for a path that does not exist, so this returns false only
            // for existing files.
            FileAttributes attr = File.GetAttributes(path);
            bool retVal = false;

            if ((attr & FileAttributes.Directory) == FileAttributes.Directory)
                retVal = true;

            return retVal;
        }
    }
}
