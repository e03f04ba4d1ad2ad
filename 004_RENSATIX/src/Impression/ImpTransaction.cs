/*
 * Prints a transaction, an enrollment or a multi-transaction as pages, one OnPrintPage call per
 * page. The constructor keeps every print option and numbers detail lines that belong to a grouped
 * transaction. Each page looks up the client, then either draws a front page through Entete and
 * Detail or, on a duplex printer with a back template, a back page holding the rendered sales
 * conditions. The ImprimerVerso flag swaps front and back between calls, and compteur is checked
 * against the detail count to decide whether printing continues.
 */
namespace RENSATIX.Impression
{
    public partial class ImpTransaction : System.Drawing.Printing.PrintDocument
    {
        private RENSATIX.Entites.Transaction transactionEnCours;
        private RENSATIX.Entites.Transaction.MultiTransaction multiTransaction;
        private RENSATIX.Comptabilite.Client.InscriptionClient inscriptionEnCours;
        private System.Collections.Generic.List<RENSATIX.Entites.Transaction.Detail> lstDtlEnCours;
        private int page;
        private int compteur;
        private int idConditionVenteUtilise;
        private int idConditionVenteVersoUtilise;
        private int idFacture;
        private bool afficherQte;
        private bool afficherPrix;
        private bool simpleInterLigne;
        private bool afficherDtlIns;
        private bool afficherDossierClient;
        private bool ImprimerVerso;
        private bool hasMorePayments;
        private MySqlConnector.MySqlCommand commande;
        private System.Collections.Generic.List<RENSATIX.Entites.EntentePrixClient.Client> ententes_produit;
        private System.Collections.Generic.List<RENSATIX.Entites.EntentePrixClient.Categorie> ententes_categorie;
        /// <summary>
        /// Starts at zero and is not reset by the code shown here.
        /// </summary>
        private int compteurPaiement = 0;

        public ImpTransaction(
            System.Drawing.Printing.PrinterSettings ps, 
            RENSATIX.Entites.Transaction transac, 
            System.Collections.Generic.List<RENSATIX.Entites.Transaction.Detail> lstDtl, 
            bool affQte, 
            bool affPrix, 
            bool simpleInterLigne, 
            int idConditionVenteUtilise, 
            int idConditionVenteVersoUtilise, 
            int idFact, 
            bool affDtlIns, 
            bool affDossierClient, 
            RENSATIX.Comptabilite.Client.InscriptionClient inscription, 
            MySqlConnector.MySqlCommand commande, 
            System.Collections.Generic.List<RENSATIX.Entites.EntentePrixClient.Client> ententes_produit, 
            System.Collections.Generic.List<RENSATIX.Entites.EntentePrixClient.Categorie> ententes_categorie,
            RENSATIX.Entites.Transaction.MultiTransaction multiTransaction)
        {
            PrinterSettings = ps;
            transactionEnCours = transac;
            inscriptionEnCours = inscription;
            lstDtlEnCours = lstDtl;
            afficherQte = affQte;
            afficherPrix = affPrix;
            this.simpleInterLigne = simpleInterLigne;
            this.idConditionVenteUtilise = idConditionVenteUtilise;
            this.idConditionVenteVersoUtilise = idConditionVenteVersoUtilise;
            idFacture = idFact;
            afficherDtlIns = affDtlIns;
            afficherDossierClient = affDossierClient;
            this.commande = commande;
            this.ententes_produit = ententes_produit;
            this.ententes_categorie = ententes_categorie;
            this.multiTransaction = multiTransaction;

            // page is raised at the start of each OnPrintPage call, so the first page printed is
            // page 1.
            page = 0;
            compteur = 0;

            // Multitransaction
            int iId = 0;
            int iCptLigneEnsem = 0;
            foreach (RENSATIX.Entites.Transaction.Detail dtl in lstDtlEnCours)
            {
                if (dtl.IdTransactionEnsemble.HasValue && dtl.IdTransactionEnsemble.Value != 0 && dtl.IdTransactionEnsemble.Value != iId)
                {
                    iId = dtl.IdTransactionEnsemble.Value;
                    iCptLigneEnsem = 0;
                }

                // A negative id can restart the counter but never gets a label, because only ids
                // above zero are numbered.
                if (dtl.IdTransactionEnsemble.HasValue && dtl.IdTransactionEnsemble.Value > 0)
                {
                    iCptLigneEnsem++;
                    dtl.LigneTransactionEnsemble = dtl.Ligne.ToString() + "." + iCptLigneEnsem.ToString();
                }
            }
        }

