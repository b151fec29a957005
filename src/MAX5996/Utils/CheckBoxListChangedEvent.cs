/*
 * Declares an event-handler delegate that takes a sender and CheckBoxListEventArgs and returns
 * nothing.
 */
namespace MAX5996.Utils
{
    public delegate void CheckBoxListChangedEvent(object sender, CheckBoxListEventArgs e);
}
