namespace Selvorix.Documents
{
    /// <summary>
    /// Placeholder class for Print Ticket.
    /// </summary>
    public class PrintTicket
    {
        /// <summary>
        /// The constructor is internal, so only this library can create instances.
        /// </summary>
        internal PrintTicket()
        {
        }
    }
}
