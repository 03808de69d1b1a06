/*
 * Settable holder for servicer identifier and name plus the creditor account identifier.
 */
using Sage.SF.Payment.UI.Interfaces;

namespace Sage.SF.Payment.UI.Models;

public class CreditorAccountInfo : ICreditorAccountInfo
{
    public string ServicerId { get; set; }
    public string ServicerName { get; set; }
    public string AccountId { get; set; }
}
