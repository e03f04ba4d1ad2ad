// Namespaces of outside libraries that the code imports and never uses (no type of them is named); each holds one internal class so that it exists in metadata.
namespace CrystalDecisions.Shared { class N { } }
namespace CrystalDecisions.Windows.Forms { class N { } }
namespace FuzzySharp { class N { } }
namespace GMap.NET { class N { } }
namespace GMap.NET.MapProviders { class N { } }
namespace GMap.NET.WindowsForms { class N { } }
namespace Google.Cloud.Storage.V1.Internal.Upload { class N { } }
namespace Google.Drive.Uploader { class N { } }
namespace Google.Protobuf { class N { } }
namespace IdentityModel.Client { class N { } }
namespace ImageMagick.Formats { class N { } }
namespace KGySoft.Drawing { class N { } }
namespace Manina.Windows.Forms { class N { } }
namespace MaterialSkin.Controls { public static class MaterialMultiLineTextBox2 { } }
namespace Microsoft.IdentityModel.Logging { class N { } }
namespace Microsoft.IdentityModel.Protocols.OpenIdConnect { class N { } }
namespace Microsoft.IdentityModel.Protocols.WsTrust { class N { } }
namespace Microsoft.IdentityModel.Tokens { class N { } }
namespace Microsoft.Office.Interop.Excel { class N { } }
namespace Microsoft.Office.Interop.Word { class N { } }
namespace Microsoft.VisualBasic.PowerPacks.Printing.Compatibility.VB6 { class N { } }
namespace Microsoft.VisualBasic.PowerPacks.Vs { class N { } }
namespace MySql.Data.MySqlClient { class N { } }
namespace NonInvasiveKeyboardHookLibrary { class N { } }
namespace OfficeOpenXml.Drawing { class N { } }
namespace OpenHtmlToPdf { class N { } }
namespace PechkinBindings { class N { } }
namespace QuickBooks.Service.Invoice { class N { } }
namespace QuickBooks.Service.TaxAgency { class N { } }
namespace QuickBooks.Service.TaxRate { class N { } }
namespace SQLite { class N { } }
namespace ShopifySharp.GraphQL { class N { } }
namespace System.Collections.Immutable { class N { } }
namespace System.Data.Entity.Core.Objects { class N { } }
namespace System.Net.Http.Json { class N { } }
namespace System.Web.Http.Results { class N { } }
namespace System.Windows.Controls { class N { } }
namespace Telerik.WinControls.UI { class N { } }
namespace WK.Libraries.BetterFolderBrowserNS { class N { } }
namespace iTextSharp.text.pdf.parser { class N { } }
namespace iTextSharp.text.xml { class N { } }
// Stand-in for the one Windows Identity Foundation type the code catches.
namespace Microsoft.IdentityModel.SecurityTokenService { public class FailedAuthenticationException : System.Exception { } }
