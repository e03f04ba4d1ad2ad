// Stand-in for UI Automation (Mono has none): handlers are registered and never raised.
namespace UIAutomationClient { class N { } }

namespace System.Windows.Automation
{
    public enum TreeScope { Element = 1, Children = 2, Descendants = 4, Subtree = 7, Parent = 8, Ancestors = 16 }
    public delegate void AutomationEventHandler(object sender, AutomationEventArgs e);
    public class AutomationEventArgs : EventArgs { public AutomationEventArgs(AutomationEvent eventId) { EventId = eventId; } public AutomationEvent EventId { get; } }
    public class AutomationEvent { }
    public static class WindowPattern { public static readonly AutomationEvent WindowOpenedEvent = new AutomationEvent(); }

    public sealed class AutomationElement
    {
        public static AutomationElement RootElement { get; } = new AutomationElement();
        public AutomationElementInformation Current { get; }
        public struct AutomationElementInformation { public int NativeWindowHandle { get; set; } public int ProcessId { get; set; } }
    }

    public static class Automation
    {
        /// <summary>
        /// The handler is dropped, so it is never called, unlike UI Automation, which raises it for
        /// matching events.
        /// </summary>
        public static void AddAutomationEventHandler(AutomationEvent eventId, AutomationElement element, TreeScope scope, AutomationEventHandler eventHandler) { }
    }
}
