/*
 * Declares an event-handler delegate that takes a sender and LedEventArgs and returns nothing.
 */
namespace MAX5996.Utils
{
    public delegate void LedSettingsValueChangedEvent(object sender, LedEventArgs e);
}
