// Stand-in for Outlook interop and Redemption (no COM here): mail folders are folders of .eml files read with MimeKit, and mail or invitations sent are written as .eml files to the Outbox folder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MimeKit;
using Microsoft.Office.Interop.Outlook;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType { olMailItem = 0, olAppointmentItem = 1 }
    public enum OlDefaultFolders { olFolderSentMail = 5, olFolderInbox = 6, olFolderCalendar = 9 }
    public enum OlAttachmentType { olByValue = 1 }
    public enum OlMailRecipientType { olOriginator = 0, olTo = 1, olCC = 2, olBCC = 3 }
    public enum OlMeetingStatus { olNonMeeting = 0, olMeeting = 1, olMeetingCanceled = 5 }

    static class Store
    {
        internal static string Root => Environment.GetEnvironmentVariable("RENSATIX_OUTLOOK") ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Outlook");
        internal static readonly List<AppointmentItem> Calendar = new List<AppointmentItem>();

        internal static void AddTo(InternetAddressList l, string s)
        {
            foreach (var a in (s ?? string.Empty).Split(';', ',')) if (MailboxAddress.TryParse(a.Trim(), out var m)) l.Add(m);
        }

        internal static void Write(MimeMessage m)
        {
            var d = Path.Combine(Root, "Outbox");
            Directory.CreateDirectory(d);
            m.Date = DateTimeOffset.Now;
            m.WriteTo(Path.Combine(d, DateTime.Now.ToString("yyyyMMdd-HHmmss-") + Guid.NewGuid().ToString("N").Substring(0, 8) + ".eml"));
        }
    }

    public class Application
    {
        public NameSpace Session { get; } = new NameSpace();
        /// <summary>
        /// The type argument is ignored, so any string returns the same session. Outlook accepts
        /// only "MAPI" here.
        /// </summary>
        public NameSpace GetNamespace(string type) => Session;
        public object CreateItem(OlItemType itemType) => itemType == OlItemType.olAppointmentItem ? (object)new AppointmentItem() : new MailItem();
    }

    public class NameSpace
    {
        public IEnumerable<Account> Accounts
        {
            get
            {
                var f = Path.Combine(Store.Root, "accounts.txt");
                return File.Exists(f) ? File.ReadAllLines(f).Where(l => l.Trim().Length > 0).Select(l => new Account { DisplayName = l.Trim() }).ToList() : new List<Account>();
            }
        }

        public MAPIFolder GetDefaultFolder(OlDefaultFolders folderType) =>
            folderType == OlDefaultFolders.olFolderCalendar ? new MAPIFolder(null) : new Folder(Path.Combine(Store.Root, folderType == OlDefaultFolders.olFolderInbox ? "Inbox" : "Sent"));
    }

    public class Account { public string DisplayName { get; set; } }

    public class MAPIFolder
    {
        readonly string dir;
        internal MAPIFolder(string dir) { this.dir = dir; }

        public Items Items => new Items(dir == null ? Store.Calendar.Cast<object>().ToList()
            : Directory.Exists(dir) ? Directory.GetFiles(dir, "*.eml").OrderBy(f => f).Select(f => (object)new MailItem(MimeMessage.Load(f))).ToList() : new List<object>());

        public IEnumerable<Folder> Folders => dir != null && Directory.Exists(dir) ? Directory.GetDirectories(dir).OrderBy(d => d).Select(d => new Folder(d)).ToList() : new List<Folder>();
    }

    public class Folder : MAPIFolder { internal Folder(string dir) : base(dir) { } }

    public class Items : IEnumerable
    {
        readonly List<object> l;
        internal Items(List<object> l) { this.l = l; }
        /// <summary>
        /// Setting this has no effect in this stub, and Items never expands recurring appointments.
        /// Outlook expands recurrences when this is set and the items are sorted by Start.
        /// </summary>
        public bool IncludeRecurrences { get; set; }
        public int Count => l.Count;
        public IEnumerator GetEnumerator() => l.GetEnumerator();
    }

    public class Attachments : IEnumerable
    {
        internal readonly List<string> Paths = new List<string>();
        public int Count => Paths.Count;
        /// <summary>
        /// Only Source is used here, and Type, Position and DisplayName are ignored. Outlook uses
        /// DisplayName as the attachment's shown name.
        /// </summary>
        public void Add(object Source, object Type = null, object Position = null, object DisplayName = null) => Paths.Add(Source.ToString());
        public IEnumerator GetEnumerator() => Paths.GetEnumerator();
    }

    public class _MailItem
    {
        internal MimeMessage M;
        public string To { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string HTMLBody { get; set; }
        public DateTime ReceivedTime { get; set; }
        public Attachments Attachments { get; } = new Attachments();

        /// <summary>
        /// Outlook opens an inspector window for the item. This stub instead writes the message
        /// straight to the Outbox folder as an .eml file and ignores the Modal argument.
        /// </summary>
        public void Display(object Modal = null)
        {
            var m = new MimeMessage { Subject = Subject ?? string.Empty };
            Store.AddTo(m.To, To);
            var b = new BodyBuilder { TextBody = Body, HtmlBody = HTMLBody };
            foreach (var p in Attachments.Paths) b.Attachments.Add(p);
            m.Body = b.ToMessageBody();
            Store.Write(m);
        }
    }

    public class MailItem : _MailItem
    {
        internal MailItem() { }

        internal MailItem(MimeMessage m)
        {
            M = m; Subject = m.Subject; Body = m.TextBody; HTMLBody = m.HtmlBody; To = m.To.ToString();
            ReceivedTime = m.Date.LocalDateTime;
        }
    }

    public class AppointmentItem
    {
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string Location { get; set; }
        public bool AllDayEvent { get; set; }
        public OlMeetingStatus MeetingStatus { get; set; }
        public Account SendUsingAccount { get; set; }
        public string EntryID { get; } = Guid.NewGuid().ToString("N").ToUpperInvariant();
        public void Delete() => Store.Calendar.Remove(this);
    }
}

