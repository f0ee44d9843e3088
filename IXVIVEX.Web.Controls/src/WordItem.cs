using System;
using System.ComponentModel.Design;

namespace IXVIVEX.Web.Controls
{
    /// <summary>
    /// AutoDescription의 단어와 그 설명을 나타냅니다.
    /// </summary>
    public class WordItem
    {
        /// <summary>
        /// 질의문에서 찾을 단어를 가져오거나 저장합니다.
        /// </summary>
        public string Word { get; set; }

        /// <summary>
        /// 단어에 대한 설명(답변)을 가져오거나 저장합니다.
        /// </summary>
        public string Description { get; set; }
    }

    /// <summary>
    /// AutoDescription의 단어 목록(WordList) 편집기입니다.
    /// </summary>
    public class WordListEditor : CollectionEditor
    {
        /// <summary>
        /// WordListEditor 클래스의 새 인스턴스를 초기화합니다.
        /// </summary>
        public WordListEditor(Type type) : base(type)
        {
        }
    }
}
