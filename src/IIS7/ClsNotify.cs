/*
 * Shows one system-tray icon for the application and routes its mouse and menu events to callbacks
 * supplied by the caller. ShowNotifyIcon stores the three callbacks on every call but builds the
 * icon only while the static field is still null, so later calls just replace the callbacks. Left
 * and double clicks forward to the stored callbacks with a null argument, while a right click
 * builds a three-item context menu once and shows it above the cursor. The exit item disposes the
 * icon, runs the public CallBack_Exit if it is set, then calls AppGlobals.ExitApp.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace IIS7
{
    /// <summary>
    /// 通知组件控制
    /// </summary>
    public class ClsNotify
    {
        /// <summary>
        /// 托盘控件
        /// </summary>
        public static NotifyIcon _notifyIcon = null;
        /// <summary>
        /// 双击事件回调函数
        /// </summary>
        private static AsyncCallback CallBack_DbClick = null;//双击事件回调函数
        /// <summary>
        /// 单击事件回调函数
        /// </summary>
        private static AsyncCallback CallBack_Click = null;//单击事件回调函数
        /// <summary>
        /// 显示窗口事件回调函数
        /// </summary>
        private static AsyncCallback CallBack_Show = null;//显示窗口事件回调函数
        /// <summary>
        /// 退出事件回调函数
        /// </summary>
        public static AsyncCallback CallBack_Exit = null;//退出事件回调函数
        /// <summary>
        /// 右击菜单
        /// </summary>
        private static ContextMenuStrip _ContextMenu = null;
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="BallonTipText">气球消息</param>
        /// <param name="Text">提示</param>
        /// <param name="notifyIcon">图标</param>
        /// <param name="DbClick">双击</param>
        /// <param name="CbClick">单击</param>
        /// <param name="CbOpen">打开</param>
        public static void ShowNotifyIcon(string BallonTipText, string Text, Icon notifyIcon, AsyncCallback DbClick, AsyncCallback CbClick, AsyncCallback CbOpen)
        {
            // Callbacks are assigned before the null check, so a repeated call swaps the handlers
            // even though it returns without building a new icon.
            CallBack_DbClick = DbClick; CallBack_Click = CbClick; CallBack_Show = CbOpen;
            try
            {
                // The icon is a process-wide static; once created, every later call skips
                // construction and keeps the first text and icon.
                bool isNotifyEmpty = (_notifyIcon == null);
                if (!isNotifyEmpty)
                {
                    return;
                }
                _notifyIcon = new NotifyIcon();
                _notifyIcon.BalloonTipText = BallonTipText;
                _notifyIcon.Text = Text;
                _notifyIcon.Visible = true;
                _notifyIcon.Icon = notifyIcon;
                // The balloon uses BallonTipText set above and is requested with a 1000 ms
                // timeout.
                _notifyIcon.ShowBalloonTip(1000);
                // Handlers are attached only when the icon is created, so repeated calls never
                // subscribe them twice.
                _notifyIcon.MouseDoubleClick += new MouseEventHandler(NotifyIcon_MouseDoubleClick);
                _notifyIcon.MouseClick += new MouseEventHandler(NotifyIcon_MouseClick);
            }
            catch(Exception)
            {
            }
            finally { }
        }

        /// <summary>
        /// Hides the icon but keeps the object, so _notifyIcon stays non-null and ShowNotifyIcon
        /// would still skip creating a new one.
        /// </summary>
        private void CloseNotifyIcon()
        {
            _notifyIcon.Visible = false;
        }
        #region 单击托盘鼠标响应事件
        /// <summary>
        /// 单击托盘鼠标响应事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void NotifyIcon_MouseClick(Object sender, Object e)
        {
            // The cast holds because this method is subscribed through a MouseEventHandler.
            if (((MouseEventArgs)e).Button == MouseButtons.Right)
            {
                //右击
                if (_ContextMenu == null)
                {
                    // Built on the first right click and then reused, so menu items are added only
                    // once.
                    _ContextMenu = new ContextMenuStrip();
                    // Labels come from StringTable by numeric id; the order is show, about, exit.
                    _ContextMenu.Items.Add(StringTable.StringLookup.GetText2(17972), null, MenuShow_Click);
                    _ContextMenu.Items.Add(StringTable.StringLookup.GetText2(30530), null, MenuAbout_Click);
                    _ContextMenu.Items.Add(StringTable.StringLookup.GetText2(18408), null, MenuExit_Click);
                    _ContextMenu.LostFocus += new EventHandler(ContextMenu_LostFocus);
                }
                // Showing first makes Height available for placement; with the cursor at (800,
                // 1050) and a height of 70, the menu's top lands at 980, so its bottom edge meets
                // the cursor.
                _ContextMenu.Show();
                _ContextMenu.Left = System.Windows.Forms.Cursor.Position.X;
                _ContextMenu.Top = System.Windows.Forms.Cursor.Position.Y - _ContextMenu.Height;
                _ContextMenu.Focus();
            }
            else
            {
                // Any button other than the right one counts as a plain click.
                if (CallBack_Click != null)
                {
                    CallBack_Click(null);
                }
            }
        }
        #endregion

        #region 工具条焦点失去
        /// <summary>
        /// 工具条焦点失去
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void ContextMenu_LostFocus(Object sender, Object e) 
        {
        }
        #endregion

        #region 双击托盘
        /// <summary>
        /// 双击托盘
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void NotifyIcon_MouseDoubleClick(Object sender, Object e)
        {
            // Runs only when a caller has passed a double-click callback.
            if (CallBack_DbClick != null)
            {
                CallBack_DbClick(null);
            }
        }
        #endregion

        #region 打开
        /// <summary>
        /// 托盘右击菜单-打开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void MenuShow_Click(Object sender, Object e)
        {
            if (CallBack_Show != null)
            {
                CallBack_Show(null);
            }
        }
        #endregion

        #region 退出
        /// <summary>
        /// 托盘退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void MenuExit_Click(Object sender, Object e)
        {
            // Disposing first removes the icon from the tray before the exit callback and
            // application shutdown run.
            _notifyIcon.Dispose();
            if (CallBack_Exit != null)
            {
                CallBack_Exit(null);
            }
            //退出应用
            AppGlobals.ExitApp();
        }
        #endregion

        #region 关于
        /// <summary>
        /// 关于
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void MenuAbout_Click(Object sender, Object e)
        {
            // ShowDialog is modal, so this handler returns only after the about form closes.
            new Form99_About().ShowDialog();
        }
        #endregion
    }
}
