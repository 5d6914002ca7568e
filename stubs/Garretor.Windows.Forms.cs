// Stand-in for the maker's Windows Forms framework (Garretor.Windows.Forms), which is not served
// anywhere: only the members this project calls, doing their work with plain Windows Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

namespace Garretor.Windows.Forms
{
    /// <summary>
    /// Base of the project's forms.
    /// </summary>
    public class ThemeForm : Form
    {
    }

    /// <summary>
    /// Base of the project's user controls.
    /// </summary>
    public class ThemeUserControl : UserControl
    {
    }

    public static class ControlExtensions
    {
        public static DialogResult ShowMsg(this Control control, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(control, text, caption, buttons, icon);
        }

        /// <summary>
        /// Runs the action on the control's UI thread.
        /// </summary>
        public static void Invoke(this Control control, Action action)
        {
            control.Invoke(action);
        }

        public static void SetDoubleBuffered(this Control control, bool value)
        {
            typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(control, value, null);
        }

        /// <summary>
        /// Re-applies the control's own resources in the culture of the language to the control, its
        /// child controls and its grid columns. Nested user controls apply their own resources.
        /// </summary>
        public static void SetLanguage(this Control control, string language)
        {
            CultureInfo culture = new CultureInfo(language.ToDesignedCultureInfoName());
            ComponentResourceManager resources = new ComponentResourceManager(control.GetType());
            resources.ApplyResources(control, "$this", culture);
            ApplyResources(resources, control, culture);
        }

        private static void ApplyResources(ComponentResourceManager resources, Control parent, CultureInfo culture)
        {
            foreach (Control child in parent.Controls)
            {
                if (child is UserControl) continue;
                resources.ApplyResources(child, child.Name, culture);
                if (child is DataGridView grid)
                {
                    foreach (DataGridViewColumn column in grid.Columns)
                    {
                        resources.ApplyResources(column, column.Name, culture);
                    }
                }
                ApplyResources(resources, child, culture);
            }
        }
    }

    public static class LanguageExtensions
    {
        /// <summary>
        /// Maps a language name to the culture of the resources: "en", "en_…" to English, "ja",
        /// "ja_…" to Japanese, anything else to Chinese, the designed language.
        /// </summary>
        public static string ToDesignedCultureInfoName(this string language)
        {
            string lower = language.ToLowerInvariant();
            if (lower == "en" || lower.StartsWith("en_")) return "en";
            if (lower == "ja" || lower.StartsWith("ja_")) return "ja";
            return "zh-CN";
        }
    }

    public static class ListExtensions
    {
        public static void AddLast<T>(this List<T> list, T item)
        {
            list.Add(item);
        }
    }
}
