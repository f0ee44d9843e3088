using System.Web;
using System.Web.Security;
using System.Security.Cryptography;
using System;

namespace IXVIVEX.Web.Controls
{
    /// <summary>
    /// 컨트롤의 정렬 방식
    /// </summary>
    public enum Adjustment
    {
        /// <summary>
        /// 중앙
        /// </summary>
        Center,
        /// <summary>
        /// 우측
        /// </summary>
        Right,
        /// <summary>
        /// 좌측
        /// </summary>
        Left,
        /// <summary>
        /// 전체
        /// </summary>
        Justify
    }

    /// <summary>
    /// 텍스트박스의 입력 속성 지정
    /// </summary>
    public enum ImeMode
    {
        /// <summary>
        /// 영문자만 입력 가능 (캡 원도를 제외한 모든 편집기에서 텍스트 상자에 커서가 삽입 될 때 IME가 비활성화되며 사용자는 한글, 한자, 로마자 및 기타 IME 모드로 전환 할 수 없습니다.)
        /// </summary>
        Alphabet,
        /// <summary>
        /// 영문자 입력 불가 (캡 원도를 제외한 모든 브라우저에서 텍스트 상자에 커서가 삽입 될 때 IME가 활성화되며 사용자는 IME 모드 (일본어, 숫자, 로마 문자, IME 등)를 전환 할 수 있습니다.)
        /// </summary>
        NonAlphabet,
        /// <summary>
        /// 영문자 및 숫자만 입력 가능
        /// </summary>
        AlphaNumeric,
        /// <summary>
        /// 정수만 입력 가능
        /// </summary>
        Integer,
        /// <summary>
        /// 숫자, '-' 문자만 입력 가능
        /// </summary>
        DashNumeric,
        /// <summary>
        /// 숫자, '-', '.' 문자만 입력 가능
        /// </summary>
        Decimal,
        /// <summary>
        /// '0000-00-00' 포맷으로 입력 가능
        /// </summary>
        Date,
        /// <summary>
        /// 숫자, 영문자만 입력가능한 ID용
        /// </summary>
        ID,
        /// <summary>
        /// 지정되지 않은 IME 모드, 텍스트 상자에 커서가 배치 된 후 사용자가이 속성의 값을 변경하면 선택한 값으로 전환됩니다.
        /// </summary>
        Default,
        /// <summary>
        /// 한글 입력 불가, 영문 입력만 가능
        /// </summary>
        Email
    }

    /// <summary>
    /// 입력하는 문자를 대/소문자로 자동으로 변경하는 속성
    /// </summary>
    public enum LetterCase
    {
        /// <summary>
        /// 모든 문자를 대문자로 변경
        /// </summary>
        UpperCase,
        /// <summary>
        /// 모든 문자를 소문자로 변경
        /// </summary>
        LowerCase,
        /// <summary>
        /// 문자 MIXED, 변경없음
        /// </summary>
        Inherit
    }

    /// <summary>
    /// 컨트롤의 수평 정렬 지정
    /// </summary>
    public enum HorizontalAlignment
    {
        /// <summary>
        /// 우측 정렬
        /// </summary>
        Right,
        /// <summary>
        /// 좌측 정렬
        /// </summary>
        Left,
        /// <summary>
        /// 가운데 정렬
        /// </summary>
        Center,
        /// <summary>
        /// Aligned Inherit
        /// </summary>
        Inherit
    }

    /// <summary>
    /// 컨트롤의 수직 정렬
    /// </summary>
    public enum VerticalAlignment
    {
        /// <summary>
        /// 상단 정렬
        /// </summary>
        Top,
        /// <summary>
        /// 가운데 정렬
        /// </summary>
        Center,
        /// <summary>
        /// 하단 정렬
        /// </summary>
        Bottom
    }

    /// <summary>
    /// TreeViewMenu의 자식 노드들의 확장/축소 여부를 지정할 수 있습니다.
    /// </summary>
    public enum Collapsed
    {
        /// <summary>
        /// 자식 노드들을 기본적으로 접어둡니다.
        /// </summary>
        Collapsed,
        /// <summary>
        /// 자식 노드들을 기본적으로 펼쳐둡니다.
        /// </summary>
        Expanded
    }

