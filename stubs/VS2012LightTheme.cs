// Stand-in for the docking library's VS2012 light theme, whose package is not served: a theme
// that takes the library's own default window factories, so docked windows show without tabs.
using System;
using System.Reflection;

namespace WeifenLuo.WinFormsUI.Docking
{
    public class VS2012LightTheme : ThemeBase
    {
        public VS2012LightTheme()
        {
            // DefaultTheme is internal to the library; its constructor fills an extender with the
            // default factories, which are copied into this theme's extender.
            var defaultTheme = (ThemeBase)Activator.CreateInstance(
                typeof(ThemeBase).Assembly.GetType("WeifenLuo.WinFormsUI.Docking.DefaultTheme"), true);
            foreach (var property in typeof(DockPanelExtender).GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (property.CanWrite && property.CanRead && property.GetIndexParameters().Length == 0)
                {
                    property.SetValue(Extender, property.GetValue(defaultTheme.Extender));
                }
            }
            Extender.AutoHideStripFactory = new BackStripFactory { Factory = Extender.AutoHideStripFactory };
        }

        /// <summary>
        /// The auto-hide strip is as large as the panel and cut down to its edges by a Region, which
        /// Mono ignores: it would hide the windows docked at the sides, so it is kept behind them.
        /// </summary>
        private class BackStripFactory : DockPanelExtender.IAutoHideStripFactory
        {
            public DockPanelExtender.IAutoHideStripFactory Factory;

            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel)
            {
                var strip = Factory.CreateAutoHideStrip(panel);
                panel.ControlAdded += (s, e) => strip.SendToBack();
                return strip;
            }
        }
    }
}
