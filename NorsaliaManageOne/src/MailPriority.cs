/*
 * Mail priority levels, where High is 1, Normal is 3 and Low is 5.
 */
namespace Norsalia.ManageOne
{
    public enum MailPriority
    {
        High = 1,
        Low = 5,
        Normal = 3,
    }
}
