/*
 * Delegate signature for handlers that receive state-changed event arguments from a sender.
 */
namespace ALROREN.Monitor {
#pragma warning disable 649

    public delegate void StateChangedEventHandler(object sender, StateChangedEventArgs e);
}
