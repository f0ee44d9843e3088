/*
 * SqlServerLibrary sets TransactionStarted on BeginTransaction and None after commit or rollback.
 */
namespace IXVIVEX.Common
{
    public enum TransactionState
    {
        None,
        TransactionStarted
    }
}
