/*
 * Maps a modal message object to its template by its exact runtime type, with one settable
 * template for each of two message models and four message view models. Null and any other type
 * get null.
 */
using System.Windows;
using System.Windows.Controls;
using Intel.Zenvovia.MediaShare.Client.Model;
using Intel.Zenvovia.MediaShare.Client.ViewModel;

namespace Intel.Zenvovia.MediaShare.Client.Selectors
{
    public class ModalMessageTypeSelector : DataTemplateSelector
    {
        public DataTemplate UserTemplate { get; set; }

        public DataTemplate UserLocalizedTemplate { get; set; }

        public DataTemplate YesNoTemplate { get; set; }

        public DataTemplate YesNoFixTemplate { get; set; }

        public DataTemplate AgreeDeclineTemplate { get; set; }

        public DataTemplate NotIntelPlatformTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item == null)
            {
                return null;
            }

            // Comparing Type objects with == matches only the exact class, so a subclass of any of
            // these types gets no template and would need its own check.
            var type = item.GetType();

            if (type == typeof(UserMessage))
                return UserTemplate;
            if (type == typeof(UserLocalizedMessage))
                return UserLocalizedTemplate;

            if (type == typeof(YesNoMessageViewModel))
                return YesNoTemplate;


            if (type == typeof(YesNoFixMessageViewModel))
                return YesNoFixTemplate;


            if (type == typeof(AgreeDeclineMessageViewModel))
                return AgreeDeclineTemplate;


            if (type == typeof(NotIntelPlatfromMessageViewModel))
                return NotIntelPlatformTemplate;

            return null;
        }
    }
}
