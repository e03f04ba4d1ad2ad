// Stand-in for Qios DevSuite (not served): colour schemes; named colours keep what is set, forms and buttons apply theirs.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace Qios.DevSuite.Components
{
    public class QSchemeColor
    {
        internal readonly Dictionary<string, Color> c = new();
        public string ColorReference { get; set; }
        public Color Current { get; set; }
        public void SetColor(string theme, Color color, bool fire) => c[theme] = color;
    }

    public class QColorScheme
    {
        internal static readonly QColorScheme G = new() { CurrentTheme = "Default" };
        readonly Dictionary<string, QSchemeColor> d = new();
        QSchemeColor C([CallerMemberName] string n = null) => d.TryGetValue(n, out var x) ? x : d[n] = new();
        public string CurrentTheme { get; set; }
        public bool InheritCurrentThemeFromGlobal { get; set; } = true;
        public bool InheritCurrentThemeFromWindows { get; set; }

        // The colour of the current theme (the global one unless this scheme has its own), else of "Default", here or in the global scheme.
        internal Color Get(string n)
        {
            var th = InheritCurrentThemeFromGlobal || CurrentTheme == null ? G.CurrentTheme : CurrentTheme;
            foreach (var s in new[] { this, G })
                if (s.d.TryGetValue(n, out var e))
                    if (!e.Current.IsEmpty) return e.Current;
                    else if (e.c.TryGetValue(th ?? "", out var k) || e.c.TryGetValue("Default", out k)) return k;
            return Color.Empty;
        }

        public QSchemeColor ButtonBackground1 => C(); public QSchemeColor ButtonBackground2 => C(); public QSchemeColor ButtonBorder => C();
        public QSchemeColor ButtonFocusedInnerGlow => C(); public QSchemeColor ButtonHotBackground1 => C();
        public QSchemeColor ButtonHotBackground2 => C(); public QSchemeColor ButtonHotBorder => C(); public QSchemeColor ButtonHotText => C();
        public QSchemeColor ButtonPressedBackground1 => C(); public QSchemeColor ButtonPressedBackground2 => C();
        public QSchemeColor ButtonPressedBorder => C(); public QSchemeColor ButtonPressedText => C(); public QSchemeColor ButtonText => C();
        public QSchemeColor CompositeBalloonBackground1 => C(); public QSchemeColor CompositeBalloonBackground2 => C();
        public QSchemeColor CompositeBalloonBorder => C(); public QSchemeColor CompositeItemHotBackground1 => C();
        public QSchemeColor CompositeItemHotBackground2 => C(); public QSchemeColor CompositeItemHotBorder => C();
        public QSchemeColor CompositeItemPressedBackground1 => C(); public QSchemeColor CompositeItemPressedBackground2 => C();
        public QSchemeColor CompositeItemPressedBorder => C(); public QSchemeColor RibbonApplicationButtonBackground1 => C();
        public QSchemeColor RibbonApplicationButtonBackground2 => C(); public QSchemeColor RibbonApplicationButtonBorder => C();
        public QSchemeColor RibbonApplicationButtonGlow => C(); public QSchemeColor RibbonApplicationButtonHotBackground1 => C();
        public QSchemeColor RibbonApplicationButtonHotBackground2 => C(); public QSchemeColor RibbonApplicationButtonHotBorder => C();
        public QSchemeColor RibbonApplicationButtonHotGlow => C(); public QSchemeColor RibbonApplicationButtonPressedBackground1 => C();
        public QSchemeColor RibbonApplicationButtonPressedBackground2 => C(); public QSchemeColor RibbonApplicationButtonPressedBorder => C();
        public QSchemeColor RibbonApplicationButtonPressedGlow => C(); public QSchemeColor RibbonFormBackground1 => C();
        public QSchemeColor RibbonFormBackground2 => C(); public QSchemeColor RibbonFormBorder => C();
        public QSchemeColor RibbonFormInactiveBackground1 => C(); public QSchemeColor RibbonFormInactiveBackground2 => C();
        public QSchemeColor RibbonItemActiveBackground1 => C(); public QSchemeColor RibbonItemActiveBackground2 => C();
        public QSchemeColor RibbonItemActiveBorder => C(); public QSchemeColor RibbonItemBarBorder => C();
        public QSchemeColor RibbonItemBarItemBackground1 => C(); public QSchemeColor RibbonItemBarItemBackground2 => C();
        public QSchemeColor RibbonItemBarItemBorder => C(); public QSchemeColor RibbonItemBarItemDisabledBackground1 => C();
        public QSchemeColor RibbonItemBarItemDisabledBackground2 => C(); public QSchemeColor RibbonItemBarItemDisabledBorder => C();
        public QSchemeColor RibbonItemHotBackground1 => C(); public QSchemeColor RibbonItemHotBackground2 => C();
        public QSchemeColor RibbonItemHotBorder => C(); public QSchemeColor RibbonItemText => C();
        public QSchemeColor RibbonLaunchBarBackground1 => C(); public QSchemeColor RibbonLaunchBarBackground2 => C();
        public QSchemeColor RibbonLaunchBarBorder => C(); public QSchemeColor RibbonLaunchBarHostBackground1 => C();
        public QSchemeColor RibbonLaunchBarHostBackground2 => C(); public QSchemeColor RibbonPanelActiveBackground1 => C();
        public QSchemeColor RibbonPanelActiveBackground2 => C(); public QSchemeColor RibbonPanelActiveBorder => C();
        public QSchemeColor RibbonPanelBackground1 => C(); public QSchemeColor RibbonPanelBackground2 => C();
        public QSchemeColor RibbonPanelHotBackground1 => C(); public QSchemeColor RibbonPanelHotBackground2 => C();
        public QSchemeColor TabButtonActiveBackground1 => C(); public QSchemeColor TabButtonActiveBackground2 => C();
        public QSchemeColor TabButtonActiveBorder => C(); public QSchemeColor TabButtonBackground1 => C();
        public QSchemeColor TabButtonBackground2 => C(); public QSchemeColor TabButtonBorder => C();
        public QSchemeColor TabButtonHotBackground1 => C(); public QSchemeColor TabButtonHotBackground2 => C();
        public QSchemeColor TabButtonHotBorder => C(); public QSchemeColor TabControlBackground1 => C();
        public QSchemeColor TabControlBackground2 => C(); public QSchemeColor TabControlBorder => C();
        public QSchemeColor TabControlContentBackground1 => C(); public QSchemeColor TabControlContentBackground2 => C();
        public QSchemeColor TabControlContentBorder => C(); public QSchemeColor TabPageBackground1 => C();
        public QSchemeColor TabPageBackground2 => C(); public QSchemeColor TabPageBorder => C(); public QSchemeColor TabStripBackground1 => C();
        public QSchemeColor TabStripBackground2 => C(); public QSchemeColor TabStripBorder => C();
        public QSchemeColor TabStripNavigationAreaBackground1 => C(); public QSchemeColor TabStripNavigationAreaBackground2 => C();
        public QSchemeColor TabStripNavigationAreaBorder => C(); public QSchemeColor TextColor => C();
    }

    public class QGlobalColorSchemeManager : Component
    {
        public QGlobalColorSchemeManager() { }
        public QGlobalColorSchemeManager(IContainer c) { c?.Add(this); }
        public QColorScheme Global => QColorScheme.G;
    }
}

