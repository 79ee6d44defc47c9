/*
 * Chooses the list item template for a media item from its file type, pairing audio, video, image
 * and folder with their own settable template. Items that are not a MediaFile, including null, get
 * no template.
 */
using Intel.Zenvovia.MediaShare.Client.Model;
using Intel.Zenvovia.MediaShare.Client.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace Intel.Zenvovia.MediaShare.Client.Selectors
{
    public class ListItemsTemplateSelector : DataTemplateSelector
    {
        public DataTemplate PictureListItemDataTemplate { get; set; }

        public DataTemplate MusicListItemDataTemplate { get; set; }

        public DataTemplate VideoListItemDataTemplate { get; set; }

        public DataTemplate FolderListItemDataTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (!(item is MediaFile))
                return null;

            var mediaFile = item as MediaFile;

            switch (mediaFile.FileType)
            {
                case FileTypes.Audio:
                    {
                        return MusicListItemDataTemplate;
                    }
                case FileTypes.Video:
                    {
                        return VideoListItemDataTemplate;
                    }
                case FileTypes.Image:
                    {
                        return PictureListItemDataTemplate;
                    }
                case FileTypes.Folder:
                    {
                        return FolderListItemDataTemplate;
                    }
                // Unlike the bottom bar selector, an unlisted file type gets null here rather than
                // the folder template, which leaves WPF to its default presentation.
                default:
                    {
                        return null;
                    }
            }
        }
    }
}
