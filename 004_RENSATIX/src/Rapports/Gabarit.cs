using System.Linq;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace RENSATIX.Rapports
{
    // Builders shared by the designers of the plain list reports: cells, tables, labels and parameters.
    internal static class Gabarit
    {
        internal static DevExpress.Drawing.DXFont Police(float taille, bool gras = false)
        {
            return new DevExpress.Drawing.DXFont("Segoe UI", taille, gras ? DevExpress.Drawing.DXFontStyle.Bold : DevExpress.Drawing.DXFontStyle.Regular);
        }

        internal static XRTableCell Cellule(string nom, string texte, double poids, string expression = null, string format = null, bool droite = false)
        {
            XRTableCell cellule = new XRTableCell { Name = nom, Text = texte ?? "", Weight = poids, Padding = new PaddingInfo(2, 2, 0, 0, 100F),
                TextAlignment = droite ? TextAlignment.MiddleRight : TextAlignment.MiddleLeft, TextFormatString = format ?? "" };
            if (expression != null)
                cellule.ExpressionBindings.Add(new ExpressionBinding("BeforePrint", "Text", expression));
            return cellule;
        }

        internal static XRTableCell Total(string nom, string champ, double poids, string format, SummaryRunning portee)
        {
            return Agregat(nom, "sumSum(" + champ + ")", poids, format, portee);
        }

        internal static XRTableCell Agregat(string nom, string expression, double poids, string format, SummaryRunning portee)
        {
            XRTableCell cellule = Cellule(nom, "", poids, expression, format, true);
            cellule.Summary = new XRSummary(portee);
            return cellule;
        }

        internal static XRTable Table(string nom, float y, float largeur, bool entete, params XRTableCell[] cellules)
        {
            XRTableRow rangee = new XRTableRow { Name = nom + "Rangee", Weight = 1D };
            rangee.Cells.AddRange(cellules);
            XRTable table = new XRTable { Name = nom, LocationFloat = new DevExpress.Utils.PointFloat(0F, y), SizeF = new System.Drawing.SizeF(largeur, 20F),
                Font = Police(8.25F, entete), Borders = entete ? BorderSide.Bottom : BorderSide.None };
            table.Rows.Add(rangee);
            return table;
        }

        // Group line built on the report totals: same columns and expressions, summed over the group, the group name (if any) in the first cell.
        internal static XRTable TableGroupe(string nom, string groupe, XRTable totaux, string libelle)
        {
            XRTableCell[] cellules = totaux.Rows[0].Cells.Select(t => Agregat("g" + groupe + t.Name.Substring(1), t.ExpressionBindings["Text"]?.Expression, t.Weight, t.TextFormatString, SummaryRunning.Group)).ToArray();
            if (libelle != null)
            {
                cellules[0].ExpressionBindings.Clear();
                cellules[0].ExpressionBindings.Add(new ExpressionBinding("BeforePrint", "Text", libelle));
                cellules[0].TextAlignment = TextAlignment.MiddleLeft;
            }
            return Table(nom, 0F, totaux.WidthF, true, cellules);
        }

        internal static XRLabel Etiquette(string nom, string expression, float x, float y, float largeur, float taille = 9F, bool gras = false, string texte = "")
        {
            XRLabel etiquette = new XRLabel { Name = nom, Text = texte, LocationFloat = new DevExpress.Utils.PointFloat(x, y), SizeF = new System.Drawing.SizeF(largeur, taille * 2.2F), Font = Police(taille, gras), Multiline = true };
            if (expression != null)
                etiquette.ExpressionBindings.Add(new ExpressionBinding("BeforePrint", "Text", expression));
            return etiquette;
        }

        internal static DevExpress.XtraReports.Parameters.Parameter Parametre(string nom, System.Type type = null)
        {
            return new DevExpress.XtraReports.Parameters.Parameter { Name = nom, Type = type ?? typeof(string), Visible = false };
        }

        // Removes the columns of the given keys from every table: header (h), detail (c), report total (t) and group totals (g + group, in bands named GroupHeaderX or GroupFooterX).
        internal static void RetirerColonnes(XtraReport rapport, params string[] cles) => RetirerColonnes(rapport, null, cles);

        // groupes: the group bands of the report, also those taken out of it for now, which may be put back.
        internal static void RetirerColonnes(XtraReport rapport, System.Collections.Generic.IEnumerable<Band> groupes, params string[] cles)
        {
            var cellules = rapport.AllControls<XRTableCell>();
            if (groupes != null)
                cellules = cellules.Concat(groupes.SelectMany(g => g.AllControls<XRTableCell>())).Distinct();
            foreach (XRTableCell cellule in cellules.Where(c => cles.Any(k => c.Name == "h" + k || c.Name == "c" + k || c.Name == "t" + k
                || (c.Band is GroupBand && c.Band.Name.Length > 11 && c.Name == "g" + c.Band.Name.Substring(11) + k))).ToList())
                cellule.Row?.Table?.DeleteColumn(cellule);
        }

        // Removes the column at this index from every table but the column headers.
        internal static void RetirerColonne(XtraReport rapport, XRTable entete, int index)
        {
            foreach (XRTable table in rapport.AllControls<XRTable>().Where(t => t != entete).ToList())
                if (table.Rows.Count > 0 && table.Rows[0].Cells.Count > index)
                    table.DeleteColumn(table.Rows[0].Cells[index]);
        }

        // The group headers present get their levels in the order they were added: the first one is level 0.
        internal static void NumeroterGroupes(XtraReport rapport)
        {
            int niveau = 0;
            foreach (GroupHeaderBand groupe in rapport.Bands.OfType<GroupHeaderBand>().ToList())
                groupe.Level = niveau++;
        }

        internal static void Trier(XtraReport rapport, string champ, SortingSummaryFunction fonction, XRColumnSortOrder ordre)
        {
            foreach (GroupHeaderBand groupe in rapport.Bands.OfType<GroupHeaderBand>().ToList())
                groupe.SortingSummary = new GroupSortingSummary { Enabled = true, FieldName = champ, Function = fonction, SortOrder = ordre };
        }

        // A report laid out for a landscape page, printed in portrait: what runs past the page's width is narrowed (tables,
        // titles) or moved back within it (page number).
        internal static void AjusterLargeur(XtraReport rapport)
        {
            float largeur = rapport.PageWidth - rapport.Margins.Left - rapport.Margins.Right;
            foreach (XRControl c in rapport.Bands.Cast<Band>().SelectMany(b => b.Controls.Cast<XRControl>()).Where(c => c.RightF > largeur))
                if (c.LeftF < largeur / 2) c.WidthF = largeur - c.LeftF; else c.LeftF = largeur - c.WidthF;
        }

        internal static void Entete(XtraReport rapport, ReportHeader header)
        {
            if (header == null)
                return;
            rapport.Parameters["pTitle"].Value = header.Title;
            rapport.Parameters["pCompany"].Value = header.Company;
            rapport.Parameters["pParam"].Value = header.Reference;
            rapport.Parameters["pFromDate"].Value = header.FromDate;
            rapport.Parameters["pToDate"].Value = header.ToDate;
            rapport.DisplayName = header.Title ?? "";
        }
    }
}
