using System.Runtime.InteropServices;

/// <summary>
/// 拡張メソッドをまとめたクラスです。
/// </summary>
public static class Extensions
{
    /// <summary>
    /// ウィンドウのシステムメニューを取得します。
    /// </summary>
    /// <param name="hWnd">取得対象となるウィンドウのハンドルです。</param>
    /// <param name="bRevert">true の場合は必ず呼び出しごとにシステム メニューをリセットに戻します。false の場合はリセットに戻しません。</param>
    /// <returns>ウィンドウのシステムメニューのハンドルを返します。ウィンドウのシステムメニューが存在しない場合はnull(0)を返します。</returns>
    [DllImport("user32")]
    public static extern System.IntPtr GetSystemMenu(System.IntPtr hWnd, System.Boolean bRevert);
    /// <summary>
    /// メニューアイテムの状態を活性化もしくは非活性化にします。
    /// </summary>
    /// <param name="hMenu">メニューアイテムが存在するメニューのハンドルです。</param>
    /// <param name="itemId">活性化・非活性化するアイテムのIDです。</param>
    /// <param name="uEnable">活性化もしくは非活性化を切り替えるオプションです。</param>
    /// <returns>変更前のメニューアイテムの状態を返します。変更前に活性だった場合は false を返します。</returns>
    [DllImport("user32")]
    public static extern System.Boolean EnableMenuItem(System.IntPtr hMenu, System.UInt32 itemId, System.UInt32 uEnable);

    /// <summary>
    /// ウィンドウの閉じるボタンを非活性にします。
    /// </summary>
    /// <param name="form">対象となるフォームです。</param>
    public static void DisableCloseButton(this IXVIVEX.Windows.BaseForm form) {
        // 0xF060 is the close command (SC_CLOSE), matched by command ID rather than by position.
        // Flag 1 greys the item, which also turns off the title bar close button. Passing false to
        // GetSystemMenu edits the window's own copy of the menu, because true would reset the menu
        // and return no handle.
        EnableMenuItem(GetSystemMenu(form.Handle, false), 0xF060, 1);
    }
    /// <summary>
    /// ウィンドウの閉じるボタンを活性にします。
    /// </summary>
    /// <param name="form">対象となるフォームです。</param>
    public static void EnableCloseButton(this IXVIVEX.Windows.BaseForm form) {
        // Flag 0 re-enables the close command.
        EnableMenuItem(GetSystemMenu(form.Handle, false), 0xF060, 0);
    }
}
