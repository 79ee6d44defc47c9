// Stand-in for the sound device's master volume: it keeps the level, and there is no device to set.
namespace Intel.FlexServices.Components.Utilities.MediaTricks
{
    public class AudioAction
    {
        /// <summary>
        /// From 0 to 100.
        /// </summary>
        public int VolumeLevel { get; set; }

        /// <summary>
        /// Applies VolumeLevel to the device; with no device here, the level is only kept.
        /// </summary>
        public void ExecuteAction()
        {
        }
    }
}
