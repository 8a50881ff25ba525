/*
 * Three status values for a form load: loading, succeeded or failed.
 */
namespace Norsalia.ManageOne
{
    public enum FormStatus
    {
        Loading = 0,
        Succeed = 1,
        Failed = 2,
    }
}
