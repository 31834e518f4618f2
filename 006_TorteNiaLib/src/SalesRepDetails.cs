/// <summary>
/// Sales rep found for a customer that is uploaded (CQBHandler.getSalesRepByCustomer).
/// </summary>
public class SalesRepDetails
{
    public string entityType;
    public string ativeStatus;
    public string customerFullName;
    public string errorMsg;
    public string entityId;
}