namespace Redemption
{
    public static class RedemptionLoader
    {
        public static string DllLocation32Bit { get; set; }
        public static string DllLocation64Bit { get; set; }
        public static SafeMailItem new_SafeMailItem() => new SafeMailItem();
        public static SafeAppointmentItem new_SafeAppointmentItem() => new SafeAppointmentItem();
    }

    public class MAPIUtils { public void Cleanup() { } }

    public class AddressEntry
    {
        public string SMTPAddress { get; set; }
        public void Cleanup() { }
    }

    public class SafeRecipient
    {
        public int Type { get; set; }
        public string Address { get; set; }
        public AddressEntry AddressEntry { get; set; }
    }

    public class SafeRecipients : IEnumerable
    {
        internal readonly List<SafeRecipient> L = new List<SafeRecipient>();
        public int Count => L.Count;
        public SafeRecipient Add(string name) { var r = new SafeRecipient { Type = 1, Address = name, AddressEntry = new AddressEntry { SMTPAddress = name } }; L.Add(r); return r; }
        public IEnumerator GetEnumerator() => L.GetEnumerator();
    }

    public class Attachment
    {
        public string FileName { get; set; }
        public byte[] AsArray { get; set; }
        public void SaveAsFile(string path) => File.WriteAllBytes(path, AsArray);
    }

    public class Attachments : IEnumerable
    {
        internal readonly List<Attachment> L = new List<Attachment>();
        public int Count => L.Count;
        public IEnumerator GetEnumerator() => L.GetEnumerator();
    }

    public class SafeMailItem
    {
        object item;
        public AddressEntry Sender { get; private set; }
        public string SenderEmailAddress { get; private set; }
        public string SenderName { get; private set; }
        public string Body { get; private set; }
        public string HTMLBody { get; private set; }
        public SafeRecipients Recipients { get; private set; } = new SafeRecipients();
        public Attachments Attachments { get; private set; } = new Attachments();

        public object Item
        {
            get => item;
            set
            {
                item = value;
                var m = (value as _MailItem)?.M ?? new MimeMessage();
                var s = m.From.Mailboxes.FirstOrDefault();
                Sender = s == null ? null : new AddressEntry { SMTPAddress = s.Address };
                SenderEmailAddress = s?.Address; SenderName = s?.Name; Body = m.TextBody ?? string.Empty; HTMLBody = m.HtmlBody ?? string.Empty; // COM strings: empty, never null
                Recipients = new SafeRecipients();
                void Add(InternetAddressList l, int t) { foreach (var a in l.Mailboxes) Recipients.L.Add(new SafeRecipient { Type = t, Address = a.Address, AddressEntry = new AddressEntry { SMTPAddress = a.Address } }); }
                Add(m.To, 1); Add(m.Cc, 2); Add(m.Bcc, 3);
                Attachments = new Attachments();
                foreach (var p in m.Attachments.OfType<MimePart>())
                {
                    var b = new MemoryStream();
                    p.Content?.DecodeTo(b);
                    Attachments.L.Add(new Attachment { FileName = p.FileName, AsArray = b.ToArray() });
                }
            }
        }
    }

    public class SafeAppointmentItem
    {
        public object Item { get; set; }
        public SafeRecipients Recipients { get; } = new SafeRecipients();

        public void Send()
        {
            var a = (AppointmentItem)Item;
            var m = new MimeMessage { Subject = (a.MeetingStatus == OlMeetingStatus.olMeetingCanceled ? "Canceled: " : string.Empty) + a.Subject };
            Store.AddTo(m.From, a.SendUsingAccount?.DisplayName);
            foreach (var r in Recipients.L) Store.AddTo(m.To, r.Address);
            m.Body = new TextPart("plain") { Text = $"{a.Start:yyyy-MM-dd HH:mm} - {a.End:yyyy-MM-dd HH:mm}{(a.AllDayEvent ? " (all day)" : "")}\r\n{a.Location}\r\n\r\n{a.Body}" };
            Store.Write(m);
            if (a.MeetingStatus != OlMeetingStatus.olMeetingCanceled && !Store.Calendar.Contains(a)) Store.Calendar.Add(a);
        }
    }
}
