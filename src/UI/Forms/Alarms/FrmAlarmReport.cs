/*
 * Shows the alarm report by docking a UcAlarmReport over the whole form and giving it the form's
 * time range, segment type, alarm colours and database flag when the form loads. Those values are
 * copied into the control only then, so they must be set before the form is shown. The form
 * applies the current language on load, subscribes to later language changes and unsubscribes when
 * it closes; each change is run on the UI thread.
 */
using Garretor.Dispenser.Entities.Alarms;
using Garretor.Dispenser.Managers.Alarms;
using Garretor.Dispenser.UI;
using Garretor.Dispenser.UI.UserControls.Alarms;
using Garretor.Internationalization;
using Garretor.Windows;
using Garretor.Windows.Forms;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Garretor.Dispenser.UI.Forms.Alarms
{
    /// <summary>
    /// 报警显示窗体
    /// </summary>
    public partial class FrmAlarmReport : ThemeForm
    {
        #region 属性
        /// <summary>
        /// 当前日期段类型
        /// </summary>
        private Enums.AlarmReportSegmentType _currentReportSegmentType = Enums.AlarmReportSegmentType.Custom;
        /// <summary>
        /// 是否当前数据库
        /// </summary>
        public bool IsUseCurrentDatabase { get; set; }
        /// <summary>
        /// 报表开始时间
        /// </summary>
        [Browsable(true), Category("Garretor")]
        public DateTime StartTime{ get; set; }
        /// <summary>
        /// 报表结束时间
        /// </summary>
        [Browsable(true), Category("Garretor")]
        public DateTime EndTime { get; set; } =DateTime.Now;
        /// <summary>
        /// 日期段类型
        /// </summary>
        [Browsable(true), Category("Garretor")]
        public Enums.AlarmReportSegmentType SegmentType 
        { 
            // Starts as Custom, so a form shown without setting this passes Custom to the report
            // control.
            get { return _currentReportSegmentType; } 
            set { _currentReportSegmentType = value; }
        }

        /// <summary>
        /// 严重级别报警颜色
        /// </summary>
        [Browsable(true), Category("Garretor")]
        public Color SeriousAlarmColor { get; set; } = Color.Red;
        /// <summary>
        /// 次级级别报警颜色
        /// </summary>
        [Browsable(true), Category("Garretor")]
        public Color SecondaryAlarmColor { get; set; } = Color.FromArgb(00,241,00);
        /// <summary>
        /// 报警管理器
        /// </summary>
        private IAlarmManager _alarmManager = null;
        #endregion
        #region 构造方法
        /// <summary>
        /// 报警显示窗体
        /// </summary>
        public FrmAlarmReport()
        {
            // Also wires FormClosed to OnFormClosed, which removes the language subscription.
            this.InitializeComponent();
            _alarmManager = GlobalManager.Instance.GetManager<IAlarmManager>("AlarmManager");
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

            // An unset StartTime is DateTime's default value, while EndTime defaults to the time
            // the form was constructed.
            base.Controls.Add(new UcAlarmReport() 
            { 
                Dock =DockStyle.Fill,StartTime=StartTime,EndTime=EndTime,SegmentType=SegmentType,
                SecondaryAlarmColor= SecondaryAlarmColor,SeriousAlarmColor= SeriousAlarmColor,IsUseCurrentDatabase = IsUseCurrentDatabase
            });
            // The subscription below only reports later changes, so the current language is
            // applied here first.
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
                // The global event can fire after the form closes or before it has a handle, and
                // Invoke would throw in either case.
                if (!this.IsHandleCreated || this.IsDisposed) return;
                // Invoke blocks the raising thread until SetLanguage has finished on the UI
                // thread.
                this.Invoke(() =>
                {
                    this.SetLanguage(e);
                });
            }
            catch(Exception ex)
            {
                // Exceptions are only written to debug output, so they never reach the code that
                // raised the language change.
                string message = ex.Message+Environment.NewLine+ex.StackTrace;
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
            // Without this, the global manager keeps a reference to the closed form and keeps
            // calling it.
            GlobalInternationalizationManager.Language.OnLanguageChanged -= this.OnLanguageChanged;
        }
        #endregion
    }
}
