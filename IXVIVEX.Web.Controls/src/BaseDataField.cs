namespace IXVIVEX.Web.Controls
{
    /// <summary>
    /// FixedGrid 컬럼 필드의 기본 클래스입니다.
    /// </summary>
    public abstract class BaseDataField
    {
    }
}
