/*
 * Picks the bottom bar template for a media item from its file type, with one settable template
 * each for audio, video, image and folder, usually assigned from markup. An item that is not a
 * MediaFile gets no template.
 */
using Intel.Zenvovia.MediaShare.Client.Model;
using Intel.Zenvovia.MediaShare.Client.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace Intel.Zenvovia.MediaShare.Client.Selectors
{
    public class BottomBarTemplateSelector : DataTemplateSelector
    {
        public DataTemplate PictureBarDataTemplate { get; set; }

        public DataTemplate MusicBarDataTemplate { get; set; }

        public DataTemplate VideoBarDataTemplate { get; set; }

        public DataTemplate FolderBarDataTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // The is-test also rejects null, so the cast below cannot yield null.
            if (!(item is MediaFile))
                return null;

            var mediaFile = item as MediaFile;

            switch (mediaFile.FileType)
            {
                case FileTypes.Audio:
                    {
                        return MusicBarDataTemplate;
                    }
                case FileTypes.Video:
                    {
                        return VideoBarDataTemplate;
                    }
                case FileTypes.Image:
                    {
                        return PictureBarDataTemplate;
                    }
                case FileTypes.Folder:
                    {
                        return FolderBarDataTemplate;
                    }
                // An unlisted file type falls back to the folder bar, so a MediaFile gets a bar
                // whenever the folder template is set.
                default:
                    {
                        return FolderBarDataTemplate;
                    }
            }
        }
    }
}
