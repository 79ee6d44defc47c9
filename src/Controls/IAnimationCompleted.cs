namespace Intel.Zenvovia.MediaShare.Controls
{
    /// <summary>
    /// Content told by its view when the view's opening animation has finished.
    /// </summary>
    public interface IAnimationCompleted
    {
        bool IsAnimationCompleted { get; set; }
    }
}
