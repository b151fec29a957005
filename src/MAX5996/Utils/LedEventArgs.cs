namespace MAX5996.Utils
{
    /// <summary>
    /// Payload of LedSettingsValueChangedEvent.
    /// </summary>
    public class LedEventArgs : System.EventArgs
    {
    }
}
