/*
 * Builds and shows error reports for failed Fenvevio API calls. GetFenvevioApiErrorDetails
 * produces a short message and a window title, both carrying the numeric HTTP status. It also
 * produces a long detail text that joins the readable error from ParseFenvevioErrorDetail with the
 * base URL, the JSON sent and the JSON received. ShowErrorWithDetails displays such a title and
 * detail in a modal window with a copy button. All members are static and share no state.
 */
using System;
using System.Drawing;
using System.Net.Http;
using System.Windows.Forms;

namespace RENSATIX.CatalalogueProduitFournisseur
{
    public partial class CatalogueProduit
    {
        // ── Fenêtre de détail réutilisable ──────────────────────────────────
        private static void ShowErrorWithDetails(string titre, string detail)
        {
            var frm = new Form
            {
                Text            = titre,
                Width           = 700,
                Height          = 500,
                StartPosition   = FormStartPosition.CenterScreen,
                MinimizeBox     = false,
                MaximizeBox     = true
            };
            var txt = new TextBox
            {
                Multiline   = true,
                ScrollBars  = ScrollBars.Both,
                ReadOnly    = true,
                WordWrap    = false,
                Text        = detail,
                Dock        = DockStyle.Fill,
                Font        = new Font("Courier New", 8.0f)
            };
            // The button copies the full detail string passed in, not any selection made in the
            // text box.
            var btn = new Button { Text = "Copier", Dock = DockStyle.Bottom, Height = 30 };
            btn.Click += (s, e) => Clipboard.SetText(detail);
            // Docked controls are laid out from the last added to the first, so the button takes
            // the bottom strip first and the text box fills the rest.
            frm.Controls.Add(txt);
            frm.Controls.Add(btn);
            // Blocks the caller until the user closes the window.
            frm.ShowDialog();
        }

        // ── Parse la réponse JSON d'erreur Fenvevio ──────────────────────────
        private static string ParseFenvevioErrorDetail(string responseJson)
        {
            // Null, empty or whitespace input is returned unchanged.
            if (string.IsNullOrWhiteSpace(responseJson)) return responseJson;
            try
            {
                // Invalid JSON makes this throw; the empty catch then falls through to returning
                // the raw text.
                var obj = Newtonsoft.Json.JsonConvert.DeserializeObject<dynamic>(responseJson);
                if (obj == null) return responseJson;

                // Fields are tried in a fixed order: detail, then title plus the errors list, then
                // title alone, then message. The first non-blank result wins.
                if (obj.detail != null)
                {
                    string detail = Convert.ToString(obj.detail);
                    if (!string.IsNullOrWhiteSpace(detail)) return detail;
                }

                if (obj.errors != null)
                {
                    // Example: {"title":"Bad","errors":{"Qty":["must be > 0","required"]}} gives
                    // "Bad" followed by the line "  • Qty: must be > 0, required". Trim then drops
                    // the trailing newline.
                    var lines = new System.Text.StringBuilder();
                    if (obj.title != null)
                    {
                        string title = Convert.ToString(obj.title);
                        if (!string.IsNullOrWhiteSpace(title)) lines.AppendLine(title);
                    }
                    // When errors is not a JSON object, this is null and only the title line is
                    // kept.
                    var errs = obj.errors as Newtonsoft.Json.Linq.JObject;
                    if (errs != null)
                    {
                        foreach (var prop in errs.Properties())
                        {
                            var vals = prop.Value.ToObject<string[]>() ?? new string[0];
                            string joined = string.Join(", ", vals);
                            lines.AppendLine("  • " + prop.Name + ": " + joined);
                        }
                    }
                    string result = lines.ToString().Trim();
                    if (!string.IsNullOrWhiteSpace(result)) return result;
                }

                if (obj.title != null)
                {
                    string t = Convert.ToString(obj.title);
                    if (!string.IsNullOrWhiteSpace(t)) return t;
                }

                if (obj.message != null)
                {
                    string m = Convert.ToString(obj.message);
                    if (!string.IsNullOrWhiteSpace(m)) return m;
                }
            }
            catch { }

            // Reached when no field yields non-blank text or when parsing throws, so the caller
            // still gets the raw response.
            return responseJson;
        }

        // ── Construit message + titre + détail complet pour une erreur API ──
        private static (string msg, string titre, string detail) GetFenvevioApiErrorDetails(
            string              responseJson,
            bool                isEnglish,
            HttpResponseMessage response,
            FenvevioContext      context,
            string              jsonBody)
        {
            // The status is cast to its number, so a 422 response reads "HTTP 422".
            string msg = isEnglish
                ? $"Unable to sync this order to Fenvevio – HTTP {(int)response.StatusCode} \n\n"
                : $"Impossible de synchroniser cette commande chez Fenvevio. – HTTP {(int)response.StatusCode} \n\n";
            string titre = isEnglish
                ? $"FENVEVIO API error - HTTP {(int)response.StatusCode}"
                : $"Erreur de l’API FENVEVIO - HTTP {(int)response.StatusCode}";

            // Only the base URI of the context's catalogue is reported, not the full request path.
            string url      = FenvevioEndPoints.GetBaseUri(context.CatalogueFournisseur).ToString();
            string parsed   = ParseFenvevioErrorDetail(responseJson);
            // Sections are separated by blank lines. A blank parse result or an empty response
            // gets a placeholder in the chosen language, so the report is never silent.
            string detail   = (string.IsNullOrWhiteSpace(parsed)
                                   ? (isEnglish ? "No details were returned by FENVEVIO." : "Aucun détail n'a été retourné par FENVEVIO.")
                                   : parsed)
                              + "\r\n\r\n--- URL ---\r\n" + url
                              + "\r\n\r\n--- JSON " + (isEnglish ? "sent" : "envoyé") + " ---\r\n" + jsonBody
                              + "\r\n\r\n--- JSON " + (isEnglish ? "received" : "reçu") + " ---\r\n"
                              + (string.IsNullOrWhiteSpace(responseJson)
                                     ? (isEnglish ? "( Empty )" : "( Vide )")
                                     : responseJson);

            return (msg, titre, detail);
        }
    }
}
