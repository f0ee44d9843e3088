namespace IXVIVEX.Common.Database
{
    using System.Data.OleDb;

    /// <summary>
    /// MS Access(.mdb) 연결 및 실행, OLE DB (Jet/ACE) 사용
    /// 연결문자열 예: Provider=Microsoft.Jet.OLEDB.4.0;Data Source=파일경로
    /// MdbLibrary mdb = new MdbLibrary();
    /// mdb.Open(connectionString)
    /// </summary>
    internal class MdbLibrary : AdoNetLibrary
    {
        public MdbLibrary() : base(() => new OleDbConnection(), () => new OleDbDataAdapter())
        {
        }
    }
}
