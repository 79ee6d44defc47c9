/*
 * Holds one media item's bindable state for a WPF view and builds its shell thumbnail. MediaFile
 * raises change notifications through SetProperty, takes FileType from whichever Is* flag was last
 * set true, and forwards volume changes to the shared static audio action. CreateThumbnail builds
 * each thumbnail. RealizeThumbnail calls it twice in a task chain, first for the small image and
 * then for the large one. DisposeThumbnail raises a flag that each later step of that chain reads.
 * For audio, the static AudioHelper, when set, compares the shell thumbnail with reference images
 * taken from two empty music files; on a match it uses a shared default image instead of the
 * generic shell icon.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using Microsoft.WindowsAPICodePack.Shell;
using System.Windows.Media.Imaging;
using Intel.FlexServices.Components.Utilities.MediaTricks;
using System.Windows.Threading;
using System.Threading.Tasks;
using Path = System.IO.Path;

namespace Intel.Zenvovia.MediaShare.Client.Model
{
    public class MediaFile : IntelObservableObject
    {
        #region Variables
        /// <summary>
        /// Its token is passed to every step of the RealizeThumbnail chain, but no member of this
        /// class calls Cancel on it. Stopping a pass therefore relies on
        /// _shouldLoadingTaskBeCanceled.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();
        /// <summary>
        /// Set by DisposeThumbnail and cleared when RealizeThumbnail starts. Each chain step reads
        /// it, and the first step that finds it true resets it to false.
        /// </summary>
        private bool _shouldLoadingTaskBeCanceled;
        /// <summary>
        /// Has no setter of its own. It takes the value of the last Is* property set to true, and
        /// setting a flag to false leaves it unchanged.
        /// </summary>
        private FileTypes _fileType;
        private string _fileName;
        private string _fileLocation;
        private ImageSource _imageSource;
        private ImageSource _thumbnail;
        static private BitmapSource _defaultMusicThumbnail;
        private bool _isImage;
        private bool _isVideo;
        private bool _isAudio;
        private bool _isFolder;
        private DateTime _creationTime;
        private bool _isMediaShown;
        private bool _isMediaSelected;
        private bool _isPlaying;
        private int _imageAngle;
        private bool _displayVideoThumbnail;
        private double _currentPositionPercentage;

        private double _volumeLevel;
        private double _currentVolumePercentage;
        #endregion Variables

        #region Static Properties
        /// <summary>
        /// Shared by all instances. VolumeLevel reads and writes through it, so it must be assigned
        /// before VolumeLevel is used, or that access throws NullReferenceException.
        /// </summary>
        public static AudioAction mediaAudio { set; get; }
        /// <summary>
        /// Optional shared helper. When it is null, CreateThumbnail uses the audio file's shell
        /// thumbnail as it is. TryFactorHelper returns null when its reference files are missing.
        /// </summary>
        public static MediaFileAudioHelper AudioHelper { set; get; }
        #endregion Static Properties

        #region Properties
        public MediaFile Original { get; set; }
        public FileTypes FileType
        {
            get { return _fileType; }
        }

        public string FileName
        {
            get { return _fileName; }
            set { SetProperty(ref _fileName, value, "FileName"); }
        }

        public string FileLocation
        {
            get { return _fileLocation; }
            set { SetProperty(ref _fileLocation, value, "FileLocation"); }
        }

        public ImageSource ImageSource
        {
            get { return _imageSource; }
            set { SetProperty(ref _imageSource, value, "ImageSource"); }
        }

        public ImageSource Thumbnail
        {
            get { return _thumbnail; }
            set { SetProperty(ref _thumbnail, value, "Thumbnail"); }
        }

        /// <summary>
        /// Created lazily on first access from a pack URI, then shared by all instances. It is
        /// frozen, as the first access may be on a worker thread and the UI thread shows it.
        /// </summary>
        public static BitmapSource DefaultAudioThumbnail
        {
            get
            {
                if (_defaultMusicThumbnail == null)
                {
                    _defaultMusicThumbnail = new BitmapImage(new Uri("pack://application:,,,/music.png"));
                    _defaultMusicThumbnail.Freeze();
                }
                return _defaultMusicThumbnail;
            }
        }

        /// <summary>
        /// The Is* flags do not exclude each other. For example, setting IsImage and then IsVideo
        /// to true leaves both flags true and FileType set to Video.
        /// </summary>
        public bool IsImage
        {
            get { return _isImage; }
            set
            {
                SetProperty(ref _isImage, value, "IsImage");
                if (value) _fileType = FileTypes.Image;
            }
        }

        public bool IsVideo
        {
            get { return _isVideo; }
            set
            {
                SetProperty(ref _isVideo, value, "IsVideo");
                if (value) _fileType = FileTypes.Video;
            }
        }

        public bool IsAudio
        {
            get { return _isAudio; }
            set
            {
                SetProperty(ref _isAudio, value, "IsAudio");
                if (value) _fileType = FileTypes.Audio;
            }
        }

        public bool IsFolder
        {
            get { return _isFolder; }
            set
            {
                SetProperty(ref _isFolder, value, "IsFolder");
                if (value) _fileType = FileTypes.Folder;
            }
        }

        public DateTime CreationTime
        {
            get { return _creationTime; }
            set { SetProperty(ref _creationTime, value, "CreationTime"); }
        }

        public bool IsMediaShown
        {
            get { return _isMediaShown; }
            set { SetProperty(ref _isMediaShown, value, "IsMediaShown"); }
        }

        public bool IsMediaSelected
        {
            get { return _isMediaSelected; }
            set { SetProperty(ref _isMediaSelected, value, "IsMediaSelected"); }
        }

        public bool IsPlaying
        {
            get { return _isPlaying; }
            set { SetProperty(ref _isPlaying, value, "IsPlaying"); }
        }

        public int ImageAngle
        {
            get { return _imageAngle; }
            set { SetProperty(ref _imageAngle, value, "ImageAngle"); }
        }

        public bool DisplayVideoThumbnail
        {
            get { return _displayVideoThumbnail; }
            set { SetProperty(ref _displayVideoThumbnail, value, "DisplayVideoThumbnail"); }
        }

        public double CurrentPositionPercentage
        {
            get { return _currentPositionPercentage; }
            set { SetProperty(ref _currentPositionPercentage, value, "CurrentPositionPercentage"); }
        }

        /// <summary>
        /// The getter reads the shared audio action, so every MediaFile reports the same level
        /// regardless of its own field.
        /// </summary>
        public double VolumeLevel
        {
            get
            {
                return mediaAudio.VolumeLevel;
            }
            set
            {
                // Values outside 0 to 100 are ignored silently, leaving both the action and the
                // field unchanged.
                if (value >= 0.0 && value <= 100.0)
                {
                    // The value is truncated for the action, so 42.7 is sent as 42, while the
                    // property keeps 42.7.
                    mediaAudio.VolumeLevel = (int)value;
                    _volumeLevel = value;
                    SetProperty(ref _volumeLevel, value, "VolumeLevel");
                    // ExecuteAction runs on a thread-pool task, so the setter returns before the
                    // level is applied.
                    Task.Factory.StartNew(() => mediaAudio.ExecuteAction());
                }
            }
        }

        public double currentVolumePercentage
        {
            get { return _currentVolumePercentage; }
            set { SetProperty(ref _currentVolumePercentage, value, "currentVolumePercentage"); }
        }
        #endregion Properties

        #region AudioProperties
        string _songName;
        string _albumName;
        string _artistName;
        #endregion AudioProperties

        public string SongName
        {
            get
            {
                return _songName;
            }
            set
            {
                SetProperty(ref _songName, value, "SongName");
            }
        }

        public string AlbumName
        {
            get
            {
                return _albumName;
            }
            set
            {
                SetProperty(ref _albumName, value, "AlbumName");
            }
        }

        public string ArtistName
        {
            get
            {
                return _artistName;
            }
            set
            {
                SetProperty(ref _artistName, value, "ArtistName");
            }
        }

        /// <summary>
        /// Returns null for folders without touching the shell. Otherwise it opens the file with
        /// ShellFile for up to three attempts. After the third failure it returns the default audio
        /// image for audio files and null for others. A FileType outside the switch returns null
        /// after one attempt.
        /// </summary>
        public ImageSource CreateThumbnail(bool extraLarge = true)
        {
            if (IsFolder) return null;
            // Attempts are made with the counter at 3, 2 and 1; on the third failure the decrement
            // reaches 0 and the loop ends.
            int retries = 3;


            while (true)
            {
                BitmapSource thumbnail = null;
                ShellFile shellFile = null;
                try
                {
                    shellFile = ShellFile.FromFilePath(FileLocation);
                    switch (FileType)
                    {
                        case FileTypes.Video:
                        case FileTypes.Image:
                            // The bitmap is frozen so that it can be built on a worker thread and
                            // still be shown by the UI thread.
                            thumbnail = extraLarge ? shellFile.Thumbnail.LargeBitmapSource : shellFile.Thumbnail.SmallBitmapSource;
                            thumbnail.Freeze();
                            break;
                        case FileTypes.Audio:
                            // With no helper, or when the shell thumbnail is not the generic icon,
                            // the file's own shell image is used instead of the shared default.
                            if (AudioHelper != null && AudioHelper.IsDefaultThumb(shellFile.Thumbnail))
                            {
                                thumbnail = DefaultAudioThumbnail;
                            }
                            else
                            {
                                thumbnail = extraLarge ? shellFile.Thumbnail.LargeBitmapSource : shellFile.Thumbnail.SmallBitmapSource;
                            }

                            thumbnail.Freeze();
                            break;
                    }
                    return thumbnail;
                }
                catch (Exception)
                {
                    if (--retries == 0)
                    {
                        return FileType == FileTypes.Audio ? DefaultAudioThumbnail : null;
                    }
                    // Blocks the calling thread for half a second before the next attempt, so
                    // three failures cost about one second plus the failed calls.
                    Thread.Sleep(500);
                }
                finally
                {
                    #region Dispose Unmanaged
                    // Runs after a returned result and after a failed attempt alike, so each retry
                    // opens a fresh ShellFile.
                    if (shellFile != null)
                        shellFile.Dispose();
                    #endregion Dispose Unmanaged
                }
            }
        }

        /// <summary>
        /// Clears the cached field at once and marks a running RealizeThumbnail pass, so its next
        /// step clears the field again instead of storing or announcing a bitmap. It raises no
        /// property change itself.
        /// </summary>
        public void DisposeThumbnail()
        {
            _shouldLoadingTaskBeCanceled = true;
            VirtualizeThumbnail();
        }

        /// <summary>
        /// Loads the thumbnail in four chained steps: small bitmap in the background, notify on the
        /// UI context, large bitmap, notify again. Each step first checks
        /// _shouldLoadingTaskBeCanceled, so a DisposeThumbnail call made between steps clears the
        /// thumbnail and stops the rest of the chain. The flag is reset when it is consumed, so one
        /// dispose request cancels one pass, and when a pass starts, so a request made while no
        /// pass ran cancels none.
        /// </summary>
        public void RealizeThumbnail()
        {
            _shouldLoadingTaskBeCanceled = false;
            // The notify steps use the synchronization context captured here, so RealizeThumbnail
            // must be called on the UI thread. TaskScheduler.FromCurrentSynchronizationContext
            // throws InvalidOperationException when no context is current.
            Task.Factory.StartNew(() =>
                {
                    if (_shouldLoadingTaskBeCanceled)
                    {
                        _shouldLoadingTaskBeCanceled = false;
                        VirtualizeThumbnail();
                        return;
                    }
                    // Get normal thumbnail for video/image and the default music image thumbnails for music.
                    _thumbnail = CreateThumbnail(false);
                }, _cancellationTokenSource.Token).ContinueWith(t =>
                    {
                        if (_shouldLoadingTaskBeCanceled)
                        {
                            _shouldLoadingTaskBeCanceled = false;
                            VirtualizeThumbnail();
                            return;
                        }
                        // Notify UI to show non-high-res thumbnail version immediately.
                        OnPropertyChanged("Thumbnail");
                    }, _cancellationTokenSource.Token, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext())
                    .ContinueWith(t =>
                    {
                        if (_shouldLoadingTaskBeCanceled)
                        {
                            _shouldLoadingTaskBeCanceled = false;
                            VirtualizeThumbnail();
                            return;
                        }
                        // Get large thumbnail for video/image and the actual image thumbs for music files.
                        _thumbnail = CreateThumbnail(true);
                    }, _cancellationTokenSource.Token).ContinueWith(t =>
                    {
                        if (_shouldLoadingTaskBeCanceled)
                        {
                            _shouldLoadingTaskBeCanceled = false;
                            VirtualizeThumbnail();
                            return;
                        }
                        // Notify UI of higher resolution thumbnail
                        OnPropertyChanged("Thumbnail");
                    }, _cancellationTokenSource.Token, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Drops the reference to the cached bitmap without raising a Thumbnail change, so a bound
        /// view keeps what it last showed until another notification arrives.
        /// </summary>
        public void VirtualizeThumbnail()
        {
            if (_thumbnail != null)
            {
                _thumbnail = null;
            }
        }

        /// <summary>
        /// Clones the caller's instance 
        /// </summary>
        /// <returns>Copy of the instance that clone was called on</returns>
        public MediaFile Copy()
        {
            // MemberwiseClone copies shallowly, so the copy shares the image, thumbnail bitmap and
            // cancellation token source references. Later field assignments on either instance do
            // not affect the other.
            return (MediaFile)MemberwiseClone();
        }
    }

    /// <summary>
    /// Keeps the encoded shell thumbnails of two empty music files in static fields and compares
    /// other thumbnails with them. All state is static, so every instance sees the same references,
    /// and a later successful TryFactorHelper call replaces them.
    /// </summary>
    public class MediaFileAudioHelper
    {


        #region Static Properties
        /// <summary>
        /// These paths are built from Environment.CurrentDirectory when the type is initialized.
        /// They depend on the working directory at that moment, not on the executable's folder.
        /// </summary>
        static string emptyMp3Path = Environment.CurrentDirectory + @"\empty.mp3";
        static string emptyWmaPath = Environment.CurrentDirectory + @"\empty.wma";
        static string MusicPngPath = Environment.CurrentDirectory + @"\music.png";
        #endregion Static Properties

        #region Static Variables
        private static byte[] _emptyMp3RawImage = null;
        private static byte[] _emptyWmaRawImage = null;
        #endregion Static Variables

        #region Variables
        /// <summary>
        /// Encodes both the reference thumbnails and the thumbnail under test. It stays null until
        /// TryFactorHelper reaches its try block.
        /// </summary>
        private static System.Drawing.ImageConverter imageConverter = null;
        #endregion Variables

        #region Properties
        /// <summary>
        /// Exposes only the MP3 reference bytes; the WMA reference has no accessor.
        /// </summary>
        public byte[] EmptyDataRawImage
        {
            get { return _emptyMp3RawImage; }
        }
        #endregion Properties

        #region Conditional Properties
        /// <summary>
        /// Opens music.png through the shell on every read. The ShellFile is disposed when the
        /// using block ends, after the bitmap has been taken.
        /// </summary>
        public BitmapSource MusicPngThumbnail_Small
        {

            get { using (var shellFile = ShellFile.FromFilePath(MusicPngPath)) return shellFile.Thumbnail.SmallBitmapSource; }
        }

        public BitmapSource MusicPngThumbnail_Large
        {
            get { using (var shellFile = ShellFile.FromFilePath(MusicPngPath)) return shellFile.Thumbnail.LargeBitmapSource; }
        }
        #endregion Conditional Properties

        /// <summary>
        /// Determines if we have the necessary components to run.
        /// </summary>
        /// <returns>Where or not the files exist(true).</returns>
        private static bool EmptyMusicFilesExist()
        {
            return File.Exists(emptyMp3Path) && File.Exists(emptyWmaPath);
        }

        /// <summary>
        /// Private constructor; instances are created through TryFactorHelper.
        /// </summary>
        private MediaFileAudioHelper() { }

        /// <summary>
        /// Factory method that attempts to load all thumbnail data up front.
        /// </summary>
        /// <returns>New MediaFileAudioHelper instance, or null if the required files are missing.</returns>
        public static MediaFileAudioHelper TryFactorHelper()
        {
            // Returns null before touching the shell when any of the three files is missing, so
            // callers must treat a null helper as no comparison.
            if (!MediaFileAudioHelper.EmptyMusicFilesExist() || !File.Exists(MusicPngPath))
            {
                return null;
            }

            try
            {
                
                // Each successful call replaces the shared converter and both reference arrays for
                // all instances.
                imageConverter = new System.Drawing.ImageConverter();
                using (var Mp3File = ShellFile.FromFilePath(MediaFileAudioHelper.emptyMp3Path))
                using (var WmaFile = ShellFile.FromFilePath(MediaFileAudioHelper.emptyWmaPath))
                using (var MusicPngFile = ShellFile.FromFilePath(MusicPngPath))
                {
                    // IsDefaultThumb compares raw bytes, so the candidate must be encoded by the
                    // same converter in the same way as these references.
                    MediaFileAudioHelper._emptyMp3RawImage = imageConverter.ConvertTo(Mp3File.Thumbnail.Bitmap, typeof(byte[])) as byte[];
                    MediaFileAudioHelper._emptyWmaRawImage = imageConverter.ConvertTo(WmaFile.Thumbnail.Bitmap, typeof(byte[])) as byte[];
                    // The value is not kept. The access runs inside the try, so an exception from
                    // it makes the method return null.
                    var MusicPngIcon = MusicPngFile.Thumbnail;
                }
            }
            catch (Exception)
            {
                Console.WriteLine("Error initilizing AudioHelper thumbnails!");
                // Breaks into an attached debugger; without one, the console line is the only
                // trace of the failure.
                if (System.Diagnostics.Debugger.IsAttached) System.Diagnostics.Debugger.Break();
                // Without the reference images no thumbnail can be compared.
                return null;
            }
            return new MediaFileAudioHelper();
        }

        /// <summary>
        /// Compares a shell icon bitmap to the default thumbnail.
        /// </summary>
        /// <param name="thumb">Shell bitmap</param>
        /// <returns>Whether or not this icon is the standard empty music icon.</returns>
        public bool IsDefaultThumb(ShellThumbnail thumb)
        {
            bool mismatchMp3 = false;
            bool mismatchWma = false;
            // An instance exists only after TryFactorHelper succeeded, so the converter and both
            // reference arrays are set when this runs.
            byte[] thumbRawBitmap = imageConverter.ConvertTo(thumb.Bitmap, typeof(byte[])) as byte[];
            byte[] emptyMp3 = MediaFileAudioHelper._emptyMp3RawImage;
            byte[] emptyWma = MediaFileAudioHelper._emptyWmaRawImage;

            if (thumbRawBitmap.Length == emptyMp3.Length || thumbRawBitmap.Length == emptyWma.Length)
            {
                // Each reference is compared only at its own length, and a mismatch with one
                // still leaves the other to be checked.
                mismatchMp3 = thumbRawBitmap.Length != emptyMp3.Length;
                mismatchWma = thumbRawBitmap.Length != emptyWma.Length;
                // Bytes are sampled at a stride of one sixth of the length rather than all being
                // read. For 600 bytes it checks indexes 0, 100, 200, 300, 400 and 500, so a
                // thumbnail that differs only between those points still counts as the default.
                for (int i = 0; i < thumbRawBitmap.Length; i += thumbRawBitmap.Length/6)
                {
                    if (!mismatchMp3 && thumbRawBitmap[i] != emptyMp3[i])
                    {
                        mismatchMp3 = true;
                    }
                    if (!mismatchWma && thumbRawBitmap[i] != emptyWma[i])
                    {
                        mismatchWma = true;
                    }
                }
            }
            else
            {
                // A length that matches neither reference rules the thumbnail out without reading
                // any bytes.
                mismatchWma = true;
                mismatchMp3 = true;
            }
            // True when every sampled byte matches at least one of the two references.
            return !mismatchMp3 || !mismatchWma;
        }
    }
}
