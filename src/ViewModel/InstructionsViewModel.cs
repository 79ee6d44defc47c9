/*
 * Declares a view model that holds no state and has no behavior.
 */
namespace Intel.Zenvovia.MediaShare.Client.ViewModel
{
    public class InstructionsViewModel
    {
        public InstructionsViewModel()
        {

        }
    }
}
