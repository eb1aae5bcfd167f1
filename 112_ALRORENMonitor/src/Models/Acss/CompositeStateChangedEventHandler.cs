
/*
 * Declares the handler signature that receives a sender and a CompositeStateChangedEventArgs.
 */
namespace ALROREN.Monitor.Models.Acss {
    public delegate void CompositeStateChangedEventHandler(object sender, CompositeStateChangedEventArgs e);
}
