/*
 * Enables or disables the main form's action buttons and search box as one group, following a
 * single IsActive flag. ApplyEnabledState pushes that flag to each control on Owner, mostly
 * through SetControlEnabled.
 */
using IIS7;
using Microsoft.Web.Administration;
using System.Windows.Forms;

namespace WellaDor
{
    public partial class Form00_Main : FWin
    {
        #region 全局配置
        public delegate void EvDeleget();
        #endregion

        #region 界面管理
        private sealed partial class ControlEnabler
        {
            /// <summary>
            /// 设置界面按钮的可用状态
            /// </summary>
            internal void ApplyEnabledState()
            {
                // Every control listed here gets the same IsActive value, so a new control must be
                // added here to follow this state.
                SetControlEnabled(Owner.ButtonIisManager, IsActive);
                // Setting Enabled directly, as here and for ButtonExportSites, has the same effect
                // as the helper.
                Owner.ButtonSelect.Enabled = IsActive;
                SetControlEnabled(Owner.ButtonImport, IsActive);
                SetControlEnabled(Owner.ButtonAccount, IsActive);
                Owner.ButtonExportSites.Enabled = IsActive;
                SetControlEnabled(Owner.ButtonSearch, IsActive);
                SetControlEnabled(Owner.ButtonOptions, IsActive);
                SetControlEnabled(Owner.ButtonScheduledTasks, IsActive);
                SetControlEnabled(Owner.ButtonAddSites, IsActive);
                SetControlEnabled(Owner.ButtonOtherActions, IsActive);
                SetControlEnabled(Owner.ButtonErrorRepair, IsActive);
                SetControlEnabled(Owner.SearchTextBox, IsActive);
            }

            /// <summary>
            /// The argument is cast to Control. A non-Control value throws InvalidCastException,
            /// and null throws NullReferenceException when Enabled is set.
            /// </summary>
            internal static void SetControlEnabled(object control, bool enabled)
            {
                ((Control)control).Enabled = enabled;
            }
        }
        #endregion
    }
}
