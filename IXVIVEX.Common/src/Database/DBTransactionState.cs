namespace IXVIVEX.Common.Database
{
    /// <summary>
    /// DacLibrary가 라이브러리의 TransactionState와 비교하는 값
    /// </summary>
    internal static class DBTransactionState
    {
        /// <summary>
        /// 진행 중인 트랜잭션이 없음: 호출마다 자신의 연결을 열고 닫는다.
        /// </summary>
        internal const TransactionState NoTransaction = TransactionState.None;
    }
}
