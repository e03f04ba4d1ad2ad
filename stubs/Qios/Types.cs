// Stand-in for Qios DevSuite (not served): enums, small value types, event arguments and configuration objects.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using Qios.DevSuite.Components.Ribbon;

namespace Qios.DevSuite.Components
{
    public enum AccessoryButtonTypes { None }
    public enum AnchorAlignment { BottomCenter }
    public enum GlassPanelStyle { DockedToTopBorder, NonClicablePanels }
    public enum QBaseShapeType { }
    public enum QColorStyle { MetallicBar }
    public enum QCommandPosition { RibbonLeft }
    public enum QCompositeItemLayout { Vertical }
    public enum QCompositeScrollVisibility { Auto, Never }
    public enum QFontScope { Control, ControlOnly, Local, UseParentFont }
    public enum QMenuContainerPosition { Right }
    public enum QMenuItemPosition { First, Right }
    public enum QMenuPosition { Left }
    public enum QMenuPositionType { Right }
    public enum QMenuStripPosition { Left }
    public enum QPartAlignment { Near, Center, Before, Top }
    public enum QPartDirection { Horizontal, Vertical, TopToBottom }
    public enum QPosition { Near }
    public enum QToolBarPosition { Top, Right }
    public enum QToolItemType { Default, DropDownButton, Button }
    public enum QToolStripPosition { Right }
    public enum QTristateBool { Undefined, False, True }
    public enum SubItemLayout { Horizontal }
    public enum ToolBarPosition { Left }
    public enum vContainerPosition { Top }

    public record struct QFontDefinition(string Family, bool Bold, bool Italic, bool Underline, bool Strikeout, float Size);
    public record struct QPadding(int Left, int Top, int Right, int Bottom);
    public record struct QMargin(int Left, int Top, int Right, int Bottom);
    public record struct QSpacing(int Before, int After);
    public record struct QShape(QBaseShapeType Type);

    public delegate void QMenuEventHandler(object sender, QMenuEventArgs e);
    public delegate void QMenuCancelEventHandler(object sender, QMenuCancelEventArgs e);
    public delegate void QCompositeEventHandler(object sender, QCompositeEventArgs e);
    public delegate void QTabPageChangeEventHandler(object sender, QTabPageChangeEventArgs e);
    public class QMenuEventArgs(QMenuItem m, bool x) : EventArgs { public QMenuItem MenuItem => m; public bool Expanded => x; }
    public class QMenuCancelEventArgs(QMenuItem m) : CancelEventArgs { public QMenuItem MenuItem => m; }
    public class QCompositeEventArgs(QCommand i) : EventArgs { public QCommand Item => i; }
    public class QTabPageChangeEventArgs(QRibbonPage p) : EventArgs { public QRibbonPage Page => p; }

    public class QAppearance
    {
        public QShape Shape { get; set; }
        public QColorStyle BackgroundStyle { get; set; }
        public int BorderWidth { get; set; }
        public int MetallicInnerGlowWidth { get; set; }
        public int MetallicOffset { get; set; }
        public int MetallicShineIntensity { get; set; }
    }

    // One class serves every Configuration object of the library: the settings are kept, the items read a few.
    public class QGroupPartConfiguration : QConfiguration { }
    public class QConfiguration
    {
        readonly Dictionary<string, QConfiguration> d = new();
        QConfiguration S([CallerMemberName] string n = null) => d.TryGetValue(n, out var x) ? x : d[n] = new();
        public QConfiguration ImageConfiguration => S(); public QConfiguration TextConfiguration => S();
        public QConfiguration IconConfiguration => S(); public QConfiguration TitleConfiguration => S();
        public QConfiguration ButtonAreaConfiguration => S(); public QConfiguration TextAreaConfiguration => S();
        public QConfiguration DropDownButtonConfiguration => S(); public QConfiguration ScrollConfiguration => S();
        public QConfiguration ContentConfiguration => S(); public QConfiguration DocumentAreaConfiguration => S();
        public QConfiguration SeparatorConfiguration => S();
        public QAppearance Appearance { get; } = new();
        public bool CanClose { get; set; }
        public bool CanCustomize { get; set; }
        public bool CanFloat { get; set; }
        public bool CanMove { get; set; }
        public bool ExpandOnItemClick { get; set; }
        public bool DropDownSeparated { get; set; }
        public bool HelpButtonVisible { get; set; }
        public int MinimumItemHeight { get; set; }
        public QSpacing IconSpacing { get; set; }
        public QTristateBool Visible { get; set; }
        public QFontDefinition? FontDefinition { get; set; }
        public QFontDefinition? FontDefinitionFocused { get; set; }
        public QFontDefinition? FontDefinitionHot { get; set; }
        public QFontDefinition? FontDefinitionPressed { get; set; }
        public QPadding Padding { get; set; }
        public QMargin Margin { get; set; }
        public QMargin Overlay { get; set; }
        public QPartAlignment AlignmentHorizontal { get; set; }
        public QPartAlignment AlignmentVertical { get; set; }
        public QPartAlignment ContentAlignmentHorizontal { get; set; }
        public QPartDirection Direction { get; set; }
        public string ContentLayoutOrder { get; set; }
        public Size IconSize { get; set; }
        public Size MinimumSize { get; set; }
        public Size CustomPaintSize { get; set; }
        public QRibbonApplicationButtonStyle ButtonStyle { get; set; }
        public QCompositeScrollVisibility ScrollHorizontal { get; set; }
        public QCompositeItemLayout Layout { get; set; }
    }
}
