namespace DalvoDor.Common
{
    /// <summary>
    /// Has no members, so creating one does nothing beyond object allocation.
    /// </summary>
    public class SendEmail
    {
    }
}
