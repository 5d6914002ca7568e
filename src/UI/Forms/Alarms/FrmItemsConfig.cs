/*
 * Hosts a UcItemsConfig docked over the whole form, gives it the ConfigModels list when the form
 * loads, and applies the global language to the form. ConfigModels is read only in OnLoad, so it
 * must be assigned before the form is shown; a null list is passed on unchanged.
 */
using Garretor.Dispenser.Entities.Alarms;
using Garretor.Dispenser.Managers.Alarms;
using Garretor.Dispenser.UI;
using Garretor.Dispenser.UI.UserControls.Alarms;
using Garretor.Internationalization;
using Garretor.Windows;
using Garretor.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

namespace Garretor.Dispenser.UI.Forms.Alarms
{
    /// <summary>
    /// 项目报警配置
    /// </summary>
    public partial class FrmItemsConfig : ThemeForm
    {
        #region 属性
        /// <summary>
        /// 配置模型
        /// </summary>
        public List<AlarmConfigEditModel> ConfigModels { get; set; }
        /// <summary>
        /// 报警管理器
        /// </summary>
        private IAlarmManager _alarmManager = null;
        #endregion
        #region 构造方法
        /// <summary>
        /// 项目报警配置
        /// </summary>
        public FrmItemsConfig()
        {
            // Connects FormClosed to OnFormClosed, which the unsubscription depends on.
            this.InitializeComponent();
            _alarmManager= GlobalManager.Instance.GetManager<IAlarmManager>("AlarmManager");
        }
        #endregion
        #region 国际化
        /// <summary>
        /// 界面加载
        /// </summary>
        /// <param name="e">参数</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            base.Controls.Add(new UserControls.Alarms.UcItemsConfig() { Dock =DockStyle.Fill,ConfigModels = ConfigModels});
            // Applies the language in force now; the handler added next sees only later changes.
            this.OnLanguageChanged(this, GlobalInternationalizationManager.Language.GetCurrentLanguage());
            GlobalInternationalizationManager.Language.OnLanguageChanged += this.OnLanguageChanged;
        }
        /// <summary>
        /// 语言改变事件
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">语言</param>
        private void OnLanguageChanged(object sender, string e)
        {
            try
            {
                // Skips notifications that arrive before the window exists or after disposal,
                // since Invoke needs a live handle.
                if (!this.IsHandleCreated || this.IsDisposed) return;
                this.Invoke(() =>
                {
                    this.SetLanguage(e);
                });
            }
            catch (Exception ex)
            {
                // Failures are only written to debug output, so a language switch elsewhere is not
                // interrupted by this form.
                string message = ex.Message + Environment.NewLine + ex.StackTrace;
                Debug.WriteLine(message);
            }
        }
        /// <summary>
        /// 界面关闭调用
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件参数</param>
        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            // Without this, the global event keeps the closed form reachable.
            GlobalInternationalizationManager.Language.OnLanguageChanged -= this.OnLanguageChanged;
        }
        #endregion
    }
}