    /// <summary>
    /// TreeViewMenu의 스킨
    /// </summary>
    public enum Skin
    {
        /// <summary>
        /// Vista 스타일
        /// </summary>
        Vista
    }

    /// <summary>
    /// 서버에 저장할 파일명의 형태
    /// </summary>
    public enum FileNameFormat
    {
        /// <summary>
        /// "{Guid}_{파일명}"
        /// </summary>
        Guid_FileName,
        /// <summary>
        /// "{파일명}_{Guid}.{확장자}"
        /// </summary>
        FileName_Guid,
        /// <summary>
        /// "{Guid}.{확장자}"
        /// </summary>
        Guid
    }

    /// <summary>
    /// 업로드 폴더 아래에 만들 하위 폴더의 형태
    /// </summary>
    public enum SubFolderFormat
    {
        /// <summary>
        /// 하위 폴더 없음
        /// </summary>
        Empty,
        /// <summary>
        /// 업로드한 날짜(yyyyMMdd)의 하위 폴더
        /// </summary>
        yyyyMMdd
    }

    /// <summary>
    /// 업로드 중인 파일의 정보를 임시로 저장할 곳
    /// </summary>
    public enum FileUploadQueueMode
    {
        /// <summary>
        /// 웹 서버의 세션
        /// </summary>
        Session,
        /// <summary>
        /// 데이터베이스 (SQL Server의 FUP_AJAX_FILEUPLOAD 프로시저)
        /// </summary>
        Database
    }

    /// <summary>
    /// 개별 파일 링크를 클릭했을 때의 동작
    /// </summary>
    public enum IndividualFileClickMode
    {
        /// <summary>
        /// 도큐먼트 뷰어를 실행합니다.
        /// </summary>
        DocumentViewer,
        /// <summary>
        /// 다운로드 매니저로 내려받습니다.
        /// </summary>
        DownloadManager,
        /// <summary>
        /// 웹 브라우저로 바로 내려받습니다.
        /// </summary>
        DirectDownload
    }

    /// <summary>
    /// 파일 크기의 단위
    /// </summary>
    public enum FileSizeUnit
    {
        /// <summary>
        /// Byte
        /// </summary>
        B,
        /// <summary>
        /// Kilobyte (1024 B)
        /// </summary>
        KB,
        /// <summary>
        /// Megabyte (1024 KB)
        /// </summary>
        MB,
        /// <summary>
        /// Gigabyte (1024 MB)
        /// </summary>
        GB
    }

    /// <summary>
    /// 바나나 에이전트 설치 안내 메시지를 보이는 방법
    /// </summary>
    public enum SetupMessageType
    {
        /// <summary>
        /// 안내 창(alert)을 띄운 뒤 설치 페이지를 엽니다.
        /// </summary>
        Alert,
        /// <summary>
        /// 확인 창(confirm)에서 확인을 누르면 설치 페이지를 엽니다.
        /// </summary>
        Confirm
    }

    /// <summary>
    /// Convert인 숫자를 Alphabet으로 변환
    /// </summary>
    public class NumberToText
    {
        /// <summary>
        /// Maps 0 to A and 25 to Z. Larger values recurse on quotient and remainder, for example 26
        /// gives "BA", 27 gives "BB" and 676 gives "BAA".
        /// </summary>
        const string nToA = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        /// <summary>
        /// Convert인 숫자를 Alphabet으로 변환
        /// </summary>
        /// <param name="column">Convert할 숫자</param>
        /// <returns>26 진수로 변환된 문자열</returns>
        public static string Convert(int column)
        {
            // Negative values are rejected, because the recursion needs a non-negative index into
            // the letter table.
            if (column < 0)
            {
                throw new ArgumentOutOfRangeException("column number");
            }

            if (column < 26)
            {
                return nToA[column].ToString();
            }
            else
            {
                int div = column / 26;
                int mod = column % 26;

                return Convert(div) + nToA[mod];
            }
        }
    }
}
