namespace MAX5996.Utils
{
    /// <summary>
    /// Payload of CheckBoxListChangedEvent.
    /// </summary>
    public class CheckBoxListEventArgs : System.EventArgs
    {
    }
}