        protected override void OnPrintPage(System.Drawing.Printing.PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            page++;
            // The client comes from the transaction first, then the enrollment, then the
            // multi-transaction; the first one that is not null is used.
            RENSATIX.Comptabilite.Client clientEnCours = null;

            if (transactionEnCours != null)
                clientEnCours = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(commande, transactionEnCours.IdClient);
            else if (inscriptionEnCours != null)
                clientEnCours = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(commande, inscriptionEnCours.IdClient);
            else if (multiTransaction != null)
                clientEnCours = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(commande, multiTransaction.IdClient);

            System.Drawing.Graphics graph = e.Graphics;

            // A back page is drawn only after a front page has set ImprimerVerso, and only if a
            // back template id was given.
            if (ImprimerVerso && idConditionVenteVersoUtilise > 0)
            {
                RENSATIX.Comptabilite.Template modelesCondVenteVerso = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetTemplate
                    .GetTemplate(commande,
                    idConditionVenteVersoUtilise);
                RENSATIX.Comptabilite.XtraRapportFacturation.XtraConditionsDeVenteVerso rptCondVenteVerso = new RENSATIX.Comptabilite.XtraRapportFacturation.XtraConditionsDeVenteVerso(false);
                // The template's stored bytes are loaded as the report layout before the report is
                // exported.
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream(modelesCondVenteVerso.Fichier))
                {
                    rptCondVenteVerso.LoadLayoutFromXml(ms, false);
                    using (System.IO.MemoryStream memStrmCondVenteVerso = new System.IO.MemoryStream())
                    {
                        // A 400 dpi export keeps the conditions text sharp once the image is
                        // scaled to fit the page.
                        DevExpress.XtraPrinting.ImageExportOptions exportOptions = new DevExpress.XtraPrinting.ImageExportOptions
                        {
                            Resolution = 400
                        };
                        rptCondVenteVerso.ExportToImage(memStrmCondVenteVerso, exportOptions);
                        System.Drawing.Bitmap bmCondVenteVerso = (System.Drawing.Bitmap)new System.Drawing.ImageConverter().ConvertFrom(memStrmCondVenteVerso.ToArray());
                        if (bmCondVenteVerso != null)
                        {
                            // Leaves a 10-unit offset at the top left and scales the image to the
                            // page size minus 50 in width and 30 in height.
                            e.Graphics.DrawImage(bmCondVenteVerso, 10, 10, e.PageBounds.Width - 50, e.PageBounds.Height - 30);
                        }
                        bmCondVenteVerso?.Dispose();
                    }
                }

                // Clearing the flag makes the next call print a front page again.
                ImprimerVerso = false;

                // The front page set HasMorePages to true so this back page would print. It is set
                // again here only if detail lines or payments remain, so the job ends after the
                // last back page.
                if (compteur < lstDtlEnCours.Count || this.hasMorePayments)
                    e.HasMorePages = true;

                this.hasMorePayments = false; // Reset the flag
            }
            else
            {
                Entete(e, clientEnCours);
                Detail(e, clientEnCours);

                // Watermark
                if (idFacture == -5)
                {
                    // The origin is moved first and then rotated, so the text turns around that
                    // point and crosses the page body diagonally.
                    graph.TranslateTransform(350f, 250f);
                    graph.RotateTransform(e.PageSettings.Landscape ? 30 : 60);
                    // The spelling follows the client's language. The alpha of 64 makes the black
                    // text mostly see-through, so the details underneath stay readable.
                    graph.DrawString(clientEnCours.LangueDuClient == RENSATIX.Entites.Parametre.Langue.anglais ? "PRO FORMA" : "PROFORMA", new System.Drawing.Font("Arial", 75, System.Drawing.FontStyle.Bold),
                                new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(64, System.Drawing.Color.Black)), 0, 0);
                }

                // Asking for another page here means the next call prints the back side. This
                // replaces whatever HasMorePages value the front-page drawing set; the back page
                // then works out continuation again.
                if (idConditionVenteVersoUtilise > 0 && PrinterSettings.CanDuplex)
                {
                    ImprimerVerso = true;
                    e.HasMorePages = true;
                }

            }
        }

        #region Methods
        // Method to load a custom font from a file
        private System.Drawing.FontFamily LoadFontFamily(string fileName, out System.Drawing.Text.PrivateFontCollection fontCollection)
        {
            // The collection is handed back through the out parameter so the caller decides how
            // long it lives. The returned family belongs to that collection.
            fontCollection = new System.Drawing.Text.PrivateFontCollection();
            fontCollection.AddFontFile(fileName);
            // Only the first family in the file is returned; a file that yields no family makes
            // this index fail.
            return fontCollection.Families[0];
        }

        private System.Drawing.Image GetSignaturePNG(string sigBase30)
        {
            // The signature goes from base30 data to vector points, then to SVG text, then to a
            // raster image.
            jSignature.Tools.Base30Converter converter = new jSignature.Tools.Base30Converter();
            var sig = converter.GetData(sigBase30); // extract all sig data                                             
            var svgString = jSignature.Tools.SVGConverter.ToSVG(sig); // convert the sig data to SVG
            
            // The SVG text is encoded as ASCII bytes so the Svg library can parse it from a
            // stream.
            var svgStream = new System.IO.MemoryStream(System.Text.Encoding.ASCII.GetBytes(svgString));
            using (svgStream) {
                var svgDocument = Svg.SvgDocument.Open<Svg.SvgDocument>(svgStream, (System.Collections.Generic.Dictionary<string, string>)null);
                using (var pngStream = new System.IO.MemoryStream()) {
                    var sigBitmap = svgDocument.Draw();
                    sigBitmap.Save(pngStream, System.Drawing.Imaging.ImageFormat.Png);
                    // The stream is rewound after saving, otherwise Image.FromStream would start
                    // reading at its end.
                    pngStream.Position = 0;
                    using (var sigImage = System.Drawing.Image.FromStream(pngStream)) {
                        // Building a new Bitmap copies the scaled pixels, so the result still
                        // works after sigImage and the streams are disposed. The fixed 235 by 23
                        // size squeezes every signature into a thin strip whatever its original
                        // shape.
                        return new System.Drawing.Bitmap(sigImage, new System.Drawing.Size(235, 23));
                    }
                }
            }
        }
        #endregion
    }

}
