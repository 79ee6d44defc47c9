/*
 * Chooses the secondary window's content template from the view model shown there: an image, audio
 * or video viewer, or the instructions.
 */
using System.Windows;
using System.Windows.Controls;
using Intel.Zenvovia.MediaShare.Client.Model;
using Intel.Zenvovia.MediaShare.Client.ViewModel;

namespace Intel.Zenvovia.MediaShare.Client.Selectors
{
    public class SecondaryWindowContentTemplateSelector : DataTemplateSelector
    {
        public DataTemplate ImageViewModelDataTemplate { get; set; }

        public DataTemplate AudioViewModelDataTemplate { get; set; }

        public DataTemplate VideoViewModelDataTemplate { get; set; }

        public DataTemplate InstructionViewModelDataTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // With no content, the instructions are shown.
            if (item == null)
                return InstructionViewModelDataTemplate;

            if (item as ImageViewModel != null)
                return ImageViewModelDataTemplate;

            if ( item is InstructionsViewModel)
                return InstructionViewModelDataTemplate;

            if (item as AudioViewModel != null)
                return AudioViewModelDataTemplate;
            
            if (item as VideoViewModel !=null )
                return VideoViewModelDataTemplate;

                // Any other non-null object falls back to the image template.
                return ImageViewModelDataTemplate;
        }
    }
}
